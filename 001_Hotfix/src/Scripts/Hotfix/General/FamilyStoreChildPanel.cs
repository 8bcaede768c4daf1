/*
 * Lists a shop's goods in a recycling grid and buys the selected one. Open and RefreshUI(string)
 * only send a list request to ShopManager for m_Uid, passing 7. The reply arrives through OnEvent,
 * which rebuilds or patches commodityList and calls RefreshUI(), which reloads the grid and resets
 * the detail pane. The grid calls OnCellCallback for each visible cell, and a cell's toggle sets
 * selectedIndex, the unit price and the quantity limit. Buying goes through a confirmation panel
 * whose callback, BuyCommoditySure, sends the purchase with the chosen quantity.
 */
using Proto;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FamilyStoreChildPanel : UIChild, IUIGeneral
{
    //预制体路径
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familystorechildpanel.prefab";
    public string GetResPath()
    {
        return RESPATH;
    }

    // 组件导出的类
    public ReferenceCollector collector;
    // 组件信息
    public LoopGridScroll m_GRoll_itemList; //GRoll_itemList
    public Com_StoreItem m_Com_StoreItem; //Com_StoreItem
    public GameObject m_Obj_Right; //Obj_Right
    public Com_PetInfoInStore m_Com_PetInfoInStore; //Com_PetInfoInStore
    public Com_ItemInfoInStore m_Com_ItemInfoInStore; //Com_ItemInfoInStore
    public CustomButton m_Btn_Buy; //Btn_Buy
    public Com_Money m_Com_Money; //Com_Money
    public GameObject m_Obj_Empty; //Obj_Empty
    public TextMeshProUGUI m_Txt_Msg; //Txt_Msg

    /// <summary>
    /// Cell wrappers keyed by GameObject instance id, so each cell object the grid reuses keeps a
    /// single Com_StoreItem.
    /// </summary>
    private Dictionary<int, Com_StoreItem> storeItemDict;
    /// <summary>
    /// Unit price of the selected goods: Special when it is above 0, otherwise Price.
    /// </summary>
    private int price;
    /// <summary>
    /// Currency code read from the first shop type entry and turned into PROTO_CURRENCY by
    /// GetCurrType.
    /// </summary>
    private int priceType;
    /// <summary>
    /// Quantity last passed to RefreshCurr; it is sent as the buy count.
    /// </summary>
    private int itemNum;
    private int selectedIndex = -1;   // 若没有任何选中，-1
    private string m_Uid;
    private Proto_SC_Shop m_Info;
    private List<Proto_ShopItemData> commodityList;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var what = collector.ReferenceMap;
        m_GRoll_itemList = (LoopGridScroll)what[0]; //GRoll_itemList
        m_Com_StoreItem = new Com_StoreItem();
        m_Com_StoreItem.InitGeneralObjects((ExportUI)what[1]); //Com_StoreItem
        m_Obj_Right = (GameObject)what[2]; //Obj_Right
        m_Com_PetInfoInStore = new Com_PetInfoInStore();
        m_Com_PetInfoInStore.InitGeneralObjects((ExportUI)what[3]); //Com_PetInfoInStore
        m_Com_ItemInfoInStore = new Com_ItemInfoInStore();
        m_Com_ItemInfoInStore.InitGeneralObjects((ExportUI)what[4]); //Com_ItemInfoInStore
        m_Btn_Buy = (CustomButton)what[5]; //Btn_Buy
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects((ExportUI)what[6]); //Com_Money
        m_Obj_Empty = (GameObject)what[7]; //Obj_Empty
        m_Txt_Msg = (TextMeshProUGUI)what[8]; //Txt_Msg
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_GRoll_itemList = null; //GRoll_itemList
        m_Com_StoreItem.ClearGeneralObjects();
        m_Com_StoreItem = null; //Com_StoreItem
        m_Obj_Right = null; //Obj_Right
        m_Com_PetInfoInStore.ClearGeneralObjects();
        m_Com_PetInfoInStore = null; //Com_PetInfoInStore
        m_Com_ItemInfoInStore.ClearGeneralObjects();
        m_Com_ItemInfoInStore = null; //Com_ItemInfoInStore
        m_Btn_Buy = null; //Btn_Buy
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null; //Com_Money
        m_Obj_Empty = null; //Obj_Empty
        m_Txt_Msg = null; //Txt_Msg
    }
    /// <summary>
    /// Sends the list request before opening; the grid is filled later, when the reply event
    /// arrives.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid)
    {
        m_Uid = uid;
        Manager<ShopManager>.Instance.SendGetStoreList("商店列表", m_Uid, 7);
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        this.TrustEventHandle(Manager<ShopManager>.Instance.OnEvent.Add(OnEvent));
        storeItemDict = new Dictionary<int, Com_StoreItem>();

        m_GRoll_itemList.OnCellValid = OnCellCallback;

        m_Btn_Buy.onClick.AddListener(BuyCommodity);
    }

    /// <summary>
    /// Clears each cell wrapper's widgets, then drops the list and the reply and resets the
    /// selection to none.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in storeItemDict)
        {
            item.Value.ClearGeneralObjects();
        }
        storeItemDict.Clear();
        storeItemDict = null;

        commodityList?.Clear();
        commodityList = null;


        m_Info = null;
        selectedIndex = -1;
    }

    public void RefreshUI(string uid)
    {
        m_Uid = uid;
        Manager<ShopManager>.Instance.SendGetStoreList("商店列表", m_Uid, 7);
    }

    #region private method
    /// <summary>
    /// Reloads the grid with the current item count and shows the empty pane in place of the
    /// details.
    /// </summary>
    private void RefreshUI()
    {
        m_GRoll_itemList.Load(commodityList.Count, 0);
        m_Obj_Right.SetActive(false);
        m_Obj_Empty.SetActive(true);
    }

    /// <summary>
    /// Called for each cell the grid shows, with its data index and cell object. Objects are
    /// reused, so each call rebinds the data, the listener and the toggle state for that index.
    /// </summary>
    private void OnCellCallback(int index, GameObject _obj)
    {
        var iid = _obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(iid))
        {
            var storeItem = new Com_StoreItem();

            storeItem.InitGeneralObjects(_obj);

            // All cell toggles share the grid's ToggleGroup, so selecting one turns the previous
            // one off, and that toggle's listener runs with false.
            var toggleGroup = m_GRoll_itemList.GetComponent<ToggleGroup>();
            storeItem.toggle.group = toggleGroup;
            storeItemDict.Add(iid, storeItem);
        }
        //注释: 该商品的数据
        var goods = commodityList[index];
        if (!goods.Isband)
        {
            priceType = -1;
        }
        GetPriceType();

        storeItemDict[iid].SetShopItemData(goods, GetCurrType(priceType), m_Uid);

        // Listeners left from the object's earlier index are removed so that a click acts only on
        // the index now bound.
        storeItemDict[iid].toggle.onValueChanged.RemoveAllListeners();
        storeItemDict[iid].toggle.onValueChanged.AddListener((ison) =>
        {
            storeItemDict[iid].SetNameColor(ison);
            if (ison)
            {
                selectedIndex = index;

                if (m_Obj_Empty.activeSelf)
                {
                    m_Obj_Empty.SetActive(false);
                    m_Obj_Right.SetActive(true);
                }

                var item = goods;
                GetPriceType();
                price = item.Special > 0 ? item.Special : item.Price;
                // Resets the quantity to 1 and shows the cost of one unit.
                RefreshCurr(1);
                // Item details are shown only for goods with no Args. The item info component gets
                // RefreshCurr as its callback to change quantity and total, with GetMaxNum as the
                // cap.
                if (item.Args.Count == 0)
                {
                    m_Com_ItemInfoInStore.collector.gameObject.SetActive(true);
                    var maxNum = GetMaxNum();
                    m_Com_ItemInfoInStore.SetData(item, RefreshCurr, maxNum);
                }
            }
            else
            {
                m_Obj_Empty.SetActive(true);
                m_Obj_Right.SetActive(false);
            }
        });

        // Syncs the toggle with selectedIndex without firing listeners, so a recycled object does
        // not carry a tick over to the wrong goods.
        if (selectedIndex == index && !storeItemDict[iid].toggle.isOn)
        {
            storeItemDict[iid].toggle.SetIsOnWithoutNotify(true);
            storeItemDict[iid].SetNameColor(true);
        }
        if (selectedIndex != index && storeItemDict[iid].toggle.isOn)
        {
            storeItemDict[iid].toggle.SetIsOnWithoutNotify(false);
            storeItemDict[iid].SetNameColor(false);
        }
    }

    /// <summary>
    /// At a price of 0, limited goods (Type above 0) return the remaining limit and other goods
    /// return 999. Otherwise it is owned currency divided by price, rounded down, and capped by the
    /// remaining limit for limited goods. For example, 250 owned at price 60 gives 4, and with
    /// LimitMax 5 and LimitNum 3 the result is 2.
    /// </summary>
    private int GetMaxNum()
    {
        var curr = GetCurrType(priceType);
        int myNum = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, curr);
        var item = commodityList[selectedIndex];
        if (price == 0)
        {
            if (item.Type > 0)
            {
                return item.LimitMax - item.LimitNum;
            }
            else
            {
                return 999;
            }
        }

        int num = myNum / price;

        if (item.Type > 0)
        {
            if (num >= item.LimitMax - item.LimitNum)
            {
                return item.LimitMax - item.LimitNum;
            }
            else
            {
                return num;
            }
        }
        else
        {
            return num;
        }
    }

    private void RefreshCurr(int num)
    {
        var curr = GetCurrType(priceType);
        itemNum = num;
        // Total cost is itemNum times price, passed to Com_Money together with the two colour
        // strings.
        m_Com_Money.SetData(m_Uid, curr, (itemNum * price), true, "#77C200", "#FF7E56");
    }

    /// <summary>
    /// Maps currency codes 1, 2, 11, -1, 19 and 23; any other code falls back to crystal.
    /// </summary>
    private PROTO_CURRENCY GetCurrType(int type)
    {
        PROTO_CURRENCY curr = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        if (type == 1)
        {
            curr = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        }
        else if (type == 2)
        {
            curr = PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
        }
        else if (type == 11)
        {
            curr = PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT;
        }
        else if (type == -1)
        {
            curr = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL;
        }
        else if (type == 19)
        {
            curr = PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE;
        }
        else if (type == 23)
        {
            curr = PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE;
        }
        return curr;
    }

    private void GetPriceType()
    {
        priceType = Manager<ShopManager>.Instance.shopType[0].CurrencyType;
    }

    /// <summary>
    /// 购买
    /// </summary>
    private void BuyCommodity()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品");
            return;
        }
        var item = commodityList[selectedIndex];
        // The confirmation shows the total currently on Com_Money, itemNum and the first item's id
        // from the goods; BuyCommoditySure runs on confirm.
        Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品", GetCurrType(priceType), m_Com_Money.m_Num, itemNum, BuyCommoditySure, item.Item[0].Item);
    }

    private void BuyCommoditySure()
    {
        if (selectedIndex == -1)
        {
            return;
        }

        var item = commodityList[selectedIndex];
        // Sends the reply's TabIndex, the goods' Index and itemNum, along with the currency for
        // priceType.
        Manager<ShopManager>.Instance.SendBuy("购买商品", m_Info.TabIndex, item.Index, itemNum, m_Uid, GetCurrType(priceType));
    }
    #endregion

    #region 事件
    /// <summary>
    /// 商店事件
    /// </summary>
    /// <param name="type">事件类型</param>
    /// <param name="obj">Proto_SC_Shop</param>
    private void OnEvent(SHOP_TYPE_EVENT type, object obj)
    {
        // obj is cast with as, and m_Uid is taken from the reply so that later requests use that
        // uid.
        m_Info = obj as Proto_SC_Shop;
        m_Uid = m_Info.KUid;
        if (type == SHOP_TYPE_EVENT.REFRESH)
        {
            // REFRESH replaces the whole list with a copy of the reply's items.
            commodityList = m_Info.Items.ToList();
        }
        else if (type == SHOP_TYPE_EVENT.REFRESH_ONE)
        {
            // REFRESH_ONE patches one entry: the item whose Index matches the first reply item is
            // replaced, or that item is appended if none matches.
            var index = commodityList.FindIndex(p => p.Index == m_Info.Items[0].Index);
            if (index != -1)
            {
                commodityList[index] = m_Info.Items[0];
            }
            else
            {
                commodityList.Add(m_Info.Items[0]);
            }
        }

        // Every event, including other types, ends by reloading the grid and hiding the detail
        // pane.
        RefreshUI();
    }
    #endregion
}
