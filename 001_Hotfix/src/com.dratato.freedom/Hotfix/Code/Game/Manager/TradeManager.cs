/*
 * Connects player-to-player trade, the exchange market and offline trade to the server. OnInit
 * registers three reply handlers. Each handler decodes its reply and either opens the matching
 * panel with it, when that panel is closed, or dispatches it on OnEvent for the open panel. The
 * Send methods fill only the fields their request needs. Trade type configuration is built lazily
 * from two config tables into m_TradeTypeData.
 */
using System;
using System.Collections.Generic;
using Hotfix;
using Hotfix.Core;
using UnityEngine;
using Elravex;
using cfg;
using cfg.Trade;


public class TradeManager : Manager<TradeManager>
{
    /// <summary>
    /// Carries replies to open panels under Player_Trade, Trade_Store or Offline_Trade.
    /// </summary>
    public MEvent<TradeEvent, object> OnEvent;
    private Dictionary<int, List<TradeSubTypeConfig>> tradeTypeData;//交易类型
    /// <summary>
    /// Builds the table on first read, and again after OnDestroy has nulled it.
    /// </summary>
    public Dictionary<int, List<TradeSubTypeConfig>> m_TradeTypeData
    {
        get
        {
            if (tradeTypeData == null)
                InitTradeTypeData();
            return tradeTypeData;
        }
    }
    public string OfflineTradeErrorMsg;//挂售错误信息
    #region Managerå±ä¸æ¼ç¨æ¹æ³
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<TradeEvent, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TRADE_FUNC, OnTradeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TRADE_BANK, OnExchangeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_OFFLINE_TRADE, OnOfflineTradeCallback);
    }

    protected override void OnDisConnect() { }

    /// <summary>
    /// Dropping tradeTypeData makes the next m_TradeTypeData read rebuild from config.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TRADE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TRADE_BANK);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_OFFLINE_TRADE);
        tradeTypeData = null;
        OfflineTradeErrorMsg = "";
    }
    #endregion

    #region 玩家交易
    /// <summary>
    /// A trade request is shown only when KUid is the main player, and accepting it sends a
    /// start-trade message with the sender's Cdkey. Every other type is dispatched while the trade
    /// panel is open. While the panel is closed, only a start-trade for the main player opens it,
    /// and other types are dropped.
    /// </summary>
    private void OnTradeCallback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_Trade>(data);
        if (info.Type == "请求交易")
        {
            if (info.KUid != PlayerDataHolder.MainPlayerUid) return;
            ApplyInfo applyinfo = new ApplyInfo(info.Role, APPLY_TYPE.TRADE, () =>
            {
                SendTradeMessage("开始交易", info.Cdkey);
            });
            Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_INFO, applyinfo);
        }
        else 
        {
            var ui = UIManager.GetUIPanel<PlayerTradePanel>();
            if (ui.eUIState == EUIState.Destroy)
            {
                if (info.Type == "开始交易" && info.KUid == PlayerDataHolder.MainPlayerUid)
                    ui.Open(info);
            }
            else 
            {
                OnEvent.Dispatch(TradeEvent.Player_Trade, info);
            }
        }
    }

    /// <summary>
    /// Sends the request-trade type for the given id; replies come back through OnTradeCallback.
    /// </summary>
    public void Open(string id)
    {
        var cs = new Proto_CS_Trade();
        cs.Type = "请求交易";
        cs.Id = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, cs);
    }

    public void SendTradeMessage(string type, string cdKey)
    {
        Proto_CS_Trade msg = new Proto_CS_Trade();
        msg.Type = type;
        msg.Id = cdKey;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, msg);
    }
    #endregion
    #region 摆摊
    private void InitTradeTypeData() 
    {
        // Creates one empty list per type id from the type table, then appends each subtype to the
        // list of its MainType. A subtype whose MainType is not a listed type id makes the indexer
        // throw KeyNotFoundException.
        if (tradeTypeData == null)
        {
            tradeTypeData = new Dictionary<int, List<TradeSubTypeConfig>>();
            var limit = Manager<ConfigManager>.Instance.GetTbTradeTypeConfig();
            var subLimit = Manager<ConfigManager>.Instance.GetTbTradeSubTypeConfig();
            var dataList = limit.DataList;
            for (int i = 0; i < dataList.Count; i++)
            {
                List<TradeSubTypeConfig> list = new List<TradeSubTypeConfig>();
                tradeTypeData.Add(dataList[i].Id, list);
            }
            foreach (var item in subLimit.DataMap.Values)
            {
                tradeTypeData[item.MainType].Add(item);
            }
        }
    }
    //查询交易物品
    public void SendExchangeItemMsg(string type, int mainType, int subType, string kuid, int page, int sort)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.ItemMainType = mainType;
        msg.ItemSubType = subType;
        msg.Page = page;
        msg.SortPrice = sort;
        msg.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }
    //查询交易宠物
    public void SendExchangePetMsg(string type, int petMainType, int petSubType, string uid, int page, int sort)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.PetMainType = petMainType;
        msg.PetSubType = petSubType;
        msg.Page = page;
        msg.SortPrice = sort;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }
    //搜索物品/宠物
    public void SendExchangeSearch(string type, string uid, int page, int itemId, int petId, int sort)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.ItemId = itemId;
        msg.PetId = petId;
        msg.Page = page;
        msg.SortPrice = sort;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }
    //买
    public void SendExchangeBuyMsg(string type, string uid, long id, int num, int price)
    {
        // Orderid selects the listing; BuyNum and Price are sent as given.
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.Orderid = id;
        msg.BuyNum = num;
        msg.KUid = uid;
        msg.Price = price;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }
    //卖
    public void SendExchangeSellMsg(string type, string uid, int num, int price, int curr, int itemIndex = -1, int petIndex = -1)
    {
        // ItemGrid and PetGrid stay at -1 when the caller passes no index for them.
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.Count = num;
        msg.Price = price;
        msg.ItemGrid = itemIndex;
        msg.PetGrid = petIndex;
        msg.Tcost = curr;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }
    public void SendExchangeReSell(string type, string uid, long orderId, int price, int curr)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.Price = price;
        msg.Orderid = orderId;
        msg.Tcost = curr;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }
    //普通类型发送
    public void SendExchangeNormalMsg(string type, string uid)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }

    /// <summary>
    /// The record type goes to ExchangeRecordPanel, which is refreshed in place if already open.
    /// Every other type goes to ExchangePanel, which opens with the reply or, when already open,
    /// receives it through Trade_Store.
    /// </summary>
    private void OnExchangeCallback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_TradeBank>(data);
        if (info.Type != "交易记录")
        {
            var ui = UIManager.GetUIPanel<ExchangePanel>();
            if (ui.eUIState != EUIState.Destroy)
            {
                OnEvent.Dispatch(TradeEvent.Trade_Store, info);
            }
            else
                ui.Open(info);
        }
        else
        {
            var ui = UIManager.GetUIPanel<ExchangeRecordPanel>();
            if (ui.eUIState == EUIState.Destroy)
                ui.Open(info);
            else
                ui.Refresh(info);
        }
    }
    //打开摆摊界面
    public void OpenExchange()
    {
        // Opening the market is only a query, sent for the selected player on page 1 with sort 0;
        // the panel itself opens when the reply reaches OnExchangeCallback.
        SendExchangeItemMsg("道具统计", 1, 0, PlayerDataHolder.SelectPlayerUid, 1, 0);
    }
    #endregion
    #region
    /// <summary>
    /// Sends a caller-built request unchanged, for fields the overload below does not cover.
    /// </summary>
    public void SendOfflineTradeMsg(Proto_CS_OfflineTrade info) 
    {
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_OFFLINE_TRADE, info);
    }
    public void SendOfflineTradeMsg(string type, string uid, string token = "", long orderid = 0) 
    {
        // The token and order id default to an empty string and 0 for requests that do not use
        // them.
        Proto_CS_OfflineTrade info = new Proto_CS_OfflineTrade();
        info.Type = type;
        info.Token = token;
        info.OrderId = orderid;
        info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_OFFLINE_TRADE, info);
    }
    private void OnOfflineTradeCallback(byte[] data)
    {
        // An order update carries its order at Orders[0], so that list must not be empty. The two
        // list types go to OfflineTradeRecordPanel, and any other type is ignored.
        var info = NetManager.ReadMsg<Proto_SC_OfflineTrade>(data);
        if (info.Type == "更新订单") //说明是个人订单更新了
        {
            OfflineTradeBuyPanel ui = UIManager.GetUIPanel<OfflineTradeBuyPanel>();
            if (ui.eUIState == EUIState.Destroy)
                ui.Open(info.Orders[0], info.KUid);
            else
                OnEvent.Dispatch(TradeEvent.Offline_Trade, info.Orders[0]);
        }
        else if (info.Type == "出售列表" || info.Type == "购买列表") //个人订单列表
        {
            OfflineTradeRecordPanel ui = UIManager.GetUIPanel<OfflineTradeRecordPanel>();
            if (ui.eUIState == EUIState.Destroy)
                ui.Open(info);
            else
                OnEvent.Dispatch(TradeEvent.Offline_Trade, info);
        }
    }
    #endregion
}
