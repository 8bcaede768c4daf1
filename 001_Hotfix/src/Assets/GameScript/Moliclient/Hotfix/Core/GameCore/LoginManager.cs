/*
 * Drives login from the login screen to entering the game. OnInit restores the saved server group
 * and line, initializes the managers the flow uses, registers handlers for the three login
 * protocols and opens the login panels. After a successful login reply, CreateRoleCallback runs if
 * CreateNewFlag is set; otherwise character login is sent. A successful create-character reply
 * also sends character login. A successful character login creates the in-game manager if none
 * exists and switches the game type to GAME. Each failure shows the server's message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// 登录流程：登录界面、本地账号、加载遮罩、公告，以及连上游戏服务器后的登录、创建角色、进入游戏
/// </summary>
public class LoginManager : Manager<LoginManager>
{
    /// <summary>
    /// Once the loading panel is open, OpenLoading and CloseLoading send LOADING and CLOSE_LOADING
    /// through this channel instead of calling the panel.
    /// </summary>
    public MEvent<LOGIN_TYPE_EVENT, object> OnEvent = MEvent<LOGIN_TYPE_EVENT, object>.Create();

    /// <summary>QQ群、客服、攻略地址（网页获取）</summary>
    public Dictionary<string, string> QQUrlDic;

    /// <summary>选中的服务器组与线路</summary>
    public int GroupIndex = -1;
    public int ServerIndex = -1;

    /// <summary>创建角色：连上服务器并登录后发送创建</summary>
    public Action CreateRoleCallback;
    /// <summary>本次连接是为创建角色（非重连）</summary>
    public bool CreateNewFlag;

    /// <summary>可选的角色头像</summary>
    public int[] CharacterHeads = { 1, 2, 3, 4, 5, 6, 7, 8 };

    /// <summary>登录计时</summary>
    public Stopwatch stopwatch = new Stopwatch();

    /// <summary>连接包里要求服务器处理的协议id</summary>
    public List<int> ProtoIds = new List<int>
    {
        (int)LSSPROTO.LSSPROTO_LOGIN_FUNC,
        (int)LSSPROTO.LSSPROTO_CREATECHAR_FUNC,
        (int)LSSPROTO.LSSPROTO_CHARLOGIN_FUNC,
    };

    /// <summary>
    /// Whether LoadingPanel has been opened in this login session; OnInit resets it.
    /// </summary>
    private bool m_LoadingOpened;

    protected override void OnInit()
    {
        base.OnInit();
        // Restarted on every init and stopped on a successful character login, so it times the
        // span from entering login to entering the game.
        stopwatch.Restart();
        PlayerDataHolder.GameType = GAME_TYPE.LOGIN;
        // Stored as strings; a missing or unparsable value gives -1, the same value the fields
        // start with.
        GroupIndex = int.TryParse(PlayerPrefs.GetString("GroupIndex", "-1"), out var group) ? group : -1;
        ServerIndex = int.TryParse(PlayerPrefs.GetString("ServerIndex", "-1"), out var server) ? server : -1;

        Manager<NetManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        // 登出清理(CleanAction)销毁全部管理器后再登录：快捷键、热更新(进入游戏时由它续下载)、资源管理器同HotfixEntry启动时一样初始化
        Manager<HotKeyCallBack>.Instance.Init();
        Manager<HotfixUpdateManager>.Instance.Init();
        Manager<ResourceManagerHotfix>.Instance.Init();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_LOGIN_FUNC, OnLoginCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CREATECHAR_FUNC, OnCreateCharCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CHARLOGIN_FUNC, OnCharLoginCallback);

        m_LoadingOpened = false;
        UIManager.GetUIPanel<RouteSelectPanel>().Open();
        // RouteSelectPanel is opened and hidden right away, so it is set up without showing before
        // LoginPanel opens.
        UIManager.GetUIPanel<RouteSelectPanel>().SetHide(true);
        UIManager.GetUIPanel<LoginPanel>().Open();
    }

    protected override void OnDestroy()
    {
        // Clears the create-role state so a later session does not run a leftover callback or
        // treat its login as a creation.
        CreateRoleCallback = null;
        CreateNewFlag = false;
    }

    #region 加载遮罩

    public void OpenLoading(float delay = -1, string message = "", Action callback = null)
    {
        // The first call opens the panel with these arguments. Later calls pass them on as a
        // LOADING event instead of opening again.
        if (!m_LoadingOpened)
        {
            m_LoadingOpened = true;
            UIManager.GetUIPanel<LoadingPanel>().Open(delay, message, callback);
            return;
        }
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOADING, new LoadIngData { delay = delay, message = message, _callback = callback });
    }

    public void CloseLoading()
    {
        // Only dispatches an event. m_LoadingOpened stays true, so later OpenLoading calls keep
        // going through the event.
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.CLOSE_LOADING, null);
    }

    #endregion

    #region 本地账号

    public int FindAccount(string phone)
    {
        if (PlayerDataHolder.Accounts == null)
            return -1;
        // Returns -1 both when no list exists and when the phone is not in it.
        return PlayerDataHolder.Accounts.FindIndex(a => a.phone == phone);
    }

    /// <summary>记录账号（最近登录的排在最前）</summary>
    public void UpAccount(string phone, string pass)
    {
        // Move-to-front: any entry for this phone is removed, and a new one with the current Unix
        // time goes in at index 0. This call never leaves two entries for the same phone.
        PlayerDataHolder.Accounts ??= new List<AccountData>();
        int idx = FindAccount(phone);
        if (idx != -1)
            PlayerDataHolder.Accounts.RemoveAt(idx);
        PlayerDataHolder.Accounts.Insert(0, new AccountData
        {
            phone = phone,
            passwd = pass,
            time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
        });
    }

    /// <summary>手机号：1开头的11位数字，第二位3-9</summary>
    public bool ValidateMobileNumber(string phone)
    {
        // "13812345678" passes. "12812345678" fails on the second digit, and a 10-digit number
        // fails on length.
        return !string.IsNullOrEmpty(phone) && Regex.IsMatch(phone, @"^1[3-9]\d{9}$");
    }

    #endregion

    #region 公告

    public void OpenNoticePanel()
    {
        Manager<NetManager>.Instance.GetWWWFrom("notice");
        // Opens the loading mask with a value of 5 and a timeout message before the web request is
        // sent.
        OpenLoading(5, "服务器连接超时,请重试");
        Manager<NetManager>.Instance.SendWeb((flg, json) =>
        {
            // A failed request, or a reply whose state is not 1, opens no panel.
            if (!flg)
                return;
            NoticeList list = Newtonsoft.Json.JsonConvert.DeserializeObject<NoticeList>(json);
            if (list != null && list.state == 1)
                UIManager.GetUIPanel<NoticePanel>().Open(list);
        });
    }

    /// <summary>今天未勾选“不再显示”时自动打开公告</summary>
    public void AutoShowNotice()
    {
        // Skips only when "DontShowToday" is "true" and the saved ShowNoticeTime equals today's
        // date string. A flag saved on an earlier day still lets the notice show.
        if (PlayerPrefs.GetString("DontShowToday", "false") == "true"
            && PlayerPrefs.GetString("ShowNoticeTime", "") == DateTime.Today.ToString())
            return;
        OpenNoticePanel();
    }

    #endregion

    #region 游戏服务器

    public void SendLogin(string cdkey, string pass, int version)
    {
        // A null account or password is sent as an empty string.
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LOGIN_FUNC, new Proto_CS_Login
        {
            Cdkey = cdkey ?? "",
            Passwd = pass ?? "",
            Version = version,
        });
    }

    private void OnLoginCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Login>(data);
        // A non-zero Result means failure. CreateNewFlag is cleared so the next attempt counts as
        // a normal login, and the connection is closed.
        if (msg.Result != 0)
        {
            CloseLoading();
            CreateNewFlag = false;
            Manager<NotifyManager>.Instance.Tip(msg.Msg);
            NetworkManager.Client.Close();
            return;
        }
        // Reached only on success; the reconnect flag is cleared before branching.
        Manager<NetManager>.Instance.ClearReConnectFlag();
        if (CreateNewFlag)
        {
            CreateNewFlag = false;
            CreateRoleCallback?.Invoke();
            return;
        }
        SendCharLogin();
    }

    public void SendCreateSuccess(string name, uint face, uint vital, uint str, uint tgh, uint quick, uint magic,
        uint earth, uint water, uint fire, uint wind)
    {
        var msg = new Proto_CS_CreateChar { Name = name, Face = face };
        // Array order follows the parameter order: points as vital, str, tgh, quick, magic;
        // elements as earth, water, fire, wind.
        msg.Points.Add(new[] { vital, str, tgh, quick, magic });
        msg.Elements.Add(new[] { earth, water, fire, wind });
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CREATECHAR_FUNC, msg);
    }

    private void OnCreateCharCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_CreateChar>(data);
        // On failure the mask closes and the message is shown, but the connection is not closed
        // here, unlike a login failure.
        if (msg.Result != 0)
        {
            CloseLoading();
            Manager<NotifyManager>.Instance.Tip(msg.Msg);
            return;
        }
        // On success, ENRER_GAME_SUCCESS is dispatched and then character login is sent for the
        // new role.
        SingletonExt<EventCenter>.Instance.EnrerGame.Dispatch(ENRER_GAME_TYPE.ENRER_GAME_SUCCESS);
        SendCharLogin();
    }

    private void SendCharLogin()
    {
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CHARLOGIN_FUNC, new Proto_CS_CharLogin { Cdkey = PlayerDataHolder.accountId ?? "" });
    }

    private void OnCharLoginCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_CharLogin>(data);
        // The mask closes on both outcomes.
        CloseLoading();
        if (msg.Result != 0)
        {
            Manager<NotifyManager>.Instance.Tip(msg.Msg);
            NetworkManager.Client.Close();
            return;
        }
        // 进入游戏：创建游戏管理器（初始化游戏内管理器、清空上一角色的数据、打开主界面组），再记下角色；
        // 它在当前场景里，登出时CleanAction载入登录场景将它销毁。重连后的角色登录沿用已有的
        if (UnityEngine.Object.FindObjectOfType<GameManagerHotfix>() == null)
        {
            new GameObject(nameof(GameManagerHotfix)).AddComponent<GameManagerHotfix>();
        }
        PlayerDataHolder.MainPlayerUid = msg.KUid;
        PlayerDataHolder.GameType = GAME_TYPE.GAME;
        Manager<NetManager>.Instance.IsClientLogin = true;
        // Stopping here ends the timing begun in OnInit.
        stopwatch.Stop();
        // ENTER is dispatched last, after the uid, game type and login flag are set, so listeners
        // see the finished state.
        SingletonExt<EventCenter>.Instance.EnrerGame.Dispatch(ENRER_GAME_TYPE.ENTER);
    }

    public void SendLogout()
    {
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CHARLOGOUT_FUNC, new Proto_CS_CharLogout { KUid = PlayerDataHolder.MainPlayerUid ?? "" });
        // 登出不重连：发出后客户端自己关闭连接（同未连接时设置界面的登出），游戏管理器清理后回到登录
        NetworkManager.Client.Flush();
        // Flush comes before Close so the queued logout message goes out before the connection
        // shuts.
        NetworkManager.Client.Close(CloseReason.ClientPassiveCloseSocket);
    }

    #endregion
}
