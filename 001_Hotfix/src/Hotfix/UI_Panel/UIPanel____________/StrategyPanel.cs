/*
 * Builds a two-level tree of strategy categories from the StrategyMain and StrategySub config
 * tables and shows it in a virtualized LoopListView2. Selecting a child row shows that sub
 * config's name and description. OnShow creates the widget caches, builds the tree in InitConfig,
 * and then starts the list with OnGetItemByIndex as its row factory. That factory binds a
 * Com_PageButton for header rows and a Com_PetRaceSecBtn for child rows and caches each one by the
 * hash of its pooled list item. Clicking a header collapses the other headers and resizes the
 * list. OnDestroy unbinds every cached wrapper and resets the selection state.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Other;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StrategyPanel : UIPanel,IUIGeneral
{
    public ReferenceCollector collector;

    public const string RESPATH = "assets/res/prefabs/ui/panels/strongerpanel/strategypanel.prefab";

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

    public ScrollRect m_URollv_LeftPageList;

    public Com_PageButton m_Com_PageButton;

    public Com_PetRaceSecBtn m_Com_PetRaceSecBtn;

    public TextMeshProUGUI m_Txt_DescribeTitle;

    public TextMeshProUGUI m_Txt_Describe;

    public Com_Currency m_Currency;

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
        UnityEngine.Object[] referenceMap = collector.ReferenceMap;
        m_Btn_Close = referenceMap[0] as CustomButton;
        m_Txt_Title = referenceMap[1] as TextMeshProUGUI;
        m_Obj_TabList = referenceMap[2] as GameObject;
        m_Tog_Tab_1 = referenceMap[3] as CustomToggle;
        m_Tog_Tab_2 = referenceMap[4] as CustomToggle;
        m_Tog_Tab_3 = referenceMap[5] as CustomToggle;
        m_Tog_Tab_4 = referenceMap[6] as CustomToggle;
        m_Tog_Tab_5 = referenceMap[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(referenceMap[8] as ExportUI);
        m_Obj_Default = referenceMap[9] as GameObject;
        m_URollv_LeftPageList = referenceMap[10] as ScrollRect;
        m_Com_PageButton = new Com_PageButton();
        m_Com_PageButton.InitGeneralObjects(referenceMap[11] as ExportUI);
        m_Com_PetRaceSecBtn = new Com_PetRaceSecBtn();
        m_Com_PetRaceSecBtn.InitGeneralObjects(referenceMap[12] as ExportUI);
        m_Txt_DescribeTitle = referenceMap[13] as TextMeshProUGUI;
        m_Txt_Describe = referenceMap[14] as TextMeshProUGUI;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(referenceMap[15] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_URollv_LeftPageList = null;
        m_Com_PageButton.ClearGeneralObjects();
        m_Com_PageButton = null;
        m_Com_PetRaceSecBtn.ClearGeneralObjects();
        m_Com_PetRaceSecBtn = null;
        m_Txt_DescribeTitle = null;
        m_Txt_Describe = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    /// <summary>
    /// Holds the tree's expand state and maps a flat list index back to its tree item.
    /// </summary>
    private TreeViewItemCountMgr<TreePageData> m_TreeView;

    private LoopListView2 m_LoopListView;

    /// <summary>
    /// Keyed by GetHashCode of the pooled LoopListViewItem2, so a recycled list item reuses the
    /// wrapper already bound to its game object instead of binding again.
    /// </summary>
    private Dictionary<int, Com_PageButton> m_MainBtn;

    private Dictionary<int, Com_PetRaceSecBtn> m_ChildBtn;

    private Com_PageButton selectedTree;

    private TreePageData selectedChild;

    /// <summary>
    /// Set from a header click to that header's tree item index; -1 means no header has been
    /// clicked since the panel was shown.
    /// </summary>
    private int selectTreeIndex = -1;

    /// <summary>
    /// True from OnShow until the first child row is built. That row then switches its own toggle
    /// on, so one child starts selected.
    /// </summary>
    private bool isOpen;

    public StrategyPanel():base(EUILayer.Normal)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }


    protected override void OnShow()
    {
        // Set before the list is built, so the first child row the list produces can select
        // itself.
        isOpen = true;
        m_MainBtn = new Dictionary<int, Com_PageButton>();
        m_ChildBtn = new Dictionary<int, Com_PetRaceSecBtn>();
        m_Btn_Close.onClick.AddListener(Close);
        InitConfig();
        m_LoopListView = m_URollv_LeftPageList.GetComponent<LoopListView2>();
        // The list length is the flat row count the tree manager reports. Rows are built on demand
        // through OnGetItemByIndex.
        m_LoopListView.InitListView(m_TreeView.GetTotalItemAndChildCount(), OnGetItemByIndex);
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_MainBtn.Values)
        {
            item.ClearGeneralObjects();
        }
        m_MainBtn.Clear();
        m_MainBtn = null;
        foreach (var item in m_ChildBtn.Values)
        {
            item.ClearGeneralObjects();
        }
        m_ChildBtn.Clear();
        m_ChildBtn = null;
        selectedTree = null;
        selectedChild = default;
        isOpen = false;
        selectTreeIndex = -1;
    }

    /// <summary>
    /// Each main config becomes a header. Its children are the sub configs whose BelongTo equals
    /// its MainId, kept in table order. A main with no matching subs gets an empty list and 0
    /// children. Only the header with MainId 1 passes true as the second argument to AddTreeItem.
    /// </summary>
    private void InitConfig()
    {
        m_TreeView = new TreeViewItemCountMgr<TreePageData>();
        List<StrategyMainConfig> mainList = Manager<ConfigManager>.Instance.GetTbStrategyMainConfig().DataList;
        List<StrategySubConfig> subList = Manager<ConfigManager>.Instance.GetTbStrategySubConfig().DataList;
        for (int i = 0; i < mainList.Count; i++)
        {
            StrategyMainConfig mainData = mainList[i];
            TreePageData mainPageData = new TreePageData();
            mainPageData.index = mainData.MainId;
            mainPageData.name = mainData.MainName;
            List<StrategySubConfig> childList = subList.FindAll(p => p.BelongTo == mainData.MainId);
            var treeItemData = m_TreeView.AddTreeItem(childList.Count, mainData.MainId == 1, mainPageData);
            for (int j = 0; j < childList.Count; j++)
            {
                StrategySubConfig subData = childList[j];
                TreePageData childPageData = new TreePageData();
                childPageData.index = subData.SubId;
                childPageData.name = subData.SubName;
                childPageData.fatherIndex = mainData.MainId;
                treeItemData.AddChildData(childPageData);
            }
        }
    }

    /// <summary>
    /// Row factory for the list. index is a flat index across headers and their visible children.
    /// It returns null for a negative index or one the tree cannot map.
    /// </summary>
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }
        TreeViewItemCountData<TreePageData> countData = m_TreeView.QueryTreeItemByTotalIndex(index);
        if (countData == null)
        {
            return null;
        }
        // IsChild separates a header row from one of that header's child rows at the same flat
        // index.
        if (!countData.IsChild(index))
        {
            LoopListViewItem2 item = listView.NewListViewItem("Com_PageButton");
            int code = item.GetHashCode();
            Com_PageButton obj;
            if (m_MainBtn.ContainsKey(code))
            {
                obj = m_MainBtn[code];
            }
            else
            {
                obj = new Com_PageButton();
                // Only marks the pooled item as initialised. The wrapper binding below does the
                // actual setup.
                if (!item.IsInitHandlerCalled)
                {
                    item.IsInitHandlerCalled = true;
                }
                obj.InitGeneralObjects(item.gameObject);
                m_MainBtn.Add(code, obj);
            }
            TreePageData treeData = countData.mData;
            // Rebinding restores the highlight, because a recycled widget may still show the state
            // of the row it held before.
            if (selectTreeIndex == index)
            {
                obj.SetSelected(true);
            }
            else
            {
                obj.SetSelected(false);
            }
            // The click callback is replaced on every bind, so it captures the current code and
            // tree item index rather than those of an earlier row.
            obj.SetClickCallBack(a => {
                OnClickTree(code, countData.mTreeItemIndex);
            });
            obj.SetName(treeData.name);
            // When nothing is selected, for example right after the panel is shown, the first
            // header bound becomes the selected one.
            if (selectedTree == null)
            {
                selectedTree = obj;
                selectedTree.SetSelected(true);
            }
            return item;
        }
        else
        {
            LoopListViewItem2 item = listView.NewListViewItem("Com_PetRaceSecBtn");
            int code = item.GetHashCode();
            Com_PetRaceSecBtn obj;
            if (m_ChildBtn.ContainsKey(code))
            {
                obj = m_ChildBtn[code];
            }
            else
            {
                obj = new Com_PetRaceSecBtn();
                if (!item.IsInitHandlerCalled)
                {
                    item.IsInitHandlerCalled = true;
                }
                obj.InitGeneralObjects(item.gameObject);
                m_ChildBtn.Add(code, obj);
            }
            TreePageData childData = countData.GetChildDataByIndex(index);
            obj.SetName(childData.name);
            // The toggle state is set without invoking, so restoring the look of a recycled row
            // does not trigger selection or a description refresh.
            if (childData.Equals(selectedChild))
            {
                obj.m_Toggle.SetIsOnWithoutInvoke(true);
            }
            else
            {
                obj.m_Toggle.SetIsOnWithoutInvoke(false);
            }

            // Old listeners are cleared first, so a recycled toggle stops acting for the child it
            // showed before.
            obj.m_Toggle.onValueChanged.RemoveAllListeners();
            obj.m_Toggle.onValueChanged.AddListener(ison => {
                if (ison)
                {
                    obj.m_Toggle.SetIsOnWithoutInvoke(true);
                    selectedChild = childData;
                    RefreshInfo();
                }
                else
                {
                    obj.m_Toggle.SetIsOnWithoutInvoke(false);
                }
            });

            // Unlike the calls above, this sets IsOn directly after the listener is attached, so
            // the listener can record this child and fill the description. isOpen is cleared so
            // only one row does this.
            if (isOpen)
            {
                obj.m_Toggle.IsOn = true;
                isOpen = false;
            }

            return item;
        }

    }

    /// <summary>
    /// Deselects the current header first. A tree index outside 0..TreeViewItemCount-1 returns with
    /// no header selected. Otherwise it records the selection, collapses the other headers, resizes
    /// the list to the new flat count and rebinds the visible rows so that highlights are applied
    /// again.
    /// </summary>
    private void OnClickTree(int code,int treeIndex)
    {
        if (selectedTree != null)
        {
            selectedTree.SetSelected(false);
            selectedTree = null;
        }
        if (treeIndex<0 || treeIndex>= m_TreeView.TreeViewItemCount)
        {
            return;
        }
        selectTreeIndex = treeIndex;
        // code is the key this header was cached under when it was bound, so it is present in
        // m_MainBtn.
        selectedTree = m_MainBtn[code];
        m_TreeView.SetOtherUnExpand(treeIndex);
        m_LoopListView.SetListItemCount(m_TreeView.GetTotalItemAndChildCount(), true);
        m_LoopListView.RefreshAllShownItem();
    }

    /// <summary>
    /// Looks up the selected child's SubId again in the sub table. If the entry is missing, the
    /// description texts keep their previous content.
    /// </summary>
    private void RefreshInfo()
    {
        var subConfig = Manager<ConfigManager>.Instance.GetTbStrategySubConfig().GetOrDefault(selectedChild.index);
        if (subConfig != null)
        {
            m_Txt_DescribeTitle.text = subConfig.SubName;
            m_Txt_Describe.text = subConfig.SubDescribe;
        }
    }
}
