/*
 * Child panel that lists family activity configs in a recycling grid. Open records a uid and opens
 * the panel through the base class. OnShow then reads FamilyManager's FamilyActivityList,
 * registers the cell callback and loads one cell per entry. Each cell GameObject gets one
 * Com_FamilyActivityTemplate wrapper, reused whenever the grid recycles that object, and OnDestroy
 * clears every wrapper.
 */
using System.Collections.Generic;
using UnityEngine;

public class FamilyActivityChildPanel : UIChild, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familyactivitychildpanel.prefab";

	public ReferenceCollector collector;

	public LoopGridScroll m_GRoll_ScrollView;

	public Com_FamilyActivityTemplate m_Com_FamilyActivityTemplate;

	public GameObject m_Obj_BtnRoot;

	private string m_Uid;

	private Dictionary<int, Com_FamilyActivityTemplate> m_itemDic;

	private List<cfg.Family.FamilyActivityConfig> m_dataList;

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/familypanel/familyactivitychildpanel.prefab";
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
		if (component != null)
		{
			InitGeneralObjects(component);
		}
	}

	/// <summary>
	/// Maps three slots; the activity template in slot 1 is wrapped here and released in
	/// ClearGeneralObjects.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		Object[] referenceMap = collector.ReferenceMap;
		m_GRoll_ScrollView = referenceMap[0] as LoopGridScroll;
		m_Com_FamilyActivityTemplate = new Com_FamilyActivityTemplate();
		m_Com_FamilyActivityTemplate.InitGeneralObjects(referenceMap[1] as ExportUI);
		m_Obj_BtnRoot = referenceMap[2] as GameObject;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_GRoll_ScrollView = null;
		m_Com_FamilyActivityTemplate.ClearGeneralObjects();
		m_Com_FamilyActivityTemplate = null;
		m_Obj_BtnRoot = null;
	}

	public void Open(UIBase ui, Transform trans, string uid)
	{
		m_Uid = uid;
		base.Open(ui, trans);
	}

	protected override void OnShow()
	{
		// The wrapper dictionary is rebuilt on each show, so OnDestroy relies on OnShow having
		// run.
		m_itemDic = new Dictionary<int, Com_FamilyActivityTemplate>();
		m_dataList = Manager<FamilyManager>.Instance.FamilyActivityList;
		m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;
		m_GRoll_ScrollView.Load(m_dataList.Count, 0);
	}

	protected override void OnDestroy()
	{
		foreach (KeyValuePair<int, Com_FamilyActivityTemplate> item in m_itemDic)
		{
			item.Value.ClearGeneralObjects();
		}
		m_itemDic.Clear();
		m_itemDic = null;
	}

	private void OnCellValidCallback(int rIndex, GameObject rObj)
	{
		// Wrappers are keyed by the cell object's instance ID, so a recycled cell rebinds to new
		// data without a second InitGeneralObjects.
		int instanceID = rObj.GetInstanceID();
		if (!m_itemDic.ContainsKey(instanceID))
		{
			Com_FamilyActivityTemplate com_FamilyActivityTemplate = new Com_FamilyActivityTemplate();
			com_FamilyActivityTemplate.InitGeneralObjects(rObj);
			m_itemDic.Add(instanceID, com_FamilyActivityTemplate);
		}
		cfg.Family.FamilyActivityConfig rData = m_dataList[rIndex];
		m_itemDic[instanceID].SetData(rData);
	}
}
