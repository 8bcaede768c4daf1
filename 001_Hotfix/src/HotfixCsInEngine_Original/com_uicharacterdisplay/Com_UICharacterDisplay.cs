/*
 * Binds the single character Image of a display prefab from the first ReferenceMap entry and nulls
 * it on clear. Com_Character builds one of these from its own first entry and passes it on inside
 * UICharacterUINodes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravex;
using TMPro;
using DG.Tweening;
public class Com_UICharacterDisplay: IUIGeneral
{
	//资源路径
	public const string RESPATH = "assets/res/prefabs/ui/common/com_uicharacterdisplay.prefab";

	public  ReferenceCollector collector;
	public  UnityEngine.UI.Image m_Img_Character;
	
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
		m_Img_Character=objects[0] as UnityEngine.UI.Image;
	}

	public void ClearGeneralObjects()
	{
		this.collector=null;;
		this.m_Img_Character=null;
	}
}
