/*
 * Runs a sell screen where the player picks bag items, pets or a crystal amount on three pages,
 * puts them into a fixed pool of listing slots, and then fills in payee details to submit an
 * order. OnShow loads the trade config, builds the slot pool sized by MaxGrids and wires every
 * page. PutOnCommodity validates the current page's selection and records it in m_TradeItemsIndex,
 * m_TradePetsIndex or m_TradeMoneyNum. RefreshCommodity then redraws all slots from those three.
 * The order form recomputes the tax as the price changes, and OnClickCommitBtn validates the
 * inputs before sending one Proto_CS_OfflineTrade built from the same state.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using cfg.Other;
using cfg;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;

public partial class OfflineTradeSellPanel : UIPanel
{
    private const PROTO_CURRENCY m_TradeCurrType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
    private string m_Uid;
    /// <summary>
    /// 0 is the item page, 1 the pet page and 2 the crystal page; PutOnCommodity branches on this
    /// value.
    /// </summary>
    private int m_SelectPage;
    private CustomToggle[] m_PageToggle;
    /// <summary>
    /// Keys are listed indexes into PlayerDataHolder.itemDatas (and petDatas for the next field).
    /// The value is always 1; only the keys are read.
    /// </summary>
    private Dictionary<int /*itemIndex*/, int> m_TradeItemsIndex;
    private Dictionary<int /*petIndex*/, int> m_TradePetsIndex;
    /// <summary>
    /// Slot pool keyed 0 to MaxGrids - 1, filled once by InitCommodityNum.
    /// </summary>
    private Dictionary<int /*itemIndex*/, Com_PetAndItem> m_CommodityItem;
    /// <summary>
    /// Selection marker of the sell-list slot clicked last; at most one is shown at a time.
    /// </summary>
    private GameObject m_Select;
    /// <summary>
    /// -1 means nothing has been chosen yet on that page.
    /// </summary>
    private int m_SelectItemIndex = -1;
    private int m_SelectPetIndex = -1;
    /// <summary>
    /// -1, or any non-positive value, means no crystal listing; RefreshCommodity turns 0 back into
    /// -1.
    /// </summary>
    private int m_TradeMoneyNum = -1; // 当前交易数量
    private TbOfflineTradeConfig m_Config;
    /// <summary>
    /// Read from FeeMoneyType in the config.
    /// </summary>
    private PROTO_CURRENCY m_TaxCurrType;
    private RectTransform m_RightBgRect;

    public OfflineTradeSellPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// Order matters. m_Config must be loaded before InitCommodityNum, which needs MaxGrids, and
    /// before InitCreateOrder, which needs m_TaxCurrType. The slot pool must exist before anything
    /// can reach RefreshCommodity. The collections are recreated here because OnDestroy nulls them.
    /// </summary>
    protected override void OnShow()
    {
        // A toggle's position here is its page number; m_Tog_Class4 has no page.
        m_PageToggle = new CustomToggle[] { m_Tog_Item, m_Tog_Pet, m_Tog_Coin };
        m_TradeItemsIndex = new Dictionary<int, int>();
        m_TradePetsIndex = new Dictionary<int, int>();
        m_CommodityItem = new Dictionary<int, Com_PetAndItem>();

        m_Config = Manager<ConfigManager>.Instance.GetTbOfflineTradeConfig();
        m_TaxCurrType = (PROTO_CURRENCY)m_Config.FeeMoneyType;

        m_RightBgRect = m_Obj_RightBg.transform.rectTransform();

        m_Uid = PlayerDataHolder.MainPlayerUid;
        for (int i = 0; i < m_PageToggle.Length; i++)
        {
            // Copied per iteration so each listener keeps its own page number.
            int index = i;
            m_PageToggle[index].onValueChanged.AddListener((ison) =>
            {
                // The off event is ignored; only the toggle turning on switches pages.
                if (ison) OnClickPage(index);
            });
        }

        // m_Btn_ConfirmCoin is wired to the same method in InitCoin, so every page shares one
        // slot-limit check.
        m_Btn_PutOn.onClick.AddListener(PutOnCommodity);
        m_Btn_CreateOrder.onClick.AddListener(OnClickCreateOrderBtn);

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);

        InitCommodityNum();

        InitItem();
        InitPet();
        InitCoin();

        InitCreateOrder();

        // Starts on the item page whatever toggle state the prefab holds.
        OnClickPage(0);

        m_Currency.SetUid(m_Uid);
    }

    /// <summary>
    /// Resets the selection state to its initial values and releases the references of every cloned
    /// slot.
    /// </summary>
    protected override void OnDestroy()
    {
        m_SelectItemIndex = -1;
        m_SelectPetIndex = -1;
        m_TradeMoneyNum = -1;
        m_SelectPage = 0;
        this.m_TradeItemsIndex.Clear();
        this.m_TradeItemsIndex = null;
        this.m_TradePetsIndex.Clear();
        this.m_TradePetsIndex = null;

        foreach (var item in this.m_CommodityItem.Values)
        {
            item.ClearGeneralObjects();
        }
        this.m_CommodityItem.Clear();
        this.m_CommodityItem = null;
        m_Select = null;

        m_Config = null;
    }

    /// <summary>
    /// The item page uses a right background 449 high and the other pages 472. For index 0, 1 or 2,
    /// exactly one of the three sub-views stays active.
    /// </summary>
    private void OnClickPage(int index)
    {
        m_SelectPage = index;

        if (index == 0)
        {
            m_RightBgRect.sizeDelta = new Vector2(m_RightBgRect.sizeDelta.x, 449f);
        }
        else
        {
            m_RightBgRect.sizeDelta = new Vector2(m_RightBgRect.sizeDelta.x, 472f);
        }

        m_Com_Back.collector.gameObject.SetActive(index == 0);
        m_Com_PetSelect.collector.gameObject.SetActive(index == 1);
        m_Obj_Coin.SetActive(index == 2);
    }

    #region 道具交易
    /// <summary>
    /// Both callbacks treat the index they receive as a position in PlayerDataHolder.itemDatas.
    /// </summary>
    private void InitItem()
    {
        m_Com_Back.SetData(m_Uid, OnClickItemCallback, ConditionCallback);
    }

    /// <summary>
    /// Remembers the clicked index for PutOnCommodity. The info popup opens only when the entry
    /// exists with useFlag 1.
    /// </summary>
    private void OnClickItemCallback(int index)
    {
        m_SelectItemIndex = index;
        var item = PlayerDataHolder.itemDatas[index];
        if (item != null && item.useFlag == 1)
        {
            Manager<ItemManager>.Instance.ShowItem(item.data, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null, null);
        }
    }

    /// <summary>
    /// True only for an entry with useFlag 1, neither LOGOUT_PASS nor DICE_PASS set, and Locked 0.
    /// PutOnCommodity repeats the same test, so the two must change together.
    /// </summary>
    private bool ConditionCallback(int index)
    {
        var item = PlayerDataHolder.itemDatas[index];
        if (item != null && item.useFlag == 1)
        {
            PROTO_ITEM_FLAG flag = item.data.Flg;
            if (!flag.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS)
                && !flag.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS)
                && item.data.Locked == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region 宠物交易
    private void InitPet()
    {
        m_Com_PetSelect.InitPanel(m_Uid, 0);
        // The pet view reports the chosen index, a position in PlayerDataHolder.petDatas, through
        // this delegate.
        m_Com_PetSelect.OnChangeSelect = OnSelectPet;
    }

    private void OnSelectPet(int petIndex)
    {
        m_SelectPetIndex = petIndex;
    }
    #endregion

    #region 钻石交易
    /// <summary>
    /// Wires the first ten children of m_Obj_NumKey as digit keys. Each key's GameObject name is
    /// the text it appends, so those children must be named by their digits.
    /// </summary>
    private void InitCoin()
    {
        m_Txt_Money.text = "0";
        for (int i = 0; i < 10; i++)
        {
            // keyTran is declared inside the loop, so each lambda captures its own key.
            Transform keyTran = m_Obj_NumKey.transform.GetChild(i);
            keyTran.GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickCoinKeyInput(keyTran.name);
            });
        }

        m_Btn_Delete.onClick.AddListener(OnDeleteNum);
        m_Btn_ConfirmCoin.onClick.AddListener(PutOnCommodity);
    }

    /// <summary>
    /// Builds the new amount as text, then caps it at the player's crystal total. Text 12 plus key
    /// 3 gives 123; with 100 crystals held, it shows 100 instead. A lone 0 is replaced rather than
    /// extended, so 0 then 5 gives 5.
    /// </summary>
    private void OnClickCoinKeyInput(string keyName)
    {
        string str = m_Txt_Money.text;
        if (str == "0")
        {
            str = keyName;
        }
        else
        {
            str += keyName;
        }
        int totalCrystal = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL);
        int num = str.ToInt();
        if(num > totalCrystal)
        {
            num = totalCrystal;
            m_Txt_Money.text = num.ToString();
        }
        else
        {
            m_Txt_Money.text = str;
        }
    }

    /// <summary>
    /// Removes the last digit, showing 0 instead of an empty string: 123 becomes 12, and 7 becomes
    /// 0.
    /// </summary>
    private void OnDeleteNum()
    {
        string str = m_Txt_Money.text;
        if (str.Length <= 1)
        {
            str = "0";
        }
        else
        {
            str = str.Substring(0, str.Length - 1);
        }
        m_Txt_Money.text = str;
    }
    #endregion

    /// <summary>
    /// Each listing takes a slot, and the crystal listing counts as one while m_TradeMoneyNum &gt;
    /// 0. With MaxGrids 6 and 3 items, 2 pets and crystals listed, the count is 6 and the call is
    /// refused before any page is checked. Keeping the count below MaxGrids before each addition
    /// keeps RefreshCommodity within the slot pool.
    /// </summary>
    private void PutOnCommodity()
    {
        int maxGrids = m_Config.MaxGrids;
        int nowNum = m_TradeItemsIndex.Count + m_TradePetsIndex.Count;
        if (m_TradeMoneyNum > 0)
        {
            nowNum += 1;
        }
        if (nowNum >= maxGrids)
        {
            Manager<NotifyManager>.Instance.Tip("已达到最大上架数量！");
            return;
        }
        if (m_SelectPage == 0)
        {
            if (m_SelectItemIndex != -1)
            {
                // Listing the same bag index again is ignored without a tip.
                if (m_TradeItemsIndex.ContainsKey(m_SelectItemIndex))
                {
                    return;
                }
                var item = PlayerDataHolder.itemDatas[m_SelectItemIndex];
                if (item != null && item.useFlag == 1)
                {
                    PROTO_ITEM_FLAG flag = item.data.Flg;
                    if (!flag.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS)
                        && !flag.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS)
                        && item.data.Locked == 0)
                    {
                        m_TradeItemsIndex.Add(m_SelectItemIndex, 1);
                        // Marks the bag entry in m_Com_Back so it shows as listed.
                        m_Com_Back.SetSelectMarkState(m_SelectItemIndex, true);
                        RefreshCommodity();
                    }
                    else 
                    {
                        Manager<NotifyManager>.Instance.Tip("该道具不可交易！");
                    }
                }
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("请选择要上架的道具！");
            }
        }
        else if (m_SelectPage == 1)
        {
            if (m_SelectPetIndex != -1)
            {
                if (m_TradePetsIndex.ContainsKey(m_SelectPetIndex))
                {
                    return;
                }
                var pet = PlayerDataHolder.petDatas[m_SelectPetIndex];
                // A pet is refused when LockStatus is 1 or DepartureBattleStatus is not 0. Only
                // otherwise is it recorded and flagged in the pet view.
                if (pet.data.LockStatus == 1)
                {
                    Manager<NotifyManager>.Instance.Tip("该宠物不可交易！");
                }
                else if (pet.data.DepartureBattleStatus != 0)
                {
                    Manager<NotifyManager>.Instance.Tip("只能上架休息状态的宠物哦！");
                }
                else
                {
                    m_TradePetsIndex.Add(m_SelectPetIndex, 1);
                    m_Com_PetSelect.SetUseFlg(m_SelectPetIndex, true);
                    RefreshCommodity();
                }
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("请选择要上架的宠物！");
            }
        }
        else if (m_SelectPage == 2)
        {
            // The crystal listing is replaced, not added to: the entered amount overwrites any
            // earlier one, and an amount of 0 clears it through RefreshCommodity.
            m_TradeMoneyNum = m_Txt_Money.text.ToInt();
            if (m_TradeMoneyNum < 0)
            {
                Manager<NotifyManager>.Instance.Tip("请输入要交易的钻石数量！");
            }
            else
            {
                RefreshCommodity();
            }
        }

        // The refresh may have reassigned slots, so the old highlight is dropped.
        if (m_Select != null)
        {
            m_Select.SetActive(false);
            m_Select = null;
        }
    }

    /// <summary>
    /// Redraws from scratch. All slots are emptied, then filled in order with listed items, listed
    /// pets and finally the crystal amount, so slot positions shift whenever the lists change.
    /// Listeners are removed before adding so repeated refreshes do not stack handlers on a reused
    /// slot.
    /// </summary>
    private void RefreshCommodity()
    {
        foreach (var item in m_CommodityItem.Values)
        {
            item.SetEmpty();
        }
        int index = 0;
        foreach (var item in m_TradeItemsIndex)
        {
            var commodity = GetItemByIndex(index);
            var playerItem = PlayerDataHolder.itemDatas[item.Key];
            commodity.SetData(playerItem.data);
            commodity.button.onClick.RemoveAllListeners();
            // commodity and playerItem are loop-local, so each handler shows its own entry. A
            // click moves the single highlight to this slot before opening the popup.
            commodity.button.onClick.AddListener(() =>
            {
                if (m_Select != null)
                {
                    m_Select.gameObject.SetActive(false);
                }
                m_Select = commodity.m_Obj_Select;
                m_Select.gameObject.SetActive(true);
                Manager<ItemManager>.Instance.ShowItem(playerItem.data, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null, null);
            });
            commodity.collector.gameObject.SetActive(true);
            index++;
        }
        foreach (var item in m_TradePetsIndex)
        {
            var commodity = GetItemByIndex(index);
            var playerPet = PlayerDataHolder.petDatas[item.Key];
            commodity.SetData(playerPet.data);
            commodity.button.onClick.RemoveAllListeners();
            commodity.button.onClick.AddListener(() =>
            {
                if (m_Select != null)
                {
                    m_Select.gameObject.SetActive(false);
                }
                m_Select = commodity.m_Obj_Select;
                m_Select.gameObject.SetActive(true);
                Manager<PetManager>.Instance.ShowPet(playerPet.data, Vector2.zero, PET_INFO_CLICK_TYPE.NONE, null, null);
            });
            commodity.collector.gameObject.SetActive(true);
            index++;
        }
        // A non-positive amount is normalised to -1, which the other checks treat as no crystal
        // listing.
        if (m_TradeMoneyNum > 0)
        {
            var commodity = GetItemByIndex(index);
            commodity.SetData(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, m_TradeMoneyNum);
            commodity.button.onClick.RemoveAllListeners();
            commodity.button.onClick.AddListener(() =>
            {
                if (m_Select != null)
                {
                    m_Select.gameObject.SetActive(false);
                }
                m_Select = commodity.m_Obj_Select;
                m_Select.gameObject.SetActive(true);
                Manager<RoleManager>.Instance.ShowMoneyTips(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL);
            });
            commodity.collector.gameObject.SetActive(true);
        }
        else
        {
            m_TradeMoneyNum = -1;
        }
    }

    /// <summary>
    /// Clones the template slot MaxGrids times under the scroll content. The pool never grows, so
    /// GetItemByIndex returns null for any index at or past MaxGrids.
    /// </summary>
    private void InitCommodityNum()
    {
        int maxGrids = m_Config.MaxGrids;
        for (int i = 0; i < maxGrids; i++)
        {
            int pos = i;
            var commodityObj = GameObject.Instantiate(m_Com_PetAndItem.collector.gameObject, m_URollv_SellList.content);
            var commodity = new Com_PetAndItem();
            commodity.InitGeneralObjects(commodityObj);
            commodity.collector.gameObject.SetActive(true);
            commodity.SetEmpty();
            m_CommodityItem.Add(pos, commodity);
        }
    }

    private Com_PetAndItem GetItemByIndex(int index)
    {
        if (m_CommodityItem.ContainsKey(index))
        {
            return m_CommodityItem[index];
        }
        return null;
    }

    #region  创建订单
    private void InitCreateOrder()
    {
        m_Btn_CreateOrderBg.onClick.AddListener(CloseCreateOrder);
        m_Btn_CloseEx.onClick.AddListener(CloseCreateOrder);

        // Keeps the first three characters and everything from the ninth on: an 11-character
        // account abcdefghijk shows as abc*****ijk.
        string phone = PlayerDataHolder.account;
        string convertPhone;
        if (!string.IsNullOrEmpty(phone))
        {
            convertPhone = phone.Substring(0, 3) + "*****" + phone.Substring(8);
        }
        else
        {
            convertPhone = string.Empty;
        }
        m_Txt_PhoneNum.text = convertPhone;

        m_Btn_Commit.onClick.AddListener(OnClickCommitBtn);

        m_ITxt_InputName.onEndEdit.AddListener(OnEndEditName);

        // The tax display starts at 0 until a price is typed.
        m_Com_Tax.SetData(m_Uid, m_TaxCurrType, 0, true, "#FBF4E1", "#FF7E56");
        m_ITxt_InputPayNum.text = "";
        m_ITxt_InputPayNum.onValueChanged.AddListener(OnChangePayNum);
    }

    private void CloseCreateOrder()
    {
        m_Obj_CreateOrder.gameObject.SetActive(false);
    }

    /// <summary>
    /// Once editing ends, replaces the typed name with a masked form: AB becomes A*, ABC becomes
    /// A*C, and ABCDE becomes AB*E. A single character is rejected and cleared. The masked text is
    /// written back into the field, so OnClickCommitBtn reads and sends the masked name.
    /// </summary>
    private void OnEndEditName(string name)
    {
        string newName = "";
        if (!string.IsNullOrEmpty(name))
        {
            if (name.Length < 2)
            {
                Manager<NotifyManager>.Instance.Tip("请输入收款人全名！");
                m_ITxt_InputName.text = "";
                return;
            }
            else if (name.Length == 2)
            {
                newName = name[0].ToString() + "*";
            }
            else if (name.Length == 3)
            {
                newName = name[0].ToString() + "*" + name[2].ToString();
            }
            else
            {
                newName = name.Substring(0, 2) + "*" + name.Substring(name.Length - 1);
            }
        }
        m_ITxt_InputName.text = newName;
    }

    /// <summary>
    /// FeeRatio is in parts per thousand, rounded up and capped at FeeLimit. A price of 1234 with
    /// FeeRatio 50 gives ceil(61.7) = 62, then the lesser of 62 and FeeLimit.
    /// </summary>
    private void OnChangePayNum(string num)
    {
        int value;
        if (string.IsNullOrEmpty(num))
        {
            value = 0;
        }
        else
        {
            value = num.ToInt();
        }
        int tax = (int)Math.Ceiling(value * (m_Config.FeeRatio / 1000f));
        if (tax > m_Config.FeeLimit)
        {
            tax = m_Config.FeeLimit;
        }
        m_Com_Tax.SetData(m_Uid, m_TaxCurrType, tax, true, "#FBF4E1", "#FF7E56");
    }

    /// <summary>
    /// The order form opens only when at least one item, one pet or a crystal amount of 1 or more
    /// is listed.
    /// </summary>
    private void OnClickCreateOrderBtn()
    {
        if (m_TradeItemsIndex.Count < 1 && m_TradePetsIndex.Count < 1 && m_TradeMoneyNum < 1)
        {
            Manager<NotifyManager>.Instance.Tip("请先上架商品！");
            return;
        }
        m_Obj_CreateOrder.gameObject.SetActive(true);
    }

    /// <summary>
    /// Five to eleven digits with no leading zero: 10000 passes, while 01234 and 1234 fail.
    /// </summary>
    private bool IsValidQQ(string qqNumber)
    {
        string pattern = @"^[1-9][0-9]{4,10}$";
        return Regex.IsMatch(qqNumber, pattern);
    }

    /// <summary>
    /// Checks run in order and stop at the first failure: the number in m_ITxt_InputQQ, the payee
    /// name (present, at least two characters), the payee account, then a price of at least 1.
    /// </summary>
    private void OnClickCommitBtn()
    {
        var qq = m_ITxt_InputQQ.text;
        if (string.IsNullOrEmpty(qq) || !IsValidQQ(qq))
        {
            Manager<NotifyManager>.Instance.Tip("请输入正确的QQ号码！");
            return;
        }
        else
        {
            var playername = m_ITxt_InputName.text;
            if (string.IsNullOrEmpty(playername))
            {
                Manager<NotifyManager>.Instance.Tip("请输入收款人名！");
                return;
            }
            else if (playername.Length < 2)
            {
                Manager<NotifyManager>.Instance.Tip("请输入收款人全名！");
                return;
            }
            else
            {
                var alipayName = m_ITxt_InputPayAccount.text;
                if (string.IsNullOrEmpty(alipayName))
                {
                    Manager<NotifyManager>.Instance.Tip("请输入收款的支付宝账号！");
                    return;
                }
                else 
                {
                    var numStr = m_ITxt_InputPayNum.text;
                    if (string.IsNullOrEmpty(numStr) || numStr.ToInt() < 1)
                    {
                        Manager<NotifyManager>.Instance.Tip("请输入出售金额！");
                        return;
                    }
                    // The request is sent only while m_Com_Tax.IsFlag is true. Otherwise
                    // NotCurrencyTip is given the tax currency and m_Com_Tax.m_Num.
                    if (m_Com_Tax.IsFlag)
                    {
                        //给服发消息
                        Proto_CS_OfflineTrade req = new Proto_CS_OfflineTrade();
                        req.Type = "创建订单";
                        req.Price = m_ITxt_InputPayNum.text.ToInt();
                        // Items and Pets carry the bag and pet indexes recorded by PutOnCommodity,
                        // not item or pet data.
                        var tradeItemIndexList = m_TradeItemsIndex.Keys.ToList();
                        req.Items.AddRange(tradeItemIndexList);
                        var tradePetIndexList = m_TradePetsIndex.Keys.ToList();
                        req.Pets.AddRange(tradePetIndexList);
                        // -1 means no crystal listing and is sent as 0.
                        req.CrystalCoin = m_TradeMoneyNum < 0 ? 0 : m_TradeMoneyNum;
                        req.Qq = qq;
                        req.PlayerName = playername;
                        req.AlipayAccount = alipayName;
                        req.KUid = m_Uid;
                        Manager<TradeManager>.Instance.SendOfflineTradeMsg(req);
                        // The panel closes as soon as the request is handed to TradeManager.
                        Close();
                    }
                    else 
                    {
                        Manager<NotifyManager>.Instance.NotCurrencyTip(m_TaxCurrType, m_Com_Tax.m_Num, m_Uid);
                    }
                }
            }
        }
    }
    #endregion
}
