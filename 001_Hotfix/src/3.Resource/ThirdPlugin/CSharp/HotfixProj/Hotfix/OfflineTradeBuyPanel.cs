/*
 * Detail panel for one offline trade order, viewed by its seller (uid equals RoleCdkey) or by a
 * buyer. Open stores the order and uid before base.Open; OnShow then registers event and button
 * handlers, loads the goods list and fills the header. RefreshState maps State 1 to 5 and the
 * viewer's role to the operate button's caption, gray state and help button, and runs a lock
 * countdown for the seller. OnClickOperateBtn sends the TradeManager action that fits the same
 * role and state. Server updates arrive through OnEvent, which replaces m_Info for the same
 * OrderId and refreshes.
 */
using cfg.Other;
using System.Collections.Generic;
using System;
using UnityEngine;

public partial class OfflineTradeBuyPanel : UIPanel
{
    private string m_Uid;
    private OfflineTradeOrderInfo m_Info;
    private Dictionary<int, Com_StoreItem> m_CommodityDict;
    private bool m_IsSelfOrder;
    private Timer m_Timer;
    private TbOfflineTradeConfig m_Config;
    /// <summary>
    /// -1 means no goods selected yet; OnCellValid then selects index 0 once.
    /// </summary>
    private int m_SelectIndex = -1;
    /// <summary>
    /// Indexed by State - 1, as in the record cell, so only States 1 to 5 have a label.
    /// </summary>
    private string[] OrderState = { "未完成", "已锁定", "已付款", "已完成", "订单异常" };

    public OfflineTradeBuyPanel() : base(
        EUILayer.Normal,
        EUIRepelType.Closable | EUIRepelType.Pausable | EUIRepelType.HideOther | EUIRepelType.Fixed,
        EUIRepelType.Stackable | EUIRepelType.Closable | EUIRepelType.Pausable | EUIRepelType.HideOther | EUIRepelType.Fixed,
        0)
    {
        //自定UI互斥组
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// OnShow reads m_Info.Goods at once, so the order must be stored before base.Open.
    /// </summary>
    public void Open(OfflineTradeOrderInfo info, string uid)
    {
        m_Info = info;
        m_Uid = uid;
        base.Open();
    }

    protected override void OnShow()
    {
        m_CommodityDict = new Dictionary<int, Com_StoreItem>();
        m_Config = Manager<cfg.ConfigManager>.Instance.GetTbOfflineTradeConfig();
        TrustEventHandle(Manager<TradeManager>.Instance.OnEvent.Add(OnEvent));

        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Operate.onClick.AddListener(OnClickOperateBtn);
        m_Btn_AskHelp.onClick.AddListener(OnClickAskHelpBtn);
        m_Btn_LockConfirmBg.onClick.AddListener(CloseConfirm);
        m_Btn_CloseConfirm.onClick.AddListener(CloseConfirm);
        m_Btn_Cancel.onClick.AddListener(CloseConfirm);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirmBtn);

        m_GRoll_ItemList.OnCellValid = OnCellValid;
        // OnCellValid is assigned before Load so the first visible cells are filled.
        m_GRoll_ItemList.Load(m_Info.Goods.Count);

        m_Txt_OrderId.text = m_Info.OrderId.ToString();
        var time = DateTimeOffset.FromUnixTimeSeconds(m_Info.CreateTime).ToLocalTime();
        // Shows month, day, hours and minutes in local time, without the year.
        m_Txt_CreateTime.text = time.DateTime.ToString("MM/dd HH:mm");
        m_Txt_OrderMoney.text = m_Info.Price.ToString();
        m_Txt_PlayerName.text = m_Info.PlayerName;
        m_Txt_Code.text = m_Info.Token;

        // Role is decided once per show; RefreshState and OnClickOperateBtn both branch on it.
        m_IsSelfOrder = m_Uid == m_Info.RoleCdkey;
        RefreshState();
        m_Currency.SetUid(m_Uid);
    }

    protected override void OnDestroy()
    {
        m_Info = null;
        foreach (Com_StoreItem comItem in m_CommodityDict.Values)
        {
            comItem.ClearGeneralObjects();
        }
        m_CommodityDict.Clear();
        m_CommodityDict = null;
        // Resetting to -1 makes the next show select the first goods entry again.
        m_SelectIndex = -1;
        m_Timer?.Destroy();
        m_Timer = null;
    }

    void OnCellValid(int index, GameObject obj)
    {
        var data = m_Info.Goods[index];
        var id = obj.GetInstanceID();
        Com_StoreItem commodity;
        if (m_CommodityDict.ContainsKey(id))
        {
            commodity = m_CommodityDict[id];
        }
        else
        {
            commodity = new Com_StoreItem();
            commodity.InitGeneralObjects(obj);
            m_CommodityDict.Add(id, commodity);
        }

        commodity.SetData(data);
        // Removed first because a recycled cell would otherwise keep the handler for its previous
        // index.
        commodity.toggle.onValueChanged.RemoveAllListeners();
        // Only turning a toggle on is handled; turning it off does nothing.
        commodity.toggle.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                OnClickCommodity(index);
            }
        });

        // Sets IsOn through the toggle rather than SetIsOnWithoutNotify. If that raises
        // onValueChanged, OnClickCommodity(0) runs, m_SelectIndex becomes 0, and the next check
        // keeps this cell on.
        if (m_SelectIndex == -1 && index == 0)
        {
            commodity.toggle.IsOn = true;
        }
        // On every refill only the cell matching m_SelectIndex looks selected, and no listener
        // fires, so scrolling does not reopen the details.
        if (m_SelectIndex == index)
        {
            commodity.toggle.SetIsOnWithoutNotify(true);
        }
        else
        {
            commodity.toggle.SetIsOnWithoutNotify(false);
        }
    }

    private void OnClickCommodity(int index)
    {
        m_SelectIndex = index;
        var data = m_Info.Goods[index];
        // Exactly one detail view is active for Tp 1, 2 or 3; any other Tp hides all three.
        m_Com_ItemInfoInStore.collector.gameObject.SetActive(data.Tp == 1);
        m_Com_PetInfoInStore.collector.gameObject.SetActive(data.Tp == 2);
        m_Obj_Curr.SetActive(data.Tp == 3);

        //道具
        if (data.Tp == 1)
        {
            var itemData = data.Asbyte ? NetManager.ReadMsg<Proto_ItemData>(data.Bitem.ToByteArray()) : data.Item;
            m_Com_ItemInfoInStore.SetData(itemData, null, 0, true, 1);
            // The buy-count controls of the store item view are hidden because this panel does not
            // buy by count.
            m_Com_ItemInfoInStore.m_Btn_BuyNum.gameObject.SetActive(false);
            m_Com_ItemInfoInStore.m_ITxt_buyNum.gameObject.SetActive(false);
        }
        //宠物
        else if (data.Tp == 2)
        {
            var petData = data.Asbyte ? NetManager.ReadMsg<Proto_PetInfo>(data.Bpet.ToByteArray()) : data.Pet;
            m_Com_PetInfoInStore.SetData(petData);
        }
        //货币
        else if (data.Tp == 3)
        {
            m_Com_ShowCurr.SetData((PROTO_CURRENCY)data.Id, data.Count);
            // A currency id missing from the config leaves an empty description.
            var currConfig = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault(data.Id);
            if (currConfig != null)
            {
                m_Txt_CurrDescribe.text = currConfig.Describe;
            }
            else
            {
                m_Txt_CurrDescribe.text = "";
            }
        }
    }

    private void RefreshState()
    {
        // Resets the operate button to normal, grays and shows the help button for the seller
        // only, and stops any countdown before choosing by state.
        m_Txt_State.text = OrderState[m_Info.State - 1];
        m_Btn_Operate.SetNormal();
        m_Btn_AskHelp.SetGray();
        m_Btn_AskHelp.gameObject.SetActive(m_IsSelfOrder);
        m_Timer?.Stop();

        if (m_IsSelfOrder)
        {
            if (m_Info.State == 1)
            {
                m_Btn_Operate.Title.text = "下 架";
            }
            else if (m_Info.State == 2)
            {
                // Remaining lock seconds equal OperateTime + LockSeconds - server now; for example
                // 1000 + 300 - 1100 gives 200.
                int remain = m_Info.OperateTime + m_Config.LockSeconds - TimeManager.GetServerTime();
                if (remain > 0)
                {
                    // One timer is created and then reused, stopped and given the new remaining
                    // count on later refreshes.
                    if (m_Timer == null)
                    {
                        m_Timer = Timer.Create(OnTimeCountDown, 1f, remain, false, 1f);
                    }
                    else
                    {
                        m_Timer.Stop();
                        m_Timer.SetLoop(remain);
                    }
                    m_Timer.ReStart();
                    // Called at once so the caption shows before the first tick.
                    OnTimeCountDown();
                }
                else
                {
                    // When the lock has run out but State is still 2, the caption reads 下 架.
                    // OnClickOperateBtn still answers State 2 with the locked tip.
                    m_Btn_Operate.Title.text = "下 架";
                }
            }
            else if (m_Info.State == 3)
            {
                m_Btn_Operate.Title.text = "开始发货";
                m_Btn_AskHelp.SetNormal();
            }
            else if (m_Info.State == 4)
            {
                m_Btn_Operate.Title.text = "已完成";
                m_Btn_Operate.SetGray();
            }
            else
            {
                m_Btn_Operate.Title.text = "异 常";
                m_Btn_Operate.SetGray();
                m_Btn_AskHelp.SetNormal();
            }
        }
        else
        {
            if (m_Info.State == 1)
            {
                m_Btn_Operate.Title.text = "锁 定";
            }
            else if (m_Info.State == 2)
            {
                m_Btn_Operate.Title.text = "已付款";
            }
            else if (m_Info.State == 3)
            {
                m_Btn_Operate.Title.text = "已付款";
                m_Btn_Operate.SetGray();
                m_Btn_AskHelp.SetNormal();
            }
            else if (m_Info.State == 4)
            {
                m_Btn_Operate.Title.text = "已完成";
                m_Btn_Operate.SetGray();
            }
            else
            {
                m_Btn_Operate.Title.text = "异 常";
                m_Btn_Operate.SetGray();
                m_Btn_AskHelp.SetNormal();
            }
        }
    }

    private void OnTimeCountDown()
    {
        // CurLoopTimes is read as seconds left; 200 becomes 03:20 in the caption.
        int remain = m_Timer.CurLoopTimes;
        if (remain > 0)
        {
            var span = TimeSpan.FromSeconds(remain);
            m_Btn_Operate.Title.text = $"下架{span.Minutes:D2}:{span.Seconds:D2}";
        }
        else
        {
            m_Btn_Operate.Title.text = "下 架";
        }
    }

    private void OnClickOperateBtn()
    {
        if (m_IsSelfOrder)
        {
            // Seller: State 1 deletes the order and closes, State 2 only shows a tip, and State 3
            // ships after a confirm box.
            if (m_Info.State == 1)
            {
                Manager<TradeManager>.Instance.SendOfflineTradeMsg("删除订单", m_Uid, m_Info.Token, m_Info.OrderId);
                Close();
            }
            else if (m_Info.State == 2)
            {
                Manager<NotifyManager>.Instance.Tip("订单已锁定，不能下架！", false);
            }
            else if (m_Info.State == 3)
            {
                Manager<NotifyManager>.Instance.ShowMessageBox("请确认已收到钱款，再点击发货", "温馨提示", () =>
                {
                    // Sent only from the message box callback, after the seller confirms.
                    Manager<TradeManager>.Instance.SendOfflineTradeMsg("确认发货", m_Uid, m_Info.Token, m_Info.OrderId);
                }, "", "", MessageBoxType.Confirm, null);
            }
        }
        else
        {
            // Buyer on State 1 only opens the confirmation overlay; the lock itself is sent by
            // OnClickConfirmBtn. States 3 to 5 do nothing.
            if (m_Info.State == 1)
            {
                m_Txt_SellerName.text = m_Info.PlayerName;
                m_Txt_MoneyConfirm.text = m_Info.Price.ToString();
                m_Obj_LockConfirm.SetActive(true);
            }
            else if (m_Info.State == 2)
            {
                // Buyer on a locked order reports payment.
                Manager<TradeManager>.Instance.SendOfflineTradeMsg("支付成功", m_Uid, m_Info.Token, m_Info.OrderId);
            }
        }
    }

    private void CloseConfirm()
    {
        m_Obj_LockConfirm.SetActive(false);
    }

    private void OnClickConfirmBtn()
    {
        Manager<TradeManager>.Instance.SendOfflineTradeMsg("锁定订单", m_Uid, m_Info.Token, m_Info.OrderId);
        CloseConfirm();
    }

    private void OnClickAskHelpBtn()
    {
        // In State 3, 600 seconds must pass after OperateTime; for example after 250 seconds the
        // tip shows 350 and the method returns.
        if (m_Info.State == 3)
        {
            int passed = TimeManager.GetServerTime() - m_Info.OperateTime;
            if (passed < 600)
            {
                Manager<NotifyManager>.Instance.Tip($"{600 - passed}秒后才能申请客服介入!", false);
                return;
            }
            Manager<TradeManager>.Instance.SendOfflineTradeMsg("客服介入", m_Uid, m_Info.Token, m_Info.OrderId);
        }
        // Reached after the help request in State 3 or directly in any other state, but not on the
        // early return.
        Manager<TradeManager>.Instance.OfflineTradeErrorMsg = $"自助交易异常，订单编号{m_Info.OrderId}";
    }

    private void OnEvent(TradeEvent type, object obj)
    {
        // Only Offline_Trade events for this panel's OrderId replace m_Info. Only the state area
        // is refreshed, not the goods list.
        if (type == TradeEvent.Offline_Trade)
        {
            var info = obj as OfflineTradeOrderInfo;
            if (info.OrderId == m_Info.OrderId)
            {
                m_Info = info;
                RefreshState();
            }
        }
    }
}
