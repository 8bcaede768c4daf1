/*
 * Binds the activity tips prefab, caching its background button and its title and message texts
 * from ReferenceMap indices 0 to 2, and nulls them on clear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Com_ActivityTips.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Com_ActivityTips : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/com_activitytips.prefab";
	public ReferenceCollector collector;
	public Button m_Btn_Bg;
	public TextMeshProUGUI m_Txt_Title;
	public TextMeshProUGUI m_Txt_Message;


	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// If the object lacks a ReferenceCollector, the call does nothing and the cached fields keep
	/// their earlier values.
	/// </summary>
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
		// Indices are positional, so a reordered map makes these casts return null.
		m_Btn_Bg = objs[0] as Button;
		m_Txt_Title = objs[1] as TextMeshProUGUI;
		m_Txt_Message = objs[2] as TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Bg = null;
		m_Txt_Title = null;
		m_Txt_Message = null;
	}
}
