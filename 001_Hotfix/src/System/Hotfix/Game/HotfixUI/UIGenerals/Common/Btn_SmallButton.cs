/*
 * Binds the small-button prefab and keeps only its ReferenceCollector. No child references are
 * cached, so other code reaches its objects through collector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Btn_SmallButton.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Btn_SmallButton : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/btn_smallbutton.prefab";
	public ReferenceCollector collector;


	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Does nothing when the object has no ReferenceCollector, which leaves any earlier binding in
	/// place.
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
	}

	public void ClearGeneralObjects()
	{
		collector = null;
	}
}
