/*
 * Manages one shared game-server connection and a set of signed web-server requests. Connect
 * resolves the host, picks the gate port and hooks receiveMsg, which hands each incoming message
 * id to the one listener registered for it. While the player is logged in, update sends an echo
 * every keepAliveInterval seconds, and the echo reply sets server time. Reconnection is a small
 * state machine: ReConnect arms m_Timer, OnTimeCall calls onGameNetConnectFail for each attempt,
 * and OnConnectTimer or ClearReConnectFlag close the loop. Web calls all reuse the single
 * m_WebFrom dictionary, so each one must call GetWWWFrom, then add its data, then call SendWeb.
 */
using Elravex.Client;
using Google.Protobuf;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Text;
using UnityEngine.EventSystems;
using Hotfix.Core;

/// <summary>
/// Per-manager singleton; OnInit wires client events, the timer and the update hook, and OnDestroy
/// undoes them in reverse.
/// </summary>
public class NetManager : Manager<NetManager>
{
    /// <summary>
    /// Shared client from NetworkManager; handlers are attached in OnInit and detached in
    /// OnDestroy.
    /// </summary>
    private NetworkClient m_Client;
    /// <summary>
    /// Attempts since the last ReConnect; it is only used in the debug log.
    /// </summary>
    private int m_CurGameReConnectCount = 0;
    /// <summary>
    /// True while a reconnect is running; ReConnect ignores calls while it is set.
    /// </summary>
    private bool m_IsGameReConnecting = false;

    /// <summary>
    /// realtimeSinceStartup when the current reconnect window began; attempts stop once
    /// m_ReConnectTimeOut seconds have passed since it.
    /// </summary>
    private float m_GameDisConnectTime = 0;
    /// <summary>
    /// Phase read by OnTimeCall: 0 opens loading and starts an attempt, 1 retries without reopening
    /// it, and any other value only stops the timer.
    /// </summary>
    private int m_ReConnectType = 0;
    /// <summary>
    /// Because OnTimeCall stops this timer on every tick, each ReStart yields a single call.
    /// </summary>
    private Timer m_Timer;
    /// <summary>
    /// Id of the delayed OnConnectTimer invoke scheduled after a successful reconnect; 0 means none
    /// is pending.
    /// </summary>
    private int m_ConnectTimer = 0;
    private Action<bool> m_ReConnectCallback = null;
    /// <summary>
    /// Set by receiveMsg just before a listener runs, so ReadMsg can log which id it is parsing.
    /// </summary>
    public static LSSPROTO MsgType;

    public int ConnectType = 0;
    public bool IsKickFlag = false;
    private Coroutine m_Coroutine;
    /// <summary>
    /// Two sections, "context" and "data", serialized together as the web request body and reused
    /// by every web call.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> m_WebFrom;
    private Action<bool, string> m_WebCallback;
    /// <summary>
    /// Phone number, then code type, then a Unix-seconds timestamp.
    /// </summary>
    private Dictionary<string, Dictionary<MessageCode, long>> m_CodeTimes;

    private Dictionary<MessageCode, string> m_Tels;

    /// <summary>
    /// _WebRequest waits frame by frame while this is true.
    /// </summary>
    private bool m_PingFlag = false;
    private Coroutine m_WebCoroutine;
    private MEventHandle updateHandle;
    public bool IsClientLogin = false;
    /// <summary>
    /// Time.time at which the next echo is due.
    /// </summary>
    private float m_KeepAliveTimer;
    /// <summary>
    /// Method name kept for the reply log; it is only filled when message logging is on.
    /// </summary>
    private string m_Method = "";
    public int keepAliveInterval { get; set; } = 30;
    /// <summary>
    /// Fills the fixed context fields once; method, timestamp, randomCode and signature start empty
    /// and are refreshed by GetWWWFrom and SendWeb.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        m_Tels = new Dictionary<MessageCode, string>();
        m_CodeTimes = new Dictionary<string, Dictionary<MessageCode, long>>();

        m_Client = NetworkManager.Client;
        m_Client.OnConnected += OnConnected;
        m_Client.OnError += OnError;

        m_Timer = Timer.Create(OnTimeCall, 0.5f, -1);

        m_WebFrom = new Dictionary<string, Dictionary<string, string>>();
        m_WebFrom.Add("context", new Dictionary<string, string>());
        m_WebFrom.Add("data", new Dictionary<string, string>());
        m_WebFrom["context"].Add("method", "");
        m_WebFrom["context"].Add("deviceId", AppManager.GetMacAddress());
        m_WebFrom["context"].Add("device", AppManager.GetMacInfo());
        m_WebFrom["context"].Add("channel", SDKManager.CurChanelId.ToString());
        m_WebFrom["context"].Add("platform", SystemUtils.GetPlatform());
        m_WebFrom["context"].Add("appVersion", AppManager.AppVersion);
        m_WebFrom["context"].Add("resolution", string.Format("{0}*{1}", AppManager.ScreenWidth, AppManager.ScreenHeight));
        m_WebFrom["context"].Add("deviceInfo", GetSystemInfo());
        m_WebFrom["context"].Add("clientIP", AppManager.Ip);
        m_WebFrom["context"].Add("timestamp", "");
        m_WebFrom["context"].Add("randomCode", "");
        m_WebFrom["context"].Add("signature", "");

        // The handle is kept so OnDestroy can remove this exact callback.
        updateHandle = SingletonExt<EventCenter>.Instance.UpdateBeat.Add(update);
        Register(LSSPROTO.LSSPROTO_ECHO_FUNC, OnEchoCallback);
        // zoneid is added last, and ZoneId mirrors the same configured value.
        int zid = GetZoneId();
        m_WebFrom["context"].Add("zoneid", zid.ToString());
        ZoneId = zid;
    }

    /// <summary>
    /// Runs every frame but only acts while logged in and once the keep-alive time is reached.
    /// </summary>
    private void update()
    {
        if (IsClientLogin)
        {
            if (UnityEngine.Time.time >= m_KeepAliveTimer)
            {
                // The due time moves forward before the reconnect check, so during a reconnect the
                // echo is skipped for a whole interval instead of retried next frame.
                m_KeepAliveTimer = UnityEngine.Time.time + keepAliveInterval;
                if (m_Client.IsReConnectFlag)
                    return;
                Proto_CS_Echo sendMsg = new Proto_CS_Echo();
                sendMsg.Test = "hoge";
                // Battle time scale in hundredths, e.g. 1.5 becomes 150.
                sendMsg.Speed = (int)(Manager<BattleManager>.Instance.BattleTimeScale * 100);
                sendMsg.KUid = PlayerDataHolder.MainPlayerUid;
                m_Client.SendMessageData((short)LSSPROTO.LSSPROTO_ECHO_FUNC, sendMsg);
            }

        }

    }

    public int ZoneId;
    public int GetZoneId()
    {
        return GameSetting.Instance.ServerZone.ToInt();
    }
    /// <summary>
    /// Builds multi-line text with OS, CPU and core count, RAM and GPU memory, which is sent as the
    /// deviceInfo context field.
    /// </summary>
    public string GetSystemInfo()
    {
        string info = "设备信息:\n";
        info += "操作系统: " + UnityEngine.SystemInfo.operatingSystem + "\n";
        info += "处理器: " + UnityEngine.SystemInfo.processorType + " (" + UnityEngine.SystemInfo.processorCount + " 核心)\n";
        info += "系统内存: " + UnityEngine.SystemInfo.systemMemorySize + " MB\n";
        info += "显卡设备: " + UnityEngine.SystemInfo.graphicsDeviceName + " (" + UnityEngine.SystemInfo.graphicsMemorySize + " MB)\n";
        return info;
    }

    /// <summary>
    /// Echo reply handler; only the server time it carries is used.
    /// </summary>
    private void OnEchoCallback(byte[] data)
    {
        Proto_SC_Echo sc_Msg = new Proto_SC_Echo();
        MessageExtensions.MergeFrom(sc_Msg, data);
        TimeManager.SetServerTime(sc_Msg.Time);
    }

    protected override void OnDisConnect()
    {

    }

    /// <summary>
    /// Stops the pending connect invoke, coroutines and the timer before dropping the client, so
    /// none of them can call back into a torn-down manager.
    /// </summary>
    protected override void OnDestroy()
    {
        WebRequestManager.DisposeAll();
        if (m_ConnectTimer != 0)
        {
            Timer.KillInvoke(m_ConnectTimer);
            m_ConnectTimer = 0;
        }
        Unregister(LSSPROTO.LSSPROTO_ECHO_FUNC);
        m_CodeTimes = null;

        if (m_Coroutine != null)
        {
            GameManager.Launcher.StopCoroutine(m_Coroutine);
        }
        m_Coroutine = null;
        m_Timer.Destroy();
        m_Timer = null;

        if (m_Client != null)
        {
            m_Client.OnConnected -= OnConnected;
            m_Client.OnError -= OnError;
        }
        m_Client = null;
        // m_Client was cleared above, so the close goes through NetworkManager.Client directly.
        NetworkManager.Client.Close();

        foreach (var item in m_WebFrom)
        {
            item.Value.Clear();
        }
        m_WebFrom.Clear();
        m_WebFrom = null;
        m_WebCallback = null;
        if (m_WebCoroutine != null)
        {
            GameManager.Launcher.StopCoroutine(m_WebCoroutine);
        }
        m_WebCoroutine = null;

        mDicMsgSubscriber.Clear();
        SingletonExt<EventCenter>.Instance.UpdateBeat.Remove(updateHandle);
        updateHandle = null;
        IsClientLogin = false;
    }

    /// <summary>
    /// Set by SendWeb's isload; on a successful reply, OnWebCallback closes the loading view only
    /// when this is true.
    /// </summary>
    private bool m_IsCloseLoad = true;
    /// <summary>
    /// ReConnect detaches this handler, so errors during a reconnect neither raise OnDisconnect nor
    /// show a tip.
    /// </summary>
    private void OnError(string error)
    {
        SingletonExt<EventCenter>.Instance.OnDisconnect.Dispatch();
        Manager<NotifyManager>.Instance.Tip(error);
    }

    /// <summary>
    /// Every successful connection, including reconnects, sends a login with the stored account and
    /// asset version.
    /// </summary>
    private void OnConnected()
    {
        SingletonExt<EventCenter>.Instance.OnConnect.Dispatch();

        Manager<LoginManager>.Instance.SendLogin(PlayerDataHolder.accountId, PlayerDataHolder.accountPwd, GameManager.curAssetVersion.assetVersion);
    }

    /// <summary>
    /// Seconds, counted from m_GameDisConnectTime, after which onGameNetConnectFail gives up and
    /// asks the user.
    /// </summary>
    public static float m_ReConnectTimeOut = 5f;
    /// <summary>
    /// One reconnect step per timer tick. On timeout it stops and shows a retry/back box; otherwise
    /// it tries Connect and either finishes or re-arms the timer for another try.
    /// </summary>
    private void onGameNetConnectFail()
    {
        if (m_IsGameReConnecting)
        {
            if (Time.realtimeSinceStartup - m_GameDisConnectTime >= m_ReConnectTimeOut)
            {
                m_IsGameReConnecting = false;
                // Retry resets the window start, so the user gets a fresh m_ReConnectTimeOut
                // seconds. Phase 0 reopens loading and sets m_IsGameReConnecting again on the next
                // tick.
                Manager<NotifyManager>.Instance.ShowMessageBox("重连失败，请重新登录。", null, () =>
                {
                    m_GameDisConnectTime = Time.realtimeSinceStartup;
                    m_ReConnectType = 0;
                    m_Timer.ReStart();
                },
                 "重 试", "返 回", MessageBoxType.Confirm, () =>
                 {
                     m_ReConnectCallback?.Invoke(false);
                     Manager<LoginManager>.Instance.CloseLoading();
                 });
                Manager<LoginManager>.Instance.CloseLoading();
                return;
            }


            m_CurGameReConnectCount++;
            Log.Debug(string.Format("Game网络断线重连中，第 {0} 次偿试...", m_CurGameReConnectCount));

            // Type 1 with showLoading false, because the loading view is already open from
            // OnTimeCall.
            Connect((result) =>
            {
                if (result == NetOperationResult.Succeed)
                {
                    // Error handling comes back only after the link is restored.
                    m_Client.OnError += OnError;
                    BattleDataHolder.ReConnectFlag = true;

                    m_IsGameReConnecting = false;
                    m_ReConnectCallback?.Invoke(true);
                    if (m_ConnectTimer != 0)
                    {
                        Timer.KillInvoke(m_ConnectTimer);
                    }
                    // Arms OnConnectTimer; unless ClearReConnectFlag cancels it first, the
                    // reconnect is started over.
                    m_ConnectTimer = Timer.AddTimeInvoke(6, OnConnectTimer);
                }
                else
                {
                    // Failure goes back to phase 0, so the next tick reopens loading and tries
                    // again until the timeout is hit. For example, a disconnect at t=100 keeps
                    // trying until realtime reaches 105.
                    m_ReConnectType = 0;
                    m_Timer.ReStart();
                }
            }, 1, false);
        }
    }

    /// <summary>
    /// Reached when a reconnect succeeded but ClearReConnectFlag was not called within the delay.
    /// m_GameDisConnectTime is not reset here, so if more than m_ReConnectTimeOut seconds have
    /// passed since ReConnect, the next tick goes straight to the failure box.
    /// </summary>
    private void OnConnectTimer()
    {
        m_IsGameReConnecting = true;
        m_Client.OnError -= OnError;
        m_ConnectTimer = 0;
        m_ReConnectType = 0;
        m_Timer.ReStart();
    }

    private void OnTimeCall()
    {
        m_Timer.Stop();
        if (m_ReConnectType == 0)
        {
            m_ReConnectType = 1;

            m_IsGameReConnecting = true;
            Manager<LoginManager>.Instance.OpenLoading();
            onGameNetConnectFail();
        }
        else if (m_ReConnectType == 1)
        {
            onGameNetConnectFail();
        }
    }

    /// <summary>
    /// True while a reconnect is running.
    /// </summary>
    public bool GetReConnectStatus()
    {
        return m_IsGameReConnecting;
    }

    /// <summary>
    /// Entry point for reconnecting. Setting IsReConnectFlag blocks SendMessage (all but login) and
    /// the echo until ClearReConnectFlag runs; the callback later gets true on success or false
    /// when the user picks back.
    /// </summary>
    public void ReConnect(Action<bool> _callback)
    {
        if (!m_IsGameReConnecting)
        {
            m_CurGameReConnectCount = 0;
            m_Client.OnError -= OnError;
            m_Client.IsReConnectFlag = true;
            m_GameDisConnectTime = Time.realtimeSinceStartup;
            m_ReConnectType = 0;
            m_Timer.ReStart();
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.RECONNECT, null);
            m_ReConnectCallback = _callback;
            BattleDataHolder.IsReConnectFlag = true;
        }
    }

    private Dictionary<LSSPROTO, Action<byte[]>> mDicMsgSubscriber = new Dictionary<LSSPROTO, Action<byte[]>>();
    /// <summary>
    /// One listener per id; registering again replaces the earlier one.
    /// </summary>
    public void Register(LSSPROTO type, Action<byte[]> listener)
    {
        mDicMsgSubscriber[type] = listener;
    }

    public void Unregister(LSSPROTO type)
    {
        if (mDicMsgSubscriber.ContainsKey(type))
        {
            mDicMsgSubscriber.Remove(type);
        }
    }

    /// <summary>
    /// Set as the client's receive hook in each Connect; ids without a listener are dropped.
    /// </summary>
    private void receiveMsg(short msgId, byte[] msgData)
    {
        LSSPROTO msgType = (LSSPROTO)msgId;
        Action<byte[]> listener;
        if (mDicMsgSubscriber.TryGetValue(msgType, out listener))
        {
            MsgType = msgType;
            listener.Invoke(msgData);
        }
    }

    /// <summary>
    /// Merges into msg when one is given, so fields absent from the bytes keep their old values.
    /// The log names the last dispatched id in MsgType, not T.
    /// </summary>
    public static T ReadMsg<T>(byte[] protoBytes, T msg = null) where T : class, IMessage, new()
    {
        if (msg == null)
            msg = new T();
        MessageExtensions.MergeFrom(msg ,protoBytes);
        if (GameManager.IsMsgLog)
        {

            var strMsg = msg == null ? "" : "\n" + Log.JsonPrettyFormat(msg.ToString());
            Log.Debug(String.Format("<color=#fc00ff>MSG>>>>>>接收消息：{0}</color> 消息体=={1} {2}", MsgType.ToString(), strMsg, UnityEngine.Time.time));
        }

        return msg;
    }

    public bool IsReConnectFlag()
    {
        return m_Client.IsReConnectFlag;
    }
    /// <summary>
    /// While reconnecting, only login messages pass; all others are dropped, not queued.
    /// </summary>
    public void SendMessage(LSSPROTO msgType, IMessage msg)
    {
        if (m_Client.IsReConnectFlag && msgType != LSSPROTO.LSSPROTO_LOGIN_FUNC)
        {
            return;
        }
        if (GameManager.IsMsgLog)
        {
            var strMsg = msg == null ? "" : "\n" + Log.JsonPrettyFormat(msg.ToString());
            Log.Debug(String.Format("<color=#00FF18>MSG>>>>>>发送消息：{0}</color> 消息体=={1} {2}", msgType.ToString(), strMsg, UnityEngine.Time.time));
        }
        m_Client.SendMessageData((short)msgType, msg);
    }


        /// <summary>
        /// Restarts the route-switch coroutine, cancelling any earlier one still running.
        /// </summary>
        public void SwitchRoute()
    {
        if (m_Coroutine != null)
        {
            GameManager.Launcher.StopCoroutine(m_Coroutine);
        }
        m_Coroutine = GameManager.Launcher.StartCoroutine(WaitSwitchRouteReconnect());
    }
    /// <summary>
    /// States: 0 pending, 1 failed, 2 connected. It allows up to 3 attempts; e.g. fail, fail,
    /// succeed ends after the third. On success it waits for IsClientLogin, set outside this file;
    /// after 3 failures it closes loading and raises CLEAN.
    /// </summary>
    private IEnumerator WaitSwitchRouteReconnect()
    {
        if (NetworkManager.Client.isConnected) yield break;

        MapManager.LastMapID = -1;
        int reconnectCounter = 0;
        if (BattleDataHolder.IsInBattle)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.FORCE_EXIT, null);
        }

        // Connecting waits until any battle has fully exited.
        yield return new WaitUntil(() => { return !BattleDataHolder.IsInBattle; });
        int isconnectstatus = 0;
        while (isconnectstatus != 2 && reconnectCounter < 3)
        {
            reconnectCounter++;
            isconnectstatus = 0;
            Connect((result) =>
            {
                isconnectstatus = (result == NetOperationResult.Succeed) ? 2 : 1;
            }, 2);
            yield return new WaitUntil(() => { return isconnectstatus > 0; });
        }
        if (isconnectstatus == 2)
        {
            yield return new WaitUntil(() => { return IsClientLogin; });
        }
        else
        {
            Manager<LoginManager>.Instance.CloseLoading();
            Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.CLEAN, null);
        }
    }

    /// <summary>
    /// Accepts IPv4 and IPv6 literals through IPAddress.TryParse.
    /// </summary>
    private bool IsIPAddress(string input)
    {
        IPAddress ipAddress;
        if (IPAddress.TryParse(input, out ipAddress))
        {
            return true;//是IP地址
        }
        return false;//不是IP地址
    }
    /// <summary>
    /// Blocking DNS lookup that returns the first address listed, or null when there is none or the
    /// lookup throws.
    /// </summary>
    private string GetIPAddressFromDomain(string domain)
    {
        try
        {
            // 使用Dns类的GetHostAddresses方法进行IP地址解析
            IPAddress[] ipAddresses = Dns.GetHostAddresses(domain);
            if (ipAddresses.Length > 0)
            {
                // 返回第一个解析到的IP地址
                return ipAddresses[0].ToString();
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError("域名解析出错: " + ex.Message);
        }
        return null;
    }

    /// <summary>
    /// Ends the reconnect for the client and cancels the pending OnConnectTimer; it has to run
    /// within that delay after a successful reconnect.
    /// </summary>
    public void ClearReConnectFlag()
    {
        m_Client.IsReConnectFlag = false;
        if (m_ConnectTimer != 0)
        {
            Timer.KillInvoke(m_ConnectTimer);
        }
        m_ConnectTimer = 0;
    }

    /// <summary>
    /// The type is kept in ConnectType (this file passes 1 for reconnect and 2 for route switch).
    /// The group gate port, when positive, overrides the server port. Host-name resolution failure
    /// reports ParseHost and returns before connecting or opening loading.
    /// </summary>
    public void Connect(System.Action<NetOperationResult> callbacl = null, int type = 0, bool showLoading = true)
    {
        ConnectType = type;
        GameServerInfo info = PlayerDataHolder.currentServerInfo;
        GameServerGroupInfo groupInfo = PlayerDataHolder.currentServerGroupInfo;

        string ip = info.host;
        int port = info.port;

        if (groupInfo.GatePort > 0)
        {
            port = groupInfo.GatePort;
        }

        if (!IsIPAddress(ip))
        {
            ip = GetIPAddressFromDomain(ip);
            if (ip == null)
            {
                Manager<NotifyManager>.Instance.Tip("域名解析失败,请重新尝试");
                callbacl?.Invoke(NetOperationResult.ParseHost);
                return;
            }
        }

        // Authentication is reset before every new connection.
        EncryptionManager.IsAuth = false;
        // Pushes the first echo a full interval past connect time.
        m_KeepAliveTimer = UnityEngine.Time.time + keepAliveInterval;
        m_Client.receiveMsg = receiveMsg;
        m_Client.Connect(ip, port, result =>
        {
            // The caller's callback runs before sending starts on success.
            callbacl?.Invoke(result);
            if (result == NetOperationResult.Succeed)
                MonoSingleton<NetSend>.instance.StartSend();
            else
            {
                if (showLoading) Manager<LoginManager>.Instance.CloseLoading();
            }

        });
        if (showLoading) Manager<LoginManager>.Instance.OpenLoading(5);
    }

    /// <summary>
    /// Refreshes method, Unix-seconds timestamp and a 32-character random code, and clears data. It
    /// returns the shared dictionary, so calling it again before SendWeb wipes the earlier
    /// request's data.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> GetWWWFrom(string method)
    {
        m_WebFrom["context"]["method"] = method;
        m_WebFrom["context"]["timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        m_WebFrom["context"]["randomCode"] = SystemUtils.GenerateCheckCode(32);
        if (string.IsNullOrEmpty(m_WebFrom["context"]["clientIP"]))
        {
            m_WebFrom["context"]["clientIP"] = AppManager.Ip;
        }
        m_WebFrom["data"].Clear();
        return m_WebFrom;
    }

    /// <summary>
    /// Empty bytes or empty text show a tip and close loading without calling the stored callback.
    /// A transport failure calls it with false and "".
    /// </summary>
    private void OnWebCallback(bool flg, byte[] bytes)
    {
        if (GameManager.CanForcePrint)
            UnityEngine.Debug.Log(string.Format("Web connect result:{0}", flg));
        if (flg)
        {
            if (bytes == null || bytes.Length == 0)
            {
                Manager<NotifyManager>.Instance.Tip("请联系客服(空数据)");
                Manager<LoginManager>.Instance.CloseLoading();
                return;
            }
            string result = Encoding.UTF8.GetString(bytes);
            if (string.IsNullOrEmpty(result))
            {
                Manager<NotifyManager>.Instance.Tip("请联系客服(解析失败)");
                Manager<LoginManager>.Instance.CloseLoading();
                return;
            }
            if (GameManager.IsMsgLog)
                Log.Debug(string.Format("<color=#fc00ff>Web登陆>>>>>>接收消息：{0}</color> 消息体=={1} {2}", m_Method, Log.JsonPrettyFormat(result), UnityEngine.Time.time));
            m_WebCallback?.Invoke(flg, result);

            if (m_IsCloseLoad)
            {
                Manager<LoginManager>.Instance.CloseLoading();
            }
        }
        else
        {
            m_WebCallback?.Invoke(false, "");
            Manager<LoginManager>.Instance.CloseLoading();
        }
    }

    /// <summary>
    /// Keys go into a freshly cleared data section, so Add cannot hit duplicates here.
    /// </summary>
    public void SendCode(MessageCode type, string tel, string uid, System.Action<bool, string> completeCallBack = null)
    {
        var webFrom = GetWWWFrom("telCode");
        webFrom["data"].Add("type", GetCodeType(type));
        webFrom["data"].Add("phone", tel);
        webFrom["data"].Add("uid", uid);
        Manager<LoginManager>.Instance.OpenLoading(5, "服务器连接超时");
        SendWeb(completeCallBack);
    }

    public void SendDelRole(string code, string cdkey, string pass, System.Action<bool, string> completeCallBack)
    {
        var webFrom = GetWWWFrom("DelRole");
        webFrom["data"].Add("phone", PlayerDataHolder.account);
        webFrom["data"].Add("cdkey", cdkey);
        webFrom["data"].Add("pass", pass);
        webFrom["data"].Add("code", code);
        Manager<LoginManager>.Instance.OpenLoading(5, "服务器连接超时");
        SendWeb(completeCallBack);
    }

    public void SendResRole(string cdkey, string pass, System.Action<bool, string> completeCallBack)
    {
        var webFrom = GetWWWFrom("Restore");
        webFrom["data"].Add("cdkey", cdkey);
        webFrom["data"].Add("pass", pass);
        Manager<LoginManager>.Instance.OpenLoading(5, "服务器连接超时");
        SendWeb(completeCallBack);
    }

    /// <summary>
    /// Maps a code type to its request string; values not listed give "".
    /// </summary>
    private string GetCodeType(MessageCode rType)
    {
        string type = "";
        switch (rType)
        {
            case MessageCode.JSGH:
                type = "jsgh";
                break;
            case MessageCode.ZYGH:
                type = "zygh";
                break;
            case MessageCode.EJMJ:
                type = "ejmj";
                break;
            case MessageCode.SCRW:
                type = "scrw";
                break;
            case MessageCode.FKYZ:
                type = "fkyz";
                break;
            case MessageCode.YZDL:
                type = "messageCodeLogin";
                break;
            case MessageCode.XGMM:
                type = "changePasswd";
                break;
            case MessageCode.CJZH:
                type = "createAccount";
                break;
        }
        return type;
    }

    public void LoginGetToken(string type, string phone, string pass, System.Action<bool, string> completeCallBack)
    {
        var webFrom = NetManager.Instance.GetWWWFrom(type);
        webFrom["data"].Add("cdkey", phone);
        webFrom["data"].Add("pass", pass);
        Manager<LoginManager>.Instance.OpenLoading(5, "服务器连接超时");
        SendWeb(completeCallBack);
    }



    /// <summary>
    /// Checks length before decoding, e.g. "abc" fails on length and "QUJD" decodes.
    /// </summary>
    private bool IsBase64String(string base64)
    {
        if (string.IsNullOrEmpty(base64))
        {
            return false;
        }

        // Base64 字符串的长度必须是 4 的倍数
        if (base64.Length % 4 != 0)
        {
            return false;
        }

        try
        {
            // 尝试将字符串解码为字节数组
            Convert.FromBase64String(base64);
            return true;
        }
        catch (FormatException)
        {
            // 解码失败，不是合法的 Base64 字符串
            return false;
        }
    }
    /// <summary>
    /// A valid Base64 string on the system clipboard overrides the inviteCdkey argument.
    /// </summary>
    public void RegisterAccount(string cdkey, string pass, string phone, string qq, string code, string inviteCdkey,
       System.Action<bool, string> completeCallBack)
    {
        string  channelId = SDKManager.SubChannelFlag;
        var webFrom = GetWWWFrom("reg");
        webFrom["data"].Add("cdkey", cdkey);
        webFrom["data"].Add("pass", pass);
        webFrom["data"].Add("phone", phone);
        webFrom["data"].Add("QQ", qq);
        webFrom["data"].Add("code", code);
        webFrom["data"].Add("inviteCdkey", inviteCdkey);
        webFrom["data"].Add("channel_id", channelId.ToString());

        // 从剪贴板粘贴，检测是否是base64字符串
        string copyStr = GUIUtility.systemCopyBuffer;
        if (IsBase64String(copyStr))
        {
            webFrom["data"]["inviteCdkey"] = copyStr;
        }
        Manager<LoginManager>.Instance.OpenLoading(5, "服务器连接超时");
        SendWeb(completeCallBack);
    }


    public void ChangePassword(string cdkey, string pass, string phone, string code, System.Action<bool, string> completeCallBack)
    {
        var webFrom = NetManager.Instance.GetWWWFrom("changepass");
        webFrom["data"].Add("cdkey", cdkey);
        webFrom["data"].Add("pass", pass);
        webFrom["data"].Add("phone", phone);
        webFrom["data"].Add("code", code);
        Manager<LoginManager>.Instance.OpenLoading(5, "服务器连接超时");
        NetManager.Instance.SendWeb(completeCallBack);
    }

    /// <summary>
    /// Web发送
    /// </summary>
    public void SendWeb(System.Action<bool, string> completeCallBack = null, bool isload = true)
    {
        m_IsCloseLoad = isload;
        m_WebCallback = completeCallBack;

        var p = "";
        // With no data, p stays "" and the signature covers only randomCode, timestamp and key.
        if (m_WebFrom["data"].Count > 0)
        {
            p = JsonConvert.SerializeObject(m_WebFrom["data"]);
        }
        var key = "YOUR_SIGNING_KEY";
        var str = p + m_WebFrom["context"]["randomCode"] + m_WebFrom["context"]["timestamp"] + key;
        // MD5 of data JSON + randomCode + timestamp + key; it is stored before serialization, so
        // the signature goes out inside context.
        m_WebFrom["context"]["signature"] = ConvertUtils.Md5(str);

        var dataFrom = JsonConvert.SerializeObject(m_WebFrom);
        if (GameManager.IsMsgLog)
        {
            m_Method = m_WebFrom["context"]["method"];
            var logFrom = dataFrom;
            // Logs a copy with pass masked; the request body itself is unchanged.
            if (m_WebFrom["data"].ContainsKey("pass"))
            {
                var maskedData = new Dictionary<string, string>(m_WebFrom["data"]);
                maskedData["pass"] = "***";
                logFrom = JsonConvert.SerializeObject(new Dictionary<string, object> { { "context", m_WebFrom["context"] }, { "data", maskedData } });
            }
            Log.Debug(string.Format("<color=#00FF18>Web登陆>>>>>>发送消息：{0}</color> 消息体=={1} {2}", m_Method, Log.JsonPrettyFormat(logFrom), UnityEngine.Time.time));
        }
        if (m_WebCoroutine != null)
        {
            GameManager.Launcher.StopCoroutine(m_WebCoroutine);
        }
        if (GameManager.CanForcePrint)
            UnityEngine.Debug.Log("Connect web server:" + GameSetting.Instance.ServerUrl);
        m_WebCoroutine = GameManager.Launcher.StartCoroutine(_WebRequest(GameSetting.Instance.ServerUrl, null, GlobalDefine.UTF8.GetBytes(dataFrom), OnWebCallback));
    }

    /// <summary>
    /// Only url, upData and the completion callback are forwarded to the request.
    /// </summary>
    private IEnumerator _WebRequest(string url, WWWForm wwwParam = null, byte[] upData = null, Action<bool, byte[]> completeCallBack = null, Action<ulong, float> progressCallBack = null)
    {
        while (m_PingFlag)
        {
            yield return null;
        }

        yield return FileUtil.WebRequestBytesEx(url, null, upData, completeCallBack);
        m_WebCoroutine = null;
    }

    #region 验证码计数

    /// <summary>
    /// The first query for a phone and type stores the current Unix time and returns it; later
    /// queries return the stored value.
    /// </summary>
    public long GetTelCodeTime(string tel, MessageCode type)
    {
        if (!m_CodeTimes.ContainsKey(tel))
        {
            Dictionary<MessageCode, long> time = new Dictionary<MessageCode, long>();
            var t = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            time.Add(type, t);
            m_CodeTimes.Add(tel, time);
        }
        if (!m_CodeTimes[tel].ContainsKey(type))
        {
            var t = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            m_CodeTimes[tel].Add(type, t);
        }
        return m_CodeTimes[tel][type];
    }

    /// <summary>
    /// Creates the phone entry or overwrites the type's time.
    /// </summary>
    public void SetTelCodeTime(string tel, MessageCode type, long time)
    {
        if (!m_CodeTimes.ContainsKey(tel))
        {
            Dictionary<MessageCode, long> info = new Dictionary<MessageCode, long>();
            info.Add(type, time);
            m_CodeTimes.Add(tel, info);
            return;
        }
        m_CodeTimes[tel][type] = time;
    }

    #endregion


    #region 验证码

    /// <summary>
    /// Unknown types are stored and returned as "".
    /// </summary>
    public string GetTel(MessageCode type)
    {
        if (!m_Tels.ContainsKey(type))
        {
            m_Tels.Add(type, "");
        }
        return m_Tels[type];
    }

    public void SetTel(MessageCode type, string tel)
    {
        if (!m_Tels.ContainsKey(type))
        {
            m_Tels.Add(type, "");
        }
        m_Tels[type] = tel;
    }
    #endregion

    /// <summary>
    /// Asks the web server for the current group's gate port; isload false leaves the loading view
    /// as it is on success.
    /// </summary>
    public void RefreshGatePort()
    {
        var webFrom = GetWWWFrom("GatePort");
        GameServerGroupInfo info = PlayerDataHolder.currentServerGroupInfo;
        webFrom["data"].Add("id", info.GroupId.ToString());
        SendWeb(OnGatePortCallback, false);
    }

    /// <summary>
    /// Parse errors are ignored, and only a positive port is stored, for the next Connect to use.
    /// </summary>
    private void OnGatePortCallback(bool flg, string json)
    {
        if (flg)
        {
            var data = new GatePort();
            try
            {
                data = JsonConvert.DeserializeObject<GatePort>(json);
            }
            catch
            {
                return;
            }

            if (data.gate_port > 0)
            {
                PlayerDataHolder.currentServerGroupInfo.GatePort = data.gate_port;
            }
        }
    }

    /// <summary>
    /// Field name matches the JSON key in the reply.
    /// </summary>
    public class GatePort
    {
        public int gate_port;
    }
}

/// <summary>
/// Content, button labels and callbacks for one message box.
/// </summary>
public class MessageBoxData
{
    public string title;
    public string msg;
    public string submitname;
    public string cancelname;
    public Action _callback;
    public Action _cancelcallback;
    public MessageBoxType type;
}

/// <summary>
/// Content, button labels, code type and uid for a verification dialog; the callback receives a
/// string.
/// </summary>
public class VerificationMessageData
{

    public string msgContent;
    public string winTitle;
    public string txtBtnSubmit;
    public string txtBtnCancel;
    public Action<string> _callback;
    public MessageCode type;
    public string m_Uid;
}
