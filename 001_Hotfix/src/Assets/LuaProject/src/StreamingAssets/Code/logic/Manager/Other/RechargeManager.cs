/*
 * Runs the recharge flow over the single protocol ID LSSPROTO_PAY_LUA. The Send methods build a
 * Proto_CS_PayLua tagged with a Type string, and OnRechargeCallBack branches on the Type of the
 * server's reply. A "获取配置" or "自定配置" reply opens RechargeTipPanel with the platforms the server
 * allows. A "创建订单" reply forwards the order number to a web endpoint, and OnRechargeWebCallback
 * turns that JSON answer into a QR code in the panel or an opened URL. A loading overlay opened
 * when the order is forwarded is closed by the web callback or by a "充值成功" reply, and two lazily
 * built lists filter the recharge config table by tag and type.
 */
using System;
using System.Collections.Generic;
using cfg;
using Hotfix.Core;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// 充值Manager
/// </summary>
public class RechargeManager : Manager<RechargeManager>
{

    /// <summary>
    /// Created in OnInit and destroyed and nulled in OnDestroy, so subscribers can only attach
    /// between those two calls.
    /// </summary>
    public MEvent<object> OnEvent;

    /// <summary>
    /// Backing cache for CommonList: null until the first read, and reset to null by OnDestroy.
    /// </summary>
    private List<cfg.Other.RechargeConfig> commonList;

    /// <summary>
    /// Set by both SendS2CGetPlats methods before their request goes out. The "自定配置" reply writes
    /// MoneyNum into it, so a send must come before that reply or this field is still null.
    /// </summary>
    public RechargeTip RechargeTipData;


    /// <summary>
    /// 游戏管理类初始化
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<object>.Create();
        // Ties replies on this ID to OnRechargeCallBack. OnDestroy unregisters the same ID.
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PAY_LUA, OnRechargeCallBack);
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;

        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PAY_LUA);

        if (commonList != null)
        {
            // Clear empties the same instance that CommonList handed out, so any caller still
            // holding that list sees it empty.
            commonList.Clear();
            commonList = null;
        }
    }

    protected override void OnDisConnect()
    {
    }

    #region 属性

    public List<cfg.Other.RechargeConfig> CommonList
    {
        get
        {
            // Built once on first access, so later changes to the config table are not picked up
            // until OnDestroy resets the cache.
            if (commonList == null)
            {
                commonList = new List<cfg.Other.RechargeConfig>();
                List<cfg.Other.RechargeConfig> list = ConfigManager.Instance.GetTbRechargeConfig().DataList;

                for (int i = 0; i < list.Count; i++)
                {
                    // Keeps rows tagged "common" with Type 0, in table order. MigicCoreCommonList
                    // takes the Type 1 rows with the same tag, so the two lists never share a row.
                    if (list[i].Tag == "common" && list[i].Type == 0)
                    {
                        commonList.Add(list[i]);
                    }
                }
            }
            return commonList;
        }
    }
    
    /// <summary>
    /// 魔晶信息
    /// </summary>
    private List<cfg.Other.RechargeConfig> m_migicCoreCommonList;
    
    /// <summary>
    /// 魔晶交易信息
    /// </summary>
    public List<cfg.Other.RechargeConfig> MigicCoreCommonList
    {
        get
        {
            // Same lazy build as CommonList: once built, this list is reused for the manager's
            // lifetime.
            if (m_migicCoreCommonList == null)
            {
                m_migicCoreCommonList = new List<cfg.Other.RechargeConfig>();
                var list = ConfigManager.Instance.GetTbRechargeConfig().DataList;

                for (var i = 0; i < list.Count; i++)
                {
                    if (list[i].Tag == "common" && list[i].Type == 1)
                    {
                        m_migicCoreCommonList.Add(list[i]);
                    }
                }
            }
            return m_migicCoreCommonList;
        }
    }

    #endregion 属性


    #region 消息处理

    /// <summary>
    /// 充值消息回调
    /// </summary>
    /// <param name="rData"></param>
    private void OnRechargeCallBack(byte[] rData)
    {
        // The server answers every Send method on this one ID, so the Type string selects the
        // branch. A Type that matches no case does nothing.
        var req = NetManager.ReadMsg<Proto_SC_PayLua>(rData);
        string type = req.Type;
        switch (type)
        {
            case "创建订单":
                // Puts the server-issued order number into the data section of the
                // "createPayOrder" web form before SendWeb posts it. The JSON reply arrives in
                // OnRechargeWebCallback.
                Manager<NetManager>.Instance.GetWWWFrom("createPayOrder")["data"].Add("orderNo", req.Orderid);
                Manager<NetManager>.Instance.SendWeb(this.OnRechargeWebCallback, true);
                // Opens a loading overlay with a 5-second timeout. OnRechargeWebCallback closes it
                // on every reply, whether flg is true or false.
                Manager<LoginManager>.Instance.OpenLoading(5.0f, "服务器连接超时");
                break;
            case "充值成功":
                Manager<LoginManager>.Instance.CloseLoading();
                break;
            case "获取配置":
                RechargeTipPanel panel = UIManager.GetUIPanel<RechargeTipPanel>();
                // An already open panel is left as it is, so a repeated reply neither reopens it
                // nor replaces its platform map.
                if (panel.eUIState == EUIState.Open)
                    return;
                // The new Dictionary copies CanPlats, so the panel keeps its own map, separate
                // from the message object.
                panel.Open(req.Id, new Dictionary<string, string>(req.CanPlats));

                break;
            case "自定配置":
                // The server's minimum is stored before the open check, so it is written even when
                // the panel is already open and the method returns early.
                RechargeTipData.MoneyNum=req.Min;
                RechargeTipPanel panel2 = UIManager.GetUIPanel<RechargeTipPanel>();
                if (panel2.eUIState == EUIState.Open)
                    return;
                panel2.Open(req.Id, new Dictionary<string, string>(req.CanPlats));

                break;
        }
    }
    
    // 将字符串转换为Base64编码的字符串
    public static string EncodeToBase64(string plainText)
    {
        // Takes the UTF-8 bytes and encodes them as standard Base64; for example "abc" becomes
        // "YWJj". A null argument throws from GetBytes.
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        return Convert.ToBase64String(bytes);
    }

    private void OnRechargeWebCallback(bool flg, string json)
    {
        // When flg is false, all parsing is skipped and only the overlay is closed at the end.
        if (flg)
        {
            RechargeTipPanel panel = UIManager.GetUIPanel<RechargeTipPanel>();

            // The reply must be a flat JSON object. The lookups use the indexer, so a missing
            // "state" throws KeyNotFoundException, as does a missing "type", "urltype", "url" or
            // "trade_no" when state is "1".
            Dictionary<string, string> map = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (map["state"].Equals("0"))//提示失败
            {
                Manager<NotifyManager>.Instance.Tip(map["msg"], false);
            }
            else if (map["state"].Equals("1"))//提示成功
            {
                var orderNo = map["trade_no"];
                // The ALI_* and WECHAT_* branches differ only in their hint text. A "qrcode"
                // urltype shows the URL as a code in the panel along with the trade number. Any
                // other urltype opens the URL outside the game and closes the panel if it is open.
                if (map["type"] == "ALI_SCAN_PAY" || map["type"] == "ALI_H5_PAY")
                {
                    if (map["urltype"] == "qrcode")
                    {
                        panel.ShowPayCode(map["url"], orderNo, "手机截图，用支付宝扫一扫即可完成支付");
                    }
                    else
                    {
                        PlatformBridge.OpenURL(map["url"]);
                        if (panel.eUIState == EUIState.Open)
                        {
                            panel.Close();
                        }
                    }
                }
                else if (map["type"] == "WECHAT_SCAN_PAY" || map["type"] == "WECHAT_H5_PAY")
                {
                    if (map["urltype"] == "qrcode")
                    {
                        panel.ShowPayCode(map["url"], orderNo, "手机截图，用微信扫一扫即可完成支付");
                    }
                    else
                    {
                        PlatformBridge.OpenURL(map["url"]);
                        if (panel.eUIState == EUIState.Open)
                        {
                            panel.Close();
                        }
                    }
                }
            }
        }
        // Runs on the success, failure and flg-false paths, closing the overlay opened when the
        // order was forwarded.
        Manager<LoginManager>.Instance.CloseLoading();
    }


    #endregion 消息处理

    #region 发送消息

    /// <summary>
    /// 发送充值请求消息
    /// </summary>
    /// <param name="plat">平台</param>
    /// <param name="selectID">选择的id</param>
    public void SendC2SRecharge(string m_Uid, string plat, int selectID)
    {
        // Requests an order for a fixed config entry chosen by Id, with Mac fixed to "pc". The
        // answer comes back through OnRechargeCallBack.
        Proto_CS_PayLua proto = new Proto_CS_PayLua();
        proto.Type = "创建订单";
        proto.Mac = "pc";
        proto.Plat = plat;
        proto.Id = selectID;
        proto.KUid = m_Uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PAY_LUA, proto);
    }
    
    /// <summary>
    /// 发送充值请求消息
    /// </summary>
    /// <param name="plat">平台</param>
    /// <param name="rmb">金额</param>
    public void SendC2SRechargeMagicCore(string m_Uid, string plat, int rmb)
    {
        // Custom-amount request: it carries Rmb instead of Id and uses Type "自定订单".
        Proto_CS_PayLua proto = new Proto_CS_PayLua();
        proto.Type = "自定订单";
        proto.Mac = "pc";
        proto.Plat = plat;
        proto.Rmb = rmb;
        proto.KUid = m_Uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PAY_LUA, proto);
    }

    /// <summary>
    /// 发送充值点击消息，请求选择菜单
    /// </summary>
    public void SendS2CGetPlats(string m_Uid, RechargeTip data)
    {
        // Stored before sending, so the selection is already set when the reply is handled.
        RechargeTipData = data;
        Proto_CS_PayLua proto = new Proto_CS_PayLua();
        proto.Type = "获取配置";
        proto.Id = data.ID;
        proto.KUid = m_Uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PAY_LUA, proto);
    }

    /// <summary>
    /// 发送自定义魔晶充值请求
    /// </summary>
    public void SendS2CGetPlatsMagicCore(string m_Uid, RechargeTip data)
    {
        RechargeTipData = data;
        Proto_CS_PayLua proto = new Proto_CS_PayLua();
        // Unlike SendS2CGetPlats, no Id is sent. The reply's Id and Min both come from the server.
        proto.Type = "自定配置";
        proto.KUid = m_Uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PAY_LUA, proto);
    }

    #endregion 发送消息



}
