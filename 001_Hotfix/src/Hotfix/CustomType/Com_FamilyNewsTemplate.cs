/*
 * Shows one family log entry: its text and the date of its timestamp. SetData assumes
 * InitGeneralObjects has already mapped both text widgets from collector slots 0 and 1.
 */
using System;
using TMPro;
using UnityEngine;

public class Com_FamilyNewsTemplate : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familynewstemplate.prefab";

	public ReferenceCollector collector;

	public TextMeshProUGUI m_Txt_News;

	public TextMeshProUGUI m_Txt_Time;

	private void OnInit()
	{
    }

	private void OnClear()
	{
	}

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/familypanel/com_familynewstemplate.prefab";
	}

	/// <summary>
	/// Leaves both texts null when the object carries no ReferenceCollector.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
		if (component != null)
		{
			InitGeneralObjects(component);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
		m_Txt_News = referenceMap[0] as TextMeshProUGUI;
		m_Txt_Time = referenceMap[1] as TextMeshProUGUI;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Txt_News = null;
		m_Txt_Time = null;
	}

	public void SetData(Proto_FamilyLogInfo info)
	{
		m_Txt_News.text = info.Info;
		// info.Time is read as seconds since the Unix epoch and rendered as an unpadded UTC
		// year/month/day, e.g. 86400 gives "1970/1/2".
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		DateTime dateTime2 = dateTime.AddSeconds(info.Time);
		m_Txt_Time.text = string.Format("{0}/{1}/{2}", dateTime2.Year, dateTime2.Month, dateTime2.Day);
	}
}
