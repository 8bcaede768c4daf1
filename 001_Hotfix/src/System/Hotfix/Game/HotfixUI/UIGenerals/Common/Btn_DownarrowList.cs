/*
 * Binds the down-arrow list button prefab. Given its ReferenceCollector, it caches the icon image
 * and the text label by their position in ReferenceMap, and nulls them on clear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Btn_DownarrowList.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Btn_DownarrowList : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/btn_downarrowlist.prefab";
	public ReferenceCollector collector;
	public Image m_Img_Icon;
	public TextMeshProUGUI m_Txt_Text;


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
		// Order matters: index 0 must be the Image and index 1 the text, because `as` yields null
		// on a type mismatch.
		m_Img_Icon = objs[0] as Image;
		m_Txt_Text = objs[1] as TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Img_Icon = null;
		m_Txt_Text = null;
	}
}
