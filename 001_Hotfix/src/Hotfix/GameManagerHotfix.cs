/*
 * Root MonoBehaviour singleton of the hotfix game. In Awake it preloads maps, initialises the
 * feature managers in a fixed order, creates five processers, hooks disconnect and reachability
 * events, resets the data holders, and starts the UI group loader. Processers added through
 * RegisterProcesser get OnInit in Start and OnDestroy in OnDestroy. A disconnect leads to a
 * reconnect, a route switch, or CleanAction, which fades out, loads the login scene, destroys all
 * managers, and then initialises LoginManager again.
 */
using cfg;
using cfg.Item;
using Hotfix.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UniRx;
using Debug = UnityEngine.Debug;

public class GameManagerHotfix : MonoSingleton<GameManagerHotfix>
{
    /// <summary>
    /// Static, so its value is not tied to one instance. It is set when cleanup starts and cleared
    /// only in OnDestroy, and until then every Clean call returns at once.
    /// </summary>
    public static bool IsCleaning;

    public EntityProcesser entityProcesser { get; private set; }
    public MapProcesser mapProcesser { get; private set; }
    public BattleProcesser battleProcesser { get; private set; }
    public UIProcesser uiProcesser { get; private set; }
    public ChatProcesser chatProcesser { get; private set; }

    private IDisposable m_CheckRootPermission;

    private List<ProcesserBase> m_ProcesserList = new List<ProcesserBase>();

    private Stopwatch watch = new Stopwatch();

    private MEventHandle m_Mevent;

    private UIGroupLoader uiLoader;

    protected override void OnAwake()
    {
        base.OnAwake();
        MapManager.Preload();
        // Managers are initialised before the processers are constructed and before the data
        // holders are reset.
        InitManager();
        entityProcesser = new EntityProcesser(this);
        mapProcesser = new MapProcesser(this);
        battleProcesser = new BattleProcesser(this);
        uiProcesser = new UIProcesser(this);
        chatProcesser = new ChatProcesser(this);

        NetworkManager.Client.OnDisconnected += Client_OnDisconnected;
        NetworkManager.OnNetworkStatusChanged += NetworkManager_OnNetworkStatusChanged;

        PlayerDataHolder.ResetData();
        BattleDataHolder.ResetData();
        MissionDataHolder.ResetData();
        Hotfix.GroupManager.Init();   // 队伍跟随：在ResetData清空事件之后登记

        PlayerDataHolder.isSwitchRoute = false;

        // The subscription handle is kept so OnDestroy can remove it. Only the CLEAN login event
        // is acted on.
        m_Mevent = Manager<LoginManager>.Instance.OnEvent.Add(OnEvent);
        ScreenTransitionPanel panel = UIManager.GetUIPanel<ScreenTransitionPanel>();
        panel.Open();

        // 判断是否进行热更
        Manager<HotfixUpdateManager>.Instance.TryFullDownLoad();

        uiLoader = new UIGroupLoader();
        uiLoader.Start();
    }

    private void OnEvent(LOGIN_TYPE_EVENT type, object _obj)
    {
        if (type == LOGIN_TYPE_EVENT.CLEAN)
        {
            Clean();
        }
    }

    private void InitManager()
    {
        Manager<AnimationManager>.Instance.Init();
        Manager<WeatherSystem>.Instance.Init();
        Manager<ActivityManager>.Instance.Init();
        Manager<BountyOfferedManager>.Instance.Init();
        Manager<PVPActivityManager>.Instance.Init();
        Manager<ChatDBServiceManager>.Instance.Init();
        Manager<BattleManager>.Instance.Init();
        Manager<BattleWatchManager>.Instance.Init();
        Manager<ChatManager>.Instance.Init();
        Manager<CollectionManager>.Instance.Init();
        Manager<EntityManager>.Instance.Init();
        Manager<FamilyManager>.Instance.Init();
        Manager<ItemManager>.Instance.Init();
        Manager<LuckManager>.Instance.Init();
        Manager<MakeManager>.Instance.Init();
        Manager<MercenaryManager>.Instance.Init();
        Manager<MiniMapManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        Manager<NpcManager>.Instance.Init();
        Manager<PetManager>.Instance.Init();
        Manager<RechargeManager>.Instance.Init();
        Manager<RedDotManager>.Instance.Init();
        Manager<ShopManager>.Instance.Init();
        Manager<SkillManager>.Instance.Init();
        Manager<SkinManager>.Instance.Init();
        Manager<StallManager>.Instance.Init();
        Manager<TaskManager>.Instance.Init();
        Manager<TeamManager>.Instance.Init();
        Manager<TradeManager>.Instance.Init();
        Manager<LeaderboardManager>.Instance.Init();
        Manager<FilterManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<GmManager>.Instance.Init();
        Manager<MultiClientManager>.Instance.Init();
        Manager<BattleRelpayManager>.Instance.Init();
        Manager<InputManager>.Instance.Init();
    }

    void Start()
    {
        // Start runs after Awake, so every processer registered by then gets OnInit once. The
        // screen transition is then told to show.
        for (int i = 0; i < m_ProcesserList.Count; i++)
        {
            m_ProcesserList[i].OnInit();
        }
        EventCenter.Instance.ScreenTransiton.Dispatch(SCREEN_TYPE.SHOW);
    }

    public void RegisterProcesser(ProcesserBase processer)
    {
        // Duplicates are ignored, so each processer appears once in the init and destroy loops.
        if (!m_ProcesserList.Contains(processer))
        {
            m_ProcesserList.Add(processer);
        }
    }

    private void Client_OnDisconnected(CloseReason closeReason)
    {
        // When IsKickFlag is set, no reconnect or cleanup starts from here.
        if (Manager<NetManager>.Instance.IsKickFlag)
            return;

        // NORMAL does nothing. LOST, ERROR and REUSE try to reconnect, and OnReConnectCallback
        // cleans up if that fails. ROUTE_CHANGE switches route. Any other reason cleans up at
        // once.
        switch (closeReason)
        {
            case CloseReason.NORMAL:
                break;
            case CloseReason.LOST:
            case CloseReason.ERROR:
            case CloseReason.REUSE:
                Manager<NetManager>.Instance.ReConnect(OnReConnectCallback);
                break;
            case CloseReason.ROUTE_CHANGE:
                Manager<NetManager>.Instance.SwitchRoute();
                break;
            default:
                Clean();
                break;
        }
    }

    private void OnReConnectCallback(bool flg)
    {
        if (!flg)
        {
            Clean();
        }
    }

    private void Clean()
    {
        // Blocks a second cleanup while one is running, for example when a failed reconnect and a
        // LoginManager CLEAN event both arrive.
        if (IsCleaning)
            return;

        StartCoroutine(CleanAction());
    }

    IEnumerator CleanAction()
    {
        // The flag is set before the first yield, so a Clean call made during the fade is ignored.
        // Time scale is reset to 1.
        IsCleaning = true;
        Time.timeScale = 1f;
        UIManager.GetUIPanel<AutoPathFindingPanel>().Close();
        AudioManager.StopAll();
        ScreenTransitionPanel panel = UIManager.GetUIPanel<ScreenTransitionPanel>();

        UIGroupLoader.HideGroup("Battle");
        UIGroupLoader.HideGroup("Main");
        UIManager.SetLayerHide(EUILayer.Bottom, true);
        UIManager.SetLayerHide(EUILayer.Middle, true);
        // Waits for the transition to cover the screen before destroying the map cursor, the
        // dispatcher object and the battle roles.
        yield return panel.DoTransition<CenterScale>(TransitionDirection.In);
        if (MonoSingleton<MapManager>.instance != null)
        {
            MonoSingleton<MapManager>.instance.DestroyCursor();
        }
        var dispatch = FindObjectOfType<MainThreadDispatcher>();
        if (dispatch != null)
        {
            // DestroyImmediate removes the dispatcher's object now, before the login scene load
            // begins.
            DestroyImmediate(dispatch.gameObject);
        }
        BattleRoleContainer.Clear();

        watch.Restart();
        // The callback runs once the login scene has loaded. In order, it closes all panels, shows
        // the layers again, destroys and frees every manager, releases the manager lock, kills
        // pending timer invokes, and only then initialises LoginManager.
        SceneLoaderManager.LoadScene("assets/res/art/scenes/login.unity", true, true, null, (int handle) =>
        {
            watch.Stop();
            watch.Restart();
            UIManager.CloseAllPanel();
            UIManager.SetLayerHide(EUILayer.Bottom, false);
            UIManager.SetLayerHide(EUILayer.Middle, false);
            ManagerMaster.DestroyAllManager();
            ManagerMaster.FreeAllInstance();
            ManagerMaster.Lock = false;
            Timer.KillAllInvoke();
            watch.Stop();
            watch.Restart();
            Manager<LoginManager>.Instance.Init();
            watch.Stop();
        });
    }


    private void NetworkManager_OnNetworkStatusChanged(NetworkReachability networkStatus)
    {
        if (networkStatus == NetworkReachability.NotReachable)
        {
            Manager<NotifyManager>.Instance.Tip("网络连接中断", false);
        }
    }

    private void OnDestroy()
    {
        // Stops any running CleanAction before state is released. IsCleaning is reset so a later
        // instance can clean up again.
        StopAllCoroutines();

        m_Mevent.Destroy();
        m_Mevent = null;

        IsCleaning = false;

        m_CheckRootPermission?.Dispose();
        m_CheckRootPermission = null;

        // Processers are destroyed in registration order. The static NetworkManager events are
        // then unhooked, so they no longer point at this object.
        for (int count = m_ProcesserList.Count, i = 0; i < count; i++)
        {
            m_ProcesserList[i].OnDestroy();
        }
        m_ProcesserList.Clear();
        NetworkManager.Client.OnDisconnected -= Client_OnDisconnected;
        NetworkManager.OnNetworkStatusChanged -= NetworkManager_OnNetworkStatusChanged;
        uiLoader.OnDestroy();
        uiLoader = null;
        Hotfix.GroupManager.Destroy();
    }
}
