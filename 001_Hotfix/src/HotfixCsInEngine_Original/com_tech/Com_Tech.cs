/*
 * Shows one tech entry with its name, level and fp cost, and forwards clicks to a callback
 * supplied by the caller. SetData stores the MagicData, Proto_TechData and callback. It hides the
 * whole entry when the tech is null or not in use, and otherwise masks the entry when the player's
 * mp is below the cost or the tech's Flg is false. OnClickBtn reads the resulting skillCanUse
 * flag, so during battle an unusable skill shows a tip instead of calling back. InitGeneralObjects
 * binds the texts and images, then OnInit finds the CustomButton and background Image on the root.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravex;
using TMPro;
using DG.Tweening;
using Proto;

public class Com_Tech: IUIGeneral
{
	//资源路径
	public const string RESPATH = "assets/res/prefabs/ui/common/com_tech.prefab";

	public  ReferenceCollector collector;
	public  UnityEngine.UI.Image m_Img_Select;
	public  TMPro.TextMeshProUGUI m_Txt_Name1;
	public  TMPro.TextMeshProUGUI m_Txt_Level;
	public  TMPro.TextMeshProUGUI m_Txt_Mp;
	public  UnityEngine.UI.Image m_Img_Mask;
    #region 逻辑方法
    private CustomButton m_Button;
    private Image m_BG;
    private MagicData m_Magic;
    private Proto_TechData m_TechInfo;
    private Action<MagicData, Proto_TechData> m_Callback;
    /// <summary>
    /// Set only when SetData shows the entry, and false until then.
    /// </summary>
    private bool skillCanUse;
	
	void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtn);
        m_BG = collector.GetComponent<Image>();
    }
    private void OnClear()
    {
        m_Magic = null;
        m_TechInfo = null;
        m_Button = null;
        m_Callback = null;
    }
	
	public void OnClickBtn()
	{
		//如果在战斗中不能使用的技能则提示不能使用
        if (!skillCanUse && BattleDataHolder.IsInBattle)
        {
            Manager<NotifyManager>.Instance.Tip("无法使用该技能", false);
            return;
        }
		// Outside battle the callback runs even for masked skills, because the check above needs
		// both conditions.
		m_Callback?.Invoke(m_Magic, m_TechInfo);
    }

	public void SetData(string uid, MagicData magic, Proto_TechData tech,Action<MagicData, Proto_TechData> _callback)
	{
		 // A null tech, or one with Use false, hides the entry and leaves skillCanUse and the
		 // texts from any earlier call unchanged.
		 m_TechInfo = tech;
        m_Magic = magic;
        m_Callback = _callback;
        if (tech != null && tech.Use)
        {

            var player = PlayerDataHolder.GetPlayerFromUid(uid);
            m_Txt_Level.text = string.Format("Lv.{0}", tech.Level);
            m_Txt_Name1.text = tech.Name;
            // The cost is shown as the number followed by fp, for example 40fp.
            m_Txt_Mp.text = $"{tech.Fp}fp";
            // For example, mp 30 against a cost of 40, or Flg false at any mp, shows the mask and
            // marks the skill unusable.
            if (player.mp < tech.Fp || !tech.Flg)
            {
                m_Img_Mask.gameObject.SetActive(true);
                skillCanUse = false;
            }
            else
            {
                m_Img_Mask.gameObject.SetActive(false);
                skillCanUse = true;
            }

			collector.gameObject.SetActive(true);
		}
		else
        {
            collector.gameObject.SetActive(false);
        }
	}

	public void SetSelect(bool select)
	{
		// Only the highlight changes; skillCanUse and the callback are unaffected.
		m_Img_Select.gameObject.SetActive(select);
	}

    #endregion
	
	public string GetResPath()
	{
		return RESPATH;
	}
	
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector!=null)
		{
			this.InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		
		this.collector = collector;
		UnityEngine.Object[] objects= collector.ReferenceMap;
		m_Img_Select=objects[0] as UnityEngine.UI.Image;
		m_Txt_Name1=objects[1] as TMPro.TextMeshProUGUI;
		m_Txt_Level=objects[2] as TMPro.TextMeshProUGUI;
		m_Txt_Mp=objects[3] as TMPro.TextMeshProUGUI;
		m_Img_Mask=objects[4] as UnityEngine.UI.Image;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		this.collector=null;;
		this.m_Img_Select=null;
		this.m_Txt_Name1=null;
		this.m_Txt_Level=null;
		this.m_Txt_Mp=null;
		this.m_Img_Mask=null;
	}
}
