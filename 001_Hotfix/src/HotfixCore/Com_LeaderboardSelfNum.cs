/*
 * Fills the panel section that shows the viewing player's own leaderboard entry, or a placeholder
 * when the player is not ranked. Refresh finds the player in a received rank list by matching
 * Cdkey against the given uid, and a type key picks which stat fills the number column. SetData
 * instead takes a rank and score it is given and looks up the name and job through
 * PlayerDataHolder. Both paths show a medal sprite for ranks 1 to 3 and a string built by
 * LeaderboardManager for higher ranks. Binding through InitGeneralObjects must come first, since
 * both read the bound widgets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class Com_LeaderboardSelfNum : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_leaderboardselfnum.prefab";
	public ReferenceCollector collector = null;
	public GameObject m_Obj_WinNone = null;
	public GameObject m_Obj_WinSelf = null;
	public TextMeshProUGUI m_Txt_Id = null;
	public Image m_Img_Id = null;
	public TextMeshProUGUI m_Txt_Name = null;
	public TextMeshProUGUI m_Txt_Job = null;
	public TextMeshProUGUI m_Txt_Num = null;

	private void OnInit()
	{
	}
	
	private void OnClear()
	{
	}
	#region 模板代码
	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }
	public void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Obj_WinNone = objs[0] as GameObject;
		m_Obj_WinSelf = objs[1] as GameObject;
		m_Txt_Id = objs[2] as TextMeshProUGUI;
		m_Img_Id = objs[3] as Image;
		m_Txt_Name = objs[4] as TextMeshProUGUI;
		m_Txt_Job = objs[5] as TextMeshProUGUI;
		m_Txt_Num = objs[6] as TextMeshProUGUI;
        OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Obj_WinNone = null;
		m_Obj_WinSelf = null;
		m_Txt_Id = null;
		m_Img_Id = null;
		m_Txt_Name = null;
		m_Txt_Job = null;
		m_Txt_Num = null;
	}
	#endregion

	public void Refresh(string m_Uid, Proto_SC_RankList info,string type)
    {
		//判断自己是否在榜
		int CurrentSelfIndex = -1;
        for (int i = 0; i < info.List.Count; i++)
        {
            if (info.List[i].Cdkey == m_Uid)
            {
				CurrentSelfIndex = i;
				break;
            }
        }
		m_Obj_WinNone.gameObject.SetActive(CurrentSelfIndex == -1);
		m_Obj_WinSelf.gameObject.SetActive(CurrentSelfIndex > -1);
		if (CurrentSelfIndex > -1)
        {
            // Each of the five keys maps to one field: Level, Moshi, Fame, Seal or Kill; any other
            // type leaves the number text as it was.
            switch (type)
            {
				case "等级":
					m_Txt_Num.text = info.List[CurrentSelfIndex].Level.ToString();
					break;
				case "魔石":
					m_Txt_Num.text = info.List[CurrentSelfIndex].Moshi.ToString();
					break;
				case "声望":
					m_Txt_Num.text = info.List[CurrentSelfIndex].Fame.ToString();
					break;
				case "封印":
					m_Txt_Num.text = info.List[CurrentSelfIndex].Seal.ToString();
					break;
				case "杀敌":
					m_Txt_Num.text = info.List[CurrentSelfIndex].Kill.ToString();
					break;
			}
			m_Txt_Name.text = info.List[CurrentSelfIndex].Name;
			// Uses the entry's Id as the rank, not its list position; e.g. Id 12 goes through
			// ConvertNumberToSprite, and Id 2 loads rank_2.png.
			if (info.List[CurrentSelfIndex].Id > 3)
			{
				m_Txt_Id.text = Manager<LeaderboardManager>.Instance.ConvertNumberToSprite(info.List[CurrentSelfIndex].Id);
				m_Img_Id.gameObject.SetActive(false);
				m_Txt_Id.gameObject.SetActive(true);
			}
			else
			{
				m_Img_Id.gameObject.SetActive(true);
				m_Txt_Id.gameObject.SetActive(false);
				m_Img_Id.LoadSpriteFromProject($"assets/res/art/ui/atlastex/commoniconresource/rank_{info.List[CurrentSelfIndex].Id}.png").SetNativeSize();
			}
		}
	}

    public void SetData(string uid,int rank,int score)
    {
		// A rank of -1 means unranked, and only then does the placeholder show; unlike Refresh,
		// this path does not toggle m_Obj_WinSelf.
		m_Obj_WinNone.gameObject.SetActive(rank == -1);
		m_Txt_Id.gameObject.SetActive(rank > -1);
		m_Img_Id.gameObject.SetActive(rank > -1);
		if (rank > -1)
        {
            // Same split as Refresh: above 3 uses the text form and 1 to 3 the sprite, overriding
            // the two active flags set just above.
            if (rank > 3)
            {
                m_Txt_Id.text = Manager<LeaderboardManager>.Instance.ConvertNumberToSprite(rank);
                m_Img_Id.gameObject.SetActive(false);
                m_Txt_Id.gameObject.SetActive(true);
            }else
            {
                m_Img_Id.gameObject.SetActive(true);
                m_Txt_Id.gameObject.SetActive(false);
                m_Img_Id.LoadSpriteFromProject($"assets/res/art/ui/atlastex/commoniconresource/rank_{rank}.png").SetNativeSize();
            }
        }else
        {
            m_Img_Id.gameObject.SetActive(false);
            m_Txt_Id.gameObject.SetActive(false);
        }
        // The name and job come from local player data keyed by uid, not from a rank list.
        PlayerData info = PlayerDataHolder.GetPlayerFromUid(uid);
        m_Txt_Name.text = info.name;
        m_Txt_Job.gameObject.SetActive(true);
        m_Txt_Job.text= info.JobName;
        // Negative scores display as "0"; e.g. -1 shows "0", and 250 shows "250".
        m_Txt_Num.text = score >= 0? $"{score}":"0";
    }
}
