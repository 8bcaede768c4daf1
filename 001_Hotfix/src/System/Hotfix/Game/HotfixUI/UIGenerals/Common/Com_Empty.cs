/*
 * Binds the empty-state prefab, caching its message text from ReferenceMap index 0, and nulls it
 * along with the collector on clear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Com_Empty.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Com_Empty : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/com_empty.prefab";
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Msg;


	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Skips binding without any signal when no ReferenceCollector is found, so m_Txt_Msg can stay
	/// null.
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
		// The slot must hold a TextMeshProUGUI, or the field is null.
		m_Txt_Msg = objs[0] as TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Txt_Msg = null;
	}
}
