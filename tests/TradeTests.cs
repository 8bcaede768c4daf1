using System;
using System.Collections.Generic;
using System.Reflection;
using Google.Protobuf;
using UnityEngine;
using Xunit;

// Trade, shops, money and recharge (issue 10), through the hotfix copy the tests reference:
// a server message goes in where NetManager hands received messages on, a request is read off the send queue.
[Collection("Game")]
public class TradeTests
{
    private const string Uid = "20001";

    public TradeTests()
    {
        UIManager.Init();
        Manager<NetManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        Manager<ItemManager>.Instance.Init();
        Manager<PetManager>.Instance.Init();
        Manager<TradeManager>.Instance.Init();
        Manager<ShopManager>.Instance.Init();
        Manager<StallManager>.Instance.Init();
        Manager<RechargeManager>.Instance.Init();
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

    // job: buy on the exchange — the sidebar's request, the answer opens the exchange; the record button asks for the records
    [Fact]
    public void TheExchangeOpensOnTheServersAnswerAndAsksForItsRecords()
    {
        Manager<TradeManager>.Instance.OpenExchange();
        var ask = Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK);
        Assert.Equal("道具统计", ask.Type);

        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "道具统计", ItemMainType = 1, KUid = Uid });
        var panel = Opened<ExchangePanel>();
        var buy = UIManager.GetChildPanel<ExchangeBuyPanel>();
        RunUntil(() => buy.eUIState == EUIState.Open);

        buy.m_Btn_Record.onClick.Invoke();
        Assert.Equal("交易记录", Last<Proto_CS_TradeBank>(LSSPROTO.LSSPROTO_TRADE_BANK).Type);
        Receive(LSSPROTO.LSSPROTO_TRADE_BANK, new Proto_SC_TradeBank { Type = "交易记录", KUid = Uid });
        var records = Opened<ExchangeRecordPanel>();
        records.Close();
        panel.Close();
    }

    // job: recharge — the tip panel opens with the server's pay ways; the order is refused while it is unpaid
    [Fact]
    public void ARechargeOrderStaysUnpaid()
    {
        var tip = new RechargeTip { ID = 3, MoneyNum = 6, Uid = Uid, Type = RechargeTipType.common, Info = "60彩钻" };
        Manager<RechargeManager>.Instance.SendS2CGetPlats(Uid, tip);
        Assert.Equal("获取配置", Last<Proto_CS_PayLua>(LSSPROTO.LSSPROTO_PAY_LUA).Type);

        var answer = new Proto_SC_PayLua { Type = "获取配置", Id = 3 };
        answer.CanPlats.Add("ALI_SCAN_PAY", "支付宝");
        Receive(LSSPROTO.LSSPROTO_PAY_LUA, answer);
        var panel = Opened<RechargeTipPanel>();
        panel.m_Btn_Confirm.onClick.Invoke();
        var order = Last<Proto_CS_PayLua>(LSSPROTO.LSSPROTO_PAY_LUA);
        Assert.Equal(("创建订单", "ALI_SCAN_PAY", 3), (order.Type, order.Plat, order.Id));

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
            RunUntil(() => { System.Threading.Thread.Sleep(5); return hint.eUIState == EUIState.Open; }, 600);
            Assert.Contains(hint.gameObject.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text.Contains("未支付"));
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
}
