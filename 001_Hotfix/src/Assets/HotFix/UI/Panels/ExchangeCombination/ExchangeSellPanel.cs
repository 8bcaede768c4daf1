/*
 * Runs the sell tab of the trade bank. It lists the player's sellable backpack items or pets,
 * opens a price panel for the chosen one, and draws the player's shelf slots from the
 * Proto_SC_TradeBank data. Open stores the bank data, then OnShow wires the tab toggles and
 * data-change events and draws both sides; ReSetSellData replaces the bank data and redraws only
 * the shelf. Each item, pet or shelf click fills a TradeData whose m_Action points back to one of
 * three sell callbacks, which read the stored selection index and send the request through
 * TradeManager. Buttons are cloned once from template components and reused by index across
 * redraws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeSellPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/exchangesellpanel.prefab";
    public ReferenceCollector collector;
    public CustomToggle m_Tog_Item;
    public CustomToggle m_Tog_Pet;
    public GameObject m_Obj_PetList;
    public Com_PetHeadBtn m_Com_PetHeadBtn0;
    public Com_PetHeadBtn m_Com_PetHeadBtn1;
    public Com_PetHeadBtn m_Com_PetHeadBtn2;
    public Com_PetHeadBtn m_Com_PetHeadBtn3;
    public Com_PetHeadBtn m_Com_PetHeadBtn4;
    public ScrollRect m_URollv_ItemList;
    public Com_Item m_Com_Item;
    public GameObject m_Obj_Empty;
    public TMPro.TextMeshProUGUI m_Txt_NoticeText;
    public TMPro.TextMeshProUGUI m_Txt_Tax;
    public TMPro.TextMeshProUGUI m_Txt_Notice;
    public Com_ExchangeItem m_Com_ExchangeItem;
    public ScrollRect m_URollv_SellList;
    public CustomButton m_Btn_Record;
    /// <summary>
    /// Index into m_ItemList of the last clicked item; SellItemCallback reads it, so it must point
    /// at the item whose trade panel is open. -1 means nothing is selected.
    /// </summary>
    private int m_SelectItem = -1;
    /// <summary>
    /// Index of the pet slot, 0 to 4, last toggled on; SellPetCallback uses it to look the pet up
    /// again from PlayerDataHolder.
    /// </summary>
    private int m_SelectPet = -1;
    /// <summary>
    /// Shelf slot currently highlighted; OnClickCommodity clears the old slot's IsClick before
    /// moving the highlight, and SellingCallback reads m_Info.List at this index.
    /// </summary>
    private int m_SelectSellBtn = -1;
    /// <summary>
    /// Latest trade-bank snapshot: List holds the listed goods, GridCount the opened slots, and
    /// GridLimit caps how many slots are drawn.
    /// </summary>
    private Proto_SC_TradeBank m_Info;
    private string m_Uid;
    /// <summary>
    /// Items that passed the sell filter in ShowItem; position i here matches key i in
    /// m_ItemBtnDict.
    /// </summary>
    private List<ItemData> m_ItemList;
    private Dictionary<int, Com_Item> m_ItemBtnDict;
    private Dictionary<int, Com_ExchangeItem> m_SellBtnList;
    private Com_PetHeadBtn[] m_PetBtnList;
    /// <summary>
    /// True only while ShowPet activates the pet list, so toggle events fired during that step
    /// record the selection without opening a trade panel.
    /// </summary>
    private bool m_PetActive;

    public string GetResPath() { return RESPATH; }

    #region Override & Dispose
    /// <summary>
    /// The collections must exist before the first draw, and Open must already have set m_Info,
    /// because the uid comes from m_Info.KUid. Each toggle redraws only when it is switched on.
    /// </summary>
    protected override void OnShow()
    {
        m_ItemList = new List<ItemData>();
        m_ItemBtnDict = new Dictionary<int, Com_Item>();
        m_SellBtnList = new Dictionary<int, Com_ExchangeItem>();
        m_PetBtnList = new Com_PetHeadBtn[] { m_Com_PetHeadBtn0, m_Com_PetHeadBtn1, m_Com_PetHeadBtn2, m_Com_PetHeadBtn3, m_Com_PetHeadBtn4 };
        m_Tog_Item.onValueChanged.AddListener((ison) => { ShowItem(ison); });
        m_Tog_Pet.onValueChanged.AddListener((ison) => { ShowPet(ison); });
        m_Btn_Record.onClick.AddListener(OnClickRecord);
        // OnDestroy removes these handlers; without that, later data changes would still call into
        // this panel after it is gone.
        PlayerDataHolder.OnItemDataChanged += OnItemDataChange;
        PlayerDataHolder.OnPetDataChanged += OnPetDataChange;

        RefreshBackpackAndPet(m_Info.KUid);
        RefreshSellData();
    }

    /// <summary>
    /// Clears the cloned buttons and resets every selection to -1, so a reopened panel starts with
    /// no stale indices.
    /// </summary>
    protected override void OnDestroy()
    {
        m_ItemList.Clear();
        m_ItemList = null;

        foreach (var btn in m_ItemBtnDict.Values)
        {
            btn.ClearGeneralObjects();
        }
        m_ItemBtnDict.Clear();
        m_ItemBtnDict = null;

        foreach (var btn in m_SellBtnList.Values)
        {
            btn.ClearGeneralObjects();
        }
        m_SellBtnList.Clear();
        m_SellBtnList = null;

        m_SelectItem = -1;

        m_PetBtnList = null;
        m_SelectPet = -1;
        m_SelectSellBtn = -1;

        PlayerDataHolder.OnItemDataChanged -= OnItemDataChange;
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChange;

        m_PetActive = false;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Reads ReferenceMap by fixed position, so the order must match the prefab's collector: 0 and
    /// 1 are the toggles, 3 to 7 the five pet head buttons, 9 and 14 the item and shelf templates
    /// cloned later, 16 the record button.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        m_Tog_Item = (data[0]) as CustomToggle;
        m_Tog_Pet = (data[1]) as CustomToggle;
        m_Obj_PetList = (data[2]) as GameObject;
        m_Com_PetHeadBtn0 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn0.InitGeneralObjects((data[3] as ExportUI));
        m_Com_PetHeadBtn1 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn1.InitGeneralObjects((data[4] as ExportUI));
        m_Com_PetHeadBtn2 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn2.InitGeneralObjects((data[5] as ExportUI));
        m_Com_PetHeadBtn3 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn3.InitGeneralObjects((data[6] as ExportUI));
        m_Com_PetHeadBtn4 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn4.InitGeneralObjects((data[7] as ExportUI));
        m_URollv_ItemList = (data[8]) as ScrollRect;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects((data[9] as ExportUI));
        m_Obj_Empty = (data[10]) as GameObject;
        m_Txt_NoticeText = (data[11]) as TMPro.TextMeshProUGUI;
        m_Txt_Tax = (data[12]) as TMPro.TextMeshProUGUI;
        m_Txt_Notice = (data[13]) as TMPro.TextMeshProUGUI;
        m_Com_ExchangeItem = new Com_ExchangeItem();
        m_Com_ExchangeItem.InitGeneralObjects((data[14] as ExportUI));
        m_URollv_SellList = (data[15]) as ScrollRect;
        m_Btn_Record = (data[16]) as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Tog_Item = null;
        m_Tog_Pet = null;
        m_Obj_PetList = null;
        m_Com_PetHeadBtn0.ClearGeneralObjects();
        m_Com_PetHeadBtn0 = null;
        m_Com_PetHeadBtn1.ClearGeneralObjects();
        m_Com_PetHeadBtn1 = null;
        m_Com_PetHeadBtn2.ClearGeneralObjects();
        m_Com_PetHeadBtn2 = null;
        m_Com_PetHeadBtn3.ClearGeneralObjects();
        m_Com_PetHeadBtn3 = null;
        m_Com_PetHeadBtn4.ClearGeneralObjects();
        m_Com_PetHeadBtn4 = null;
        m_URollv_ItemList = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Obj_Empty = null;
        m_Txt_NoticeText = null;
        m_Txt_Tax = null;
        m_Txt_Notice = null;
        m_Com_ExchangeItem.ClearGeneralObjects();
        m_Com_ExchangeItem = null;
        m_URollv_SellList = null;
        m_Btn_Record = null;
    }

    /// <summary>
    /// Stores the bank data before base.Open so that OnShow can read m_Info.KUid.
    /// </summary>
    public void Open(UIBase ui, Transform trans, Proto_SC_TradeBank info)
    {
        m_Info = info;
        base.Open(ui, trans);
    }

    #endregion

    #region 背包
    /// <summary>
    /// Rebuilds the sellable item list for m_Uid and shows it, or shows the empty notice when
    /// nothing qualifies. An item qualifies when its slot is in use (useFlag 1), it carries neither
    /// the logout-pass nor the dice-pass flag, and its Id is in the trade item whitelist.
    /// </summary>
    private void ShowItem(bool ison)
    {
        if (!ison) { return; }
        m_ItemList.Clear();
        List<ItemData> itemList = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        Dictionary<int, cfg.Trade.TradeItemWhiteListConfig> whiteList = Manager<cfg.ConfigManager>.Instance.GetTbTradeItemWhiteListConfig().DataMap;
        // Only grid slots from index 8 up to itemGridNum are scanned, so slots 0 to 7 are never
        // offered here; itemList needs at least itemGridNum entries.
        for (int i = 8; i < playerData.itemGridNum; i++)
        {
            ItemData itemData = itemList[i];
            if (itemData != null && itemData.useFlag == 1)
            {
                if (((PROTO_ITEM_FLAG)itemData.data.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS)
                    || ((PROTO_ITEM_FLAG)itemData.data.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
                {

                }
                else
                {
                    if (whiteList.ContainsKey(itemData.data.Id)) m_ItemList.Add(itemData);
                }
            }
        }

        m_Obj_PetList.SetActive(false);
        if (m_ItemList.Count < 1)
        {
            m_Obj_Empty.SetActive(true);
            m_URollv_ItemList.gameObject.SetActive(false);
            m_Txt_NoticeText.text = "背包中没有可以上架的道具";
        }
        else
        {
            m_Obj_Empty.SetActive(false);
            m_URollv_ItemList.gameObject.SetActive(true);
        }
        // Every existing button is hidden first, then the first m_ItemList.Count are refilled and
        // shown, so a shorter list leaves the extra buttons hidden rather than destroyed.
        foreach (var i in m_ItemBtnDict.Values)
        {
            i.collector.gameObject.SetActive(false);
        }

        for (int i = 0; i < m_ItemList.Count; i++)
        {
            // Copy of i so each click listener keeps its own index. The listener is added only
            // when the button is created, and later redraws reuse the button for the same index.
            int index = i;
            Com_Item btn;
            ItemData itemData = m_ItemList[i];
            if (m_ItemBtnDict.ContainsKey(index))
            {
                btn = m_ItemBtnDict[index];
            }
            else
            {
                btn = new Com_Item();
                GameObject obj = GameObject.Instantiate(this.m_Com_Item.collector.gameObject, m_URollv_ItemList.content);
                btn.InitGeneralObjects(obj);
                btn.m_Button.onClick.AddListener(() => { OnClickItem(index); });
                m_ItemBtnDict.Add(index, btn);
            }
            btn.SetData(itemData, true, false, true);
            btn.collector.gameObject.SetActive(true);

            // UseFlag decides what OnClickItem does: true opens the sell price panel, false only
            // shows the item info.
            if (((PROTO_ITEM_FLAG)itemData.data.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS)
                    || ((PROTO_ITEM_FLAG)itemData.data.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS)
                    || !whiteList.ContainsKey(itemData.data.Id))
            {
                btn.UseFlag = false;
            }
            else
            {
                btn.UseFlag = true;
            }
        }
    }

    /// <summary>
    /// Records the selection before opening the trade panel, because SellItemCallback later reads
    /// m_ItemList[m_SelectItem]. The sell quantity is capped at the stack's Pile, and price and
    /// currency come from the whitelist entry for the item's Id.
    /// </summary>
    private void OnClickItem(int index)
    {
        m_SelectItem = index;
        Com_Item btn = m_ItemBtnDict[index];
        Proto_ItemData itemData = m_ItemList[index].data;
        if (!btn.UseFlag)
        {
            Manager<ItemManager>.Instance.ShowItem(itemData, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null);
        }
        else
        {
            cfg.Trade.TradeItemWhiteListConfig whitelist = Manager<cfg.ConfigManager>.Instance.GetTbTradeItemWhiteListConfig().DataMap[itemData.Id];
            TradeData data = new TradeData();
            data.m_Price = whitelist.Price;
            data.m_Currency = whitelist.Currency;
            data.m_MaxNum = itemData.Pile;
            data.m_Action = SellItemCallback;
            data.state = 0;
            data.m_Uid = m_Uid;
            Manager<ItemManager>.Instance.ShowTradePanel(itemData, data);
        }
    }
    #endregion

    #region 宠物
    /// <summary>
    /// Fills the five pet slots for m_Uid: entry i of the pet list maps to head button i, and empty
    /// slots are hidden. A pet in use whose Id is not in the pet whitelist is shown with the shut
    /// mark. If no slot holds a pet, the empty notice is shown instead.
    /// </summary>
    private void ShowPet(bool ison)
    {
        if (!ison) { return; }
        m_URollv_ItemList.gameObject.SetActive(false);
        List<PetData> itemList = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        Dictionary<int, cfg.Trade.TradePetWhiteListConfig> whiteList = Manager<cfg.ConfigManager>.Instance.GetTbTradePetWhiteListConfig().DataMap;
        bool isUsePet = false;
        for (int i = 0; i < m_PetBtnList.Length; i++)
        {
            PetData petData = itemList[i];
            var btn = m_PetBtnList[i];
            int index = i;
            if (petData != null && petData.useFlag == 1)
            {
                btn.SetData(petData);
                if (whiteList.ContainsKey(petData.data.Id))
                {
                    btn.m_Com_PetHead.m_Img_shut.gameObject.SetActive(false);
                }
                else
                {
                    btn.m_Com_PetHead.m_Img_shut.gameObject.SetActive(true);
                }
                // ShowPet runs again on every pet data change, so the old listeners are dropped
                // first; otherwise each redraw would add another handler and one toggle would call
                // OnClickPet several times.
                btn.Toggle.onValueChanged.RemoveAllListeners();
                btn.Toggle.onValueChanged.AddListener((i) => { OnClickPet(i, index); });
                btn.SetVisible(true);
                if (!isUsePet) isUsePet = true;
            }
            else
            {
                btn.SetVisible(false);
            }
        }
        if (!isUsePet)   //没有宠物
        {
            m_Obj_PetList.SetActive(false);
            m_Obj_Empty.SetActive(true);
            m_Txt_NoticeText.text = "  你还没有宠物哦！";
        }
        else
        {
            // m_PetActive is raised only around the activation of the list, so toggle events
            // caused by that activation reach OnClickPet but return before opening a panel.
            m_PetActive = true;
            m_Obj_PetList.SetActive(true);
            m_Obj_Empty.SetActive(false);
            m_PetActive = false;
        }
    }

    /// <summary>
    /// Whitelisted pets open the pet trade panel with the quantity fixed at 1; other pets only open
    /// the pet info view. The selection is stored even while m_PetActive suppresses the panel.
    /// </summary>
    private void OnClickPet(bool ison, int index)
    {
        if (ison)
        {
            m_SelectPet = index;
            if (m_PetActive) return;
            Proto_PetInfo petInfo = m_PetBtnList[index].Info.data;
            Dictionary<int, cfg.Trade.TradePetWhiteListConfig> whiteList = Manager<cfg.ConfigManager>.Instance.GetTbTradePetWhiteListConfig().DataMap;
            if (whiteList.ContainsKey(petInfo.Id))
            {
                cfg.Trade.TradePetWhiteListConfig whitelist = whiteList[petInfo.Id];
                TradeData data = new TradeData();
                data.m_Price = whitelist.Price;
                data.m_Currency = whitelist.Currency;
                data.m_MaxNum = 1;
                data.m_Action = SellPetCallback;
                data.state = 0;
                data.m_Uid = m_Uid;
                Manager<PetManager>.Instance.ShowPetTrade(petInfo, data);
            }
            else
            {
                Manager<PetManager>.Instance.ShowPet(petInfo, Vector2.zero, PET_INFO_CLICK_TYPE.NONE, null);
            }
        }
    }
    #endregion

    #region 交易处理
    /// <summary>
    /// 上架道具的回调，执行通用方法
    /// </summary>
    /// <param name="num"></param>
    /// <param name="price"></param>
    /// <param name="currType"></param>
    private void SellItemCallback(int num, int price, int currType)
    {
        // The shelf counts as full when the listed goods equal the opened slots, for example 4
        // goods on 4 slots; the request is then not sent.
        if (m_Info.List.Count == m_Info.GridCount)
        {
            Manager<NotifyManager>.Instance.Tip("货架已经满了哟！", false);
            return;
        }
        Proto_ItemData itemData = m_ItemList[m_SelectItem].data;
        // The item index is passed and the pet index is -1; SellPetCallback does the reverse.
        Manager<TradeManager>.Instance.SendExchangeSellMsg("上架道具", m_Uid, num, price, currType, itemData.Index, -1);
    }

    /// <summary>
    /// 上架宠物的回调，执行通用方法
    /// </summary>
    /// <param name="num"></param>
    /// <param name="price"></param>
    /// <param name="currType"></param>
    private void SellPetCallback(int num, int price, int currType)
    {
        if (m_Info.List.Count == m_Info.GridCount)
        {
            Manager<NotifyManager>.Instance.Tip("货架已经满了哟！", false);
            return;
        }
        // The pet is looked up again by slot index at send time, so the current pet list is used
        // rather than the one shown when the pet was clicked.
        PetData petData = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[m_SelectPet];
        Manager<TradeManager>.Instance.SendExchangeSellMsg("上架宠物", m_Uid, num, price, currType, -1, petData.data.Index);
    }

    /// <summary>
    /// 物品更改价格，执行通用方法
    /// </summary>
    /// <param name="num"></param>
    /// <param name="price"></param>
    /// <param name="currType"></param>
    private void SellingCallback(int num, int price, int currType)
    {
        // A num above 0 re-lists the selected shelf entry at the new price and currency. A num of
        // 0 or less takes it off the shelf, and -1 is sent for both price and currency.
        Proto_ShopInfo shopInfo = m_Info.List[m_SelectSellBtn];
        if (num > 0)
        {
            Manager<TradeManager>.Instance.SendExchangeReSell("重新上架", m_Uid, shopInfo.Order, price, currType);
        }
        else
        {
            Manager<TradeManager>.Instance.SendExchangeReSell("下架商品", m_Uid, shopInfo.Order, -1, -1);
        }
    }
    #endregion

    #region 货架相关
    /// <summary>
    /// Draws the opened slots plus at most one locked slot: limit is GridLimit once GridCount
    /// reaches it, else GridCount + 1. With GridCount 3 and GridLimit 10, slots 0 to 2 are open and
    /// slot 3 is locked; with both at 10 there are ten open slots and no lock.
    /// </summary>
    private void RefreshSellList()
    {
        // Hiding everything first keeps buttons beyond the new limit hidden; they stay cached in
        // m_SellBtnList.
        foreach (var btn in m_SellBtnList.Values)
        {
            btn.Hide();
        }
        int limit = m_Info.GridCount >= m_Info.GridLimit ? m_Info.GridLimit : m_Info.GridCount + 1;
        for (int i = 0; i < limit; i++)
        {
            int index = i;
            Com_ExchangeItem btn;
            if (m_SellBtnList.ContainsKey(index))
            {
                btn = m_SellBtnList[index];
            }
            else
            {
                GameObject obj = GameObject.Instantiate(this.m_Com_ExchangeItem.collector.gameObject, m_URollv_SellList.content);
                btn = new Com_ExchangeItem();
                btn.InitGeneralObjects(obj);
                m_SellBtnList.Add(index, btn);
            }
            if (index >= m_Info.GridCount)
            {
                btn.ShowLock();
                btn.SetCallBack(index, OnClickLock);
            }
            else
            {
                // Open slots past the end of List show as empty and get no callback here.
                if (index < m_Info.List.Count)
                {
                    Proto_ShopInfo shopInfo = m_Info.List[index];
                    btn.ShowCommodity(shopInfo, m_Uid);
                    btn.SetCallBack(index, OnClickCommodity);
                }
                else
                {
                    btn.ShowEmpty();
                }
            }
        }
    }
    #region 按钮回调
    /// <summary>
    /// 增加货架
    /// </summary>
    /// <param name="index"></param>
    /// <param name="item"></param>
    /// <param name="pet"></param>
    private void OnClickLock(int index, Proto_ItemData item, Proto_PetInfo pet)
    {
        Manager<TradeManager>.Instance.SendExchangeNormalMsg("开启格子", m_Uid);
    }

    /// <summary>
    /// Moves the highlight, then opens the item or pet trade panel for the listed entry. state is 1
    /// while Dtime is later than the server time and 2 once it has passed; the maximum quantity is
    /// the item's Pile, or 1 for a pet.
    /// </summary>
    private void OnClickCommodity(int index, Proto_ItemData item, Proto_PetInfo pet)
    {
        if (m_SelectSellBtn != -1) m_SellBtnList[m_SelectSellBtn].IsClick = false;
        m_SelectSellBtn = index;
        m_SellBtnList[m_SelectSellBtn].IsClick = true;
        Proto_ShopInfo shopInfo = m_Info.List[index];

        TradeData data = new TradeData();
        data.m_Price = shopInfo.Price;
        data.m_Currency = shopInfo.Tcost;
        data.m_MaxNum = item == null ? 1 : item.Pile;
        int time = TimeManager.GetServerTime();
        data.state = shopInfo.Dtime > time ? 1 : 2;
        data.m_Action = SellingCallback;
        data.m_Uid = m_Uid;
        if (item != null)
        {
            Manager<ItemManager>.Instance.ShowTradePanel(item, data);
        }
        else if (pet != null)
        {
            Manager<PetManager>.Instance.ShowPetTrade(pet, data);
        }
    }
    #endregion
    /// <summary>
    /// 设置售卖数据
    /// </summary>
    /// <param name="info"></param>
    public void ReSetSellData(Proto_SC_TradeBank info)
    {
        // Bank updates for a different uid are ignored.
        if (info.KUid != m_Uid) return;
        m_Info = info;
        RefreshSellData();
    }
    /// <summary>
    /// 刷新售卖数据
    /// </summary>
    private void RefreshSellData()
    {
        // Shows the listed count over the opened slots, for example 3/5, and TaxRate divided by
        // 100 as the fee percent, for example 500 shows as 5%.
        m_Txt_Notice.text = string.Format("已上架物品：{0}/{1}", m_Info.List.Count, m_Info.GridCount);
        m_Txt_Tax.text = string.Format("手续费：<color=#8E460F>{0}%</color>", m_Info.TaxRate / 100);
        RefreshSellList();
    }
    #endregion

    /// <summary>
    /// 刷新背包和宠物数据
    /// </summary>
    /// <param name="uid"></param>
    public void RefreshBackpackAndPet(string uid)
    {
        // Sets the active uid, then redraws whichever tab is on; the shelf is not redrawn here.
        m_Uid = uid;
        if (m_Tog_Item.isOn) ShowItem(true);
        else ShowPet(true);
    }

    /// <summary>
    /// 物品数据刷新回调
    /// </summary>
    /// <param name="uid"></param>
    private void OnItemDataChange(string uid)
    {
        // Redraws only when the change is for the shown uid and the item tab is on;
        // OnPetDataChange applies the same rule to the pet tab.
        if (uid == m_Uid && m_Tog_Item.isOn)
        {
            ShowItem(true);
        }
    }

    /// <summary>
    /// 宠物数据刷新回调
    /// </summary>
    /// <param name="uid"></param>
    private void OnPetDataChange(string uid)
    {
        if (uid == m_Uid && m_Tog_Pet.isOn)
        {
            ShowPet(true);
        }
    }

    private void OnClickRecord()
    {
        Manager<TradeManager>.Instance.SendExchangeNormalMsg("交易记录", m_Uid);
    }
}
