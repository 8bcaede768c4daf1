/*
 * Renders one leaderboard row and handles its detail button. A row runs in one of two modes, and
 * the SetData overload called last picks it: the three-argument form sets mode 0 for the pet
 * ranking, and the two-argument form sets mode 1 for a player ranking. InitGeneralObjects must run
 * before SetData. It binds the widgets from the ReferenceMap and, through OnInit, fetches the
 * row's own CustomButton and wires the detail button. OnClickDetial then reads the mode and the
 * stored ids to choose between requesting pet details from LeaderboardManager and opening another
 * player's info panel.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cfg.Pet;
using Hotfix;

public class Com_LeaderBoadLine : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_leaderboadline.prefab";
	public ReferenceCollector collector = null;
	public GameObject m_Obj_Select = null;
	public Image m_Img_Id = null;
	public TextMeshProUGUI m_Txt_Id = null;
	public TextMeshProUGUI m_Txt_PetName = null;
	public TextMeshProUGUI m_Txt_RoleName = null;
	public TextMeshProUGUI m_Txt_Num = null;
	public CustomButton m_Btn_Detial = null;

	/// <summary>
	/// Kept so OnClickDetial can send the rank Id of the row that was filled last.
	/// </summary>
	public Proto_RankInfo Info = null;
	/// <summary>
	/// The CustomButton on the row's root object, fetched in OnInit; owners set its SignObject and
	/// click listener to handle row selection.
	/// </summary>
	public CustomButton Button = null;
	private int m_Id = 0;
	private string m_Uid = null;
	private string m_SelfUid = null;
	/// <summary>
	/// 0 for pet ranking rows, 1 for player ranking rows; OnClickDetial branches on it.
	/// </summary>
	private int m_RankType = 0;
	
	private void OnInit()
	{
		Button = collector.gameObject.GetComponent<CustomButton>();
		m_Btn_Detial.onClick.AddListener(OnClickDetial);
	}
	
	private void OnClear()
	{
		Button.RemoveClickListener();
		Button = null;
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
        // The indices follow the order of the prefab's reference list; reordering that list
        // without changing these lines binds the wrong widgets.
        UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Obj_Select = objs[0] as GameObject;
		m_Img_Id = objs[1] as Image;
		m_Txt_Id = objs[2] as TextMeshProUGUI;
		m_Txt_PetName = objs[3] as TextMeshProUGUI;
		m_Txt_RoleName = objs[4] as TextMeshProUGUI;
		m_Txt_Num = objs[5] as TextMeshProUGUI;
		m_Btn_Detial = objs[6] as CustomButton;
        OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Obj_Select = null;
		m_Img_Id = null;
		m_Txt_Id = null;
		m_Txt_PetName = null;
		m_Txt_RoleName = null;
		m_Txt_Num = null;
		m_Btn_Detial = null;
	}
    #endregion
    public void SetData(Proto_RankInfo info,int id,string kuid)
    {
        Info = info;
        m_Id = id;
        m_Uid = kuid;
        m_RankType = 0;

        // Ranks 1 to 3 show a medal sprite rank_1 to rank_3 and blank the text; rank 4 and up hide
        // the image and print the number, e.g. Id 7 shows "7".
        if (info.Id <= 3)
        {
            m_Img_Id.LoadSpriteFromProject($"assets/res/art/ui/atlastex/commoniconresource/rank_{info.Id}.png").SetNativeSize();
            m_Img_Id.gameObject.SetActive(true);
            m_Txt_Id.text = "";
        }
        else
        {
            m_Img_Id.gameObject.SetActive(false);
            m_Txt_Id.text = info.Id.ToString();
        }
        m_Txt_Num.text = info.Power.ToString();
        m_Txt_PetName.text = info.Name;
        m_Txt_RoleName.text = info.PetName;
        m_Obj_Select.SetActive(false);
    }

    /// <summary>
    /// In player-ranking mode the number column shows Score instead of Power, and the row's key
    /// comes from the entry's Cdkey so a click can be compared with selfUid.
    /// </summary>
    public void SetData(Proto_RankInfo info, string selfUid)
    {
        m_RankType = 1;
        m_Uid = info.Cdkey;
        m_SelfUid = selfUid;
       
        // No medal sprite in this mode; every rank, 1 to 3 included, is printed as text.
        m_Img_Id.gameObject.SetActive(false);
        m_Txt_Id.text = info.Id.ToString();
        m_Txt_Num.text = info.Score.ToString();
        m_Txt_PetName.text = info.Name;
        m_Txt_RoleName.text = info.Job;
        m_Obj_Select.SetActive(false);
    }

    private void OnClickDetial()
    {
        if(m_RankType == 0)
        {
            Proto_CS_GetRank para = new Proto_CS_GetRank();
            para.Type = "宠物排行宠物信息";
            para.Id = Info.Id;
            para.RankId = 6;
            para.Petid = m_Id;
            para.KUid = m_Uid;
            Manager<LeaderboardManager>.Instance.SendGetRankingData(para);
        }else if(m_RankType == 1)
        {
            // Plain string equality: a row whose Cdkey matches the viewer shows a tip and returns
            // before any query.
            if(m_SelfUid == m_Uid)
            {
                Manager<NotifyManager>.Instance.Tip("不能查看自己哦！");
                return;
            }

            PlayerDataHolder.initQueryCharacterInfo(m_Uid, null, OnClickItemCallBack);
        }
    }

    /// <summary>
    /// Wraps the queried player info with ismid set and hands it to PlayerInfoPanel.
    /// </summary>
    private void OnClickItemCallBack(Proto_PlayerInfo info)
    {
        PlayerInfoData ts = new PlayerInfoData();
        ts.info = info;
        ts.ismid = true;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(ts);
    }
}
