/*
 * Binds one reward row prefab. InitGeneralObjects reads seven references from ReferenceMap by
 * fixed index and builds a nested Com_Item from the first. ClearGeneralObjects releases them,
 * clearing the nested item first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Com_ActivityListInfo.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Com_ActivityListInfo : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/com_activitylistinfo.prefab";
	public ReferenceCollector collector;
	public Com_Item m_Com_Item;
	public TextMeshProUGUI m_Txt_Msg;
	public CustomButton m_Btn_Submit;
	public Image m_Img_JiFen;
	public TextMeshProUGUI m_Txt_JiFenNum;
	public Image m_Img_RedDot;
	public Image m_Img_Receive;


	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;
		// A fresh Com_Item is created on every bind. The index order here must match the prefab's
		// collector: otherwise the casts yield null, and a short map throws
		// IndexOutOfRangeException.
		m_Com_Item = new Com_Item();
		m_Com_Item.InitGeneralObjects(objs[0] as ExportUI);
		m_Txt_Msg = objs[1] as TextMeshProUGUI;
		m_Btn_Submit = objs[2] as CustomButton;
		m_Img_JiFen = objs[3] as Image;
		m_Txt_JiFenNum = objs[4] as TextMeshProUGUI;
		m_Img_RedDot = objs[5] as Image;
		m_Img_Receive = objs[6] as Image;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		// Assumes InitGeneralObjects has run; if m_Com_Item is still null, this throws.
		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		m_Txt_Msg = null;
		m_Btn_Submit = null;
		m_Img_JiFen = null;
		m_Txt_JiFenNum = null;
		m_Img_RedDot = null;
		m_Img_Receive = null;
	}
}
