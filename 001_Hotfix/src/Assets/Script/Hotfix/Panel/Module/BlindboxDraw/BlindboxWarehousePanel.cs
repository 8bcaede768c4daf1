/*
 * Shows the blind-box card warehouse for one uid as ten horizontally snapping pages of item slots,
 * with page toggles, an item info panel and single, bulk and take-all take-out requests. Open(uid)
 * loads the slot dictionary from ActivityManager. OnShow wires the buttons and builds the
 * LoopListView2, and OnGetItemByIndex binds a pooled page object to the slots of one page index,
 * caching one Com_CardWarehousePage per GameObject. A refresh event for the same uid reloads the
 * dictionary and rebinds the shown pages. Multi-choose mode shares multiTakeOutList and
 * emptyBagCount between the take-out button, slot clicks and the confirm and cancel buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using SuperScrollView;

public class BlindboxWarehousePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/blindboxwarehousepanel.prefab";
	public ReferenceCollector collector;
	public UnityEngine.UI.Button m_Btn_Background;
	public CustomButton m_Btn_Close;
	public UnityEngine.UI.ScrollRect m_URollv_Warehouse;
	/// <summary>
	/// Bound from reference entry 3; the scrolling pages use their own wrappers kept in pageDict.
	/// </summary>
	public Com_CardWarehousePage m_Com_CardWarehousePage;
	public UnityEngine.UI.Toggle m_UTog_page1;
	public UnityEngine.UI.Toggle m_UTog_page2;
	public UnityEngine.UI.Toggle m_UTog_page3;
	public UnityEngine.UI.Toggle m_UTog_page4;
	public UnityEngine.UI.Toggle m_UTog_page5;
	public UnityEngine.UI.Toggle m_UTog_page6;
	public UnityEngine.UI.Toggle m_UTog_page7;
	public UnityEngine.UI.Toggle m_UTog_page8;
	public UnityEngine.UI.Toggle m_UTog_page9;
	public UnityEngine.UI.Toggle m_UTog_page10;
	public UnityEngine.GameObject m_Obj_Nomal;
	public CustomButton m_Btn_ItemMore;
	public CustomButton m_Btn_TakeOutAll;
	public UnityEngine.GameObject m_Obj_More;
	public UnityEngine.UI.Button m_Btn_MoreBg;
	public CustomButton m_Btn_TakeOut;
	public CustomButton m_Btn_Sort;
	public UnityEngine.GameObject m_Obj_MultiMode;
	public CustomButton m_Btn_Calcel;
	public CustomButton m_Btn_Sure;

    public string GetResPath() {
        return RESPATH;
    }

    /// <summary>
    /// max page number
    /// </summary>
    private int maxPage = 10;
    /// <summary>
    /// max item number, not change all time
    /// </summary>
    private int totalItem = 300;
    /// <summary>
    /// Warehouse owner key, used to look up the slot data and the player's bag and sent with every
    /// take-out request.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Page toggles in page order, so toggle i maps to list item i; built in OnShow.
    /// </summary>
    private UnityEngine.UI.Toggle[] m_PageTogs;
    private SuperScrollView.LoopListView2 mLoopListView;
    /// <summary>
    /// Slot number to item, with slot numbers starting at 1; a missing key shows as an empty slot.
    /// It may be the same dictionary instance that ActivityManager holds.
    /// </summary>
    private Dictionary<int, Proto_ItemData> m_ItemDatas;
    /// <summary>
    /// Page wrappers keyed by the hash code of the list item GameObject, so a recycled GameObject
    /// reuses its wrapper instead of binding its 20 slots again.
    /// </summary>
    private Dictionary<int, Com_CardWarehousePage> pageDict;
    private Hotfix.Core.MEventHandle m_Event;
    /// <summary>
    /// True while bulk take-out selection is active; it changes what a slot click does and whether
    /// OnGetItemByIndex restores highlights.
    /// </summary>
    private bool multiChose;
    /// <summary>
    /// Slot numbers chosen in multi-choose mode; additions stop once the count reaches
    /// emptyBagCount.
    /// </summary>
    private List<int> multiTakeOutList;
    /// <summary>
    /// Free bag cells counted when multi-choose mode starts; it caps the selection size.
    /// </summary>
    private int emptyBagCount;
    /// <summary>
    /// Slot number of the item last opened in the info panel, or -1 before any click; TakeOutItem
    /// sends it.
    /// </summary>
    private int selectItemIndex = -1;
    /// <summary>
    /// Highlight object of the slot clicked outside multi-choose mode; it is hidden when another
    /// slot is clicked or the info panel hides.
    /// </summary>
    private UnityEngine.GameObject m_SelectItem;

    /// <summary>
    /// Looks up the ReferenceCollector on the object and does nothing if there is none.
    /// </summary>
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }
    /// <summary>
    /// Binds the fields by position in ReferenceMap, so the index order must match the order of the
    /// prefab's collector entries; an entry of the wrong type leaves its field null through the as
    /// cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
		var objs = collector.ReferenceMap;
	    	m_Btn_Background = objs[0] as UnityEngine.UI.Button;
	m_Btn_Close = objs[1] as CustomButton;
	m_URollv_Warehouse = objs[2] as UnityEngine.UI.ScrollRect;
	// The nested exported page gets its own wrapper, bound from its ExportUI entry.
	m_Com_CardWarehousePage = new Com_CardWarehousePage();
	m_Com_CardWarehousePage.InitGeneralObjects(objs[3] as ExportUI);
	m_UTog_page1 = objs[4] as UnityEngine.UI.Toggle;
	m_UTog_page2 = objs[5] as UnityEngine.UI.Toggle;
	m_UTog_page3 = objs[6] as UnityEngine.UI.Toggle;
	m_UTog_page4 = objs[7] as UnityEngine.UI.Toggle;
	m_UTog_page5 = objs[8] as UnityEngine.UI.Toggle;
	m_UTog_page6 = objs[9] as UnityEngine.UI.Toggle;
	m_UTog_page7 = objs[10] as UnityEngine.UI.Toggle;
	m_UTog_page8 = objs[11] as UnityEngine.UI.Toggle;
	m_UTog_page9 = objs[12] as UnityEngine.UI.Toggle;
	m_UTog_page10 = objs[13] as UnityEngine.UI.Toggle;
	m_Obj_Nomal = objs[14] as UnityEngine.GameObject;
	m_Btn_ItemMore = objs[15] as CustomButton;
	m_Btn_TakeOutAll = objs[16] as CustomButton;
	m_Obj_More = objs[17] as UnityEngine.GameObject;
	m_Btn_MoreBg = objs[18] as UnityEngine.UI.Button;
	m_Btn_TakeOut = objs[19] as CustomButton;
	m_Btn_Sort = objs[20] as CustomButton;
	m_Obj_MultiMode = objs[21] as UnityEngine.GameObject;
	m_Btn_Calcel = objs[22] as CustomButton;
	m_Btn_Sure = objs[23] as CustomButton;
	    }

    /// <summary>
    /// The nested page is cleared through its wrapper before its reference is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
		m_Btn_Background = null;
		m_Btn_Close = null;
		m_URollv_Warehouse = null;
		m_Com_CardWarehousePage.ClearGeneralObjects();
		m_Com_CardWarehousePage = null;
		m_UTog_page1 = null;
		m_UTog_page2 = null;
		m_UTog_page3 = null;
		m_UTog_page4 = null;
		m_UTog_page5 = null;
		m_UTog_page6 = null;
		m_UTog_page7 = null;
		m_UTog_page8 = null;
		m_UTog_page9 = null;
		m_UTog_page10 = null;
		m_Obj_Nomal = null;
		m_Btn_ItemMore = null;
		m_Btn_TakeOutAll = null;
		m_Obj_More = null;
		m_Btn_MoreBg = null;
		m_Btn_TakeOut = null;
		m_Btn_Sort = null;
		m_Obj_MultiMode = null;
		m_Btn_Calcel = null;
		m_Btn_Sure = null;
	}

	public BlindboxWarehousePanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0) { }
    /// <summary>
    /// Loads the slot data for uid before the base Open call. When ActivityManager has no entry, an
    /// empty dictionary is used, so the page binder never reads null and shows every slot empty.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        if (Manager<ActivityManager>.Instance.BlindboxChestDataDic.ContainsKey(m_Uid))
        {
            m_ItemDatas = Manager<ActivityManager>.Instance.BlindboxChestDataDic[m_Uid];
        }
        else
        {
            m_ItemDatas = new Dictionary<int, Proto_ItemData>();
        }
        Open();
    }
    protected override void OnShow()
    {
        // Array order gives toggle i the page index i, matching the list item indices.
        m_PageTogs = new UnityEngine.UI.Toggle[]{m_UTog_page1,m_UTog_page2,m_UTog_page3,m_UTog_page4,m_UTog_page5,m_UTog_page6,
        m_UTog_page7,m_UTog_page8,m_UTog_page9,m_UTog_page10};

        pageDict = new Dictionary<int, Com_CardWarehousePage>();


        // The handle is kept so that OnDestroy can unsubscribe.
        m_Event = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);

        multiTakeOutList = new List<int>();


        for (int i = 0; i < m_PageTogs.Length; i++)
        {
            // Copied on each iteration so that each lambda keeps its own page index.
            var pageIndex = i;
            m_PageTogs[pageIndex].onValueChanged.AddListener((ison) =>
            {
                if (ison)
                {
                    // Ignores the click while the list has no valid nearest page, or when the
                    // nearest page is already this one. Otherwise it snaps the list, and
                    // OnSnapNearestChanged later syncs the toggles.
                    int pindex = mLoopListView.CurSnapNearestItemIndex;
                    if (pindex < 0 || pindex >= maxPage)
                    {
                        return;
                    }
                    if (pageIndex == pindex)
                    {
                        return;
                    }
                    mLoopListView.SetSnapTargetItemIndex(pageIndex);
                }
            });
        }

        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_MoreBg.onClick.AddListener(() =>
        {
            m_Obj_More.SetActive(false);
        });

        m_Btn_ItemMore.onClick.AddListener(() =>
        {
            m_Obj_More.SetActive(true);
        });

        m_Btn_TakeOutAll.onClick.AddListener(() =>
        {
            // Sends the take-all command for this uid. Nothing is redrawn here; the view updates
            // when the refresh event reaches OnEvent.
            Manager<ActivityManager>.Instance.SendBlindboxDraw("全部取出", m_Uid);
        });
        m_Btn_Sort.onClick.AddListener(() =>
        {
            Manager<ActivityManager>.Instance.SendBlindboxDraw("整理卡仓", m_Uid);
            m_Obj_More.SetActive(false);
        });
        m_Btn_TakeOut.onClick.AddListener(() =>
        {
            // Only enters multi-choose mode; a press while already in it does nothing. With no
            // free bag cell it shows a tip and closes the menu instead.
            if (!multiChose)
            {
                // Counted once on entry; the slot click handler compares the selection size
                // against it.
                emptyBagCount = GetEmptyCellCount();
                if (emptyBagCount == 0)
                {
                    Manager<NotifyManager>.Instance.Tip("背包已满，请先整理背包", false);
                    m_Obj_More.SetActive(false);
                    return;
                }
                multiChose = true;
                Manager<NotifyManager>.Instance.Tip("请选择要批量取出的道具", false);
                multiTakeOutList.Clear();
                m_Obj_More.SetActive(false);
                m_Obj_Nomal.SetActive(false);
                m_Obj_MultiMode.SetActive(true);
            }
        });
        m_Btn_Sure.onClick.AddListener(() =>
        {
            // Leaves multi-choose mode first, then sends one bulk request with the collected slot
            // numbers unless none were chosen. Highlights stay until the refresh event runs
            // CleanSelect.
            multiChose = false;
            m_Obj_Nomal.SetActive(true);
            m_Obj_MultiMode.SetActive(false);
            if (multiTakeOutList.Count == 0)
            {
                return;
            }
            Manager<ActivityManager>.Instance.SendBlindboxDraw("批量取出", m_Uid, null, multiTakeOutList);
            multiTakeOutList.Clear();
        });
        m_Btn_Calcel.onClick.AddListener(() =>
        {
            // Leaves the mode and hides the highlights on every cached page only when something
            // was selected, then empties the list.
            multiChose = false;
            m_Obj_Nomal.SetActive(true);
            m_Obj_MultiMode.SetActive(false);
            if (multiTakeOutList.Count > 0)
            {
                CleanSelect();
            }
            multiTakeOutList.Clear();
        });
        var loopListInitParam = SuperScrollView.LoopListViewInitParam.CopyDefaultInitParam();
        
        loopListInitParam.mSnapVecThreshold = 99999;
        mLoopListView = m_URollv_Warehouse.GetComponent<SuperScrollView.LoopListView2>();
        // Of the drag callbacks, only OnEndDrag chooses a snap target.
        mLoopListView.mOnBeginDragAction = OnBeginDrag;
        mLoopListView.mOnDragingAction = OnDraging;
        mLoopListView.mOnEndDragAction = OnEndDrag;
        mLoopListView.mOnSnapNearestChanged = OnSnapNearestChanged;
        // Ten list items, one per page; OnGetItemByIndex binds each one as it scrolls into view.
        mLoopListView.InitListView(maxPage, OnGetItemByIndex,loopListInitParam);
        mLoopListView.SetListItemCount(maxPage, resetPos: true);
        mLoopListView.RefreshAllShownItem();
        // Marks the first toggle without firing its listener, matching the reset position.
        ResetDots();
    }


    /// <summary>
    /// Hides the active highlight, releases every cached page wrapper and unsubscribes from
    /// ActivityManager events. It also resets the selection state, so a later show starts outside
    /// multi-choose mode.
    /// </summary>
    protected override void OnDestroy()
    {
        if (m_SelectItem != null)
        {
            m_SelectItem.SetActive(false);
        }
        m_SelectItem = null;

        foreach (var item in pageDict)
        {
            item.Value.ClearGeneralObjects();
        }
        pageDict.Clear();
        pageDict = null;
        m_ItemDatas = null;
        mLoopListView = null;
        Manager<ActivityManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;
        selectItemIndex = -1;
        multiChose = false;
        multiTakeOutList.Clear();
    }
    void OnBeginDrag()
    {
    }
    void OnDraging()
    {

    }

    //at the end may set a certain item near center
    void OnEndDrag()
    {
        // Picks the snap target from the nearest page's left-top corner x and the horizontal
        // speed. Below 50 in either direction it returns to the nearest page. Otherwise a positive
        // speed targets the previous page unless the corner x is below 0, and a negative speed
        // targets the next page unless the corner x is above 0. Example with nearest index 3:
        // corner 12 and speed 300 gives 2, corner -12 and speed 300 gives 3, corner -12 and speed
        // -300 gives 4.
        float scrollRectMoveSpeedX = mLoopListView.ScrollRect.velocity.x;
        int index = mLoopListView.CurSnapNearestItemIndex;
        LoopListViewItem2 item = mLoopListView.GetShownItemByItemIndex(index);
        // With no shown item at the nearest index there is nothing to measure, so pending snap
        // data is dropped.
        if (item == null)
        {
            mLoopListView.ClearSnapData();
            return;
        }
        //if move speed is small, snap back to the current item
        if (Mathf.Abs(scrollRectMoveSpeedX) < 50)
        {
            mLoopListView.SetSnapTargetItemIndex(index);
            return;
        }
        Vector3 itemVec = mLoopListView.GetItemCornerPosInViewPort(item, ItemCornerEnum.LeftTop);
        if (itemVec.x > 0)
        {
            if (scrollRectMoveSpeedX > 0)
            {
                mLoopListView.SetSnapTargetItemIndex(index - 1);
            }
            else
            {
                mLoopListView.SetSnapTargetItemIndex(index);
            }
        }
        else if (itemVec.x < 0)
        {
            if (scrollRectMoveSpeedX > 0)
            {
                mLoopListView.SetSnapTargetItemIndex(index);
            }
            else
            {
                mLoopListView.SetSnapTargetItemIndex(index + 1);
            }
        }
        else
        {
            if (scrollRectMoveSpeedX > 0)
            {
                mLoopListView.SetSnapTargetItemIndex(index - 1);
            }
            else
            {
                mLoopListView.SetSnapTargetItemIndex(index + 1);
            }
        }
    }

    /// <summary>
    /// Keeps the toggles in step with the page nearest the snap point.
    /// </summary>
    void OnSnapNearestChanged(LoopListView2 listView, LoopListViewItem2 item)
    {
        UpdateAllDots();

    }

    void UpdateAllDots()
    {
        // Skips the sync when the nearest index is outside the page range or has no matching
        // toggle.
        int index = mLoopListView.CurSnapNearestItemIndex;
        if (index < 0 || index >= maxPage)
        {
            return;
        }
        int dotCount = m_PageTogs.Length;
        if (index >= dotCount)
        {
            return;
        }
        RefreshAllDots(index);
    }

    void RefreshAllDots(int selectedIndex)
    {
        // SetIsOnWithoutNotify keeps the toggle listener from issuing another snap. Only the
        // selected toggle is set here.
        m_PageTogs[selectedIndex].SetIsOnWithoutNotify(true);
    }

    void ResetDots()
    {
        m_PageTogs[0].SetIsOnWithoutNotify(true);
    }

    /// <summary>
    /// Binds list item pageIndex. With 20 slots per page, slot i of page p shows key p * 20 + i + 1
    /// of m_ItemDatas, so page 0 holds keys 1 to 20 and page 2 slot 5 holds key 46. Returns null
    /// for indices outside 0 to maxPage - 1.
    /// </summary>
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int pageIndex)
    {
        if (pageIndex < 0 || pageIndex >= maxPage)
        {
            return null;
        }
        var item = listView.NewListViewItem("Com_CardWarehousePage");
        Com_CardWarehousePage page;
        // The wrapper built the first time a pooled GameObject appears is reused whenever the list
        // recycles that object for another page.
        int hashGoID = item.gameObject.GetHashCode();
        if (pageDict.ContainsKey(hashGoID))
        {
            page = pageDict[hashGoID];
        }
        else
        {
            page = new Com_CardWarehousePage();
            page.InitGeneralObjects(item.gameObject);
            pageDict.Add(hashGoID, page);
        }
        if (!item.IsInitHandlerCalled)
        {
            item.IsInitHandlerCalled = true;
        }
        Com_Item[] items = page.com_Items;
        int itemLen = items.Length;
        int offsetBase = pageIndex * itemLen;
        for (int i = 0; i < itemLen; ++i)
        {
            var elem = items[i];
            // Recycled slots still hold listeners from the page they showed before, so these are
            // removed before rebinding; empty slots end up with no listener.
            elem.m_Button.onClick.RemoveAllListeners();
            var itemIndex = offsetBase + i + 1;
            // In multi-choose mode the highlight is restored from multiTakeOutList, because a
            // pooled slot may carry a highlight from another page. Outside the mode highlights are
            // left untouched here.
            if (multiChose)
            {
                if (multiTakeOutList.Contains(itemIndex))
                {
                    elem.m_Obj_Select.SetActive(true);
                }
                else
                {
                    elem.m_Obj_Select.SetActive(false);
                }
            }
            if (m_ItemDatas.ContainsKey(itemIndex))
            {
                var itemData = m_ItemDatas[itemIndex];
                elem.SetData(itemData);
                elem.m_Button.onClick.AddListener(() =>
                {
                    // Single mode: hides the previous highlight and opens the item info panel,
                    // with TakeOutItem as its button callback and OnShowItemHideCallback for
                    // hiding. It then records this slot as the selected one.
                    if (!multiChose)
                    {
                        if (m_SelectItem != null)
                        {
                            m_SelectItem.SetActive(false);
                        }

                        Manager<ItemManager>.Instance.ShowItem(itemData, new UnityEngine.Vector2(-440, 0), new UnityEngine.Vector2(0.5f, 0.5f), new UnityEngine.Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, TakeOutItem, OnShowItemHideCallback, false);
                        m_SelectItem = elem.m_Obj_Select;
                        m_SelectItem.SetActive(true);
                        selectItemIndex = itemIndex;
                    }
                    else
                    {
                        // Multi mode: the highlight's active state serves as the selection flag.
                        // Selecting is refused with a tip once the list holds emptyBagCount
                        // entries; with 3 free cells, a fourth pick is refused.
                        if (!elem.m_Obj_Select.activeSelf)
                        {
                            if (multiTakeOutList.Count >= emptyBagCount)
                            {
                                Manager<NotifyManager>.Instance.Tip("超出背包剩余容量", false);
                            }
                            else
                            {
                                elem.m_Obj_Select.SetActive(true);
                                multiTakeOutList.Add(itemIndex);
                            }
                        }
                        else
                        {
                            elem.m_Obj_Select.SetActive(false);
                            if (multiTakeOutList.Contains(itemIndex))
                            {
                                multiTakeOutList.Remove(itemIndex);
                            }
                        }
                    }
                });
            }
            else
            {
                // A missing key shows an empty slot with no click listener.
                elem.SetEmpty();
            }
        }
        return item;
    }

    /// <summary>
    /// Runs when the info panel hides; it clears the single-selection highlight but leaves
    /// selectItemIndex set.
    /// </summary>
    private void OnShowItemHideCallback()
    {
        if (m_SelectItem != null)
        {
            m_SelectItem.SetActive(false);
        }
        m_SelectItem = null;
    }

    private void OnEvent(ACTIVITY_TYPE_EVENT type, object obj)
    {
        // Reacts only to warehouse refresh events whose payload is this panel's uid. It reloads
        // the data the same way as Open, then rebinds the shown pages.
        if (type == ACTIVITY_TYPE_EVENT.BlindboxDraw_WAREHOUSE_DATA_REFRESH)
        {
            if ((obj as string) != m_Uid)
            {
                return;
            }
            if (Manager<ActivityManager>.Instance.BlindboxChestDataDic.ContainsKey(m_Uid))
            {
                m_ItemDatas = Manager<ActivityManager>.Instance.BlindboxChestDataDic[m_Uid];
            }
            else
            {
                m_ItemDatas = new Dictionary<int, Proto_ItemData>();
            }
            mLoopListView.RefreshAllShownItem();
            // Runs after the rebind, so every highlight ends hidden, including ones just restored
            // from multiTakeOutList.
            CleanSelect();
        }
    }
    private void TakeOutItem(ITEM_INFO_CLICK_TYPE type, int index)
    {
        // On the take-out click, sends the last opened slot as a one-entry bulk request; other
        // click types and an unset selection do nothing.
        if (type == ITEM_INFO_CLICK_TYPE.TAKEOUT && selectItemIndex != -1)
        {
            Manager<ActivityManager>.Instance.SendBlindboxDraw("批量取出", m_Uid, null, new System.Collections.Generic.List<int> { selectItemIndex });
        }
    }
    /// <summary>
    /// Counts bag cells from index 8 up to itemGridNum - 1 that are null or have useFlag 0. For
    /// example, itemGridNum 30 checks 22 cells, and an itemGridNum of 8 or less returns 0.
    /// </summary>
    public int GetEmptyCellCount()
    {
        var itemDatas = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        int cData = 0;
        for (int i = 8; i < PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum; i++)
        {
            if (itemDatas[i] == null || itemDatas[i].useFlag == 0)
            {
                cData++;
            }
        }
        return cData;
    }
    private void CleanSelect()
    {
        // Hides highlights on every cached page, including pages that are currently off screen.
        foreach (var item in pageDict)
        {
            item.Value.CleanSelect();
        }
    }
}
