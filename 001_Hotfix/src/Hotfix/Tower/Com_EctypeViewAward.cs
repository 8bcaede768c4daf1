/*
 * Shows tower awards as horizontally snapping pages. SetData loads the gold or crystal award list
 * for a floor, splits it into pages of six, adds one dot toggle per page and starts the
 * LoopListView2 with that page count. The list view calls OnGetItemByIndex to fill each page
 * through a cached Com_AwardList wrapper, OnEndDrag to pick the page to snap to, and
 * OnSnapNearestChanged to mark the matching dot. Clicking a dot drives the snap the other way.
 * InitGeneralObjects must run before SetData, as OnInit fetches the list view component.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections.Generic;
using SuperScrollView;

public class Com_EctypeViewAward : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/towerectypepanel/com_ectypeviewaward.prefab";
    private readonly int itemPerPage = 6;
    #region public
    public ReferenceCollector collector = null;
    public TextMeshProUGUI m_Txt_Title = null;
    public ScrollRect m_Rollv_AwardPage = null;
    public Com_AwardList m_Com_AwardList = null;
    public GameObject m_Obj_Dots = null;
    public CustomToggle m_Tog_Dot = null;
    #endregion

    /// <summary>
    /// Wrappers for page objects handed out by the list view, keyed by the item's instance ID so
    /// each object is bound only once.
    /// </summary>
    private Dictionary<int, Com_AwardList> m_AwardListDict;
    private LoopListView2 mLoopListView;
    private int m_PageCount;
    private List<CustomToggle> m_ToggleList;

    private List<TowerEctypeAwardsData> m_AwardDataList;

    private void OnInit()
    {
        m_AwardListDict = new Dictionary<int, Com_AwardList>();
        m_ToggleList = new List<CustomToggle>();
        mLoopListView = m_Rollv_AwardPage.GetComponent<LoopListView2>();
    }

    private void OnClear()
    {
        foreach (var item in m_AwardListDict.Values)
        {
            item.ClearGeneralObjects();
        }
        m_AwardListDict.Clear();
        m_AwardListDict = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var aReferenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (null != aReferenceCollector)
        {
            this.InitGeneralObjects(aReferenceCollector);
        }
    }


    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Title = objs[0] as TextMeshProUGUI;
        m_Rollv_AwardPage = objs[1] as ScrollRect;

        m_Com_AwardList = new Com_AwardList();
        m_Com_AwardList.InitGeneralObjects(objs[2] as ExportUI);

        m_Obj_Dots = objs[3] as GameObject;
        m_Tog_Dot = objs[4] as CustomToggle;

        this.OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();

        collector = null;
        m_Txt_Title = null;
        m_Rollv_AwardPage = null;
        m_Com_AwardList.ClearGeneralObjects(); m_Com_AwardList = null;
        m_Obj_Dots = null;
        m_Tog_Dot = null;
    }

    public void SetData(int awardType, int floor, string title)
    {
        m_Txt_Title.text = title + "奖励";
        // awardType 1 loads gold awards and 2 crystal awards. Any other value keeps whatever list
        // was set before, and only a null list is replaced by an empty one, so later Count reads
        // never fail.
        if (awardType == 1)
        {
            m_AwardDataList = Manager<BountyOfferedManager>.Instance.GetTowerGoldAwardData(floor);
        }
        else if (awardType == 2)
        {
            m_AwardDataList = Manager<BountyOfferedManager>.Instance.GetTowerCrystalAwardData(floor);
        }
        if (null == m_AwardDataList)
        {
            m_AwardDataList = new List<TowerEctypeAwardsData>();
        }

        // Ceiling division: 13 awards give 13 / 6 = 2 with remainder 1, so 3 pages; 12 give
        // exactly 2; none give 0 pages and no dots.
        m_PageCount = m_AwardDataList.Count / itemPerPage;
        if (m_AwardDataList.Count % itemPerPage > 0)
        {
            m_PageCount++;
        }

        InitAllDots();

        // The callbacks are attached before InitListView, which is given the page count, not the
        // award count.
        LoopListViewInitParam initParam = LoopListViewInitParam.CopyDefaultInitParam();
        initParam.mSnapVecThreshold = 99999f;
        mLoopListView.mOnEndDragAction = OnEndDrag;
        mLoopListView.mOnSnapNearestChanged = OnSnapNearestChanged;
        mLoopListView.InitListView(m_PageCount, OnGetItemByIndex, initParam);
    }

    private void InitAllDots()
    {
        // The scene toggle is only a template: it is hidden, and one clone per page is added under
        // m_Obj_Dots in page order.
        m_Tog_Dot.gameObject.SetActive(false);
        for (int i = 0; i < m_PageCount; i++)
        {
            GameObject dotObj = GameObject.Instantiate(m_Tog_Dot.gameObject, m_Obj_Dots.transform);
            dotObj.SetActive(true);
            CustomToggle dot = dotObj.GetComponent<CustomToggle>();
            // A per-iteration copy, so each listener reports its own page rather than the loop's
            // final value.
            int index = i;
            dot.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnDotClicked(index); //处理Toggle被点击
                }
            });
            m_ToggleList.Add(dot);
        }
    }

    void OnDotClicked(int index)
    {
        // Ignores clicks while the view has no valid nearest page, and clicks on the page already
        // shown.
        int curIndex = mLoopListView.CurSnapNearestItemIndex;
        if (curIndex < 0 || curIndex >= m_PageCount)
        {
            return;
        }
        if (index == curIndex)
        {
            return;
        }
        mLoopListView.SetSnapTargetItemIndex(index);
    }
    private void OnEndDrag()
    {
        // Picks a snap target from the horizontal release speed and from where the nearest page's
        // left edge sits in the viewport.
        float curVelocity = mLoopListView.ScrollRect.velocity.x;
        int curIndex = mLoopListView.CurSnapNearestItemIndex;

        LoopListViewItem2 item = mLoopListView.GetShownItemByItemIndex(curIndex);
        // If the nearest page is not currently shown there is nothing to measure, so pending snap
        // data is cleared instead.
        if (item == null)
        {
            mLoopListView.ClearSnapData();
            return;
        }

        // Below 50 units of speed the drag counts as a nudge, and the view settles back on the
        // nearest page.
        if (Mathf.Abs(curVelocity) < 50)
        {
            mLoopListView.SetSnapTargetItemIndex(curIndex);
            return;
        }

        // Example: nearest page 2 with its left edge at x = -30 and velocity -400 moves on to page
        // 3, while the same edge with velocity +400 stays on page 2. A positive edge with positive
        // velocity goes back one page, and an edge exactly at 0 follows the velocity sign.
        Vector3 pos = mLoopListView.GetItemCornerPosInViewPort(item, ItemCornerEnum.LeftTop);
        if (pos.x > 0)
        {
            if (curVelocity > 0)
            {
                mLoopListView.SetSnapTargetItemIndex(curIndex - 1);
            }
            else
            {
                mLoopListView.SetSnapTargetItemIndex(curIndex);
            }
        }
        else if (pos.x < 0)
        {
            if (curVelocity > 0)
            {
                mLoopListView.SetSnapTargetItemIndex(curIndex);
            }
            else
            {
                mLoopListView.SetSnapTargetItemIndex(curIndex + 1);
            }
        }
        else
        {
            if (curVelocity > 0)
            {
                mLoopListView.SetSnapTargetItemIndex(curIndex - 1);
            }
            else
            {
                mLoopListView.SetSnapTargetItemIndex(curIndex + 1);
            }
        }
    }

    void OnSnapNearestChanged(LoopListView2 listView, LoopListViewItem2 item)
    {
        int index = mLoopListView.CurSnapNearestItemIndex;
        if (index < 0 || index >= m_PageCount)
        {
            return;
        }
        int cnt = m_ToggleList.Count;
        if (index >= cnt)
        {
            return;
        }
        // Sets the dot without notifying, so the dot listener does not call OnDotClicked and issue
        // a second snap request.
        m_ToggleList[index].SetIsOnWithoutNotify(true);
    }

    private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int pageIndex)
    {
        // Out-of-range page indices return null to the list view instead of an item.
        if (pageIndex < 0 || pageIndex >= m_PageCount)
        {
            return null;
        }
        var item = listView.NewListViewItem("Com_AwardList");
        // The object handed back can repeat across calls, which is why its wrapper is looked up by
        // instance ID before a new one is created.
        var id = item.GetInstanceID();

        Com_AwardList com;
        if (!m_AwardListDict.ContainsKey(id))
        {
            com = new Com_AwardList();
            com.InitGeneralObjects(item.gameObject);
            m_AwardListDict[id] = com;
        }
        else
        {
            com = m_AwardListDict[id];
        }

        // Page p shows awards from p * 6 onward. With 13 awards, page 2 starts at 12, so slot 0
        // shows award 12 and slots 1 to 5 are hidden. The loop runs over the wrapper's child
        // slots, not itemPerPage.
        int baseIndex = pageIndex * itemPerPage;
        for (int idx = 0; idx < com.m_ItemList.Count; idx++)
        {
            int dataIndex = idx + baseIndex;
            if (dataIndex < m_AwardDataList.Count)
            {
                TowerEctypeAwardsData itemData = m_AwardDataList[dataIndex];
                com.m_ItemList[idx].SetData(itemData.award);
                com.m_ItemList[idx].SetDropTag(itemData.tagType);
                com.m_ItemList[idx].collector.gameObject.SetActive(true);
            }
            else
            {
                com.m_ItemList[idx].collector.gameObject.SetActive(false);
            }
        }

        return item;
    }
}
