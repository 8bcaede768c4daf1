/*
 * Builds one tier of family training attributes: a title plus one cloned point row per config
 * entry, and forwards row clicks together with this tier's group id. InitGeneralObjects wraps the
 * template row from slot 1 and creates the row dictionary. SetData then clones the template under
 * the collector for each new config Id and reuses existing clones on later calls.
 * RefreshPointValue pushes invested values into every row, and ClearGeneralObjects clears the
 * cloned rows before the template.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Com_FamilyPointAttrRoot : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familypointattrroot.prefab";

	public ReferenceCollector collector;

	public TextMeshProUGUI m_Txt_Title;

	public Com_FamilyPointTemplate m_Com_FamilyPointTemplate;

	/// <summary>
	/// Cloned rows keyed by config Id; created in OnInit and nulled in OnClear.
	/// </summary>
	private Dictionary<int, Com_FamilyPointTemplate> m_PointDic;

	private System.Action<int, int> m_Action;

	private int m_GroupId;

	private void OnInit()
	{
		m_PointDic = new Dictionary<int, Com_FamilyPointTemplate>();
	}

	private void OnClear()
	{
		foreach (KeyValuePair<int, Com_FamilyPointTemplate> item in m_PointDic)
		{
			item.Value.ClearGeneralObjects();
		}
		m_PointDic.Clear();
		m_PointDic = null;
		m_Action = null;
	}

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/familypanel/com_familypointattrroot.prefab";
	}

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
		Object[] referenceMap = collector.ReferenceMap;
		m_Txt_Title = referenceMap[0] as TextMeshProUGUI;
		m_Com_FamilyPointTemplate = new Com_FamilyPointTemplate();
		m_Com_FamilyPointTemplate.InitGeneralObjects(referenceMap[1] as ExportUI);
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Txt_Title = null;
		m_Com_FamilyPointTemplate.ClearGeneralObjects();
		m_Com_FamilyPointTemplate = null;
	}

	public void SetData(List<cfg.Family.FamilyExperienceConfig> configs, int needPoint, int groupID, System.Action<int, int> action)
	{
		m_Action = action;
		m_GroupId = groupID;
		foreach (cfg.Family.FamilyExperienceConfig config in configs)
		{
			// The add button shows only once the given points reach this entry's threshold, e.g.
			// needPoint 30 against NeedPoint 50 hides it.
			bool isAdd = needPoint >= config.NeedPoint;
			Com_FamilyPointTemplate value;
			if (m_PointDic.ContainsKey(config.Id))
			{
				value = m_PointDic[config.Id];
			}
			else
			{
				value = new Com_FamilyPointTemplate();
				GameObject obj = Object.Instantiate(m_Com_FamilyPointTemplate.collector.gameObject, collector.transform);
				value.InitGeneralObjects(obj);
				m_PointDic.Add(config.Id, value);
			}
			value.collector.gameObject.SetActive(value: true);
			value.SetData(config, isAdd, OnClickPointCallback);
			// Title visibility is rewritten on every pass, so the last config in the list decides
			// it: NeedPoint 0 hides the title, any other value shows the unlock requirement with
			// that NeedPoint.
			if (config.NeedPoint == 0)
			{
				m_Txt_Title.gameObject.SetActive(false);
				continue;
			}
			m_Txt_Title.gameObject.SetActive(true);
			m_Txt_Title.text = $"需上一层投入<color=#35A3A4>{config.NeedPoint}</color>历练点后才可解锁本层";
		}
	}

	public void SetValue(int id, int value)
	{
		if (m_PointDic.ContainsKey(id))
		{
			m_PointDic[id].SetValue(value);
		}
	}

	public void RefreshPointValue(Dictionary<int, int> effect)
	{
		foreach (KeyValuePair<int, Com_FamilyPointTemplate> item in m_PointDic)
		{
			if (effect.ContainsKey(item.Key))
			{
				item.Value.SetValue(effect[item.Key]);
			}
			else
			{
				// Rows whose Id is absent from effect are reset to 0, which SetValue displays from
				// AttrValue[0].
				item.Value.SetValue(0);
			}
		}
	}

	private void OnClickPointCallback(int Id)
	{
        m_Action?.Invoke(Id, m_GroupId);
    }
}
