/*
 * Runs an NPC shop window with five modes chosen by the server's shop type: buy, sell, repair,
 * appraise and exchange. RefreshUI decodes the bundle's Extensions into a Proto_Shop, sets the
 * title and fills the left side. Buy, repair, appraise and exchange use the recycled grid; selling
 * gets its own list of toggle rows. Picking an entry sets selectedIndex, and ShowRight fills the
 * matching detail pane. Quantity changes come back through RefreshCurr, which updates itemNum and
 * the shown cost, and the click handlers read that shared state to send pipe-separated requests
 * through NpcManager.SendWindows. A REFRESH_NPC_SHOP event swaps in a new bundle and rebuilds the
 * view.
 */
using cfg;
using DG.Tweening;
using Hotfix;
using Hotfix.Core;
using PKSG;
using System.Collections.Generic;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class NPCStorePanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Part of IUIGeneral; returns the RESPATH constant.
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Binds from the ReferenceCollector on the given object; if the object has none, nothing is
    /// bound and the widget fields keep their previous values.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// 获得组件
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        // The collector is kept so ClearGeneralObjects can drop it later.
        this.collector = collector;
        // ReferenceMap is read by position, so the slot order in the prefab's collector must match
        // these indexes exactly; a slot of the wrong type comes back as null from the as casts
        // rather than throwing.
        var buffer = collector.ReferenceMap;
        m_Btn_Background = buffer[0] as Button;
        m_Btn_Close = buffer[1] as CustomButton;
        m_Txt_Title = buffer[2] as TextMeshProUGUI;
        m_Obj_TabList = buffer[3] as GameObject;
        m_Tog_Tab_1 = buffer[4] as CustomToggle;
        m_Tog_Tab_2 = buffer[5] as CustomToggle;
        m_Tog_Tab_3 = buffer[6] as CustomToggle;
        m_Tog_Tab_4 = buffer[7] as CustomToggle;
        m_Tog_Tab_5 = buffer[8] as CustomToggle;
        // Each composite widget gets a new wrapper object, which binds itself from the ExportUI in
        // its slot.
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(buffer[9] as ExportUI);
        m_Obj_Default = buffer[10] as GameObject;
        m_Obj_StoreBox = buffer[11] as GameObject;
        m_GRoll_itemList = buffer[12] as LoopGridScroll;
        m_Com_StoreItem = new Com_StoreItem();
        m_Com_StoreItem.InitGeneralObjects(buffer[13] as ExportUI);
        m_Obj_SellBox = buffer[14] as GameObject;
        // This wrapper also acts as the template whose GameObject RefreshSellItem clones for every
        // sell row.
        m_Com_StoreSellItem = new Com_StoreItem();
        m_Com_StoreSellItem.InitGeneralObjects(buffer[15] as ExportUI);
        m_URollv_SellitemList = buffer[16] as ScrollRect;
        m_Obj_Buy = buffer[17] as GameObject;
        m_Com_BuyItemInfo = new Com_ItemInfoInStore();
        m_Com_BuyItemInfo.InitGeneralObjects(buffer[18] as ExportUI);
        m_Com_BuyMoney = new Com_Money();
        m_Com_BuyMoney.InitGeneralObjects(buffer[19] as ExportUI);
        m_Obj_ChoseCoin = buffer[20] as GameObject;
        m_UTog_BindCoin = buffer[21] as Toggle;
        m_UTog_Coin = buffer[22] as Toggle;
        m_Btn_Buy = buffer[23] as CustomButton;
        m_Obj_Selling = buffer[24] as GameObject;
        m_Com_SellItemInfo = new Com_ItemInfoInStore();
        m_Com_SellItemInfo.InitGeneralObjects(buffer[25] as ExportUI);
        m_Com_OneMoney = new Com_Money();
        m_Com_OneMoney.InitGeneralObjects(buffer[26] as ExportUI);
        m_Txt_SellTips = buffer[27] as TextMeshProUGUI;
        m_Com_TotleMoney = new Com_Money();
        m_Com_TotleMoney.InitGeneralObjects(buffer[28] as ExportUI);
        m_Btn_More = buffer[29] as CustomButton;
        m_Btn_Selling = buffer[30] as CustomButton;
        m_Btn_SellBtnMore = buffer[31] as Button;
        m_Btn_All = buffer[32] as CustomButton;
        m_Btn_SameType = buffer[33] as CustomButton;
        m_Btn_SameId = buffer[34] as CustomButton;
        m_Obj_Right_Empty = buffer[35] as GameObject;
        m_Txt_Msg = buffer[36] as TextMeshProUGUI;
        m_Obj_AppraisalOrRepair = buffer[37] as GameObject;
        m_Com_ApprItemInfo = new Com_ItemInfoInStore();
        m_Com_ApprItemInfo.InitGeneralObjects(buffer[38] as ExportUI);
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(buffer[39] as ExportUI);
        m_Btn_Appraisal = buffer[40] as CustomButton;
        m_Btn_Repair = buffer[41] as CustomButton;
        m_Obj_Convertibility = buffer[42] as GameObject;
        m_Com_ConvertItemInfo = new Com_ItemInfoInStore();
        m_Com_ConvertItemInfo.InitGeneralObjects(buffer[43] as ExportUI);
        m_Com_ItemNeed = new Com_Item();
        m_Com_ItemNeed.InitGeneralObjects(buffer[44] as ExportUI);
        m_Txt_Name = buffer[45] as TextMeshProUGUI;
        m_Txt_Existing = buffer[46] as TextMeshProUGUI;
        m_Txt_Required = buffer[47] as TextMeshProUGUI;
        m_Btn_Convertibility = buffer[48] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(buffer[49] as ExportUI);
    }

    /// <summary>
    /// 清除组件
    /// </summary>
    public void ClearGeneralObjects()
    {
        // Must run after InitGeneralObjects, because each wrapper is told to clear its own
        // bindings before its field is nulled.
        collector = null;
        m_Btn_Background = null;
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
        m_Obj_StoreBox = null;
        m_GRoll_itemList = null;
        m_Com_StoreItem.ClearGeneralObjects();
        m_Com_StoreItem = null;
        m_Obj_SellBox = null;
        m_Com_StoreSellItem.ClearGeneralObjects();
        m_Com_StoreSellItem = null;
        m_URollv_SellitemList = null;
        m_Obj_Buy = null;
        m_Com_BuyItemInfo.ClearGeneralObjects();
        m_Com_BuyItemInfo = null;
        m_Com_BuyMoney.ClearGeneralObjects();
        m_Com_BuyMoney = null;
        m_Obj_ChoseCoin = null;
        m_UTog_BindCoin = null;
        m_UTog_Coin = null;
        m_Btn_Buy = null;
        m_Obj_Selling = null;
        m_Com_SellItemInfo.ClearGeneralObjects();
        m_Com_SellItemInfo = null;
        m_Com_OneMoney.ClearGeneralObjects();
        m_Com_OneMoney = null;
        m_Txt_SellTips = null;
        m_Com_TotleMoney.ClearGeneralObjects();
        m_Com_TotleMoney = null;
        m_Btn_More = null;
        m_Btn_Selling = null;
        m_Btn_SellBtnMore = null;
        m_Btn_All = null;
        m_Btn_SameType = null;
        m_Btn_SameId = null;
        m_Obj_Right_Empty = null;
        m_Txt_Msg = null;
        m_Obj_AppraisalOrRepair = null;
        m_Com_ApprItemInfo.ClearGeneralObjects();
        m_Com_ApprItemInfo = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Appraisal = null;
        m_Btn_Repair = null;
        m_Obj_Convertibility = null;
        m_Com_ConvertItemInfo.ClearGeneralObjects();
        m_Com_ConvertItemInfo = null;
        m_Com_ItemNeed.ClearGeneralObjects();
        m_Com_ItemNeed = null;
        m_Txt_Name = null;
        m_Txt_Existing = null;
        m_Txt_Required = null;
        m_Btn_Convertibility = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
}

public partial class NPCStorePanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/store/npcstorepanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Background;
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
    public GameObject m_Obj_StoreBox;
    /// <summary>
    /// Virtualized grid used by every mode except selling; it recycles cell objects and reports
    /// each one it binds through OnCellValid.
    /// </summary>
    public LoopGridScroll m_GRoll_itemList;
    public Com_StoreItem m_Com_StoreItem;
    public GameObject m_Obj_SellBox;
    public Com_StoreItem m_Com_StoreSellItem;
    /// <summary>
    /// Its content transform is the parent of the cloned sell rows.
    /// </summary>
    public ScrollRect m_URollv_SellitemList;
    public GameObject m_Obj_Buy;
    public Com_ItemInfoInStore m_Com_BuyItemInfo;
    public Com_Money m_Com_BuyMoney;
    public GameObject m_Obj_ChoseCoin;
    public Toggle m_UTog_BindCoin;
    public Toggle m_UTog_Coin;
    public CustomButton m_Btn_Buy;
    public GameObject m_Obj_Selling;
    public Com_ItemInfoInStore m_Com_SellItemInfo;
    public Com_Money m_Com_OneMoney;
    public TextMeshProUGUI m_Txt_SellTips;
    public Com_Money m_Com_TotleMoney;
    public CustomButton m_Btn_More;
    public CustomButton m_Btn_Selling;
    public Button m_Btn_SellBtnMore;
    public CustomButton m_Btn_All;
    public CustomButton m_Btn_SameType;
    public CustomButton m_Btn_SameId;
    public GameObject m_Obj_Right_Empty;
    public TextMeshProUGUI m_Txt_Msg;
    public GameObject m_Obj_AppraisalOrRepair;
    public Com_ItemInfoInStore m_Com_ApprItemInfo;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_Appraisal;
    public CustomButton m_Btn_Repair;
    public GameObject m_Obj_Convertibility;
    public Com_ItemInfoInStore m_Com_ConvertItemInfo;
    public Com_Item m_Com_ItemNeed;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Existing;
    public TextMeshProUGUI m_Txt_Required;
    public CustomButton m_Btn_Convertibility;
    public Com_Currency m_Currency;
}

public partial class NPCStorePanel
{
    /// <summary>
    /// Keyed by the instance ID of the grid cell GameObject, so a recycled cell keeps one wrapper
    /// no matter how many data indexes it shows over time.
    /// </summary>
    private Dictionary<int, Com_StoreItem> storeItemDict = null;
    /// <summary>
    /// Keyed by index into m_Info.Sells; rows are created once and only hidden between refreshes,
    /// and are released in OnDestroy.
    /// </summary>
    private Dictionary<int, Com_StoreItem> storeSellItemDict = null;
    /// <summary>
    /// Per-unit figure of the current selection, either the price or, for exchange, the NeedTotal
    /// per unit; RefreshCurr multiplies it by the quantity.
    /// </summary>
    private int price = 0;
    private PROTO_CURRENCY priceType;
    /// <summary>
    /// Last quantity passed to RefreshCurr; the buy request and the exchange check read it.
    /// </summary>
    private int itemNum = 0;
    /// <summary>
    /// 存储选中的出售物品里的数量
    /// </summary>
    private Dictionary<int, int> sellItemNumDict;
    /// <summary>
    /// Places the panel on the bottom layer with no repel types of its own and puts it in the ALL
    /// repel group.
    /// </summary>
    public NPCStorePanel() : base(EUILayer.Bottom, EUIRepelType.None,
        EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }
    /// <summary>
    /// m_Data has to be stored before the panel shows, because OnShow's RefreshUI decodes it.
    /// </summary>
    public void Open(UI_WMDataBundle info)
    {
        m_Data = info;
        Open();
    }
    /// <summary>
    /// Wires the listeners, creates the three dictionaries, subscribes to NpcManager events and
    /// then renders. The dictionaries must exist before RefreshUI, because OnCellCallback and
    /// RefreshSellItem write into them.
    /// </summary>
    protected override void OnShow()
    {
        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);

        storeItemDict = new Dictionary<int, Com_StoreItem>();
        storeSellItemDict = new Dictionary<int, Com_StoreItem>();
        sellItemNumDict = new Dictionary<int, int>();

        // The grid calls OnCellCallback with the data index and the cell object each time it binds
        // a cell.
        m_GRoll_itemList.OnCellValid = OnCellCallback;

        m_Btn_Buy.onClick.AddListener(() => { BuyCommodity(); });
        m_Btn_Selling.onClick.AddListener(() => { SellItem(); });
        m_Btn_Repair.onClick.AddListener(() => { RepairItem(); });
        m_Btn_Appraisal.onClick.AddListener(() => { AppraisalItem(); });
        m_Btn_Convertibility.onClick.AddListener(() => { ExchangeItem(); });

        // More shows the overlay button, and tapping that overlay hides it again.
        m_Btn_More.onClick.AddListener(() => { m_Btn_SellBtnMore.gameObject.SetActive(true); });
        m_Btn_SellBtnMore.onClick.AddListener(() => { m_Btn_SellBtnMore.gameObject.SetActive(false); });

        m_Btn_All.onClick.AddListener(() => { SelectAllSellItem(); });
        m_Btn_SameType.onClick.AddListener(() => { SelectSameSellItem(true); });
        m_Btn_SameId.onClick.AddListener(() => { SelectSameSellItem(false); });
        // Only the toggle being switched on acts, so the paired off event is ignored. Switching
        // currency recomputes the largest affordable count for the new balance and resets the
        // quantity text to 1 before repricing.
        m_UTog_BindCoin.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                priceType = PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
                m_Com_BuyItemInfo.MaxNum = GetBuyMaxNum();
                m_Com_BuyItemInfo.m_ITxt_buyNum.text = "1";
                RefreshCurrByNowNum();
            }
        });
        m_UTog_Coin.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                priceType = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
                m_Com_BuyItemInfo.MaxNum = GetBuyMaxNum();
                m_Com_BuyItemInfo.m_ITxt_buyNum.text = "1";
                RefreshCurrByNowNum();
            }
        });
        // The handle is kept so OnDestroy can unsubscribe this handler.
        this.mEvent = Manager<NpcManager>.Instance.OnEvent.Add(OnEvent);
        RefreshUI();
        // A CLOSE event goes out on the same NpcManager channel once this panel has rendered; this
        // panel's own OnEvent ignores it, because it handles only REFRESH_NPC_SHOP.
        Manager<NpcManager>.Instance.OnEvent.Dispatch(NPC_TYPE_EVENT.CLOSE);
    }
    /// <summary>
    /// Releases every row wrapper created at runtime, drops the dictionaries, detaches the grid
    /// callback and the event handler, and resets the selection so the next show starts with
    /// nothing chosen.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in storeItemDict)
        {
            item.Value.ClearGeneralObjects();
        }
        storeItemDict.Clear();
        storeItemDict = null;

        foreach (var item in storeSellItemDict)
        {
            item.Value.ClearGeneralObjects();
        }
        storeSellItemDict.Clear();
        storeSellItemDict = null;

        sellItemNumDict.Clear();
        sellItemNumDict = null;

        m_GRoll_itemList.OnCellValid = null;

        m_Info = null;

        Manager<NpcManager>.Instance.OnEvent.Remove(mEvent);

        selectedIndex = -1;
    }


    /// <summary>
    /// Rebuilds the whole view from m_Data. It decodes a fresh Proto_Shop, clears the right pane
    /// and the selection, then sets up the left side by shop type. A type outside the five cases
    /// leaves only the store box shown, with the title unchanged.
    /// </summary>
    private void RefreshUI()
    {
        m_Uid = Manager<NpcManager>.Instance.wmdb.m_Uid;
        Byte[] buffer = m_Data.Extensions.ToByteArray();
        m_Info = null;
        m_Info = NetManager.ReadMsg<Proto_Shop>(buffer, m_Info);
        ShowEmpty();
        selectedIndex = -1;
        // The welcome text carries literal backslash-n pairs, which are turned into real line
        // breaks here.
        var msg = m_Info.WelcomeMsg.Replace("\\n", "\n");
        m_Txt_Msg.text = msg;
        // The server's currency is the default price type; the BUY case below replaces it.
        priceType = (PROTO_CURRENCY)m_Info.Currency;
        m_Obj_StoreBox.SetActive(true);
        m_Obj_SellBox.SetActive(false);
        switch ((PROTO_SHOP_TYPE)m_Info.Type)
        {
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY:
                m_Txt_Title.text = "商  店";
                // The coin-choice row appears only when the server currency is 0. For currency 0
                // or 6 the price type follows the bind-coin toggle: on gives GOLD, off gives
                // COINS. Any other currency is priced in CRYSTAL.
                m_Obj_ChoseCoin.SetActive(m_Info.Currency == 0);
                if (m_Info.Currency == 0 || m_Info.Currency == 6)
                {
                    priceType = m_UTog_BindCoin.isOn ? PROTO_CURRENCY.PROTO_CURRENCY_GOLD : PROTO_CURRENCY.PROTO_CURRENCY_COINS;
                }
                else
                {
                    priceType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
                }
                // The grid is sized to the number of buy entries, and cells are filled as they are
                // bound through OnCellCallback.
                m_GRoll_itemList.Load(m_Info.Buys.Count);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_SELL:
                m_Txt_Title.text = "商  店";
                // Selling swaps the grid box for its own list of rows.
                m_Obj_StoreBox.SetActive(false);
                m_Obj_SellBox.SetActive(true);
                RefreshSellItem();
                break;
            // Repair and appraisal share one detail pane; only which action button is visible
            // differs.
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_REPIR:
                m_Txt_Title.text = "修  理";
                m_Btn_Repair.gameObject.SetActive(true);
                m_Btn_Appraisal.gameObject.SetActive(false);
                m_GRoll_itemList.Load(m_Info.Repairs.Count);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_APPRAISAL:
                m_Txt_Title.text = "鉴  定";
                m_Btn_Repair.gameObject.SetActive(false);
                m_Btn_Appraisal.gameObject.SetActive(true);
                m_GRoll_itemList.Load(m_Info.Appraisals.Count);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE:
                m_Txt_Title.text = "兑  换";
                m_GRoll_itemList.Load(m_Info.Exchanges.Count);
                break;
        }
    }



    #region Commodity
    /// <summary>
    /// Index into the current mode's entry list (Buys, Sells, Repairs, Appraisals or Exchanges), or
    /// -1 when nothing is selected; ShowRight's callers, RefreshCurr and every click handler rely
    /// on it.
    /// </summary>
    private int selectedIndex = -1;

    /// <summary>
    /// Binds a recycled cell to a data index. The wrapper is built once per cell object, and its
    /// toggle joins the grid's ToggleGroup so only one cell is on at a time. The listener is
    /// replaced on every bind so the closure captures the current index and not the one the cell
    /// showed before.
    /// </summary>
    private void OnCellCallback(int index, GameObject _obj)
    {
        int _id = _obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(_id))
        {
            Com_StoreItem item = new Com_StoreItem();
            item.InitGeneralObjects(_obj);
            ToggleGroup mGroup = m_GRoll_itemList.GetComponent<ToggleGroup>();
            item.toggle.group = mGroup;
            storeItemDict.Add(_id, item);
        }
        // Silently resets the cell before filling it, so a reused cell does not carry over the
        // previous entry's highlight.
        storeItemDict[_id].toggle.SetIsOnWithoutNotify(false);
        storeItemDict[_id].SetNameColor(false);
        // 显示列表
        ShowCommodityList(_id, index);
        // 选中
        storeItemDict[_id].toggle.onValueChanged.RemoveAllListeners();
        // Turning a cell on makes its index the selection and fills the detail pane; turning it
        // off clears both.
        storeItemDict[_id].toggle.onValueChanged.AddListener((bool ison) =>
        {
            storeItemDict[_id].SetNameColor(ison);
            if (ison)
            {
                selectedIndex = index;
                ShowRight(index);
            }
            else
            {
                ShowEmpty();
                selectedIndex = -1;
            }
        });
        // Highlights the cell again without notifying when it comes back into view showing the
        // selected index; for example, with selectedIndex 3, whichever cell is rebound to index 3
        // is switched on. The next check switches the cell off when it shows any other index.
        if (selectedIndex == index && !storeItemDict[_id].toggle.isOn)
        {
            storeItemDict[_id].toggle.SetIsOnWithoutNotify(true);
            storeItemDict[_id].SetNameColor(true);
        }
        if (selectedIndex != index && storeItemDict[_id].toggle.isOn)
        {
            storeItemDict[_id].toggle.SetIsOnWithoutNotify(false);
            storeItemDict[_id].SetNameColor(false);
        }
    }

    #endregion

    #region Sell
    /// <summary>
    /// Cleared during bulk selection so each row's handler updates its quantity without redrawing
    /// the detail pane for every row.
    /// </summary>
    private bool isNeedShowRight = true;
    /// <summary>
    /// Cleared while RefreshSellItem switches rows off, so a deselection there does not jump to
    /// another row that is still on.
    /// </summary>
    private bool isNeedSelectNew = true;
    /// <summary>
    /// Clears the quantities, then hides every existing row and switches its toggle off. After that
    /// it shows one row per entry in m_Info.Sells and clones the template for any index not created
    /// yet. Rows beyond the current Sells count stay hidden.
    /// </summary>
    private void RefreshSellItem()
    {
        sellItemNumDict.Clear();
        isNeedSelectNew = false;
        foreach (var item in storeSellItemDict)
        {
            item.Value.collector.gameObject.SetActive(false);
            item.Value.toggle.isOn = false;
        }
        isNeedSelectNew = true;
        for (int i = 0; i < m_Info.Sells.Count; i++)
        {
            int index = i;
            if (!storeSellItemDict.ContainsKey(index))
            {
                // Each row is a clone of the template, placed under the scroll view's content.
                GameObject obj = GameObject.Instantiate(m_Com_StoreSellItem.collector.gameObject, m_URollv_SellitemList.content);
                Com_StoreItem item = new Com_StoreItem();
                item.InitGeneralObjects(obj);
                // These toggles have no group, so several rows can be on at once, and each row
                // that is on adds its quantity to the total. The listener is attached only when
                // the row is created, so it keeps this index for the row's lifetime.
                item.toggle.onValueChanged.AddListener((bool ison) =>
                {
                    storeSellItemDict[index].SetNameColor(ison);
                    if (ison)
                    {
                        // Selecting a row sets its quantity to the largest sellable count; for
                        // example, Pile 10 with MinNum 2 stores 5.
                        int MaxNum = GetSellMaxNum(index);

                        if (!sellItemNumDict.ContainsKey(index))
                        {
                            sellItemNumDict.Add(index, MaxNum);
                        }
                        else
                        {
                            sellItemNumDict[index] = MaxNum;
                        }
                        selectedIndex = index;
                        if (isNeedShowRight) ShowRight(index);
                    }
                    else
                    {
                        if (sellItemNumDict.ContainsKey(index))
                        {
                            sellItemNumDict[index] = 0;
                        }
                        // If another row is still on, its handler is run again with true so the
                        // detail pane moves to that row; this also resets that row's quantity to
                        // its maximum.
                        if (isNeedSelectNew)
                        {
                            //上一个选中项取消选中之后，会自动选中仍处于选中状态的项进行展示
                            foreach (var selected in storeSellItemDict)
                            {
                                if (selected.Value.toggle.isOn)
                                {
                                    selected.Value.toggle.onValueChanged.Invoke(true);
                                    return;
                                }
                            }
                        }

                        ShowEmpty();
                        selectedIndex = -1;
                    }
                });
                storeSellItemDict.Add(index, item);
            }
            var CommodityFromServer = m_Info.Sells[index];
            // Each row shows the player's item at the entry's Index, together with the entry's
            // price.
            storeSellItemDict[index].SetData(CommodityFromServer.Index, CommodityFromServer.Price, priceType);
            storeSellItemDict[index].collector.gameObject.SetActive(true);
        }
    }
    #endregion

    #region ShowRight
    /// <summary>
    /// Shows the empty placeholder and hides all four detail panes.
    /// </summary>
    private void ShowEmpty()
    {
        m_Obj_Right_Empty.SetActive(true);
        m_Obj_Buy.SetActive(false);
        m_Obj_Selling.SetActive(false);
        m_Obj_AppraisalOrRepair.SetActive(false);
        m_Obj_Convertibility.SetActive(false);
    }
    /// <summary>
    /// Built from the selected buy entry's fields for the detail pane and the purchase dialog,
    /// since the item is not in the player's bag.
    /// </summary>
    private Proto_ItemData buyItem;
    /// <summary>
    /// Copied from NpcManager's bundle in RefreshUI; used for the slot count and in every request.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Shows the pane for the current shop type and fills it from the entry at index. Buy and
    /// exchange build a Proto_ItemData from the entry's fields. Sell, repair and appraisal look up
    /// the player's own item data at the entry's Index.
    /// </summary>
    private void ShowRight(int index)
    {
        switch ((PROTO_SHOP_TYPE)m_Info.Type)
        {
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(true);
                m_Obj_Selling.SetActive(false);
                m_Obj_AppraisalOrRepair.SetActive(false);
                m_Obj_Convertibility.SetActive(false);
                var commodity = m_Info.Buys[index];
                price = commodity.Price;
                buyItem = new Proto_ItemData();
                buyItem.Name = commodity.Name;
                buyItem.Grano = commodity.Grano;
                buyItem.Equip = commodity.Equips;
                buyItem.Memo2 = commodity.Memo;
                buyItem.Pile = commodity.Pile;
                buyItem.TypeName = commodity.Type;
                buyItem.Level = commodity.Level;
                buyItem.UseFlag = true;
                // Durable is split on '/' into current and max, e.g. "30/50" gives MinDurable 30
                // and MaxDurable 50.
                string[] s1 = commodity.Durable.Split("/");
                buyItem.MinDurable = s1[0].ToInt();
                buyItem.MaxDurable = s1[1].ToInt();
                // GetBuyMaxNum reads price and selectedIndex, so it runs after price is set. The
                // pane then starts at quantity 1, with RefreshCurr as its quantity-change
                // callback.
                int maxnum = GetBuyMaxNum();
                RefreshCurr(1);
                m_Com_BuyItemInfo.SetData(buyItem, RefreshCurr, maxnum, false);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_SELL:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(false);
                m_Obj_Selling.SetActive(true);
                m_Obj_AppraisalOrRepair.SetActive(false);
                m_Obj_Convertibility.SetActive(false);
                var datas = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid);
                var commoditySell = m_Info.Sells[index];
                var itemSell = datas[commoditySell.Index];
                // Shows the single-unit price; the running total goes to m_Com_TotleMoney in
                // RefreshCurr.
                m_Com_OneMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, commoditySell.Price, false, "#77C200", "#FF7E56");
                int MaxNum = GetSellMaxNum(index);
                // With a MinNum above 1, the tip states the group size used for the take-back.
                if (commoditySell.MinNum == 1)
                    m_Txt_SellTips.text = "";
                else
                    m_Txt_SellTips.text = "PS：该道具按" + commoditySell.MinNum.ToString() + "个一组回收";
                price = commoditySell.Price;
                // Quantity starts at the maximum. RefreshCurr stores it under selectedIndex, so
                // selectedIndex must already equal index when this runs.
                RefreshCurr(MaxNum);
                m_Com_SellItemInfo.SetData(itemSell.data, RefreshCurr, MaxNum, true, MaxNum);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_REPIR:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(false);
                m_Obj_Selling.SetActive(false);
                m_Obj_AppraisalOrRepair.SetActive(true);
                m_Obj_Convertibility.SetActive(false);
                var datasRepair = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid);
                var commodityRepair = m_Info.Repairs[index];
                var itemRepair = datasRepair[commodityRepair.Index];
                m_Com_ApprItemInfo.SetData(itemRepair.data);
                m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, priceType, commodityRepair.Price, true, "#77C200", "#FF7E56");
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_APPRAISAL:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(false);
                m_Obj_Selling.SetActive(false);
                m_Obj_AppraisalOrRepair.SetActive(true);
                m_Obj_Convertibility.SetActive(false);
                var datasAppr = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid);
                var commodityAppr = m_Info.Appraisals[index];
                var itemAppr = datasAppr[commodityAppr.Index];
                m_Com_ApprItemInfo.SetData(itemAppr.data);
                m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, priceType, commodityAppr.Price, true, "#77C200", "#FF7E56");
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(false);
                m_Obj_Selling.SetActive(false);
                m_Obj_AppraisalOrRepair.SetActive(false);
                m_Obj_Convertibility.SetActive(true);

                var commodityExchange = m_Info.Exchanges[index];
                price = commodityExchange.NeedTotal;
                Proto_ItemData exchangeItem = new Proto_ItemData();
                exchangeItem.Name = commodityExchange.Name;
                exchangeItem.Grano = commodityExchange.Grano;
                exchangeItem.Equip = commodityExchange.Equips;
                exchangeItem.Memo2 = commodityExchange.Memo;
                exchangeItem.Pile = commodityExchange.Pile;
                exchangeItem.TypeName = commodityExchange.Type;
                exchangeItem.Level = commodityExchange.Level;
                exchangeItem.UseFlag = true;
                // The largest exchange count is NeedNow divided by NeedTotal with integer
                // division, raised to at least 1; for example, NeedNow 7 and NeedTotal 3 give 2,
                // and NeedNow 2 gives 1.
                int num = commodityExchange.NeedNow / commodityExchange.NeedTotal;
                if (num == 0)
                {
                    num = 1;
                }
                m_Com_ConvertItemInfo.SetData(exchangeItem, RefreshCurr, num, false);

                // The icon of the required item is shown from a bank-item message that carries
                // only its GraNo.
                var item = new Proto_Bank_UpdateItem();
                item.GraNo = commodityExchange.NeedGrano;
                m_Com_ItemNeed.SetData(item, false);

                m_Txt_Name.text = commodityExchange.NeedName;
                m_Txt_Existing.text = commodityExchange.NeedNow.ToString();
                m_Txt_Required.text = commodityExchange.NeedTotal.ToString();
                break;
        }
    }
    /// <summary>
    /// Fills one grid cell for the current mode. Buy cells use the entry's own grade, price and
    /// name. Repair and appraisal cells resolve the player's item through Index, and exchange cells
    /// take the whole entry. There is no sell case, because sell rows are filled in
    /// RefreshSellItem.
    /// </summary>
    private void ShowCommodityList(int id, int index)
    {
        switch ((PROTO_SHOP_TYPE)m_Info.Type)
        {
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY:
                var commodity = m_Info.Buys[index];
                storeItemDict[id].SetSimpleData(commodity.Grano, commodity.Price, priceType, commodity.Name);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_REPIR:
                var repairCommodity = m_Info.Repairs[index];
                storeItemDict[id].SetData(repairCommodity.Index, repairCommodity.Price, priceType);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_APPRAISAL:
                var appraisalCommodity = m_Info.Appraisals[index];
                storeItemDict[id].SetData(appraisalCommodity.Index, appraisalCommodity.Price, priceType);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE:
                var exchangeCommodity = m_Info.Exchanges[index];
                storeItemDict[id].SetData(exchangeCommodity);
                break;
        }
    }
    /// <summary>
    /// Quantity-change callback shared by the detail panes; it records num in itemNum and then
    /// reprices. For buy it shows num × price, so price 25 with quantity 4 shows 100. For sell it
    /// writes num under selectedIndex and shows the sum over all rows. For exchange it shows num ×
    /// NeedTotal as the required count. Repair and appraisal only record the number.
    /// </summary>
    private void RefreshCurr(int num)
    {
        itemNum = num;
        switch ((PROTO_SHOP_TYPE)m_Info.Type)
        {
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY:
                m_Com_BuyMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, itemNum * price, true, "#77C200", "#FF7E56");
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_SELL:
                sellItemNumDict[selectedIndex] = num;
                int total = GetSellTotalMoney();
                m_Com_TotleMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, total, false, "#77C200", "#FF7E56");
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE:
                m_Txt_Required.text = (num * price).ToString();
                break;
        }
    }
    /// <summary>
    /// 购买数量的最大数
    /// </summary>
    /// <returns></returns>
    private int GetBuyMaxNum()
    {
        int itemid = m_Info.Buys[selectedIndex].Itemid;
        //0绑定魔币
        int currencyNum = Manager<RoleManager>.Instance.GetCurrenyNum(PlayerDataHolder.MainPlayerUid, priceType);

        int maxNum;
        if (price == 0)
        {
            maxNum = 999;
        }
        else
        {
            //人最大购买数
            maxNum = currencyNum / price;
            maxNum = maxNum == 0 ? 1 : maxNum;
        }
        //最多可购买数
        int maxNum2 = GetCanSaveNum(itemid);

        if (maxNum > maxNum2)
        {
            return maxNum2;
        }
        else
        {
            return maxNum;
        }
    }

    /// <summary>
    /// Adds the item's Maxremain from the item table for each slot from 8 up to the player's
    /// itemGridNum that is null or has useFlag 0. For example, 3 such slots with Maxremain 20 give
    /// 60. Occupied slots add nothing, even if they hold the same item.
    /// </summary>
    public int GetCanSaveNum(int itemId)
    {
        var datas = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        int maxRemian = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(itemId).Maxremain;
        int maxNum = 0;
        var roleId = PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum;
        //最多可购买数
        for (int i = 8; i < roleId; i++)
        {
            if (datas[i] == null || datas[i].useFlag == 0) maxNum += maxRemian;
        }
        return maxNum;
    }
    /// <summary>
    /// 获得出售界面最大出售数量
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private int GetSellMaxNum(int index)
    {
        // When MinNum is above 1, Pile is divided by MinNum with integer division, so the count is
        // in groups: Pile 7 with MinNum 3 gives 2. A MinNum of 1 or less keeps Pile as it is.
        var sell = m_Info.Sells[index];
        int pile = sell.Pile;
        if (sell.MinNum > 1)
        {
            pile = sell.Pile / sell.MinNum;
        }
        return pile;
    }
    /// <summary>
    /// Adds Price × stored quantity for each entry in sellItemNumDict; for example, {0:5, 2:3} with
    /// prices 10 and 4 gives 62, and zeroed rows add nothing.
    /// </summary>
    private int GetSellTotalMoney()
    {
        int money = 0;
        foreach (var item in sellItemNumDict)
        {
            int cost = m_Info.Sells[item.Key].Price * item.Value;
            money += cost;
        }
        return money;
    }
    #endregion

    #region Click
    /// <summary>
    /// Stops with a tip if nothing is selected, or if m_Com_BuyMoney's IsFlag is false, in which
    /// case the currency tip gets the shown amount. Otherwise it opens the confirmation dialog with
    /// the total, itemNum and buyItem, and BuyCommoditySure runs on confirm.
    /// </summary>
    private void BuyCommodity()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品");
            return;
        }
        if (!m_Com_BuyMoney.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(priceType, m_Com_BuyMoney.m_Num, m_Uid);
            return;
        }
        var commodity = m_Info.Buys[selectedIndex];
        Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品", priceType, m_Com_BuyMoney.m_Num, itemNum, BuyCommoditySure, buyItem);
    }

    /// <summary>
    /// Checks the selection again, because the dialog runs asynchronously and the selection can be
    /// cleared meanwhile. It sends "entryIndex|quantity" in the current priceType, e.g. selection 2
    /// with quantity 5 sends "2|5".
    /// </summary>
    private void BuyCommoditySure()
    {
        if (selectedIndex == -1)
            return;
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex,
            0, selectedIndex.ToString() + '|' + itemNum.ToString(), (int)m_Data.windowType,
            m_Uid, priceType);
    }

    /// <summary>
    /// Switches on every visible sell row while detail redraws are suppressed. A row that is
    /// already on has its handler run directly, so its quantity also goes back to the maximum. The
    /// first visible row in dictionary order then becomes the selection and is shown. Finally the
    /// total is refreshed and the overlay is hidden.
    /// </summary>
    private void SelectAllSellItem()
    {
        m_Obj_Selling.SetActive(false);
        isNeedShowRight = false;
        int maxIndex = -1;
        foreach (var item in storeSellItemDict)
        {
            if (item.Value.collector.gameObject.activeSelf)
            {
                if (!item.Value.toggle.isOn)
                {
                    item.Value.toggle.isOn = true;
                }
                else
                {
                    item.Value.toggle.onValueChanged.Invoke(true);
                }
                if (maxIndex == -1)
                    maxIndex = item.Key;
            }
        }
        isNeedShowRight = true;
        if (maxIndex != -1)
        {
            selectedIndex = maxIndex;
            ShowRight(maxIndex);
        }
        int total = GetSellTotalMoney();
        m_Com_TotleMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, total, false, "#77C200", "#FF7E56");
        m_Btn_SellBtnMore.gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts only when a row is selected. It switches on every visible row whose bag item has the
    /// same Type as the selected row's item (sameType) or the same Id, and rows already on are
    /// reset to their maximum. Afterwards the detail pane and total are redrawn for the current
    /// selection.
    /// </summary>
    private void SelectSameSellItem(bool sameType)
    {
        m_Obj_Selling.SetActive(false);
        isNeedShowRight = false;
        var datas = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid);
        foreach (var item in storeSellItemDict)
        {
            if (item.Value.collector.gameObject.activeSelf && selectedIndex != -1)
            {

                var itemSell = datas[item.Value.m_ItemIndex];
                if (sameType)
                {
                    // selectedIndex may have changed during the loop, because switching rows on
                    // runs their handlers, so the reference item is looked up again on each pass.
                    int type = datas[storeSellItemDict[selectedIndex].m_ItemIndex].data.Type;
                    if (itemSell.data.Type == type)
                    {
                        if (!item.Value.toggle.isOn)
                        {
                            item.Value.toggle.isOn = true;
                        }
                        else
                        {
                            item.Value.toggle.onValueChanged.Invoke(true);
                        }
                    }
                }
                else
                {
                    int itemId = datas[storeSellItemDict[selectedIndex].m_ItemIndex].data.Id;
                    if (itemSell.data.Id == itemId)
                    {
                        if (!item.Value.toggle.isOn)
                        {
                            item.Value.toggle.isOn = true;
                        }
                        else
                        {
                            item.Value.toggle.onValueChanged.Invoke(true);
                        }
                    }
                }
            }
        }
        isNeedShowRight = true;
        if (selectedIndex != -1)
            ShowRight(selectedIndex);
        int total = GetSellTotalMoney();
        m_Com_TotleMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, total, false, "#77C200", "#FF7E56");
        m_Btn_SellBtnMore.gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds "itemIndex|count|" for every row with a positive count and sends it; rows at items 12
    /// and 15 with counts 3 and 1 give "12|3|15|1|". The same request is then stored in
    /// OnMachineVerifyCallback, replacing any earlier one, so it can be sent again.
    /// </summary>
    private void SellItem()
    {
        int money = GetSellTotalMoney();
        string sendStr = "";
        foreach (var item in sellItemNumDict)
        {
            //一个道具需要的最小出售数量有可能大于背包中的道具数
            if (item.Value > 0)
            {
                sendStr += m_Info.Sells[item.Key].Index.ToString() + '|' + item.Value.ToString() + '|';
            }
        }
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex,
            0, sendStr, (int)m_Data.windowType,
            m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
        PlayerDataHolder.OnMachineVerifyCallback = null;
        PlayerDataHolder.OnMachineVerifyCallback = () =>
        {
            Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex,
                0, sendStr, (int)m_Data.windowType,
                m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
        };
    }

    /// <summary>
    /// Needs a selection and a true IsFlag from m_Com_Money. The shortfall tip names the currency
    /// from priceType, and any type other than GOLD or COINS gets the third label. The request
    /// sends the entry's Index followed by '|', with GOLD as the currency argument.
    /// </summary>
    private void RepairItem()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要修理的道具");
            return;
        }
        if (!m_Com_Money.IsFlag)
        {
            string str = "";
            if (priceType == PROTO_CURRENCY.PROTO_CURRENCY_GOLD)
                str = "绑定魔币";
            else if (priceType == PROTO_CURRENCY.PROTO_CURRENCY_COINS)
                str = "魔币";
            else
                str = "钻石";
            Manager<NotifyManager>.Instance.Tip("您身上的" + str + "不足");
            return;
        }
        string sendStr = m_Info.Repairs[selectedIndex].Index.ToString() + '|';
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex,
            0, sendStr, (int)m_Data.windowType,
            m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
    }

    /// <summary>
    /// Follows the same checks and tips as RepairItem, but sends the Index of the Appraisals entry.
    /// </summary>
    private void AppraisalItem()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要鉴定的道具");
            return;
        }
        if (!m_Com_Money.IsFlag)
        {
            string str = "";
            if (priceType == PROTO_CURRENCY.PROTO_CURRENCY_GOLD)
                str = "绑定魔币";
            else if (priceType == PROTO_CURRENCY.PROTO_CURRENCY_COINS)
                str = "魔币";
            else
                str = "钻石";
            Manager<NotifyManager>.Instance.Tip("您身上的" + str + "不足");
            return;
        }
        string sendStr = m_Info.Appraisals[selectedIndex].Index.ToString() + '|';
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex,
            0, sendStr, (int)m_Data.windowType,
            m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
    }

    /// <summary>
    /// The chosen quantity must satisfy quantity × NeedTotal ≤ NeedNow; for example, quantity 2
    /// with NeedTotal 3 needs at least 6 owned. The request is "index|quantity|".
    /// </summary>
    private void ExchangeItem()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要兑换的道具");
            return;
        }
        var exchange = m_Info.Exchanges[selectedIndex];
        var num = itemNum;
        if (num * exchange.NeedTotal > exchange.NeedNow)
        {
            Manager<NotifyManager>.Instance.Tip("道具不足，无法兑换");
            return;
        }
        string sendStr = exchange.Index.ToString() + '|'
            + num.ToString() + '|';
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex,
            0, sendStr, (int)m_Data.windowType,
            m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
    }
    #endregion
    /// <summary>
    /// Handles only REFRESH_NPC_SHOP: its payload replaces the bundle and the view is rebuilt,
    /// which also clears the selection.
    /// </summary>
    void OnEvent(NPC_TYPE_EVENT type, object obj)
    {
        switch (type)
        {
            case NPC_TYPE_EVENT.REFRESH_NPC_SHOP:
                m_Data = (UI_WMDataBundle)obj;
                RefreshUI();
                break;
        }
    }
    MEventHandle mEvent;
    /// <summary>
    /// The bundle the panel was opened or refreshed with. Its Extensions hold the serialized shop,
    /// and its seqno, objindex and windowType go into every request.
    /// </summary>
    UI_WMDataBundle m_Data;
    /// <summary>
    /// Decoded again from m_Data on each RefreshUI; every list lookup and price reads it.
    /// </summary>
    private Proto_Shop m_Info;
    /// <summary>
    /// Reprices from the quantity text in the buy pane, which the currency toggles have just reset
    /// to 1.
    /// </summary>
    private void RefreshCurrByNowNum()
    {
        int num = 1;
        num = m_Com_BuyItemInfo.m_ITxt_buyNum.text.ToInt();
        RefreshCurr(num);
    }
}
