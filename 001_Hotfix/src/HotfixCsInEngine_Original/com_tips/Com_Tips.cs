/*
 * Binds a tips prefab's title and message texts from the ReferenceCollector's ReferenceMap, index
 * 0 for the title and 1 for the message, and nulls them on clear; it has no logic of its own, so
 * callers set the texts directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravex;
using TMPro;
using DG.Tweening;
public class Com_Tips: IUIGeneral
{
	//资源路径
	public const string RESPATH = "assets/res/prefabs/ui/common/com_tips.prefab";

	public  ReferenceCollector collector;
	public  TMPro.TextMeshProUGUI m_Txt_Title;
	public  TMPro.TextMeshProUGUI m_Txt_Message;
	
	public string GetResPath()
	{
		return RESPATH;
	}
	
	public void InitGeneralObjects(GameObject collectorObj)
	{
		// A GameObject lacking a ReferenceCollector leaves both texts null.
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
		m_Txt_Title=objects[0] as TMPro.TextMeshProUGUI;
		m_Txt_Message=objects[1] as TMPro.TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		this.collector=null;;
		this.m_Txt_Title=null;
		this.m_Txt_Message=null;
	}
}
