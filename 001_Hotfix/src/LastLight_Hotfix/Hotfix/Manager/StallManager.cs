/*
 * Handles street stall replies: viewing another player's stall, paged stall logs, full logs, and
 * the player's own stall state. It also sends stall, purchase and auction house requests. Log
 * replies are cached per page, together with a total page count per player uid, and are read back
 * through GetLog and GetLogPageByUid. Each reply opens its panel when it is closed, or raises a
 * STALLTYPE event on OnEvent when it is open.
 */
using System.Collections.Generic;
using System.Linq;
using Hotfix.Core;
using Proto;

/// <summary>
/// 摆摊数据
/// </summary>
public class StallManager : Manager<StallManager>
{
    /// <summary>
    /// 事件分发
    /// </summary>
    public MEvent<STALLTYPE, object> OnEvent;

    /// <summary>
    /// Latest own-stall reply per player uid.
    /// </summary>
    private Dictionary<string, Proto_SC_Street> stallData;
    /// <summary>
    /// Log rows are keyed by page number only, while the matching page counts in stallLogPageData
    /// are keyed by uid.
    /// </summary>
    private Dictionary<int, List<Proto_LogInfo>> stallLogData;
    private Dictionary<int, List<Proto_LogInfo>> stallLogAllData;
    private Dictionary<string, int> stallLogPageData;
    private Dictionary<string, int> stallLogAllPageData;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<STALLTYPE, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_STREET_FUNC, OnStreetCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_AUCTIONHOUSE_FUNC, StallMarketCallback);
        stallData = new Dictionary<string, Proto_SC_Street>();
        stallLogData = new Dictionary<int, List<Proto_LogInfo>>();
        stallLogAllData = new Dictionary<int, List<Proto_LogInfo>>();
        stallLogPageData = new Dictionary<string, int>();
        stallLogAllPageData = new Dictionary<string, int>();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_STREET_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_AUCTIONHOUSE_FUNC);
        stallData.Clear();
        stallData = null;
        // The no-argument CleanStallLogData also nulls the log dictionaries, so it suits teardown
        // only; CleanStallLogData(bool) keeps them usable.
        CleanStallLogData();
    }

    private void OnStreetCallback(byte[] data)
    {
        Proto_SC_Street msg = NetManager.ReadMsg<Proto_SC_Street>(data);
        if (msg.Type == "查看摊位")
        {
            var ui = UIManager.GetUIPanel<StallCheckPanel>();
            if (ui.eUIState != EUIState.Open)
            {
                ui.Open(msg);
            }
            else
            {
                OnEvent.Dispatch(STALLTYPE.CHECK_OTHER_STALL, msg);
            }
        }
        else if (msg.Type == "摊位日志")
        {
            // A new reply replaces that page's rows. A Pages value of -1 leaves the stored page
            // count unchanged.
            stallLogData[msg.Page] = msg.Loginfo.ToList();
            if (msg.Pages != -1)
            {
                stallLogPageData[msg.KUid] = msg.Pages;
            }

            var ui = UIManager.GetUIPanel<TradeRecordPanel>();
            if (ui.eUIState != EUIState.Open)
            {
                // The panel opens with just the uid. When it is already open, the event carries
                // only the page number, so listeners fetch the rows with GetLog.
                ui.Open(msg.KUid);
            }
            else
            {
                OnEvent.Dispatch(STALLTYPE.STALL_LOG, msg.Page);
            }
        }
        else if (msg.Type == "全量日志")
        {
            // Same caching as the page log, but into the full-log dictionaries, which
            // CleanStallLogData(true) resets.
            stallLogAllData[msg.Page] = msg.Loginfo.ToList();
            if (msg.Pages != -1)
            {
                stallLogAllPageData[msg.KUid] = msg.Pages;
            }

            var ui = UIManager.GetUIPanel<TradeRecordPanel>();
            if (ui.eUIState != EUIState.Open)
            {
                ui.Open(msg.KUid);
            }
            else
            {
                OnEvent.Dispatch(STALLTYPE.STALL_ALL_LOG, msg.Page);
            }
        }
        else
        {
            // Any other reply type is treated as the player's own stall state and stored by uid.
            stallData[msg.KUid] = msg;
            var ui = UIManager.GetUIPanel<StallPanel>();
            if (ui.eUIState != EUIState.Open)
            {
                ui.Open(msg);
            }
            else
            {
                OnEvent.Dispatch(STALLTYPE.MANAGE_STALL, msg);
            }
        }
    }
    /// <summary>
    /// 发送摆摊消息函数
    /// </summary>
    /// <param name="type">主要类型，更改价格、获取数据、获取全量日志、查看摊位、更改信息</param>
    /// <param name="name">信息字符传，传递需要修改的参数，type为查看摊位时，存放对应玩家的ID</param>
    /// <param name="page">页数，当type为摊位日志时，该参数有效，用于获取对应的页数数据</param>
    public void SendStallMessage(string uid, string type ,string name = "", int page = 1)
    {
        Proto_CS_Street msg = new Proto_CS_Street();
        msg.KUid = uid;
        msg.Type = type;
        // The name argument travels in Id, which holds the target player's ID when viewing a
        // stall.
        msg.Id = name;
        msg.Page = page;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }

    public void OpenStall(string uid)
    {
        var player = PlayerDataHolder.GetPlayerFromUid(uid);
        Proto_CS_Street msg = new Proto_CS_Street();
        msg.Type = "摊位状态";
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }
    
    /// <summary>
    /// 打开其他玩家的摊位
    /// </summary>
    public void lookStall(string id, string uid)
    {
        Proto_CS_Street msg = new Proto_CS_Street();
        msg.Id = id;
        msg.Type = "查看摊位";
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }
    
    /// <summary>
    /// 购买摊位上的物品
    /// </summary>
    public void BuyItem(string uid, string playerId, string buyId, int num, int type)
    {
        Proto_CS_Street msg = new Proto_CS_Street();
        msg.Buylist = new Proto_BuyList();
        var bl = msg.Buylist;
        bl.Id = playerId;
        bl.Buyid = buyId;
        bl.Num = num;
        bl.Type = type;
        msg.Type = "购买商品";
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }

    /// <summary>
    /// 打开拍卖行
    /// </summary>
    public void OpenStallMarket()
    {
        // Requests page 1 of main type 1 and sub type 1 with no keyword.
        SendStallMarketMessage("获取数据", 1, 1, 1, "");
    }

    private void StallMarketCallback(byte[] data)
    {
    }

    public void SendStallMarketMessage(string type, int mainType, int subType, int page, string keyWord = "")
    {
        Proto_CS_Auction msg = new Proto_CS_Auction();
        msg.Type = type;
        msg.MainType = mainType;
        msg.SubType = subType;
        msg.PageIndex = page;
        msg.KeyWord = keyWord;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_AUCTIONHOUSE_FUNC, msg);
    }

    public void SendStallMarketBuy(string owner, string itemUid, int num)
    {
        Proto_CS_Auction msg = new Proto_CS_Auction();
        msg.Type = "购买商品";
        msg.OwnerCdKey = owner;
        msg.Num = num;
        msg.ItemUid = itemUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_AUCTIONHOUSE_FUNC, msg);
    }

    public void GetStallLogCurr(string type, int id, string uid, int page)
    {
        Proto_CS_Street msg = new Proto_CS_Street();
        msg.Type = type;
        // The numeric id is sent as its decimal string, for example 42 becomes "42".
        msg.Id = id.ToString();
        msg.KUid = uid;
        msg.Page = page;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }
    
    public void GetAllStallLog(string uid)
    {
        Proto_CS_Street msg = new Proto_CS_Street();
        msg.Type = "一键领取";
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }

    public List<Proto_LogInfo> GetLog(int page, bool all)
    {
        if (all)
        {
            // A null return means that page has not been received since the last clean.
            if (!stallLogAllData.ContainsKey(page))
            {
                return null;
            }

            return stallLogAllData[page];
        }

        if (!stallLogData.ContainsKey(page))
        {
            return null;
        }

        return stallLogData[page];
    }

    public int GetLogPageByUid(string uid, bool all)
    {
        // A null or empty uid gives 0 pages. A uid with no stored count makes the dictionary
        // indexer throw KeyNotFoundException.
        if (string.IsNullOrEmpty(uid))
        {
            return 0;
        }

        if (!all)
        {
            return stallLogPageData[uid];
        }

        return stallLogAllPageData[uid];
    }

    public void CleanStallLogData()
    {
        // Each cached list is emptied before its dictionary is cleared and dropped.
        foreach (var list in stallLogData.Values)
        {
            list.Clear();
        }

        stallLogData.Clear();
        stallLogData = null;

        foreach (var list in stallLogAllData.Values)
        {
            list.Clear();
        }

        stallLogAllData.Clear();
        stallLogAllData = null;

        stallLogPageData.Clear();
        stallLogPageData = null;

        stallLogAllPageData.Clear();
        stallLogAllPageData = null;
    }

    public void CleanStallLogData(bool all)
    {
        // Resets only one log mode, either the full logs or the page logs, with its page counts,
        // and leaves the other mode's cache in place.
        if (all)
        {
            foreach (var list in stallLogAllData.Values)
            {
                list.Clear();
            }

            stallLogAllData.Clear();
            stallLogAllPageData.Clear();
        }
        else
        {
            foreach (var list in stallLogData.Values)
            {
                list.Clear();
            }

            stallLogData.Clear();
            stallLogPageData.Clear();
        }
    }
}
