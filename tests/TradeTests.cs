using System;
using System.Collections.Generic;
using System.Reflection;
using Google.Protobuf;
using UnityEngine;
using Xunit;

// Trade, shops, money and recharge, through the hotfix copy the tests reference:
// a server message goes in where NetManager hands received messages on, a request is read off the send queue.
[Collection("Game")]
public class TradeTests : IDisposable
{
    private const string Uid = "20001";
    private readonly string uidBefore = PlayerDataHolder.MainPlayerUid;

    public void Dispose() => PlayerDataHolder.MainPlayerUid = uidBefore;

    public TradeTests()
    {
        UIManager.Init();
        Manager<NetManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        Manager<ItemManager>.Instance.Init();
        Manager<PetManager>.Instance.Init();
        Manager<RedDotManager>.Instance.Init();
        Manager<ResourceManagerHotfix>.Instance.Init();
        Manager<ChatManager>.Instance.Init();
        Manager<TradeManager>.Instance.Init();
        Manager<ShopManager>.Instance.Init();
        Manager<StallManager>.Instance.Init();
        Manager<RechargeManager>.Instance.Init();
        ExternalAbManager.Init();
        PlayerDataHolder.MainPlayerUid = Uid;
        Sent();
    }

    /// <summary>A message from the server, handed on as NetManager's receive callback does.</summary>
    private static void Receive(LSSPROTO id, IMessage msg) =>
        typeof(NetManager).GetMethod("receiveMsg", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Manager<NetManager>.Instance, new object[] { (short)id, msg.ToByteArray() });

    /// <summary>The frames queued for the server since the last call (id, body), taken off the queue.</summary>
    private static List<(LSSPROTO id, byte[] body)> Sent()
    {
        var queue = (List<byte[]>)typeof(Elravex.Client.NetworkClient)
            .GetField("m_SendQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetworkManager.Client);
        var frames = new List<(LSSPROTO, byte[])>();
        lock (queue)
        {
            foreach (var f in queue) frames.Add(((LSSPROTO)(short)(f[0] << 8 | f[1]), f[6..]));
            queue.Clear();
        }
        return frames;
    }

    private static T Last<T>(LSSPROTO id) where T : IMessage<T>, new()
    {
        var frames = Sent().FindAll(f => f.id == id);
        Assert.NotEmpty(frames);
        return new MessageParser<T>(() => new T()).ParseFrom(frames[^1].body);
    }

    private static int FreePort()
    {
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>Presses the number keys of a keypad (the pad's children, by digit).</summary>
    private static void Keys(GameObject pad, params int[] digits)
    {
        foreach (int d in digits) pad.transform.GetChild(d).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
    }

    private static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        for (int i = 0; i < maxFrames && !done(); i++) EngineLoop.RunFrame();
        Assert.True(done());
    }

    private static T Opened<T>() where T : UIPanel, new()
    {
        var panel = UIManager.GetUIPanel<T>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        return panel;
    }

    // job: buy on the exchange — the sidebar's request, the answer opens the exchange on its sub types' counts; the record button asks for the records, which list the logged item
    [Fact]
    public void TheExchangeOpensOnTheServersAnswerAndAsksForItsRecords()
    {
        Manager<TradeManager>.Instance.OpenExchange();
        var ask = Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK);
        Assert.Equal("道具统计", ask.Type);

        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "道具统计", ItemMainType = 1, KUid = Uid, Nums = { { 0, 1 }, { 1, 1 } } });
        var panel = Opened<ExchangePanel>();
        var buy = UIManager.GetChildPanel<ExchangeBuyPanel>();
        RunUntil(() => buy.eUIState == EUIState.Open);
        Assert.Contains(buy.m_GRoll_TypeList.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "食物");   // the sub type of the count

        buy.m_Btn_Record.onClick.Invoke();
        Assert.Equal("交易记录", Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK).Type);
        var answer = new Proto_SC_TradeBank { Type = "交易记录", KUid = Uid };
        answer.BuyLogs.Add(new Proto_TradeLog { Type = 1, Id = 2002, Count = 2, Price = 10, Tcost = 1, Ctime = 1700000000 });
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, answer);
        var records = Opened<ExchangeRecordPanel>();
        var texts = Array.ConvertAll(records.m_GRoll_BuyRecordList.GetComponentsInChildren<TMPro.TextMeshProUGUI>(true), t => t.text);
        Assert.Contains("面包*2", texts);
        Assert.Contains("<sprite=1>20", texts);
        Assert.False(records.m_Obj_BuyEmpty.activeSelf);
        records.Close();
        panel.Close();
    }

    // job: recharge — the currency bar's recharge screen asks for its config pack or a custom recharge; the tip panel opens with the server's pay
    // ways and its least amount, and orders it; the order is refused while it is unpaid
    [Fact]
    public void ARechargeOrderStaysUnpaid()
    {
        UIManager.GetUIPanel<MagicCoreRechargePanel>().Open(Uid);
        var recharge = Opened<MagicCoreRechargePanel>();
        recharge.m_URollv_ScrollView.content.GetComponentInChildren<CustomButton>().onClick.Invoke(); // the config's pack
        var pack = Last<Proto_CS_PayLua>(LSSPROTO.LSSPROTO_PAY_LUA);
        Assert.Equal(("获取配置", 1), (pack.Type, pack.Id));
        recharge.m_Btn_CustomRecharge.onClick.Invoke();
        Assert.Equal("自定配置", Last<Proto_CS_PayLua>(LSSPROTO.LSSPROTO_PAY_LUA).Type);

        var answer = new Proto_SC_PayLua { Type = "自定配置", Min = 6 };
        answer.CanPlats.Add("ALI_SCAN_PAY", "支付宝");
        Receive(LSSPROTO.LSSPROTO_PAY_LUA, answer);
        var panel = Opened<RechargeTipPanel>();
        panel.m_Btn_Confirm.onClick.Invoke();
        var order = Last<Proto_CS_PayLua>(LSSPROTO.LSSPROTO_PAY_LUA);
        Assert.Equal(("自定订单", "ALI_SCAN_PAY", 6), (order.Type, order.Plat, order.Rmb));
        recharge.Close();

        // the web service that the order goes to (the server stand-in) never reports it paid
        int port = FreePort();
        var server = new ServerStandIn(port, FreePort()) { Out = System.IO.TextWriter.Null };
        server.Start();
        string url = GameSetting.Instance.ServerUrl;
        Launcher launcher = GameManager.Launcher;
        var host = new GameObject("PayHost").AddComponent<Launcher>();
        host.enabled = false;
        try
        {
            GameSetting.Instance.ServerUrl = $"http://127.0.0.1:{port}/";
            GameManager.Launcher = host;
            Receive(LSSPROTO.LSSPROTO_PAY_LUA, new Proto_SC_PayLua { Type = "创建订单", Orderid = "77" });
            var hint = UIManager.GetUIPanel<HintMessagePanel>();
            // the hint panel may be up already with other tips: wait for the web answer's
            RunUntil(() => { System.Threading.Thread.Sleep(5); return hint.eUIState == EUIState.Open
                && Array.Exists(hint.gameObject.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text.Contains("未支付")); }, 600);
            Assert.False(panel.m_Obj_PayCode.activeSelf);
        }
        finally
        {
            GameSetting.Instance.ServerUrl = url;
            GameManager.Launcher = launcher;
            UnityEngine.Object.Destroy(host.gameObject);
            server.Stop();
        }
        panel.Close();
    }

    // job: trade with another player — a request to this player asks to accept; accepting starts it, the server's start opens
    // the trade panel, and the server's close reaches the open panel
    [Fact]
    public void APlayersTradeRequestIsAcceptedAndTheTradeOpensAndCloses()
    {
        var applies = new List<ApplyInfo>();
        var handle = Manager<RoleManager>.Instance.OnEvent.Add((type, obj) => { if (type == ROLE_TYPE_EVENT.APPLY_INFO) applies.Add((ApplyInfo)obj); });
        try
        {
            Receive(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "请求交易", KUid = "other", Cdkey = "30001" });
            Assert.Empty(applies);
            Receive(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "请求交易", KUid = Uid, Cdkey = "30001", Role = new Proto_PlayerInfo { Uid = "30001" } });
            Assert.Equal(APPLY_TYPE.TRADE, Assert.Single(applies).m_Type);
        }
        finally
        {
            Manager<RoleManager>.Instance.OnEvent.Remove(handle);
        }
        applies[0].m_ActionSure();
        var start = Last<Proto_CS_Trade>(LSSPROTO.LSSPROTO_TRADE_FUNC);
        Assert.Equal(("开始交易", "30001"), (start.Type, start.Id));

        Receive(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "开始交易", KUid = Uid, Id = "Rival", Cdkey = "30001" });
        var panel = Opened<PlayerTradePanel>();

        // offer: magic coins typed on the number keys, then put on the shelf
        PlayerDataHolder.GetPlayerFromUid(Uid).unBindGold = 80;
        Keys(panel.m_Obj_GoldKey, 3, 0);
        panel.m_Btn_SureGold.onClick.Invoke();
        panel.m_Btn_PutOnSure.onClick.Invoke();
        var offer = Last<Proto_CS_Trade>(LSSPROTO.LSSPROTO_TRADE_FUNC);
        Assert.Equal(("增加商品", 3, 30), (offer.Type, offer.List.Type, offer.List.Index[0]));
        // the server's answer puts it on the own shelf, of the global row's size
        panel.m_Tog_SelfPage.isOn = true;
        Receive(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "增加商品", KUid = Uid, Id = Uid, Objdata = { new Proto_TradeInfo { Type = 3, Id = 1, Index = 30 } } });
        Assert.Equal("1/20", panel.m_Txt_TradeNum.text);

        // lock: the confirm button comes once both sides have locked (the role's cdkey tells its own lock)
        panel.m_Btn_Lock.onClick.Invoke();
        Assert.Equal("锁定交易", Last<Proto_CS_Trade>(LSSPROTO.LSSPROTO_TRADE_FUNC).Type);
        Receive(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, new Proto_SC_UpdatePlayer { KUid = Uid, Players = { new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CDKEY, Cdkey = Uid } } });
        Receive(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "锁定交易", KUid = Uid, Id = Uid });
        Assert.False(panel.m_Btn_Lock.gameObject.activeSelf || panel.m_Btn_TradeSure.gameObject.activeSelf);
        Receive(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "锁定交易", KUid = Uid, Id = "30001" });
        panel.m_Btn_TradeSure.onClick.Invoke();
        Assert.Equal("确认交易", Last<Proto_CS_Trade>(LSSPROTO.LSSPROTO_TRADE_FUNC).Type);
        Receive(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "关闭交易", KUid = Uid });
        Assert.Equal(EUIState.Destroy, panel.eUIState);
    }

    // job: buy from the main store — the store list, then the first tab's goods open the store; buying asks for a choice first
    [Fact]
    public void TheStoreOpensOnItsGoodsAndBuysOnlyAChosenOne()
    {
        Manager<ShopManager>.Instance.Open(Uid);
        Assert.Equal("商店列表", Last<Proto_CS_Shop>(LSSPROTO.LSSPROTO_SHOP_FUNC).Type);

        var list = new Proto_SC_Shop { Type = "商店列表", KUid = Uid, TabIndex = 1 };
        list.Tabs.Add(new Proto_ShopTabData { Name = "杂货", Index = 1, CurrencyType = (int)PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL });
        Receive(LSSPROTO.LSSPROTO_SHOP_FUNC, list);
        var ask = Last<Proto_CS_Shop>(LSSPROTO.LSSPROTO_SHOP_FUNC);
        Assert.Equal(("商品列表", 1), (ask.Type, ask.TabIndex));

        var goods = new Proto_SC_Shop { Type = "商品列表", KUid = Uid, TabIndex = 1 };
        var good = new Proto_ShopItemData { Index = 4, Price = 10 };
        good.Item.Add(new Proto_AwardData { Tp = 3, Id = 7, Count = 100 });
        goods.Items.Add(good);
        Receive(LSSPROTO.LSSPROTO_SHOP_FUNC, goods);
        var panel = Opened<StoreMainPanel>();
        panel.m_Btn_Buy.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_SHOP_FUNC);

        var cell = panel.m_GRoll_itemList.GetComponentsInChildren<UnityEngine.UI.Toggle>()[0];
        cell.isOn = true;
        panel.m_Btn_Buy.onClick.Invoke();
        var confirm = Opened<BuyItemPanel>();
        confirm.m_Btn_confirm.onClick.Invoke();
        var buy = Last<Proto_CS_Shop>(LSSPROTO.LSSPROTO_SHOP_FUNC);
        Assert.Equal(("购买商品", 1, 4, 1), (buy.Type, buy.TabIndex, buy.Infos.Index, buy.Infos.Num));
        panel.Close();
    }

    // the main store's sky tab (彩钻): its goods are the recharge shop's rows by index; a tapped one shows its price and is bought
    // in the tab's currency
    [Fact]
    public void TheSkyTabBuysARechargeShopGood()
    {
        var list = new Proto_SC_Shop { Type = "商店列表", KUid = Uid, TabIndex = 1 };
        list.Tabs.Add(new Proto_ShopTabData { Name = "杂货", Index = 1, CurrencyType = (int)PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL });
        list.Tabs.Add(new Proto_ShopTabData { Name = "天空", Index = 5, CurrencyType = (int)PROTO_CURRENCY.PROTO_CURRENCY_CARD });
        Receive(LSSPROTO.LSSPROTO_SHOP_FUNC, list);
        Receive(LSSPROTO.LSSPROTO_SHOP_FUNC, new Proto_SC_Shop { Type = "商品列表", KUid = Uid, TabIndex = 1 });
        var store = Opened<StoreMainPanel>();
        store.m_Tog_Tab_2.isOn = true;
        var ask = Last<Proto_CS_Shop>(LSSPROTO.LSSPROTO_SHOP_FUNC);
        Assert.Equal(("商品列表", 5), (ask.Type, ask.TabIndex));

        Receive(LSSPROTO.LSSPROTO_SHOP_FUNC, new Proto_SC_Shop { Type = "商品列表", KUid = Uid, TabIndex = 5, Items = { new Proto_ShopItemData { Index = 1, Price = 6 } } });
        var sky = UIManager.GetChildPanel<CaizuanSroreChildPanel>();
        RunUntil(() => sky.eUIState == EUIState.Open);
        sky.m_GRoll_LeftView.GetComponentInChildren<CustomButton>().onClick.Invoke();
        Assert.Equal("6", sky.m_Txt_CaiZuanNum.text);
        sky.m_Btn_Buy.onClick.Invoke();
        var buy = Last<Proto_CS_Shop>(LSSPROTO.LSSPROTO_SHOP_FUNC);
        Assert.Equal(("购买商品", 5, 1, PROTO_CURRENCY.PROTO_CURRENCY_CARD), (buy.Type, buy.TabIndex, buy.Infos.Index, buy.Curr));
        store.Close();
    }

    // job: buy vigor — the server's offer opens the panel, confirming buys, the next offer refreshes it
    [Fact]
    public void VigorIsOfferedBoughtAndRefreshed()
    {
        Receive(LSSPROTO.LSSPROTO_VIGOR_FUNC, new Proto_SC_Vigor { KUid = Uid, Vigor = 50, Crystal = 20, Message = "购买50点活力" });
        var panel = Opened<buyVigorPanel>();
        Assert.Equal("购买50点活力", panel.m_Txt_Content.text);
        panel.m_Btn_Confirm.onClick.Invoke();
        Assert.Equal("购买活力", Last<Proto_CS_Vigor>(LSSPROTO.LSSPROTO_VIGOR_FUNC).Type);
        Receive(LSSPROTO.LSSPROTO_VIGOR_FUNC, new Proto_SC_Vigor { KUid = Uid, Vigor = 50, Crystal = 40, Message = "再购买50点活力" });
        Assert.Equal("再购买50点活力", panel.m_Txt_Content.text);
        panel.Close();
    }

    // job: exchange currencies — the server's rate opens the panel on the currency rows (钻石 into 魔币); the count stays between
    // 1 and what is held
    [Fact]
    public void CurrencyExchangeCountsBetweenOneAndTheHeldAmount()
    {
        Receive(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, new com.proto.game.Proto_SC_CurrencyExchange
        {
            KUid = Uid, ExchangedCurrencyType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, ExchangedCurrencyAmount = 2, TargetCurrencyType = PROTO_CURRENCY.PROTO_CURRENCY_COINS, RateDescribe = "1:100",
        });
        var panel = Opened<CurrencyExchangePanel>();
        Assert.Equal(("魔币兑换", "我的钻石："), (panel.m_Txt_Title.text, panel.m_Txt_Exchanged.text));
        panel.m_Btn_Cut.OnPointerClick(null);
        for (int i = 0; i < 3; i++) panel.m_Btn_Add.OnPointerClick(null);
        panel.m_Btn_Submit.onClick.Invoke();
        var ask = Last<Proto_CS_CurrencyExchange>(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC);
        Assert.Equal(("兑换货币", PROTO_CURRENCY.PROTO_CURRENCY_COINS, 2), (ask.Type, ask.CurrencyType, ask.ExchangeAmount));
        Assert.Equal(EUIState.Destroy, panel.eUIState);
    }

    // the server's currency choice: its tip shows the bound and unbound coins to pay with; the one chosen is sent back
    [Fact]
    public void TheCurrencyTipSendsTheChosenCoins()
    {
        Receive(LSSPROTO.LSSPROTO_USE_CURRENCY_TIP, new Proto_SC_UseCurrencyTip { KUid = Uid, Gold = 20, Coins = 30 });
        var panel = Opened<UseCurrencyTipsPanel>();
        panel.m_Com_Money1Coins.Button.onClick.Invoke();
        panel.m_Btn_Confirm.onClick.Invoke();
        Assert.Equal((int)PROTO_CURRENCY.PROTO_CURRENCY_COINS, Last<Proto_CS_UseCurrencyTip>(LSSPROTO.LSSPROTO_USE_CURRENCY_TIP).CurrencyType);
    }

    // job: buy in offline trade — a 6-digit code looks the order up; the buyer locks an open order, pays a locked one
    [Fact]
    public void AnOfflineOrderIsFoundLockedAndPaid()
    {
        UIManager.GetUIPanel<OfflineTradeMainPanel>().Open();
        var main = Opened<OfflineTradeMainPanel>();
        main.m_ITxt_Code.text = "12345";
        main.m_Btn_Confirm.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_OFFLINE_TRADE);
        main.m_ITxt_Code.text = "123456";
        main.m_Btn_Confirm.onClick.Invoke();
        var ask = Last<Proto_CS_OfflineTrade>(LSSPROTO.LSSPROTO_OFFLINE_TRADE);
        Assert.Equal(("查询订单", "123456"), (ask.Type, ask.Token));

        var order = new OfflineTradeOrderInfo { OrderId = 88, State = 1, RoleCdkey = "30001", PlayerName = "卖家", Price = 30, Token = "123456" };
        var update = new Proto_SC_OfflineTrade { Type = "更新订单", KUid = Uid };
        // goods sent as plain messages (not as bytes): the detail view shows the chosen one
        order.Goods.Add(new Proto_AwardData { Tp = 1, Item = new Proto_ItemData { Id = 1, Name = "药" } });
        order.Goods.Add(new Proto_AwardData { Tp = 2, Pet = new Proto_PetInfo { Name = "Ruby" } });
        update.Orders.Add(order);
        Receive(LSSPROTO.LSSPROTO_OFFLINE_TRADE, update);
        var panel = Opened<OfflineTradeBuyPanel>();
        Assert.Equal(("未完成", "锁 定"), (panel.m_Txt_State.text, panel.m_Btn_Operate.Title.text));
        Assert.Equal("药", panel.m_Com_ItemInfoInStore.m_Txt_itemName.text);
        panel.m_GRoll_ItemList.GetComponentsInChildren<UnityEngine.UI.Toggle>()[1].isOn = true;
        Assert.Equal("Ruby", panel.m_Com_PetInfoInStore.m_Txt_petName.text);
        panel.m_Btn_Operate.onClick.Invoke();
        Assert.True(panel.m_Obj_LockConfirm.activeSelf);
        panel.m_Btn_Confirm.onClick.Invoke();
        var lockOrder = Last<Proto_CS_OfflineTrade>(LSSPROTO.LSSPROTO_OFFLINE_TRADE);
        Assert.Equal(("锁定订单", 88L), (lockOrder.Type, lockOrder.OrderId));

        order.State = 2;
        Receive(LSSPROTO.LSSPROTO_OFFLINE_TRADE, update);
        Assert.Equal(("已锁定", "已付款"), (panel.m_Txt_State.text, panel.m_Btn_Operate.Title.text));
        panel.m_Btn_Operate.onClick.Invoke();
        Assert.Equal("支付成功", Last<Proto_CS_OfflineTrade>(LSSPROTO.LSSPROTO_OFFLINE_TRADE).Type);
        panel.Close();
        main.Close();
    }

    // the seller's side of the order states: an open order is taken down, a locked one is not
    [Fact]
    public void TheSellerTakesDownAnOpenOrderButNotALockedOne()
    {
        var order = new OfflineTradeOrderInfo { OrderId = 89, State = 2, RoleCdkey = Uid, Token = "654321", OperateTime = 0 };
        UIManager.GetUIPanel<OfflineTradeBuyPanel>().Open(order, Uid);
        var panel = Opened<OfflineTradeBuyPanel>();
        panel.m_Btn_Operate.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_OFFLINE_TRADE);

        order.State = 1;
        Receive(LSSPROTO.LSSPROTO_OFFLINE_TRADE, new Proto_SC_OfflineTrade { Type = "更新订单", KUid = Uid, Orders = { order } });
        Assert.Equal("下 架", panel.m_Btn_Operate.Title.text);
        panel.m_Btn_Operate.onClick.Invoke();
        Assert.Equal("删除订单", Last<Proto_CS_OfflineTrade>(LSSPROTO.LSSPROTO_OFFLINE_TRADE).Type);
        Assert.Equal(EUIState.Destroy, panel.eUIState);
    }

    // job: check another's stall — the stall opens on the server's answer; buying needs a choice, a count within the stock
    // and gold for the whole count
    [Fact]
    public void AnotherPlayersStallSellsOnlyAChosenGoodThatThePlayerCanPay()
    {
        var me = PlayerDataHolder.GetPlayerFromUid(Uid);
        var saved = (me.unBindGold, me.floor, me.mapId);
        (me.unBindGold, me.floor, me.mapId) = (100, 1000, 0);
        try
        {
            Manager<StallManager>.Instance.lookStall("30001", Uid);
            Assert.Equal("查看摊位", Last<Proto_CS_Street>(LSSPROTO.LSSPROTO_STREET_FUNC).Type);
            var stall = new Proto_SC_Street { Type = "查看摊位", KUid = Uid, Owner = "小摊", Info = new Proto_commodityInfoArr { Id = "30001" } };
            stall.Info.List.Add(new Proto_CommodityInfo { Id = "a", Type = 1, Item = new Proto_ItemData { Id = 1, Name = "药", Pile = 3 }, Pric = 500, PricType = 0 });
            Receive(LSSPROTO.LSSPROTO_STREET_FUNC, stall);
            var panel = Opened<StallCheckPanel>();
            Assert.Equal("小摊", panel.m_Txt_storeName.text);

            panel.m_Btn_Buy.onClick.Invoke();
            panel.m_GRoll_itemList.GetComponentsInChildren<UnityEngine.UI.Toggle>()[0].isOn = true;
            panel.m_Btn_Buy.onClick.Invoke();
            Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_STREET_FUNC);

            // a count past the stock is cut to the stock, and the price follows it
            panel.m_Com_ItemInfoInStore.m_ITxt_buyNum.text = "5";
            Assert.Equal("3", panel.m_Com_ItemInfoInStore.m_ITxt_buyNum.text);
            me.unBindGold = 1000;
            panel.m_Btn_Buy.onClick.Invoke();
            Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_STREET_FUNC);
            me.unBindGold = 1500;
            panel.m_Btn_Buy.onClick.Invoke();
            Opened<BuyItemPanel>().m_Btn_confirm.onClick.Invoke();
            var buy = Last<Proto_CS_Street>(LSSPROTO.LSSPROTO_STREET_FUNC);
            Assert.Equal(("购买商品", "30001", "a", 3, 1), (buy.Type, buy.Buylist.Id, buy.Buylist.Buyid, buy.Buylist.Num, buy.Buylist.Type));
            panel.Close();
        }
        finally
        {
            (me.unBindGold, me.floor, me.mapId) = saved;
        }
    }

    // job: add to the HP/MP pool — the server's pool answer opens the panel on the pool's item row (面包); with none held nothing
    // is used, with some held the chosen count is
    [Fact]
    public void TheHpPoolUsesTheChosenCountOfAHeldItem()
    {
        MissionDataHolder.endEventsDic[Uid] = new List<int> { 1047 };    // the pool's guide step is done
        Receive(LSSPROTO.LSSPROTO_HPFP_FUNC, new Proto_SC_HpFp { Type = "获取血池道具", KUid = Uid, Max = 5000 });
        var panel = Opened<HpMpAddPanel>();
        Assert.Equal(5000, PlayerDataHolder.HpMpPoolMax);
        RunUntil(() => panel.m_Txt_ItemName.text == "面包");
        panel.m_Btn_Use.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_HPFP_FUNC);

        Receive(LSSPROTO.LSSPROTO_HPFP_FUNC, new Proto_SC_HpFp { Type = "获取血池道具", KUid = Uid, Max = 5000, Info = { new Proto_HpFpInfo { ItemId = 2002, Pile = 3 } } });
        panel.m_GRoll_ItemList.GetComponentInChildren<CustomButton>().onClick.Invoke();
        Assert.Equal(3, panel.m_USld_Chose.maxValue);
        panel.m_USld_Chose.value = 2;
        panel.m_Btn_Use.onClick.Invoke();
        var use = Last<Proto_CS_HpFp>(LSSPROTO.LSSPROTO_HPFP_FUNC);
        Assert.Equal(("使用血池道具", 2002, 2), (use.Type, use.ItemId, use.Pile));
        panel.Close();
        MissionDataHolder.endEventsDic.Remove(Uid);
    }

    // the HP pool's log: the server's records, the latest first; a record of an item names it with its count, one without an
    // item is the recovery after a battle
    [Fact]
    public void TheHpPoolLogNamesTheItemUsedOrTheRecoveryAfterABattle()
    {
        var log = new Proto_SC_HpFp { Type = "血魔池记录", KUid = Uid };
        log.Logs.Add(new Proto_HpFpLog { ItemId = 2002, Count = 2, Hp = 200, CurHp = 200, Time = 1700000000 }.ToByteString());
        log.Logs.Add(new Proto_HpFpLog { Hp = 50, CurHp = 150, Time = 1700000100 }.ToByteString());
        Receive(LSSPROTO.LSSPROTO_HPFP_FUNC, log);
        var panel = Opened<HpMpNoticePanel>();
        var details = Array.FindAll(panel.m_URollv_Log.content.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.name == "m_Txt_Detail");
        Assert.Equal(new[] { "战后恢复", "面包×2" }, Array.ConvertAll(details, t => t.text));
        panel.Close();
    }

    // job: deposit to and withdraw from the bank — the server opens it; the keys type an amount, cut to what is held there
    [Fact]
    public void TheBankTakesInAndGivesOutMagicCoinsUpToWhatIsHeld()
    {
        var me = PlayerDataHolder.GetPlayerFromUid(Uid);
        int gold = me.unBindGold;
        me.unBindGold = 80;
        Receive(LSSPROTO.LSSPROTO_BANK_FUNC, new Proto_SC_Bank { OpenWindow = "Bank", KUid = Uid });
        var panel = Opened<BankPanel>();
        Receive(LSSPROTO.LSSPROTO_BANK_FUNC, new Proto_SC_Bank { Type = "更新魔币", PickTotalNum = 500, KUid = Uid });

        Keys(panel.m_Obj_rightNumKey, 5, 0);
        panel.m_Btn_SureRight.onClick.Invoke();
        var save = Last<Proto_CS_Bank>(LSSPROTO.LSSPROTO_BANK_FUNC);
        Assert.Equal(("存魔币", 50), (save.Type, save.Num));
        Keys(panel.m_Obj_leftNumKey, 9, 0, 0);
        panel.m_Btn_SureLeft.onClick.Invoke();
        var take = Last<Proto_CS_Bank>(LSSPROTO.LSSPROTO_BANK_FUNC);
        Assert.Equal(("取魔币", 500), (take.Type, take.Num));
        panel.Close();
        me.unBindGold = gold;
    }

    // job: open and grab red packets — a new family red packet opens from the record; opening it asks the server,
    // whose answer shows the share got and what each member got
    [Fact]
    public void ARedPacketOpensAndShowsWhatEachMemberGot()
    {
        Manager<FamilyManager>.Instance.Init();
        Receive(LSSPROTO.LSSPROTO_FAMILY_REDPACK, new Proto_SC_FamilyRedPacket { Type = "新增红包", KUid = Uid, RedPacketInfos = { new Proto_RedPacket_Info { Fname = "族长", Id = 5 } } });
        UIManager.GetUIPanel<RedPacketPanel>().Open(Manager<FamilyManager>.Instance.m_RedPacketRecord[5]);
        var panel = Opened<RedPacketPanel>();
        Assert.Equal("族长发了手气红包，快来抢啊！", panel.m_Txt_Notice.text);
        RunUntil(() => Time.time >= 0.1f);
        panel.m_Btn_Open.onClick.Invoke();
        var ask = Last<Proto_CS_FamilyRedPacket>(LSSPROTO.LSSPROTO_FAMILY_REDPACK);
        Assert.Equal(("开启红包", 5), (ask.Type, ask.Id));

        var got = new Proto_RedPacket_Info { Id = 5, My = 8, Name = { "我", "他" }, Num = { 8, 12 } };
        Receive(LSSPROTO.LSSPROTO_FAMILY_REDPACK, new Proto_SC_FamilyRedPacket { Type = "开启红包", KUid = Uid, RedPacketInfos = { got } });
        Assert.True(panel.m_Obj_Get.activeSelf && !panel.m_Obj_NotGet.activeSelf);
        Assert.Contains(panel.m_URollv_Member.content.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "领取12钻石");
        panel.Close();
    }

    // job: post in offline trade — crystals typed on the keys go up for sale; the order needs a valid QQ number before it is sent
    [Fact]
    public void AnOfflineSaleOfCrystalsIsSentOnlyWithAValidQQ()
    {
        var me = PlayerDataHolder.GetPlayerFromUid(Uid);
        int crystal = me.crystal;
        me.crystal = 500;
        UIManager.GetUIPanel<OfflineTradeSellPanel>().Open();
        var panel = Opened<OfflineTradeSellPanel>();
        panel.m_Tog_Coin.isOn = true;
        Keys(panel.m_Obj_NumKey, 2, 0);
        panel.m_Btn_ConfirmCoin.onClick.Invoke();
        Keys(panel.m_Obj_NumKey, 5);   // typed, not confirmed: not for sale
        panel.m_Btn_CreateOrder.onClick.Invoke();
        Assert.True(panel.m_Obj_CreateOrder.gameObject.activeSelf);
        panel.m_ITxt_InputQQ.text = "0123";
        (panel.m_ITxt_InputName.text, panel.m_ITxt_InputPayAccount.text, panel.m_ITxt_InputPayNum.text) = ("张三", "pay@x", "30");
        panel.m_Btn_Commit.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_OFFLINE_TRADE);
        panel.m_ITxt_InputQQ.text = "12345678";
        panel.m_Btn_Commit.onClick.Invoke();
        var order = Last<Proto_CS_OfflineTrade>(LSSPROTO.LSSPROTO_OFFLINE_TRADE);
        Assert.Equal(("创建订单", 30, 20, "12345678"), (order.Type, order.Price, order.CrystalCoin, order.Qq));
        Assert.Equal(EUIState.Destroy, panel.eUIState);
        me.crystal = crystal;
    }

    // job: buy from the NPC store — the NPC's shop window opens the store with its goods; a chosen good is bought after the confirm box
    [Fact]
    public void TheNpcStoreBuysAChosenGoodAfterTheConfirmBox()
    {
        Manager<NpcManager>.Instance.Init();
        var me = PlayerDataHolder.GetPlayerFromUid(Uid);
        int crystal = me.crystal;
        me.crystal = 100;
        var shop = new Proto_Shop { Type = (int)PKSG.PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY, Currency = (int)PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, WelcomeMsg = "欢迎光临" };
        shop.Buys.Add(new Proto.Proto_ShopBuyItemData { Name = "面包", Grano = 1, Price = 10, Pile = 1, Durable = "0/0", Itemid = 2002, Equips = new Proto_EquipData() });
        Receive(LSSPROTO.LSSPROTO_WINDOWS_FUNC, new Proto_SC_Wndows { WindowsType = 5, Seqno = 3, Objindex = 9, KUid = Uid, Extensions = shop.ToByteString() });
        var panel = Opened<NPCStorePanel>();
        Assert.Equal("欢迎光临", panel.m_Txt_Msg.text);

        panel.m_GRoll_itemList.GetComponentsInChildren<UnityEngine.UI.Toggle>()[0].isOn = true;
        panel.m_Btn_Buy.onClick.Invoke();
        Opened<BuyItemPanel>().m_Btn_confirm.onClick.Invoke();
        var buy = Last<Proto_CS_Windows>(LSSPROTO.LSSPROTO_WINDOWS_FUNC);
        Assert.Equal((3, 9, "0|1", PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL), (buy.Seqno, buy.Objindex, buy.Data, buy.Curr));
        panel.Close();
        me.crystal = crystal;
    }

    // the NPC store's sell window: 全部 chooses every good of the bag it buys, each at its own count, and sells them
    [Fact]
    public void TheNpcStoreSellsAllItsGoodsEachAtItsOwnCount()
    {
        Manager<NpcManager>.Instance.Init();
        PlayerDataHolder.GetPlayerFromUid(Uid).itemGridNum = 20;
        var bag = new Proto_SC_Item { KUid = Uid };
        bag.Items.Add(new Proto_ItemData { Index = 8, Id = 2002, Name = "面包", Pile = 5, Type = 30, UseFlag = true });
        bag.Items.Add(new Proto_ItemData { Index = 9, Id = 2002, Name = "面包", Pile = 3, Type = 30, UseFlag = true });
        Receive(LSSPROTO.LSSPROTO_ITEM_FUNC, bag);
        var shop = new Proto_Shop { Type = (int)PKSG.PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_SELL, Currency = (int)PROTO_CURRENCY.PROTO_CURRENCY_GOLD };
        shop.Sells.Add(new Proto.Proto_ShopSellItemData { Index = 8, Price = 2, Pile = 5, MinNum = 1 });
        shop.Sells.Add(new Proto.Proto_ShopSellItemData { Index = 9, Price = 3, Pile = 3, MinNum = 1 });
        Receive(LSSPROTO.LSSPROTO_WINDOWS_FUNC, new Proto_SC_Wndows { WindowsType = 5, Seqno = 3, Objindex = 9, KUid = Uid, Extensions = shop.ToByteString() });
        var panel = Opened<NPCStorePanel>();
        try
        {
            panel.m_Btn_All.onClick.Invoke();
            panel.m_Btn_Selling.onClick.Invoke();
            Assert.Equal("8|5|9|3|", Last<Proto_CS_Windows>(LSSPROTO.LSSPROTO_WINDOWS_FUNC).Data);
        }
        finally
        {
            panel.Close();
            foreach (var item in bag.Items) item.UseFlag = false;
            Receive(LSSPROTO.LSSPROTO_ITEM_FUNC, bag);
        }
    }

    // job: buy from the family store — the family screen's store tab asks for the family shop (tab 7); its goods list fills the
    // store, and a chosen good is bought in family contribution after the confirm box
    [Fact]
    public void TheFamilyStoreBuysAChosenGood()
    {
        Manager<FamilyManager>.Instance.Init();
        var me = PlayerDataHolder.GetPlayerFromUid(Uid);
        me.familyName = "青龙";
        var info = new Proto.Proto_SC_Family { Type = "家族信息", KUid = Uid, SelfInfo = new Proto_FamilySelfInfo { FamilyName = "青龙", Level = 1, Identity = 4 } };
        info.BuildingInfo = new Proto_FamilyBuildingInfo { HallLevel = 1, BankLevel = 1, CommunityLevel = 1, TrainLevel = 1, InstituteLevel = 1 };
        Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, info);
        var main = Opened<FamilyMainPanel>();
        main.m_Tog_Tab_3.isOn = true;
        var ask = Last<Proto_CS_Shop>(LSSPROTO.LSSPROTO_SHOP_FUNC);
        Assert.Equal(("商店列表", 7), (ask.Type, ask.TabIndex));

        var good = new Proto_ShopItemData { Index = 4, Price = 10 };
        good.Item.Add(new Proto_AwardData { Tp = 1, Id = 2002, Count = 1, Item = new Proto_ItemData { Id = 2002, Name = "面包", Pile = 1, Type = 30 } });
        var store = UIManager.GetChildPanel<FamilyStoreChildPanel>();
        RunUntil(() => store.eUIState == EUIState.Open);
        Receive(LSSPROTO.LSSPROTO_SHOP_FUNC, new Proto_SC_Shop { Type = "商店列表", KUid = Uid, TabIndex = 7, Tabs = { new Proto_ShopTabData { Index = 7, CurrencyType = (int)PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE } } });
        Receive(LSSPROTO.LSSPROTO_SHOP_FUNC, new Proto_SC_Shop { Type = "商品列表", KUid = Uid, TabIndex = 7, Items = { good } });
        store.m_GRoll_itemList.GetComponentsInChildren<UnityEngine.UI.Toggle>()[0].isOn = true;
        store.m_Btn_Buy.onClick.Invoke();
        Opened<BuyItemPanel>().m_Btn_confirm.onClick.Invoke();
        var buy = Last<Proto_CS_Shop>(LSSPROTO.LSSPROTO_SHOP_FUNC);
        Assert.Equal(("购买商品", 7, 4, PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE), (buy.Type, buy.TabIndex, buy.Infos.Index, buy.Curr));
        main.Close();
        me.familyName = "";
    }

    // job: the family bank — the server's bank answer opens the donation screen by its level's row; donating asks the server,
    // whose next answer refreshes the open screen
    [Fact]
    public void TheFamilyBankShowsItsLevelsDonationAndDonates()
    {
        Manager<FamilyManager>.Instance.Init();
        var bank = new Proto.Proto_SC_Family { Type = "银行信息", KUid = Uid, BuildingInfo = new Proto_FamilyBuildingInfo { BankLevel = 1 }, SelfInfo = new Proto_FamilySelfInfo() };
        Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, bank);
        var panel = Opened<FamilyBankPanel>();
        Assert.Equal(("lv.1", "10", "20"), (panel.m_Txt_BondLevel.text, panel.m_Txt_PresonCoinCount.text, panel.m_Txt_FamilyCoinCount.text));
        Assert.True(panel.m_Obj_NoRecord.activeSelf);

        panel.m_Btn_CoinDonate.onClick.Invoke();
        var ask = Last<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
        Assert.Equal(("捐献", "魔币"), (ask.Type, ask.Id));
        bank.SelfInfo.Money = 5;
        bank.DonateLogInfo.Add(new Proto_FamilyDonateLogInfo { Info = "Hero捐献了魔币" });
        Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, bank);
        Assert.Equal("5/0", panel.m_Txt_BondNum.text);
        Assert.False(panel.m_Obj_NoRecord.activeSelf);
        panel.Close();
    }

    // job: open a stall — the sidebar's stall button asks for the stall only in the town (floor 1000, which the server's player
    // update sets); the stall data opens the manager; its goods page lists the shelf, and starting to sell sends only the goods
    // newly put up (status 2)
    [Fact]
    public void OwnStallStartsSellingTheGoodsNewlyPutUp()
    {
        var me = PlayerDataHolder.GetPlayerFromUid(Uid);
        var saved = (me.floor, me.mapId);
        (me.floor, me.mapId) = (100, 0);
        Manager<MiniMapManager>.Instance.Init();
        Manager<ActivityManager>.Instance.Init();
        Manager<BountyOfferedManager>.Instance.Init();
        var sidebar = UIManager.GetUIPanel<MapSidebarPanel>();
        sidebar.Open();
        RunUntil(() => sidebar.eUIState == EUIState.Open);
        sidebar.m_Btn_Stall.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_STREET_FUNC);
        Receive(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, new Proto_SC_UpdatePlayer { KUid = Uid, Players = { new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR, Floor = 1000 } } });
        sidebar.m_Btn_Stall.onClick.Invoke();
        Assert.Equal("摊位状态", Last<Proto_CS_Street>(LSSPROTO.LSSPROTO_STREET_FUNC).Type);
        sidebar.Close();

        Receive(LSSPROTO.LSSPROTO_STREET_FUNC, new Proto_SC_Street { Type = "摊位状态", KUid = Uid, Status = 1 });
        var panel = Opened<StallPanel>();
        panel.m_Tog_1.isOn = true;
        Assert.Equal("摊位管理", Last<Proto_CS_Street>(LSSPROTO.LSSPROTO_STREET_FUNC).Type);

        var goods = new Proto_SC_Street { Type = "摊位管理", KUid = Uid, Name = "小摊", Info = new Proto_commodityInfoArr { Id = Uid } };
        goods.Info.List.Add(new Proto_CommodityInfo { Id = "a", Type = 1, Item = new Proto_ItemData { Id = 1, Name = "药", Pile = 1 }, Pric = 50, Status = 1 });
        goods.Info.List.Add(new Proto_CommodityInfo { Id = "b", Type = 1, Item = new Proto_ItemData { Id = 2, Name = "饼", Pile = 1 }, Pric = 60, Status = 2 });
        Receive(LSSPROTO.LSSPROTO_STREET_FUNC, goods);
        panel.m_Btn_StartSell.onClick.Invoke();
        var sell = Last<Proto_CS_Street>(LSSPROTO.LSSPROTO_STREET_FUNC);
        Assert.Equal(("上架摊位", "小摊", "b"), (sell.Type, sell.Id, Assert.Single(sell.List.List).Id));
        panel.Close();
        (me.floor, me.mapId) = saved;
    }

    // job: sell on the exchange — the sell tab asks for the player's goods; the answer reaches the open exchange and opens its
    // sell page with the shelf (open cells and one locked); tapping the lock asks for a cell, and the answer opens it
    [Fact]
    public void TheExchangeSellPageShowsItsShelfAndOpensALockedCell()
    {
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "道具统计", ItemMainType = 1, KUid = Uid });
        var panel = Opened<ExchangePanel>();
        panel.m_Tog_Tab_2.isOn = true;
        Assert.Equal("我的商品", Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK).Type);
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "我的商品", GridCount = 2, GridLimit = 8, KUid = Uid });
        var sell = UIManager.GetChildPanel<ExchangeSellPanel>();
        RunUntil(() => sell.eUIState == EUIState.Open);
        var shelf = sell.m_URollv_SellList.content;
        Func<int> cells = () => { int n = 0; foreach (Transform c in shelf) if (c.gameObject.activeSelf) n++; return n; };
        Assert.Equal(3, cells());

        Array.Find(shelf.GetChild(2).GetComponentsInChildren<UnityEngine.UI.Button>(), b => b.name == "m_Btn_Control").onClick.Invoke();
        Assert.Equal("开启格子", Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK).Type);
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "开启格子", GridCount = 3, KUid = Uid });
        Assert.Equal(4, cells());
        panel.Close();
    }

    // job: sell an item on the exchange — the sell page's item tab lists a white-listed bag item; tapping it opens the item's
    // info with the sell child (TradeSellChildPanel) at the white list's price; putting it up sends the sale
    [Fact]
    public void AWhiteListedBagItemIsPutUpOnTheExchange()
    {
        PlayerDataHolder.GetPlayerFromUid(Uid).itemGridNum = 20;
        var bag = new Proto_SC_Item { KUid = Uid };
        bag.Items.Add(new Proto_ItemData { Index = 9, Id = 2002, Name = "面包", Pile = 5, Type = 30, UseFlag = true, Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL });
        Receive(LSSPROTO.LSSPROTO_ITEM_FUNC, bag);
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "道具统计", ItemMainType = 1, KUid = Uid });
        var panel = Opened<ExchangePanel>();
        panel.m_Tog_Tab_2.isOn = true;
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "我的商品", GridCount = 2, GridLimit = 8, KUid = Uid });
        var sell = UIManager.GetChildPanel<ExchangeSellPanel>();
        RunUntil(() => sell.eUIState == EUIState.Open);
        sell.m_Tog_Pet.isOn = true;
        sell.m_Tog_Item.isOn = true;

        sell.m_URollv_ItemList.content.GetChild(0).GetComponent<CustomButton>().onClick.Invoke();
        var child = UIManager.GetChildPanel<TradeSellChildPanel>();
        RunUntil(() => child.eUIState == EUIState.Open);
        child.m_Btn_PutUp.onClick.Invoke();
        var put = Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK);
        Assert.Equal(("上架道具", 1, 10, 1, 9), (put.Type, put.Count, put.Price, put.Tcost, put.ItemGrid));
        UIManager.GetUIPanel<ItemInfoPanel>().Close();
        panel.Close();
    }

    /// <summary>An exchange good: a serialized 面包 (2002) of the count, at 10 crystal, on sale until the time given.</summary>
    private static Proto_ShopInfo Good(string seller, long order, int count, int dtime) => new Proto_ShopInfo
    {
        Cdkey = seller, Order = order, Type = 1, Id = 2002, Count = count, Price = 10, Tcost = 1, Dtime = dtime,
        Pb = new Proto_ItemData { Id = 2002, Name = "面包", Pile = count, Type = 30, UseFlag = true, Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL }.ToByteString(),
    };

    // job: buy on the exchange — a kind's cell asks for its goods, whose list the buy page shows; the buy child cuts the count
    // to the stock and buys; an expired good is not bought
    [Fact]
    public void TheExchangeBuysAListedGoodUpToItsStockButNotAnExpiredOne()
    {
        var kinds = new Proto_SC_TradeBank { Type = "道具统计", ItemMainType = 1, KUid = Uid };
        kinds.Nums.Add(0, 2);
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, kinds);
        var panel = Opened<ExchangePanel>();
        var buy = UIManager.GetChildPanel<ExchangeBuyPanel>();
        RunUntil(() => buy.eUIState == EUIState.Open);
        Array.Find(buy.m_GRoll_TypeList.GetComponentsInChildren<UnityEngine.UI.Button>(), b => b.name == "m_Btn_Control").onClick.Invoke();
        Assert.Equal("道具详情", Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK).Type);

        var goods = new Proto_SC_TradeBank { Type = "道具详情", ItemMainType = 1, Page = 1, SumPage = 1, KUid = Uid };
        goods.List.Add(Good("30001", 55, 3, int.MaxValue));
        goods.List.Add(Good("30001", 56, 3, 1));
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, goods);
        Assert.Equal("面包", buy.m_Com_ExchangeItem0.m_Txt_Name.text);
        buy.m_Com_ExchangeItem0.m_Btn_Control.onClick.Invoke();
        var child = UIManager.GetChildPanel<TradeBuyChildPanel>();
        RunUntil(() => child.eUIState == EUIState.Open);
        child.m_ITxt_Num.text = "5";
        child.m_ITxt_Num.onEndEdit.Invoke("5");
        Assert.Equal("3", child.m_ITxt_Num.text);
        child.m_Btn_Buy.onClick.Invoke();
        var ask = Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK);
        Assert.Equal(("购买商品", 55L, 3, 10), (ask.Type, ask.Orderid, ask.BuyNum, ask.Price));

        buy.m_Com_ExchangeItem1.m_Btn_Control.onClick.Invoke();
        RunUntil(() => child.eUIState == EUIState.Open);
        child.m_Btn_Buy.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_TRADE_BANK);
        panel.Close();
    }

    // the exchange's order states: the server's answer to a put-up lists the good on the shelf; a good on sale can only be
    // taken down, an expired one is put up again at a new price
    [Fact]
    public void TheShelfTakesDownAGoodOnSaleAndPutsAnExpiredOneUpAgain()
    {
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "道具统计", ItemMainType = 1, KUid = Uid });
        var panel = Opened<ExchangePanel>();
        panel.m_Tog_Tab_2.isOn = true;
        var shelf = new Proto_SC_TradeBank { Type = "我的商品", GridCount = 2, GridLimit = 2, KUid = Uid };
        shelf.List.Add(Good(Uid, 56, 2, int.MaxValue));
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, shelf);
        var sell = UIManager.GetChildPanel<ExchangeSellPanel>();
        RunUntil(() => sell.eUIState == EUIState.Open);
        Assert.Equal("已上架物品：1/2", sell.m_Txt_Notice.text);
        Action tapGood = () => Array.Find(sell.m_URollv_SellList.content.GetChild(0).GetComponentsInChildren<UnityEngine.UI.Button>(), b => b.name == "m_Btn_Control").onClick.Invoke();
        var child = UIManager.GetChildPanel<TradeSellChildPanel>();

        tapGood();
        RunUntil(() => child.eUIState == EUIState.Open);
        Assert.False(child.m_Btn_PutUp.gameObject.activeSelf);
        child.m_Btn_GetDown.onClick.Invoke();
        var down = Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK);
        Assert.Equal(("下架商品", 56L), (down.Type, down.Orderid));

        shelf.List[0] = Good(Uid, 56, 2, 1);
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, shelf);
        tapGood();
        RunUntil(() => child.eUIState == EUIState.Open);
        child.m_ITxt_Price.text = "12";
        child.m_Btn_PutUp.onClick.Invoke();
        var again = Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK);
        Assert.Equal(("重新上架", 56L, 12), (again.Type, again.Orderid, again.Price));
        panel.Close();
    }

    // job: draw blind boxes — the server's data opens the draw; a tapped box is drawn only with the coins for one draw
    // (the config's single cost, 100); the drawn box shows its item, the warehouse button opens the warehouse
    [Fact]
    public void ABlindBoxIsDrawnOnlyWithTheCoinsForIt()
    {
        Manager<ActivityManager>.Instance.Init();
        var me = PlayerDataHolder.GetPlayerFromUid(Uid);
        int gold = me.unBindGold;
        me.unBindGold = 50;
        Receive(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, new Proto_SC_BlindBox { Type = "获取数据", KUid = Uid, DrawCount = 5 });
        var panel = Opened<BlindboxDrawPanel>();
        panel.m_Com_BlindBox3.m_Obj_Click.GetComponent<PointerClickListener>().onClick(null);
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_BLINDBOX_FUNC);
        panel.Close();

        me.unBindGold = 500;
        Receive(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, new Proto_SC_BlindBox { Type = "获取数据", KUid = Uid, DrawCount = 5 });
        panel = Opened<BlindboxDrawPanel>();
        panel.m_Com_BlindBox3.m_Obj_Click.GetComponent<PointerClickListener>().onClick(null);
        var draw = Last<Proto_CS_BlindBox>(LSSPROTO.LSSPROTO_BLINDBOX_FUNC);
        Assert.Equal(("抽奖", 3), (draw.Type, Assert.Single(draw.ClientIndice)));
        // the answer opens the box on its pool row's item; the warehouse shows what the server keeps there
        Receive(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, new Proto_SC_BlindBox { Type = "获取数据", KUid = Uid, DrawCount = 4, ClientIndice = { 3 }, DrawRet = { 1 } });
        Assert.Equal("面包", panel.m_Com_BlindBox3.m_Txt_ItemName.text);
        var bag = new Proto_BlindBoxBag { Index = 1, Item = new Proto_ItemData { Id = 2002, Pile = 7, UseFlag = true } };
        Receive(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, new Proto_SC_BlindBox { Type = "卡仓数据", KUid = Uid, Page = 1, BagInfo = { bag } });
        panel.m_Btn_Warehouse.onClick.Invoke();
        var warehouse = Opened<BlindboxWarehousePanel>();
        RunUntil(() => Array.Exists(warehouse.m_URollv_Warehouse.content.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "7"));
        warehouse.Close();
        panel.Close();

        // a draw of the round's three boxes costs three single draws, which 300 coins pay
        me.unBindGold = 300;
        Receive(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, new Proto_SC_BlindBox { Type = "获取数据", KUid = Uid, DrawCount = 3 });
        panel = Opened<BlindboxDrawPanel>();
        panel.m_Btn_Five.onClick.Invoke();
        Assert.Equal(3, Last<Proto_CS_BlindBox>(LSSPROTO.LSSPROTO_BLINDBOX_FUNC).ClientIndice.Count);
        panel.Close();

        // a round drawn out lists its pool's items
        Receive(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, new Proto_SC_BlindBox { Type = "获取数据", KUid = Uid, List = { 1, 1 } });
        var pool = UIManager.GetChildPanel<BlindboxItemChildPanel>();
        RunUntil(() => pool.eUIState == EUIState.Open);
        Assert.Equal("面包", pool.m_Com_BlindboxItem2.m_Txt_Name.text);
        UIManager.GetUIPanel<BlindboxDrawPanel>().Close();
        me.unBindGold = gold;
    }

    // job: the month card — the activity list, then the card's activity opens its page: not active yet, so the card can't be set
    // to destroy cards; the daily award is asked for and the server's answer hides the button
    [Fact]
    public void TheMonthCardPageClaimsItsDailyAwardButSetsNothingWhileInactive()
    {
        Manager<ActivityManager>.Instance.Init();
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "活动列表", KUid = Uid, Titles = { new Proto_ActivityTitleData { Id = 7 } } });
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "特权月卡", KUid = Uid, ActivityId = 7 });
        var panel = Opened<ActivityPanel>();
        var card = UIManager.GetChildPanel<MonthCardChildPanel>();
        RunUntil(() => card.eUIState == EUIState.Open);
        Assert.Equal("未激活", card.m_Txt_TimeLeft.text);
        Sent();
        card.m_Btn_DestroyCard.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_ACTIVITY_FUNC);

        card.m_Btn_Get.onClick.Invoke();
        var get = Last<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        Assert.Equal(("领取每日奖励", 7), (get.Type, get.ActivityId));
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "领取每日奖励", KUid = Uid, TqkbDay = true });
        Assert.False(card.m_Btn_Get.gameObject.activeSelf);
        panel.Close();
    }

    // job: the accumulated recharge — the activity list, then its page shows the server's amount against the table's tier 1 (6);
    // a reached tier's button claims it
    [Fact]
    public void TheAccumulatedRechargePageClaimsAReachedTier()
    {
        Manager<ActivityManager>.Instance.Init();
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "活动列表", KUid = Uid, Titles = { new Proto_ActivityTitleData { Id = 3 } } });
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "累充活动", KUid = Uid, ActivityId = 3, SevenDaysIntegral = 6, SevenDaysBox = { 1 } });
        var panel = Opened<ActivityPanel>();
        var tier = panel.m_Com_AccumulatedRecharge.m_URollv_Infos.content.GetChild(0);
        Assert.Equal("6/6", tier.Find("m_Txt_Money").GetComponent<TMPro.TMP_Text>().text);
        Sent();
        tier.Find("m_Btn_Submit").GetComponent<CustomButton>().onClick.Invoke();
        var claim = Last<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        Assert.Equal(("累充奖励领取", 1, 3), (claim.Type, claim.Id, claim.ActivityId));
        panel.Close();
    }

    // job: buy from the GM store — a search lists the config's items; buying needs a chosen item, then sends the GM command
    [Fact]
    public void TheGmStoreAddsOnlyAChosenItem()
    {
        Manager<GmManager>.Instance.Init();
        UIManager.GetUIPanel<GMStorePanel>().Open();
        var panel = Opened<GMStorePanel>();
        panel.m_Btn_Buy.onClick.Invoke();
        Assert.DoesNotContain(Sent(), f => f.id == LSSPROTO.LSSPROTO_TALKEX_FUNC);
        panel.m_ITxt_Account.text = "2002";
        panel.m_Btn_SmallButton.onClick.Invoke();
        panel.m_GRoll_Items.GetComponentsInChildren<UnityEngine.UI.Toggle>()[0].isOn = true;
        panel.m_Btn_Buy.onClick.Invoke();
        var gm = Last<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC);
        Assert.Equal((PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, "additem 1 2002 2"), (gm.Channel, gm.Msg));
        panel.Close();
    }

    // job: see offline trade records — the record button asks for the purchases, whose list opens the records;
    // the sell tab asks for the sales, and their list reaches the open records
    [Fact]
    public void OfflineTradeRecordsOpenOnPurchasesAndTurnToSales()
    {
        UIManager.GetUIPanel<OfflineTradeMainPanel>().Open();
        var main = Opened<OfflineTradeMainPanel>();
        main.m_Btn_TradeRecord.onClick.Invoke();
        Assert.Equal("购买记录", Last<Proto_CS_OfflineTrade>(LSSPROTO.LSSPROTO_OFFLINE_TRADE).Type);
        var bought = new Proto_SC_OfflineTrade { Type = "购买列表", KUid = Uid, Orders = { new OfflineTradeOrderInfo { OrderId = 7, State = 3, Token = "111222" } } };
        Receive(LSSPROTO.LSSPROTO_OFFLINE_TRADE, bought);
        var records = Opened<OfflineTradeRecordPanel>();
        Func<string, bool> shows = code => Array.Exists(records.gameObject.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text.Contains(code));
        Assert.True(shows("111222"));

        records.m_Tog_Sell.isOn = true;
        Assert.Equal("出售记录", Last<Proto_CS_OfflineTrade>(LSSPROTO.LSSPROTO_OFFLINE_TRADE).Type);
        Receive(LSSPROTO.LSSPROTO_OFFLINE_TRADE, new Proto_SC_OfflineTrade { Type = "出售列表", KUid = Uid, Orders = { new OfflineTradeOrderInfo { OrderId = 8, State = 1, Token = "333444" } } });
        Assert.True(shows("333444") && !shows("111222"));
        records.Close();
        main.Close();
    }
}
