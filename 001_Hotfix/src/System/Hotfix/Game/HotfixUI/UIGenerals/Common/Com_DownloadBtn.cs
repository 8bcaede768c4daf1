/*
 * Binds the download button prefab, caching m_Img_Play, m_Img_Pause and m_Img_Slid from
 * ReferenceMap indices 0, 1 and 2, and nulls them along with the collector on clear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Com_DownloadBtn.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Com_DownloadBtn : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/com_downloadbtn.prefab";
	public ReferenceCollector collector;
	public Image m_Img_Play;
	public Image m_Img_Pause;
	public Image m_Img_Slid;


	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Only a GameObject that carries a ReferenceCollector gets bound; otherwise the fields are
	/// left untouched.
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
		// Each cast gives null if its slot does not hold an Image.
		m_Img_Play = objs[0] as Image;
		m_Img_Pause = objs[1] as Image;
		m_Img_Slid = objs[2] as Image;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Img_Play = null;
		m_Img_Pause = null;
		m_Img_Slid = null;
	}
}
