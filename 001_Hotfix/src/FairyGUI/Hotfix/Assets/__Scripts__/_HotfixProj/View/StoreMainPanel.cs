/*
 * Runs the store panel. The first partial binds the prefab's widgets by fixed position in a
 * ReferenceCollector. The second holds the shop behaviour: a Proto_SC_Shop message arrives through
 * Open or ShopManager events, its items are filtered by the second-level class toggle into
 * commodityList, and the loop grid shows that list. Picking a cell sets the shared price,
 * priceType and itemNum fields that the detail, cost, maximum-count and purchase steps all read.
 * Open(obj, page, itemId) must run before OnShow, because OnShow reads m_Info straight away.
 */
using cfg;
using DG.Tweening;
using Google.Protobuf.Collections;
using Elravex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

//商店主面板，缓存并暴露每一个子对象的引用
	public partial class StoreMainPanel : UIPanel, IUIGeneral
{
	/// <summary>
	/// Prefab path returned by GetResPath, so the panel system knows which asset to load for this
	/// panel.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/store/storemainpanel.prefab";
    //当前面板的根引用收集器
	public ReferenceCollector collector;
	/// <summary>
	/// Each widget field below is filled by InitGeneralObjects from a fixed slot in the collector's
	/// ReferenceMap, so the field order must match the prefab's reference order.
	/// </summary>
	public CustomButton m_Btn_Close;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public GameObject m_Obj_StoreMain;
	public GameObject m_Obj_SecondtabBg;
	public CustomToggle m_Tog_Class1;
	public CustomToggle m_Tog_Class2;
	public CustomToggle m_Tog_Class3;
	public CustomToggle m_Tog_Class4;
	public LoopGridScroll m_GRoll_itemList;
	public Com_StoreItem m_Com_StoreItem;
	public GameObject m_Obj_right;
	public Com_PetInfoInStore m_Com_PetInfoInStore;
	public Com_ItemInfoInStore m_Com_ItemInfoInStore;
	public Com_SkinInfoInStore m_Com_SkinInfoInStore;
	public Com_ItemInfoInStore m_Com_ItemInfoInStoreGold;
	public CustomButton m_Btn_Buy;
	public Com_Money m_Com_Money;
	public GameObject m_Obj_ChoseCoin;
	public Toggle m_UTog_BindCoin;
	public Toggle m_UTog_Coin;
	public GameObject m_Obj_Empty;
	public TMPro.TextMeshProUGUI m_Txt_Msg;
	public Com_Currency m_Currency;

	public string GetResPath()
	{
	    return RESPATH;
	}

	/// <summary>
	/// Binds nothing if the object has no ReferenceCollector, and every field then keeps its
	/// previous value.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
	    var c = collectorObj.GetComponent<ReferenceCollector>();
	    if (c != null)
	    {
	        InitGeneralObjects(c);
	    }
	}

	/// <summary>
	/// Binding is purely positional: slot 0 is the close button and slot 30 is the currency widget.
	/// An `as` cast yields null rather than throwing when a slot holds another type, so a reordered
	/// prefab only shows up later as a null reference. Composite widgets (Com_*) get a fresh
	/// wrapper initialised from that slot's ExportUI.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
	    this.collector = collector;
    	var _RefList = collector.ReferenceMap;
    	this.m_Btn_Close = _RefList[0] as CustomButton;
    	this.m_Txt_Title = _RefList[1] as TMPro.TextMeshProUGUI;
    	this.m_Obj_TabList = _RefList[2] as GameObject;
    	this.m_Tog_Tab_1 = _RefList[3] as CustomToggle;
    	this.m_Tog_Tab_2 = _RefList[4] as CustomToggle;
    	this.m_Tog_Tab_3 = _RefList[5] as CustomToggle;
    	this.m_Tog_Tab_4 = _RefList[6] as CustomToggle;
    	this.m_Tog_Tab_5 = _RefList[7] as CustomToggle;
    	this.m_Com_Mulit = new Com_Mulit();
    	this.m_Com_Mulit.InitGeneralObjects(_RefList[8] as ExportUI);
    	this.m_Obj_Default = _RefList[9] as GameObject;
    	this.m_Obj_StoreMain = _RefList[10] as GameObject;
    	this.m_Obj_SecondtabBg = _RefList[11] as GameObject;
    	this.m_Tog_Class1 = _RefList[12] as CustomToggle;
    	this.m_Tog_Class2 = _RefList[13] as CustomToggle;
    	this.m_Tog_Class3 = _RefList[14] as CustomToggle;
    	this.m_Tog_Class4 = _RefList[15] as CustomToggle;
    	this.m_GRoll_itemList = _RefList[16] as LoopGridScroll;
    	this.m_Com_StoreItem = new Com_StoreItem();
    	this.m_Com_StoreItem.InitGeneralObjects(_RefList[17] as ExportUI);
    	this.m_Obj_right = _RefList[18] as GameObject;
    	this.m_Com_PetInfoInStore = new Com_PetInfoInStore();
    	this.m_Com_PetInfoInStore.InitGeneralObjects(_RefList[19] as ExportUI);
    	this.m_Com_ItemInfoInStore = new Com_ItemInfoInStore();
    	this.m_Com_ItemInfoInStore.InitGeneralObjects(_RefList[20] as ExportUI);
    	this.m_Com_SkinInfoInStore = new Com_SkinInfoInStore();
    	this.m_Com_SkinInfoInStore.InitGeneralObjects(_RefList[21] as ExportUI);
    	// A second Com_ItemInfoInStore from slot 22. OnCellCallback shows it instead of the
    	// slot-20 one when priceType is 2, together with the coin chooser.
    	this.m_Com_ItemInfoInStoreGold = new Com_ItemInfoInStore();
    	this.m_Com_ItemInfoInStoreGold.InitGeneralObjects(_RefList[22] as ExportUI);
    	this.m_Btn_Buy = _RefList[23] as CustomButton;
    	this.m_Com_Money = new Com_Money();
    	this.m_Com_Money.InitGeneralObjects(_RefList[24] as ExportUI);
    	this.m_Obj_ChoseCoin = _RefList[25] as GameObject;
    	this.m_UTog_BindCoin = _RefList[26] as Toggle;
    	this.m_UTog_Coin = _RefList[27] as Toggle;
    	this.m_Obj_Empty = _RefList[28] as GameObject;
    	this.m_Txt_Msg = _RefList[29] as TMPro.TextMeshProUGUI;
    	this.m_Currency = new Com_Currency();
    	this.m_Currency.InitGeneralObjects(_RefList[30] as ExportUI);
	}

	public void ClearGeneralObjects()
	{
	    // Needs InitGeneralObjects to have run first, because each nested wrapper is cleared
	    // through its own ClearGeneralObjects before its field is set to null.
	    this.collector = null;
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
    	this.m_Obj_StoreMain = null;
    	this.m_Obj_SecondtabBg = null;
    	this.m_Tog_Class1 = null;
    	this.m_Tog_Class2 = null;
    	this.m_Tog_Class3 = null;
    	this.m_Tog_Class4 = null;
    	this.m_GRoll_itemList = null;
    	this.m_Com_StoreItem.ClearGeneralObjects();
    	this.m_Com_StoreItem = null;
    	this.m_Obj_right = null;
    	this.m_Com_PetInfoInStore.ClearGeneralObjects();
    	this.m_Com_PetInfoInStore = null;
    	this.m_Com_ItemInfoInStore.ClearGeneralObjects();
    	this.m_Com_ItemInfoInStore = null;
    	this.m_Com_SkinInfoInStore.ClearGeneralObjects();
    	this.m_Com_SkinInfoInStore = null;
    	this.m_Com_ItemInfoInStoreGold.ClearGeneralObjects();
    	this.m_Com_ItemInfoInStoreGold = null;
    	this.m_Btn_Buy = null;
    	this.m_Com_Money.ClearGeneralObjects();
    	this.m_Com_Money = null;
    	this.m_Obj_ChoseCoin = null;
    	this.m_UTog_BindCoin = null;
    	this.m_UTog_Coin = null;
    	this.m_Obj_Empty = null;
    	this.m_Txt_Msg = null;
    	this.m_Currency.ClearGeneralObjects();
    	this.m_Currency = null;
	}
}

public partial class StoreMainPanel : UIPanel
{
    /// <summary>
    /// Maps the GameObject instance ID of a recycled grid cell to its wrapper, so each pooled cell
    /// object gets exactly one Com_StoreItem, reused for whichever index it shows.
    /// </summary>
    private Dictionary<int, Com_StoreItem> storeItemDict;
    /// <summary>
    /// Index into commodityList of the selected commodity; -1 means none. BuyCommodity and
    /// BuyCommoditySure refuse to act on -1.
    /// </summary>
    private int selectedIndex = -1;
    //商品价格
    private int price;
    //币种
    private int priceType;
    //选中的个数
    private int itemNum;
    /// <summary>
    /// Built in OnShow; storePage holds the five top tabs and classPage the four second-level
    /// filters. selectedPage and selectedClass index into them.
    /// </summary>
    private CustomToggle[] storePage;
    private int selectedPage;
    private CustomToggle[] classPage;
    private int selectedClass;

    /// <summary>
    /// The latest shop message. OnEvent replaces it each time, and TabIndex decides title, layout
    /// and currency rules.
    /// </summary>
    private Proto_SC_Shop m_Info = null;
    /// <summary>
    /// items holds every commodity of the current tab. commodityList is the filtered view the grid
    /// displays; for class 0 on non-ride tabs it is the same list instance as items.
    /// </summary>
    private List<Proto_ShopItemData> items = null;
    private List<Proto_ShopItemData> commodityList = null;

    /// <summary>
    /// Role uid whose currencies and bag are checked, and which is sent with list and buy requests.
    /// OnChangeUid replaces it.
    /// </summary>
    private string m_Uid = null;

    //打开面板后是否主动触发了点击商店栏
    private bool isOpen = false;
    //打开商店的页签
    private int m_OpenIndex = 0;
    //打开商店需要聚焦的商品ID
    private int m_TargetItem = 0;

    public StoreMainPanel() : base(EUILayer.Bottom, (EUIRepelType)60, (EUIRepelType)62, 0)
    {
        // Sets the repel group to ALL after the base constructor has set the layer and repel
        // types.
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    public void Open(object obj,int page,int itemId)
    {
        // obj must be a Proto_SC_Shop; otherwise m_Info becomes null and the KUid read throws.
        // page is later matched against shop Index values in RefreshStorePage, and itemId is the
        // item to focus and auto-select.
        m_Info = obj as Proto_SC_Shop;
        m_Uid = m_Info.KUid;
        isOpen = true;
        m_OpenIndex = page;
        m_TargetItem = itemId;
        Open();
    }

    protected override void OnShow()
    {
        // Chooses one of two title literals: the LOOT tab gets its own title, and every other tab
        // shares the generic one.
        if (m_Info.TabIndex == (int)UI_SHOP_TYPE.LOOT)
        {
            m_Txt_Title.text = "乱斗商店";
        }
        else
        {
            m_Txt_Title.text = "商 店";
        }
        // Collections are rebuilt on every show; OnDestroy clears and nulls them.
        storeItemDict = new Dictionary<int, Com_StoreItem>();
        commodityList = new List<Proto_ShopItemData>();
        items = new List<Proto_ShopItemData>();
        m_Btn_Close.onClick.AddListener(HideMe);

        storePage = new CustomToggle[] { m_Tog_Tab_1, m_Tog_Tab_2, m_Tog_Tab_3, m_Tog_Tab_4, m_Tog_Tab_5 };
        classPage = new CustomToggle[] { m_Tog_Class1, m_Tog_Class2, m_Tog_Class3, m_Tog_Class4 };

        m_GRoll_itemList.OnCellValid = OnCellCallback;

        for (int i = 0; i < storePage.Length; i++)
        {
            // tempInt gives each lambda its own copy of the tab index. Capturing i would make
            // every handler see the loop's final value.
            int tempInt = i;
            storePage[tempInt].onValueChanged.AddListener((bool ison) => {
                if (ison)
                {
                    // Tab i maps to shopType entry i, the same order RefreshStorePage uses for the
                    // labels. The list reply arrives later through OnEvent. Any selected cell is
                    // switched off so the old selection does not carry into the new tab.
                    var type = Manager<ShopManager>.Instance.shopType[tempInt];
                    Manager<ShopManager>.Instance.SendGetStoreList("商品列表", m_Uid, type.Index);
                    selectedPage = tempInt;
                    foreach (var store in storeItemDict.Values)
                    {
                        if (store.toggle.isOn)
                        {
                            store.toggle.isOn = false;
                        }
                    }
                    selectedIndex = -1;
                }
            });
        }

        for (int i = 0; i < classPage.Length; i++)
        {
            int tempInt = i;
            classPage[tempInt].onValueChanged.AddListener((bool ison) => {
                if (ison)
                {
                    // Turning a class on resets the selection, shows the empty placeholder,
                    // rebuilds commodityList for the new filter and reloads the grid from index 0.
                    selectedClass = tempInt;
                    selectedIndex = -1;
                    if (!m_Obj_Empty.gameObject.activeSelf)
                    {
                        m_Obj_Empty.gameObject.SetActive(true);
                        m_Obj_right.SetActive(false);
                    }
                    RefreshCommidList();

                    m_GRoll_itemList.Load(commodityList.Count, 0);
                    if (m_TargetItem != -1)
                    {
                        // A pending target matches only commodities whose first item has Tp 1 and
                        // the same Id; every commodity is expected to carry at least one Item.
                        int itemIndex = commodityList.FindIndex(p => p.Item[0].Tp == 1 && p.Item[0].Item.Id == m_TargetItem);
                        // The scroll waits one frame, after Load has run. Clearing m_TargetItem
                        // afterwards stops later rebinds and class changes from re-focusing it.
                        CommonUtils.DelayFrameDoAction(1, () =>
                        {
                            m_GRoll_itemList.ScrollTo(itemIndex, 0);
                            m_TargetItem = -1;
                        });
                    }
                }
            });
        }

        // Switching currency changes what GetCurrType returns for priceType 2. The maximum is
        // therefore recomputed from the new holdings, the count is reset to 1 and the total is
        // recalculated.
        m_UTog_BindCoin.onValueChanged.AddListener(ison =>
        {
            if (ison)
            {
                m_Com_ItemInfoInStoreGold.MaxNum = GetMaxNum();
                m_Com_ItemInfoInStoreGold.m_ITxt_buyNum.text = "1";
                RefreshTotalPrice();
            }
        });
        m_UTog_Coin.onValueChanged.AddListener (ison =>
         {
             if (ison)
             {
                 m_Com_ItemInfoInStoreGold.MaxNum = GetMaxNum();
                 m_Com_ItemInfoInStoreGold.m_ITxt_buyNum.text = "1";
                 RefreshTotalPrice();
             }
         });

        //购买
        m_Btn_Buy.onClick.AddListener(() =>
        {
            // Opens the confirmation dialog; the actual purchase happens only in BuyCommoditySure.
            BuyCommodity();
        });

        // Subscribes OnEvent to ShopManager's events; the subscription handle is passed to
        // TrustEventHandle.
        TrustEventHandle(Manager<ShopManager>.Instance.OnEvent.Add(OnEvent));
        // Hands OnChangeUid to the multi-role widget as its uid-change callback.
        m_Com_Mulit.Init(OnChangeUid, "", true);
        // Replays the opening message. tabType inside OnEvent equals m_Info.TabIndex here, so the
        // REFRESH branch takes the same-tab path and turns on classPage[selectedClass].
        OnEvent(SHOP_TYPE_EVENT.REFRESH, m_Info);
        // Clears the Open-time flags after the first population. ShowCommonUI forces the tab
        // toggle on again only when isOpen is false.
        isOpen = false;
        m_OpenIndex = 0;
    }

    protected override void OnDestroy()
    {
        // Releases every cell wrapper and resets the selection state. With m_TargetItem at -1, no
        // focus is pending when the panel is shown again.
        foreach (var item in storeItemDict)
        {
            item.Value.ClearGeneralObjects();
        }
        storeItemDict.Clear();
        storeItemDict = null;
        m_GRoll_itemList.OnCellValid = null;
        commodityList.Clear();
        commodityList = null;
        items.Clear();
        items = null;
        m_Info = null;
        selectedPage = 0;
        selectedClass = 0;
        selectedIndex = -1;
        m_TargetItem = -1;
        m_OpenIndex = 0;
    }

    private void RefreshStorePage()
    {
        // Hides all five tabs, then shows and labels one per shopType entry, so shopType may hold
        // at most five entries. The tab whose shop Index equals m_OpenIndex is switched on without
        // invoking handlers. Example: Index values [3,5,7] with m_OpenIndex 5 give activeIndex 1,
        // tab 2 on, tab 1 off and selectedPage 1. With no match, or a match at position 0, the
        // toggles are left untouched and selectedPage becomes 0.
        for (int i = 0; i < storePage.Length; i++)
        {
            storePage[i].gameObject.SetActive(false);
        }
        var shops = Manager<ShopManager>.Instance.shopType;
        int activeIndex = 0;
        for (int i = 0; i < shops.Count; i++)
        {
            storePage[i].Txt_Name.text = shops[i].Name;
            storePage[i].Txt_UnName.text = shops[i].Name;
            storePage[i].gameObject.SetActive(true);
            if (shops[i].Index == m_OpenIndex)
            {
                activeIndex = i;
            }
        }
        if (activeIndex != 0)
        {
            storePage[activeIndex].SetIsOnWithoutInvoke(true);
            storePage[0].SetIsOnWithoutInvoke(false);
        }
        selectedPage = activeIndex;
    }

    private void OnChangeUid(string uid)
    {
        // Switching role hides the detail area. Integral and loot shops request their list
        // directly without a tab bar; other shops rebuild the tab bar and select a tab.
        m_Uid = uid;
        m_Currency.SetUid(uid);
        m_Obj_Empty.gameObject.SetActive(true);
        m_Obj_right.SetActive(false);
        if (m_Info.TabIndex == (int)UI_SHOP_TYPE.INTEGRAL || m_Info.TabIndex == (int)UI_SHOP_TYPE.LOOT)
        {
            ShowIntegralUI(m_Info.TabIndex);
        }
        else
        {
            RefreshStorePage();
            ShowCommonUI();
        }
    }

    private void ShowIntegralUI(int storeIndex)
    {
        // The tab bar is hidden and the list is requested with storeIndex, the message's TabIndex,
        // not a shopType entry. Cell toggles are cleared so no stale selection survives the reply.
        m_Obj_TabList.SetActive(false);
        Manager<ShopManager>.Instance.SendGetStoreList("商品列表", m_Uid, storeIndex);
        selectedPage = 0;
        foreach (var store in storeItemDict.Values)
        {
            if (store.toggle.isOn)
            {
                store.toggle.isOn = false;
            }
        }
        selectedIndex = -1;
    }

    private void ShowCommonUI()
    {
        // Turning the selected tab on runs its handler, which sends the list request. While isOpen
        // is true the toggle is not set here; RefreshStorePage has already set the tabs without
        // invoking handlers.
        m_Obj_TabList.SetActive(true);
        if (!isOpen)
        {
            storePage[selectedPage].IsOn = true;
        }
    }

    private void SetTitleActive(int tabIndex)
    {
        // Tab 1 shows four class filters and RIDE shows two, and both shrink the list viewport to
        // 486 so the second tab bar fits. Any other tab hides that bar and keeps the height at
        // 526. The width is always 647, and RefreshViewPort applies the new size.
        float viewPortHeight = 526;
        if (tabIndex == 1)
        {
            m_Obj_SecondtabBg.SetActive(true);
            m_Tog_Class1.Txt_Name.text = "全部";
            m_Tog_Class1.Txt_UnName.text = "全部";
            m_Tog_Class2.Txt_Name.text = "特价";
            m_Tog_Class2.Txt_UnName.text = "特价";
            m_Tog_Class3.gameObject.SetActive(true);
            m_Tog_Class4.gameObject.SetActive(true);
            viewPortHeight = 486;
        }
        else if (tabIndex == (int)UI_SHOP_TYPE.RIDE)
        {
            m_Obj_SecondtabBg.SetActive(true);
            m_Tog_Class1.Txt_Name.text = "宠物";
            m_Tog_Class1.Txt_UnName.text = "宠物";
            m_Tog_Class2.Txt_Name.text = "骑证";
            m_Tog_Class2.Txt_UnName.text = "骑证";
            m_Tog_Class3.gameObject.SetActive(false);
            m_Tog_Class4.gameObject.SetActive(false);
            viewPortHeight = 486;
        }
        else
        {
            m_Obj_SecondtabBg.SetActive(false);
            viewPortHeight = 526;
        }
        m_GRoll_itemList.rectTransform().sizeDelta = new Vector2(647, viewPortHeight);
        m_GRoll_itemList.RefreshViewPort();
    }

    private void OnCellCallback(int index, GameObject _obj)
    {
        // Called by the loop grid for each cell it binds, with the commodity index and the pooled
        // object. The wrapper is created once per object and joined to the grid's ToggleGroup, so
        // only one cell can be on at a time.
        int code = _obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(code))
        {
            Com_StoreItem itemSlot = new Com_StoreItem();
            itemSlot.InitGeneralObjects(_obj);
            var toggleGroup = m_GRoll_itemList.GetComponent<ToggleGroup>();
            itemSlot.toggle.group = toggleGroup;
            storeItemDict.Add(code, itemSlot);
        }

        var item = commodityList[index];
        // priceType is computed here only to pick the cell's display currency, then restored at
        // the end. Binding off-screen cells therefore does not disturb the selected item's
        // currency.
        int savedPriceType = priceType;
        if (!item.Isband && selectedPage == 0)
        {
            priceType = -1;
        }
        GetPriceType(item);
        PROTO_CURRENCY type;
        if (priceType == 2)
        {
            // For priceType 2 the cell's currency comes from the item's Isband flag, not from the
            // coin toggle that GetCurrType would read.
            type = (PROTO_CURRENCY)(item.Isband ? 6 : 0);
        }
        else
        {
            type = GetCurrType(priceType);
        }
        priceType = savedPriceType;
        
        // FragmentType selects the cell renderer: pet, rideCard, or a generic item that also needs
        // the currency and uid.
        if (item.FragmentType == "pet")
        {
            storeItemDict[code].SetShopPetData(item, selectedClass);
        }
        else if (item.FragmentType == "rideCard")
        {
            storeItemDict[code].SetShoRideCardData(item, selectedClass);
        }
        else
        {
            storeItemDict[code].SetShopItemData(item, type, m_Uid, selectedClass);
        }

        // Cells are recycled for other indices, so old handlers are removed before adding one that
        // captures this binding's index, item and code.
        storeItemDict[code].toggle.onValueChanged.RemoveAllListeners();
        storeItemDict[code].toggle.onValueChanged.AddListener((bool ison) => {
            storeItemDict[code].SetNameColor(ison);
            if (ison)
            {
                // On selection, pets and ride cards take their cost from RefreshPetCurr. Other
                // items use Special when positive, else Price. Example: Price 100 and Special 80
                // give price 80, and RefreshCurr(1) shows 80.
                selectedIndex = index;
                if (m_Obj_Empty.gameObject.activeSelf)
                {
                    m_Obj_Empty.gameObject.SetActive(false);
                    m_Obj_right.SetActive(true);
                }
                if (item.FragmentType == "pet" || item.FragmentType == "rideCard")
                {
                    RefreshPetCurr(item);
                }
                else
                {
                    GetPriceType(item);
                    price = item.Special > 0 ? item.Special : item.Price;
                    RefreshCurr(1);
                }
            
                // With no Args, item Tp 2 shows the pet panel and anything else shows an item
                // panel. Args[0] == 1 shows the skin panel. Any other Args value leaves the panels
                // as they were.
                if (item.Args.Count == 0)
                {
                    if (item.Item[0].Tp == 2)
                    {
                        m_Com_PetInfoInStore.collector.gameObject.SetActive(true);
                        m_Com_ItemInfoInStore.collector.gameObject.SetActive(false);
                        m_Com_SkinInfoInStore.collector.gameObject.SetActive(false);
                        m_Com_ItemInfoInStoreGold.collector.gameObject.SetActive(false);
                        m_Com_PetInfoInStore.SetData(item);
                        m_Obj_ChoseCoin.SetActive(false);
                    }
                    else
                    {
                        m_Com_PetInfoInStore.collector.gameObject.SetActive(false);
                        m_Com_SkinInfoInStore.collector.gameObject.SetActive(false);
                        // Uses the price and priceType set just above, so this call must follow
                        // that block.
                        var max = GetMaxNum();
                        if (priceType == 2)
                        {
                            m_Com_ItemInfoInStoreGold.SetData(item, RefreshCurr, max);
                            m_Com_ItemInfoInStoreGold.collector.gameObject.SetActive(true);
                            m_Com_ItemInfoInStore.collector.gameObject.SetActive(false);

                            // Bound items always pay with the coin chosen by m_UTog_Coin, so that
                            // toggle is forced on and the chooser is hidden. Unbound items leave
                            // the choice to the user.
                            if (item.Isband)
                            {
                                m_UTog_Coin.isOn = true;
                            }
                            m_Obj_ChoseCoin.SetActive(!item.Isband);
                        }
                        else
                        {
                            if (item.FragmentType == "rideCard")
                            {
                                // Ride cards get no quantity callback, so changing their count
                                // does not call RefreshCurr.
                                m_Com_ItemInfoInStore.SetData(item, null, max);
                                m_Com_ItemInfoInStore.collector.gameObject.SetActive(true);
                                m_Com_ItemInfoInStoreGold.collector.gameObject.SetActive(false);
                                m_Obj_ChoseCoin.SetActive(false);
                            }
                            else
                            {
                                m_Com_ItemInfoInStore.SetData(item, RefreshCurr, max);
                                m_Com_ItemInfoInStore.collector.gameObject.SetActive(true);
                                m_Com_ItemInfoInStoreGold.collector.gameObject.SetActive(false);
                                m_Obj_ChoseCoin.SetActive(false);
                            }
                            
                        }
                    }
                }
                else if (item.Args[0] == 1)
                {
                    m_Com_ItemInfoInStore.collector.gameObject.SetActive(false);
                    m_Com_ItemInfoInStoreGold.collector.gameObject.SetActive(false);
                    m_Com_PetInfoInStore.collector.gameObject.SetActive(false);
                    m_Com_SkinInfoInStore.collector.gameObject.SetActive(true);
                    m_Com_SkinInfoInStore.SetData(item);
                    m_Obj_ChoseCoin.SetActive(false);
                }

            }
            else
            {
                m_Obj_Empty.gameObject.SetActive(true);
                m_Obj_right.SetActive(false);
            }
        });

        // When a recycled cell shows the selected index, turning it on reruns the handler and
        // restores the detail panel. A cell left on from an earlier index is switched off without
        // notifying, so the selection stays where it is.
        if (selectedIndex == index)
        {
            storeItemDict[code].toggle.IsOn = true;
        }
        else if (selectedIndex != index && storeItemDict[code].toggle.IsOn)
        {
            storeItemDict[code].toggle.SetIsOnWithoutNotify(false);
            storeItemDict[code].SetNameColor(false); 
        }

        // A pending target is auto-selected as soon as its cell is bound.
        if (m_TargetItem!=-1&& item.Item[0].Tp==1&&item.Item[0].Item.Id==m_TargetItem)
        {
            storeItemDict[code].toggle.IsOn = true;
        }
    }

    /// <summary>
    /// 选中物品的各种数量和花费刷新
    /// </summary>
    /// <param name="num"></param>
    private void RefreshCurr(int num)
    {
        // Total cost is num times the current unit price, in the currency mapped from priceType.
        // Example: 3 items at price 80 show 240. RefreshTotalPrice and the item panels also call
        // this with a new count.
        var type = GetCurrType(priceType);
        itemNum = num;
        m_Com_Money.SetData(m_Uid, type, itemNum * (price), true, "#77C200", "#FF7E56");
    }

    /// <summary>
    /// 坐骑宠物选中后css花费刷新
    /// </summary>
    /// <param name="info"></param>
    private void RefreshPetCurr(Proto_ShopItemData info)
    {
        // Looks through PetPrice for Tp 3 entries. When PetSpecial has entries, a Tp 3 special's
        // positive Count wins over the base Count and its Id becomes the currency. With no Tp 3
        // price, cost and id stay 0. priceType then holds the currency id itself, which is why
        // BuyCommodity and BuyCommoditySure cast it directly for pets and ride cards.
        int cost = 0;
        int id = 0;
        foreach (var p in info.PetPrice)
        {
            if (p.Tp == 3)
            {
                //特殊价格
                if (info.PetSpecial != null && info.PetSpecial.Count > 0)
                {
                    foreach (var special in info.PetSpecial)
                    {
                        if (special.Tp == 3)
                        {
                            //有折扣的话
                            cost = special.Count > 0 ? special.Count : p.Count;
                            id = special.Id;
                        } 
                    }
                }
                else
                {
                    cost = p.Count;
                    id = p.Id;
                }
            }
        }
        itemNum = 1;
        priceType = id;
        m_Com_Money.SetData(m_Uid, (PROTO_CURRENCY)id, cost, true, "#77C200", "#FF7E56");
    }

    /// <summary>
    /// 根据钱包、最大持有数量、限时限购数量  计算出最多可买几份
    /// </summary>
    /// <returns></returns>
    private int GetMaxNum()
    {
        // Needs selectedIndex to point into commodityList. Affordable count is holdings divided by
        // price, using integer division: 250 held at price 80 gives 3. At price 0, limited
        // commodities (Type > 0) allow LimitMax minus LimitNum and others allow 999. A result of
        // exactly 0 becomes 1. Tp 3 items skip the bag check; all others are capped by
        // GetCanSaveNum.
        var type = GetCurrType(priceType);
        var holdNum = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, type);
        var commodtiy = commodityList[selectedIndex];
        int max2 = 0;
        if (price == 0)
        {
            //当前货币为0，但是可购买数量大于0，可认为可以无限购买
            if (commodtiy.Type > 0)
            {
                max2 = commodtiy.LimitMax - commodtiy.LimitNum;
            }
            else
            {
                max2 = 999;
            }
        }
        else
        {
            max2 = holdNum / price;
        }

        max2 = max2 == 0 ? 1 : max2;
        
        //物品数量超过上限
        if (commodtiy.Item[0].Tp == 3)
        {
            return max2;
        }
        int canSaveNum = GetCanSaveNum(commodtiy.Item[0].Item.Id);
        if (max2 > canSaveNum)
        {
            return canSaveNum;
        }

        return max2;
    }

    public int GetCanSaveNum(int itemId)
    {
        // Counts bag slots from index 8 up to itemGridNum - 1 that are null or have useFlag 0,
        // each adding the item's Maxremain. Example: 5 free slots with Maxremain 99 give 495.
        // Partly filled stacks of the same item add nothing.
        var playerItemDatas = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        int maxRemain = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(itemId).Maxremain;
        int curNum = 0;
        for (int i = 8; i < PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum; i++)
        {
            if (playerItemDatas[i] == null||playerItemDatas[i].useFlag==0)
            {
                curNum += maxRemain;
            }
        }

        return curNum;
    }

    //根据索引获取货币还是实际货币枚举
    private PROTO_CURRENCY GetCurrType(int type)
    {
        // Maps a priceType code to a currency. Type 2 depends on the coin toggle, -1 gives the
        // all-crystal currency, and unknown codes fall back to CRYSTAL.
        PROTO_CURRENCY currType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        if (type == 1)
        {
            currType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        }
        else if (type == 2)
        {
            currType = (PROTO_CURRENCY)(m_UTog_Coin.isOn ? 6 : 0);
        }
        else if (type == 11)
        {
            currType = PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT;
        }
        else if (type == -1)
        {
            currType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL;
        }
        else if (type == 19)
        {
            currType = PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE;
        }
        else if (type == 0)
        {
            currType = PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
        }
        else if (type == 25)
        {
            currType = PROTO_CURRENCY.PROTO_CURRENCY_FLURRY_GOLD;
        }

        return currType;
    }

    /// <summary>
    /// 获取当前选中的货币
    /// </summary>
    /// <param name="data"></param>
    private void GetPriceType(Proto_ShopItemData data)
    {
        //积分商城/乱斗商店
        if (m_Info.TabIndex == (int)UI_SHOP_TYPE.INTEGRAL || m_Info.TabIndex == (int)UI_SHOP_TYPE.LOOT)
        {
            // Integral and loot shops always use the first shop type's currency. Elsewhere,
            // unbound items on the first tab use -1; everything else uses the selected tab's
            // CurrencyType.
            priceType = Manager<ShopManager>.Instance.shopType[0].CurrencyType;
        }
        else
        {
            if (!data.Isband && selectedPage == 0)
            {
                priceType = -1;
            }
            else
            {
                priceType = Manager<ShopManager>.Instance.shopType[selectedPage].CurrencyType;
            }
        }
    }

    /// <summary>
    /// 面板隐藏
    /// </summary>
    public void HideMe()
    {
        // Resets the detail area to the placeholder before closing, so the next show starts with
        // nothing selected on screen.
        m_Obj_Empty.gameObject.SetActive(true);
        m_Obj_right.SetActive(false);
        Close();
    }

    /// <summary>
    /// 购买  弹出二次提示界面
    /// </summary>
    private void BuyCommodity()
    {
        // Picks a confirmation dialog by the first item's Tp and passes it the displayed total
        // from m_Com_Money. Tp 1 ride cards and Tp 2 pets use the pet and ride-card dialog with
        // priceType as the currency id; other Tp 1 items and Tp 3 use the item dialog overloads.
        // Other Tp values open nothing.
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品", false);
            return;
        }
        var commodtiy = commodityList[selectedIndex];
        var item = commodtiy.Item[0];
        if (item.Tp == 1)
        {
            if (commodityList[selectedIndex].FragmentType == "rideCard")
            {
                Manager<NotifyManager>.Instance.ShowBuyPetAndRideCard((PROTO_CURRENCY)priceType, m_Com_Money.m_Num,
                    m_Com_ItemInfoInStore.m_ItemData, m_Com_ItemInfoInStore.m_ItemNum, BuyCommoditySure);
            }
            else
            {
                Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品",
                GetCurrType(priceType), m_Com_Money.m_Num, itemNum, BuyCommoditySure, item.Item, null, false, "", "");
            } 
        }
        else if (item.Tp == 3)
        {
            Manager<NotifyManager>.Instance.ShowBuyItemPanel(
                GetCurrType(priceType), m_Com_Money.m_Num, itemNum, BuyCommoditySure, item, null, true);
        }
        else if (item.Tp == 2)
        {
            Manager<NotifyManager>.Instance.ShowBuyPetAndRideCard((PROTO_CURRENCY)priceType, m_Com_Money.m_Num,
                m_Com_PetInfoInStore.m_ItemData, m_Com_PetInfoInStore.m_ItemNum, BuyCommoditySure);
        }
    }

    /// <summary>
    /// 确定购买
    /// </summary>
    private void BuyCommoditySure()
    {
        // Checks selectedIndex again, because tab and class handlers reset it to -1. Pets and ride
        // cards already hold a currency id in priceType; everything else is mapped through
        // GetCurrType. The request carries the tab, the commodity's Index, itemNum and the uid.
        if (selectedIndex == -1)
        {
            return;
        }
        var commodity = commodityList[selectedIndex];
        var currType = (commodity.FragmentType == "pet" || commodity.FragmentType == "rideCard")
            ? (PROTO_CURRENCY)priceType : GetCurrType(priceType);
        //发协议购买商品
        Manager<ShopManager>.Instance.SendBuy("购买商品",
            m_Info.TabIndex, commodity.Index, itemNum, m_Uid, currType);
    }

    /// <summary>
    /// 事件监听
    /// </summary>
    /// <param name="type"></param>
    /// <param name="obj"></param>
    private void OnEvent(SHOP_TYPE_EVENT type, object obj)
    {
        // The previous TabIndex is saved before m_Info is replaced, so REFRESH can tell whether
        // the tab changed. SKY shops hide the main store and show or refresh the child panel in
        // m_Obj_Default. Every other tab hides that child and lays out the main store.
        int tabType = m_Info.TabIndex;
        m_Info = obj as Proto_SC_Shop;
        m_Uid = m_Info.KUid;

        CaizuanSroreChildPanel cpanel = UIManager.GetChildPanel<CaizuanSroreChildPanel>();
        if (m_Info.TabIndex == (int)UI_SHOP_TYPE.SKY)
        {
            m_Obj_StoreMain.SetActive(false);
            //天空商店
            if (cpanel.eUIState == EUIState.Showing)
            {
                cpanel.RefreshCaizuanUI(m_Info);
                cpanel.SetHide(false);
            }
            else
            {
                cpanel.Open(this, m_Obj_Default.transform, m_Info,selectedPage);
            }
        }
        else
        {
            if (cpanel.eUIState == EUIState.Showing)
            {
                cpanel.SetHide(true);
            }
            m_Obj_StoreMain.SetActive(true);
            SetTitleActive(m_Info.TabIndex);
            if (type == SHOP_TYPE_EVENT.REFRESH)
            {
                //详细商品列表
                //刷新全部
                //填充数据
                if (m_Info.TabIndex != tabType)
                {
                    // A tab change resets the filter to class 0; otherwise the current class is
                    // selected again. Either way the class toggle's handler is what rebuilds
                    // commodityList and reloads the grid.
                    items= m_Info.Items.ToList();
                    classPage[0].IsOn=true;
                }
                else
                {
                    items = m_Info.Items.ToList();
                    classPage[selectedClass].IsOn = true; 
                }
            }
            else if (type == SHOP_TYPE_EVENT.REFRESH_ONE)
            {
                //只刷新当前
                int index = items.FindIndex(p => p.Index == m_Info.Items[0].Index);
                // REFRESH_ONE carries a single item: it replaces the entry with the same Index or
                // is appended. The grid is then refreshed in place instead of reloaded.
                if (index != -1)
                {
                    items[index] = m_Info.Items[0];
                }
                else
                {
                    items.Add(m_Info.Items[0]);
                }
                RefreshCommidList();
                m_GRoll_itemList.Refresh();
            }
        }
    }

    /// <summary>
    /// 刷新总价格
    /// </summary>
    private void RefreshTotalPrice()
    {
        // Reads the typed count from the gold panel's input text and recomputes the total from it.
        int count = 0;
        count = m_Com_ItemInfoInStoreGold.m_ITxt_buyNum.text.ToInt();
        RefreshCurr(count);
    }

    /// <summary>
    /// 根据二级栏目刷新当前商品数据
    /// </summary>
    private void RefreshCommidList()
    {
        // On the RIDE tab, class 0 keeps pets and class 1 keeps ride cards, matched by substring
        // of FragmentType; other class values leave commodityList unchanged. On other tabs, class
        // 0 reuses items itself, class 1 keeps items with Special > 0, and classes 2 and 3 keep
        // items whose Classify entry "hot" or "lmt" is present and true.
        int cV = selectedClass;
        if (m_Info.TabIndex == (int)UI_SHOP_TYPE.RIDE)
        {
            if (cV == 0)
            {
                //宠物
                commodityList = items.FindAll(p => p.FragmentType.Contains("pet"));
            }
            else if (cV == 1)
            {
                //骑术证
                commodityList = items.FindAll(p => p.FragmentType.Contains("rideCard"));
            }
        }
        else
        {
            if (cV == 0)
            {
                //全部
                commodityList = items;
            }
            else if (cV == 1)
            {
                //特价栏里面要将特价商品提取出来 
                commodityList = items.FindAll(p => p.Special > 0);
            }
            else if (cV == 2)
            {
                commodityList = items.FindAll(p => p.Classify.ContainsKey("hot") && p.Classify["hot"]);
            }
            else if (cV == 3)
            {
                commodityList = items.FindAll(p => p.Classify.ContainsKey("lmt") && p.Classify["lmt"]);
            } 
        }
    }
}
