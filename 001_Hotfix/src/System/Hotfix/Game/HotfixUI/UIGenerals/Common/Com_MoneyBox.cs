/*
 * Wraps the money box prefab around a nested Com_Money. Binding builds a new Com_Money from
 * ReferenceMap index 0, and clearing releases that child before dropping it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Com_MoneyBox.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Com_MoneyBox : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/com_moneybox.prefab";
	public ReferenceCollector collector;
	public Com_Money m_Com_Money;


	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Does nothing without a ReferenceCollector.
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
		m_Com_Money = new Com_Money();
		m_Com_Money.InitGeneralObjects(objs[0] as ExportUI);
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		// Needs a prior bind; if m_Com_Money is null, this call throws NullReferenceException.
		m_Com_Money.ClearGeneralObjects();
		m_Com_Money = null;
	}
}
