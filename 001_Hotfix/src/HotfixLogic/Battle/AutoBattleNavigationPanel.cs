/*
 * Shows a panel listing auto-battle destinations grouped by level range, with the monsters of the
 * chosen destination paged three at a time, and sends the player along that destination's path
 * when Go is pressed. OnShow builds a TreeViewItemCountMgr from TaskManager's
 * AutoBattleNavigationConfig, sizes the LoopListView2 from it, and after one frame selects group
 * 0. A selection flows from OnClickTree to OnClickChildCallback to ShowPetInfo, which fills the
 * detail area and records m_level, m_task and m_PathID; OnClickGoCallback reads only those fields.
 * Group and child indices are positions in the config dictionary's enumeration order, so InitItem
 * and ShowPetInfo must walk it the same way.
 */
using System;
using System.Collections.Generic;
using cfg.Battle;
using cfg.Task;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AutoBattleNavigationPanel : UIPanel, IUIGeneral
{
    #region Template Method

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Looks up the ReferenceCollector on the given object; when there is none it does nothing, and
    /// every field stays null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Binds fields by fixed slot in ReferenceMap, so slots 0 to 32 must stay in the prefab
    /// collector's order. A slot holding the wrong type yields null through the as cast instead of
    /// throwing. Each nested component gets a new wrapper, initialised from the ExportUI in its
    /// slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiElementsMap = collector.ReferenceMap;
        this.m_Btn_Close = uiElementsMap[0] as CustomButton;
        this.m_Txt_Title = uiElementsMap[1] as TextMeshProUGUI;
        this.m_Obj_TabList = uiElementsMap[2] as GameObject;
        this.m_Tog_Tab_1 = uiElementsMap[3] as CustomToggle;
        this.m_Tog_Tab_2 = uiElementsMap[4] as CustomToggle;
        this.m_Tog_Tab_3 = uiElementsMap[5] as CustomToggle;
        this.m_Tog_Tab_4 = uiElementsMap[6] as CustomToggle;
        this.m_Tog_Tab_5 = uiElementsMap[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(uiElementsMap[8] as ExportUI);
        this.m_Obj_Default = uiElementsMap[9] as GameObject;
        this.m_Rollv_NameScrollView = uiElementsMap[10] as ScrollRect;
        this.m_Com_AutoBattleNavPageBtn = new Com_AutoBattleNavPageBtn();
        this.m_Com_AutoBattleNavPageBtn.InitGeneralObjects(uiElementsMap[11] as ExportUI);
        this.m_Com_AutoBattleNavPageSecondBtn = new Com_AutoBattleNavPageSecondBtn();
        this.m_Com_AutoBattleNavPageSecondBtn.InitGeneralObjects(uiElementsMap[12] as ExportUI);
        this.m_Txt_PeopleNum = uiElementsMap[13] as TextMeshProUGUI;
        this.m_Img_AttributeFire = uiElementsMap[14] as Image;
        this.m_Txt_Fire = uiElementsMap[15] as TextMeshProUGUI;
        this.m_Img_AttributeWind = uiElementsMap[16] as Image;
        this.m_Txt_Wind = uiElementsMap[17] as TextMeshProUGUI;
        this.m_Img_AttributeEarth = uiElementsMap[18] as Image;
        this.m_Txt_Earth = uiElementsMap[19] as TextMeshProUGUI;
        this.m_Img_AttributeWater = uiElementsMap[20] as Image;
        this.m_Txt_Water = uiElementsMap[21] as TextMeshProUGUI;
        this.m_Obj_PredecessorTask = uiElementsMap[22] as GameObject;
        this.m_Txt_PredecessorTask = uiElementsMap[23] as TextMeshProUGUI;
        this.m_Obj_ScrollViewRoot = uiElementsMap[24] as GameObject;
        this.m_Rollv_ScrollView = uiElementsMap[25] as ScrollRect;
        this.m_Tran_TemplateRoot = uiElementsMap[26] as RectTransform;
        this.m_Com_AutoBattleNavigationTemplate = new Com_AutoBattleNavigationTemplate();
        this.m_Com_AutoBattleNavigationTemplate.InitGeneralObjects(uiElementsMap[27] as ExportUI);
        this.m_Tran_Raw = uiElementsMap[28] as RectTransform;
        this.m_Tog_Raw1 = uiElementsMap[29] as Toggle;
        this.m_Com_Empty = new Com_Empty();
        this.m_Com_Empty.InitGeneralObjects(uiElementsMap[30] as ExportUI);
        this.m_Btn_Go = uiElementsMap[31] as CustomButton;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(uiElementsMap[32] as ExportUI);
    }

    /// <summary>
    /// Sub-component wrappers are cleared before being dropped, so this must only run after
    /// InitGeneralObjects has created them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;

        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Rollv_NameScrollView = null;
        this.m_Com_AutoBattleNavPageBtn.ClearGeneralObjects();
        this.m_Com_AutoBattleNavPageBtn = null;
        this.m_Com_AutoBattleNavPageSecondBtn.ClearGeneralObjects();
        this.m_Com_AutoBattleNavPageSecondBtn = null;
        this.m_Txt_PeopleNum = null;
        this.m_Img_AttributeFire = null;
        this.m_Txt_Fire = null;
        this.m_Img_AttributeWind = null;
        this.m_Txt_Wind = null;
        this.m_Img_AttributeEarth = null;
        this.m_Txt_Earth = null;
        this.m_Img_AttributeWater = null;
        this.m_Txt_Water = null;
        this.m_Obj_PredecessorTask = null;
        this.m_Txt_PredecessorTask = null;
        this.m_Obj_ScrollViewRoot = null;
        this.m_Rollv_ScrollView = null;
        this.m_Tran_TemplateRoot = null;
        this.m_Com_AutoBattleNavigationTemplate.ClearGeneralObjects();
        this.m_Com_AutoBattleNavigationTemplate = null;
        this.m_Tran_Raw = null;
        this.m_Tog_Raw1 = null;
        this.m_Com_Empty.ClearGeneralObjects();
        this.m_Com_Empty = null;
        this.m_Btn_Go = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }
    #endregion
	public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/autobattlenavigationpanel.prefab";
	public ReferenceCollector collector;
	public CustomButton m_Btn_Close;
	public TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public ScrollRect m_Rollv_NameScrollView;
	public Com_AutoBattleNavPageBtn m_Com_AutoBattleNavPageBtn;
	public Com_AutoBattleNavPageSecondBtn m_Com_AutoBattleNavPageSecondBtn;
	public TextMeshProUGUI m_Txt_PeopleNum;
	public Image m_Img_AttributeFire;
	public TextMeshProUGUI m_Txt_Fire;
	public Image m_Img_AttributeWind;
	public TextMeshProUGUI m_Txt_Wind;
	public Image m_Img_AttributeEarth;
	public TextMeshProUGUI m_Txt_Earth;
	public Image m_Img_AttributeWater;
	public TextMeshProUGUI m_Txt_Water;
	public GameObject m_Obj_PredecessorTask;
	public TextMeshProUGUI m_Txt_PredecessorTask;
	public GameObject m_Obj_ScrollViewRoot;
	public ScrollRect m_Rollv_ScrollView;
	public RectTransform m_Tran_TemplateRoot;
	public Com_AutoBattleNavigationTemplate m_Com_AutoBattleNavigationTemplate;
	public RectTransform m_Tran_Raw;
	public Toggle m_Tog_Raw1;
	public Com_Empty m_Com_Empty;
	public CustomButton m_Btn_Go;
	public Com_Currency m_Currency;

	private LoopListView2 m_LoopListView;
	/// <summary>
	/// Wrappers for recycled header rows, keyed by the pooled GameObject's hash code, so each
	/// pooled object is wrapped once and rebound every time it is reused.
	/// </summary>
	private Dictionary<int, Com_AutoBattleNavPageBtn> m_BtnDict;
	private Dictionary<int, Com_AutoBattleNavPageSecondBtn> m_SecondBtnDict;
	private TreeViewItemCountMgr<TreePageData> m_TreeView;
	/// <summary>
	/// Position of the selected level group in config enumeration order; each header row compares
	/// its own index against it to set its highlight.
	/// </summary>
	private int m_SelectTreeIndex;
	/// <summary>
	/// Index of the selected destination within the selected group.
	/// </summary>
	private int m_SelectChildIndex;
	/// <summary>
	/// Pooled page roots, one per page of three monsters; they are reused by position and only
	/// hidden between selections.
	/// </summary>
	private List<Transform> m_TemplateList;
	/// <summary>
	/// Pooled monster cards indexed by flat monster position, so card k was created under page k /
	/// 3.
	/// </summary>
	private List<Com_AutoBattleNavigationTemplate> m_AutoTemplateList;
	private int m_PathID;
	private SmoothMoveImage m_SmoothMoveImage;
	/// <summary>
	/// Pooled page toggles, one per page, parented under m_Tran_Raw and sharing its ToggleGroup.
	/// </summary>
	private List<Toggle> m_RawList;
	/// <summary>
	/// True when the player's level reaches the selected destination's recommended level;
	/// OnClickGoCallback checks it first.
	/// </summary>
	private bool m_level;
	/// <summary>
	/// True when the selected destination has no predecessor task or that task has ended.
	/// </summary>
	private bool m_task;
	/// <summary>
	/// Mission config of the predecessor task, kept so the Go tip can name it.
	/// </summary>
	private MissionInfoConfig m_missConfig;

	/// <summary>
	/// Opens on the Normal layer, and its repel group is set to ALL.
	/// </summary>
	public AutoBattleNavigationPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
	{
		customRepelGroupId = (int)EUIRepelGroup.ALL;
	}

	protected override void OnShow()
	{
		m_Txt_Title.text = "挂 机";
		m_BtnDict = new Dictionary<int, Com_AutoBattleNavPageBtn>();
		m_SecondBtnDict = new Dictionary<int, Com_AutoBattleNavPageSecondBtn>();
		m_TemplateList = new List<Transform>();
		m_AutoTemplateList = new List<Com_AutoBattleNavigationTemplate>();
		m_RawList = new List<Toggle>();
		m_Btn_Go.onClick.AddListener(OnClickGoCallback);
		m_Btn_Close.onClick.AddListener(Close);
		m_level = false;
		m_task = false;
		// The tree must exist before the list view is sized from its total header-plus-child
		// count.
		InitItem();
		m_LoopListView = m_Rollv_NameScrollView.GetComponent<LoopListView2>();
		m_LoopListView.InitListView(m_TreeView.GetTotalItemAndChildCount(), OnPageListChange, null);
		// The first level group is selected one frame later, through the timer.
		Timer.AddFrameInvoke(1, TimeFrameCallback);
	}

	private void TimeFrameCallback()
	{
		OnClickTree(0);
	}

	/// <summary>
	/// Clears every cached wrapper so each one releases its UI references, then empties the pools
	/// and resets both selection indices.
	/// </summary>
	protected override void OnDestroy()
	{
		m_LoopListView = null;
		foreach (var pair in m_BtnDict)
		{
			pair.Value.ClearGeneralObjects();
		}
		m_BtnDict.Clear();
		m_BtnDict = null;
		foreach (var pair in m_SecondBtnDict)
		{
			pair.Value.ClearGeneralObjects();
		}
		m_SecondBtnDict.Clear();
		m_SecondBtnDict = null;
		m_TreeView.Clear();
		m_TreeView = null;
		m_SelectTreeIndex = 0;
		m_SelectChildIndex = 0;
		m_TemplateList.Clear();
		foreach (Com_AutoBattleNavigationTemplate template in m_AutoTemplateList)
		{
			template.ClearGeneralObjects();
		}
		m_AutoTemplateList.Clear();
		m_AutoTemplateList = null;
		m_RawList.Clear();
		m_RawList = null;
		m_missConfig = null;
	}

	/// <summary>
	/// Adds one tree item per config key, named from its level range: key (11, 20) gives "11-20级".
	/// Each item gets one child per destination, whose fatherIndex is the group's position. Only
	/// the (1, 10) key passes true as AddTreeItem's second argument.
	/// </summary>
	private void InitItem()
	{
		m_TreeView = new TreeViewItemCountMgr<TreePageData>();
		Dictionary<Vector2Int, List<AutoBattleNavigation>> config = Manager<TaskManager>.Instance.AutoBattleNavigationConfig;
		int treeIndex = 0;
		foreach (var pair in config)
		{
			TreePageData treeData = default(TreePageData);
			treeData.index = treeIndex;
			treeData.name = $"{pair.Key.x}-{pair.Key.y}级";
			TreeViewItemCountData<TreePageData> treeItem = m_TreeView.AddTreeItem(pair.Value.Count, pair.Key == new Vector2Int(1, 10), treeData);
			int childIndex = 0;
			foreach (AutoBattleNavigation navigation in pair.Value)
			{
				TreePageData childData = default(TreePageData);
				childData.index = childIndex;
				childData.fatherIndex = treeIndex;
				childData.name = navigation.Name;
				treeItem.AddChildData(childData);
				childIndex++;
			}
			treeIndex++;
		}
	}

	/// <summary>
	/// Item provider for LoopListView2. It maps a flat row index to either a group header or a
	/// destination row through the tree manager, and returns null for a negative or unmatched
	/// index. Headers come from the Com_AutoBattleNavPageBtn pool and children from the
	/// Com_AutoBattleNavPageSecondBtn pool, both requested by prefab name.
	/// </summary>
	private LoopListViewItem2 OnPageListChange(LoopListView2 listView, int index)
	{
		if (index < 0)
		{
			return null;
		}
		TreeViewItemCountData<TreePageData> treeItem = m_TreeView.QueryTreeItemByTotalIndex(index);
		if (treeItem == null)
		{
			return null;
		}

		if (!treeItem.IsChild(index))
		{
			LoopListViewItem2 item = listView.NewListViewItem("Com_AutoBattleNavPageBtn");
			int treeIndex = treeItem.mTreeItemIndex;
			// Pooled objects are recycled across rows, so the wrapper is found by object hash
			// rather than row index, and its data is reset on every call.
			int key = item.gameObject.GetHashCode();
			Com_AutoBattleNavPageBtn btn;
			if (m_BtnDict.ContainsKey(key))
			{
				btn = m_BtnDict[key];
			}
			else
			{
				btn = new Com_AutoBattleNavPageBtn();
				if (!item.IsInitHandlerCalled)
				{
					item.IsInitHandlerCalled = true;
				}
				btn.InitGeneralObjects(item.gameObject);
				m_BtnDict.Add(key, btn);
			}
			btn.SetData(treeItem.mData.name, treeIndex, OnClickTree);
			btn.SetSelected(m_SelectTreeIndex == treeIndex);
			return item;
		}

		TreePageData childData = treeItem.GetChildDataByIndex(index);
		int childIndex = treeItem.GetChildIndex(index);
		LoopListViewItem2 childItem = listView.NewListViewItem("Com_AutoBattleNavPageSecondBtn");
		int childKey = childItem.gameObject.GetHashCode();
		Com_AutoBattleNavPageSecondBtn secondBtn;
		if (m_SecondBtnDict.ContainsKey(childKey))
		{
			secondBtn = m_SecondBtnDict[childKey];
		}
		else
		{
			secondBtn = new Com_AutoBattleNavPageSecondBtn();
			if (!childItem.IsInitHandlerCalled)
			{
				childItem.IsInitHandlerCalled = true;
			}
			secondBtn.InitGeneralObjects(childItem.gameObject);
			m_SecondBtnDict.Add(childKey, secondBtn);
		}
		secondBtn.SetData(childData.name, childIndex, OnClickChildCallback);
		// Only the child index is compared, not the group; OnClickTree leaves the selected group
		// as the only expanded one.
		secondBtn.SetSelected(m_SelectChildIndex == childIndex);
		return childItem;
	}

	/// <summary>
	/// Expands only the chosen group and collapses all the others, then selects that group's first
	/// destination.
	/// </summary>
	private void OnClickTree(int treeIndex)
	{
		m_SelectTreeIndex = treeIndex;
		if (treeIndex < 0 || treeIndex >= m_TreeView.TreeViewItemCount)
		{
			return;
		}
		for (int i = 0; i < m_TreeView.TreeViewItemCount; i++)
		{
			m_TreeView.SetItemExpand(i, i == treeIndex);
		}
		OnClickChildCallback(0);
	}

	/// <summary>
	/// Rebuilds the detail area, then resizes the list to the new header-plus-child count, which
	/// changes when groups expand or collapse. It then redraws the visible rows so their highlights
	/// follow the selection. An index outside the selected group's child count leaves both the
	/// detail area and the list unchanged.
	/// </summary>
	private void OnClickChildCallback(int childIndex)
	{
		m_SelectChildIndex = childIndex;
		if (childIndex < 0 || childIndex >= m_TreeView.GetTreeItem(m_SelectTreeIndex).mChildCount)
		{
			return;
		}
		ShowPetInfo();
		m_LoopListView.SetListItemCount(m_TreeView.GetTotalItemAndChildCount(), true);
		m_LoopListView.RefreshAllShownItem();
	}

	/// <summary>
	/// Hides every pooled page, card and page toggle, then walks the config to the selected group
	/// and re-shows only as many as the selected destination needs.
	/// </summary>
	private void ShowPetInfo()
	{
		Dictionary<Vector2Int, List<AutoBattleNavigation>> config = Manager<TaskManager>.Instance.AutoBattleNavigationConfig;
		int treeIndex = 0;
		foreach (Transform page in m_TemplateList)
		{
			page.gameObject.SetActive(false);
		}
		foreach (Com_AutoBattleNavigationTemplate template in m_AutoTemplateList)
		{
			template.collector.gameObject.SetActive(false);
		}
		foreach (Toggle toggle in m_RawList)
		{
			toggle.gameObject.SetActive(false);
		}

		foreach (var pair in config)
		{
			if (m_SelectTreeIndex != treeIndex)
			{
				treeIndex++;
				continue;
			}

			AutoBattleNavigation navigation = pair.Value[m_SelectChildIndex];
			// Three monsters per page: 7 monsters give CeilToInt(7 / 3f) = 3 pages, holding slots
			// 0-2, 3-5 and 6.
			int pageCount = Mathf.CeilToInt(navigation.MonsterID.Count / 3f);
			m_SmoothMoveImage = m_Obj_ScrollViewRoot.GetComponent<SmoothMoveImage>();
			m_SmoothMoveImage.SetPageNum(pageCount);
			for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
			{
				int pageNumber = pageIndex + 1;
				Transform page;
				if (pageIndex < m_TemplateList.Count)
				{
					page = m_TemplateList[pageIndex];
				}
				else
				{
					// A new page is instantiated under the scroll content only when the pool has
					// fewer pages than this destination needs.
					page = UnityEngine.Object.Instantiate(m_Tran_TemplateRoot, m_Rollv_ScrollView.content);
					m_TemplateList.Add(page);
				}
				page.gameObject.SetActive(true);

				Toggle pageToggle;
				if (pageIndex < m_RawList.Count)
				{
					pageToggle = m_RawList[pageIndex];
				}
				else
				{
					pageToggle = UnityEngine.Object.Instantiate(m_Tog_Raw1, m_Tran_Raw);
					m_RawList.Add(pageToggle);
				}
				pageToggle.gameObject.SetActive(true);
				pageToggle.group = m_Tran_Raw.GetComponent<ToggleGroup>();
				// Old listeners are removed so a reused toggle does not also run handlers from
				// earlier selections. pageNumber is copied on each iteration, so each toggle
				// passes its own one-based page to SmoothMoveImage, whether it turns on or off.
				pageToggle.onValueChanged.RemoveAllListeners();
				pageToggle.onValueChanged.AddListener(isOn => m_SmoothMoveImage.OnButtonClick(pageNumber));

				for (int slot = 0; slot < 3; slot++)
				{
					// Flat monster index: page 1, slot 2 gives 1 * 3 + 2 = 5. The loop stops at
					// the end of the list, so the last page may be partly filled.
					int monsterIndex = pageIndex * 3 + slot;
					if (monsterIndex < 0 || monsterIndex >= navigation.MonsterID.Count)
					{
						break;
					}
					Com_AutoBattleNavigationTemplate template;
					if (monsterIndex < m_AutoTemplateList.Count)
					{
						template = m_AutoTemplateList[monsterIndex];
					}
					else
					{
						template = new Com_AutoBattleNavigationTemplate();
						// Cards are cloned from the template's object under the current page.
						// Because cards are added in monster order, card k always sits on page k /
						// 3 when it is reused.
						GameObject templateObj = UnityEngine.Object.Instantiate(m_Com_AutoBattleNavigationTemplate.collector.gameObject, page);
						template.InitGeneralObjects(templateObj);
						m_AutoTemplateList.Add(template);
					}
					template.collector.gameObject.SetActive(true);
					template.SetData(monsterIndex, navigation);
				}
			}

			m_PathID = navigation.WayId;
			// Only the first recommended-level entry is shown and compared. It sets m_level and
			// colours the text yellow when the level is met and red when it is not.
			m_Txt_PeopleNum.text = $"{navigation.RecommendLevel[0]}级";
			if (PlayerDataHolder.playerData.level >= navigation.RecommendLevel[0])
			{
				m_Txt_PeopleNum.color = new Color32(255, 215, 62, 255);
				m_level = true;
			}
			else
			{
				m_Txt_PeopleNum.color = new Color32(255, 0, 0, 255);
				m_level = false;
			}

			// All four element icons are hidden first, then shown only for keys present in
			// Element; the "land" key drives the earth icon.
			m_Img_AttributeWind.gameObject.SetActive(false);
			m_Img_AttributeWater.gameObject.SetActive(false);
			m_Img_AttributeFire.gameObject.SetActive(false);
			m_Img_AttributeEarth.gameObject.SetActive(false);
			if (navigation.Element.ContainsKey("wind"))
			{
				m_Img_AttributeWind.gameObject.SetActive(true);
				m_Txt_Wind.text = string.Format("{0}", navigation.Element["wind"]);
			}
			if (navigation.Element.ContainsKey("water"))
			{
				m_Img_AttributeWater.gameObject.SetActive(true);
				m_Txt_Water.text = string.Format("{0}", navigation.Element["water"]);
			}
			if (navigation.Element.ContainsKey("fire"))
			{
				m_Img_AttributeFire.gameObject.SetActive(true);
				m_Txt_Fire.text = string.Format("{0}", navigation.Element["fire"]);
			}
			if (navigation.Element.ContainsKey("land"))
			{
				m_Img_AttributeEarth.gameObject.SetActive(true);
				m_Txt_Earth.text = string.Format("{0}", navigation.Element["land"]);
			}

			// A predecessor ID of -1 or less means there is none, which counts as met. Otherwise
			// the task name is shown in a light colour once the task has ended, and in red until
			// then.
			if (navigation.PredecessorTaskID > -1)
			{
				m_Obj_PredecessorTask.SetActive(true);
				m_missConfig = Manager<cfg.ConfigManager>.Instance.GetTbMissionInfoConfig().DataMap[navigation.PredecessorTaskID];
				m_Txt_PredecessorTask.text = m_missConfig.Name ?? "";
				if (MissionDataHolder.IsEnd(navigation.PredecessorTaskID))
				{
					m_Txt_PredecessorTask.color = new Color32(251, 244, 225, 255);
					m_task = true;
				}
				else
				{
					m_Txt_PredecessorTask.color = new Color32(255, 0, 0, 255);
					m_task = false;
				}
			}
			else
			{
				m_Obj_PredecessorTask.SetActive(false);
				m_task = true;
			}
			// Turns on the first page toggle, which through its listener moves the view to page 1.
			m_RawList[0].isOn = true;
			return;
		}
	}

	/// <summary>
	/// Uses the flags from the last ShowPetInfo and checks level before the predecessor task; if
	/// either fails it shows a tip and stays open. Otherwise it starts the path mission m_PathID
	/// for the main player and closes the panel.
	/// </summary>
	private void OnClickGoCallback()
	{
		if (!m_level)
		{
			Manager<NotifyManager>.Instance.Tip("等级不足，请提升等级后前往", false);
			return;
		}
		if (!m_task)
		{
			Manager<NotifyManager>.Instance.Tip("请完成" + m_missConfig.Name + "后前往", false);
			return;
		}
		Manager<TaskManager>.Instance.StartWayThMissionStepByID(PlayerDataHolder.MainPlayerUid, m_PathID);
		Close();
	}
}
