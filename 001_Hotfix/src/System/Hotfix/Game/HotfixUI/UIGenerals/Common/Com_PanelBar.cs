/*
 * Binds the panel bar prefab, caching the reduce and add buttons and two text fields,
 * m_Txt_DefaultValueIncrease and m_Txt_AddValue, from ReferenceMap indices 0 to 3, and nulls them
 * on clear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Com_PanelBar.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Com_PanelBar : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/com_panelbar.prefab";
	public ReferenceCollector collector;
	public CustomButton m_Btn_Reduce;
	public CustomButton m_Btn_Add;
	public TextMeshProUGUI m_Txt_DefaultValueIncrease;
	public TextMeshProUGUI m_Txt_AddValue;


	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Does nothing when no ReferenceCollector is attached.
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
		// The order is fixed: indices 0 and 1 must be CustomButton, and 2 and 3 must be
		// TextMeshProUGUI. A mismatch leaves the field null, and a shorter map throws.
		m_Btn_Reduce = objs[0] as CustomButton;
		m_Btn_Add = objs[1] as CustomButton;
		m_Txt_DefaultValueIncrease = objs[2] as TextMeshProUGUI;
		m_Txt_AddValue = objs[3] as TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Reduce = null;
		m_Btn_Add = null;
		m_Txt_DefaultValueIncrease = null;
		m_Txt_AddValue = null;
	}
}
