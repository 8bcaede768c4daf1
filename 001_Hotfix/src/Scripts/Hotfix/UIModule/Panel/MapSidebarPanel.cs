/*
 * Runs the map sidebar of the main screen: minimap, map name, coordinates, server line label, the
 * collapsible top and left button bars, and a set of function buttons that open other panels or
 * managers. InitGeneralObjects fills the widget fields from a ReferenceCollector by fixed index.
 * OnShow then subscribes to player, red-dot, role, minimap, activity and bounty events, builds the
 * DOTween animations, wires the clicks, and pushes the current time section, floor name and line
 * label. Update redraws the minimap and coordinates when needed, and UpdateStep changes the
 * weather when the game time section changes. The left bar's visibility depends on shared flags
 * that the top-bar toggle and the minimap events set, and OnDestroy kills every tween and timer
 * and resets those flags.
 */
using System;
using DG.Tweening;
using TMPro;
using PKSG;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 左上：主界面UI，包括主界面部分功能
/// </summary>
public class MapSidebarPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path that GetResPath hands back for loading this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/mapsidebarpanel.prefab";
    
    /// <summary>
    /// Source of every widget field below, kept so ClearGeneralObjects can drop it.
    /// </summary>
    public ReferenceCollector collector;
    public GameObject m_Obj_Main;
    public GameObject m_Obj_Min;
    public GameObject m_Obj_MiniMap;
    public Button m_Btn_Bg;
    public GameObject m_Obj_Canvas;
    public Image m_Img_NameMask;
    public TextMeshProUGUI m_Txt_Name;
    public Com_GameTime m_Com_GameTime;
    public TextMeshProUGUI m_Txt_Coordinate;
    public CustomButton m_Btn_Server;
    public GameObject m_Obj_Server;
    public TextMeshProUGUI m_Txt_Server;
    public GameObject m_Obj_Top;
    public Button m_Btn_ControlTop;
    public RectTransform m_Tran_TopArrow;
    public RectTransform m_Tran_Top;
    public CustomButton m_Btn_Store;
    public CustomButton m_Btn_Activity;
    public CustomButton m_Btn_BountyOffered;
    public CustomButton m_Btn_Stall;
    public CustomButton m_Btn_Family;
    public CustomButton m_Btn_Watch;
    public CustomButton m_Btn_Custom;
    public CustomButton m_Btn_DailyTask;
    public CustomButton m_Btn_Upgrade;
    public CustomButton m_Btn_BeStronger;
    public CustomButton m_Btn_Strategy;
    public CustomButton m_Btn_OfflineTrade;
    public CustomButton m_Btn_BattleNavigation;
    public RectTransform m_Tran_Left;
    public CustomButton m_Btn_ControlLeft;
    public RectTransform m_Tran_LeftArrow;
    public GameObject m_Obj_Left;
    public CustomButton m_Btn_BlindboxDraw;
    public CustomButton m_Btn_Top;
    public CustomButton m_Btn_Trade;
    public GameObject m_Obj_EctypeInfo;
    public TextMeshProUGUI m_Txt_EndCount;
    public TextMeshProUGUI m_Txt_EctypeName;

    public string GetResPath() 
        => RESPATH;

    /// <summary>
    /// Overload for a raw GameObject. When the object has no ReferenceCollector, GetComponent
    /// returns null, and no field is assigned at all.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    { 
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Index order must match the collector's ReferenceMap order exactly. Each "as" cast yields
    /// null instead of throwing when the slot holds another type, so a reordered prefab shows up
    /// later as null fields. Slot 7 is an ExportUI that is wrapped in a new Com_GameTime rather
    /// than stored directly.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var _objs = collector.ReferenceMap;
        m_Obj_Main = _objs[0] as GameObject;
        m_Obj_Min = _objs[1] as GameObject;
        m_Obj_MiniMap = _objs[2] as GameObject;
        m_Btn_Bg = _objs[3] as Button;
        m_Obj_Canvas = _objs[4] as GameObject;
        m_Img_NameMask = _objs[5] as Image;
        m_Txt_Name = _objs[6] as TextMeshProUGUI;
        m_Com_GameTime = new Com_GameTime();
        m_Com_GameTime.InitGeneralObjects(_objs[7] as ExportUI);
        m_Txt_Coordinate = _objs[8] as TextMeshProUGUI;
        m_Btn_Server = _objs[9] as CustomButton;
        m_Obj_Server = _objs[10] as GameObject;
        m_Txt_Server = _objs[11] as TextMeshProUGUI;
        m_Obj_Top = _objs[12] as GameObject;
        m_Btn_ControlTop = _objs[13] as Button;
        m_Tran_TopArrow = _objs[14] as RectTransform;
        m_Tran_Top = _objs[15] as RectTransform;
        m_Btn_Store = _objs[16] as CustomButton;
        m_Btn_Activity = _objs[17] as CustomButton;
        m_Btn_BountyOffered = _objs[18] as CustomButton;
        m_Btn_Stall = _objs[19] as CustomButton;
        m_Btn_Family = _objs[20] as CustomButton;
        m_Btn_Watch = _objs[21] as CustomButton;
        m_Btn_Custom = _objs[22] as CustomButton;
        m_Btn_DailyTask = _objs[23] as CustomButton;
        m_Btn_Upgrade = _objs[24] as CustomButton;
        m_Btn_BeStronger = _objs[25] as CustomButton;
        m_Btn_Strategy = _objs[26] as CustomButton;
        m_Btn_OfflineTrade = _objs[27] as CustomButton;
        m_Btn_BattleNavigation = _objs[28] as CustomButton;
        m_Tran_Left = _objs[29] as RectTransform;
        m_Btn_ControlLeft = _objs[30] as CustomButton;
        m_Tran_LeftArrow = _objs[31] as RectTransform;
        m_Obj_Left = _objs[32] as GameObject;
        m_Btn_BlindboxDraw = _objs[33] as CustomButton;
        m_Btn_Top = _objs[34] as CustomButton;
        m_Btn_Trade = _objs[35] as CustomButton;
        m_Obj_EctypeInfo = _objs[36] as GameObject;
        m_Txt_EndCount = _objs[37] as TextMeshProUGUI;
        m_Txt_EctypeName = _objs[38] as TextMeshProUGUI;
    }

    /// <summary>
    /// Must follow InitGeneralObjects: m_Com_GameTime is dereferenced here, and it is cleared
    /// before its reference is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Obj_Main = null;
        m_Obj_Min = null;
        m_Obj_MiniMap = null;
        m_Btn_Bg = null;
        m_Obj_Canvas = null;
        m_Img_NameMask = null;
        m_Txt_Name = null;
        m_Com_GameTime.ClearGeneralObjects();
        m_Com_GameTime = null;
        m_Txt_Coordinate = null;
        m_Btn_Server = null;
        m_Obj_Server = null;
        m_Txt_Server = null;
        m_Obj_Top = null;
        m_Btn_ControlTop = null;
        m_Tran_TopArrow = null;
        m_Tran_Top = null;
        m_Btn_Store = null;
        m_Btn_Activity = null;
        m_Btn_BountyOffered = null;
        m_Btn_Stall = null;
        m_Btn_Family = null;
        m_Btn_Watch = null;
        m_Btn_Custom = null;
        m_Btn_DailyTask = null;
        m_Btn_Upgrade = null;
        m_Btn_BeStronger = null;
        m_Btn_Strategy = null;
        m_Btn_OfflineTrade = null;
        m_Btn_BattleNavigation = null;
        m_Tran_Left = null;
        m_Btn_ControlLeft = null;
        m_Tran_LeftArrow = null;
        m_Obj_Left = null;
        m_Btn_BlindboxDraw = null;
        m_Btn_Top = null;
        m_Btn_Trade = null;
        m_Obj_EctypeInfo = null;
        m_Txt_EndCount = null;
        m_Txt_EctypeName = null;
    }








    /// <summary>
    /// Slides the main block to anchored x = -600 when the panel is repelled, and back when the
    /// repel is cancelled.
    /// </summary>
    private Tweener m_ShowPanelTween;

    /// <summary>
    /// Starts at (0,0), so coordinates are first written when PlayerDataHolder.location differs
    /// from (0,0).
    /// </summary>
    private Vector2Int m_PreviousLocation;
    private float m_Timer;
    [UnityEngine.SerializeField]
    private RectTransform transTimeLine;
    /// <summary>
    /// Labels for the first nine server lines, indexed by a line's position in the online-info list
    /// rather than by its id.
    /// </summary>
    private readonly string[] m_LineName =
    new string[] { "一线", "二线", "三线", "四线", "五线", "六线", "七线", "八线", "九线" };
    private RawImage m_MiniMapImage;
    /// <summary>
    /// Raised in OnShow and lowered only once ShowMiniMap succeeds, so the minimap is generated the
    /// first frame the panel is active.
    /// </summary>
    private bool m_RefreshMapFlag = false;
    private TimeSection m_TimeSection;
    /// <summary>
    /// Sky tint shared by the dawn and dusk weather states; the other sections use white.
    /// </summary>
    private static readonly Color duskSkyColor = new Color(231f / 255f, 235f / 255f, 1f);

    /// <summary>
    /// Seconds between resets of m_Timer in Update.
    /// </summary>
    private float updateInterval = 0.5f;
    /// <summary>
    /// True while the top bar is shown. Flipped only by OnTopControlButtonClick, and read by
    /// OnLeftControlButtonClick.
    /// </summary>
    public bool isTopExpand { get; private set; } = true;
    private Tweener m_ShowPanelTween1;
    private Tweener m_ShowPanelTween2;
    /// <summary>
    /// Multiplier for the name scroll duration, speed * (nameWidth / 100) seconds; a 250-unit name
    /// takes 5 s per pass.
    /// </summary>
    private int speed = 2;

    /// <summary>
    /// Places the panel on the normal layer with no repel type and assigns custom repel group 1,
    /// which routes repel handling through OnCustomRepel and OnCustomCancelRepel.
    /// </summary>
    public MapSidebarPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = 1;
    }

    protected override void OnShow()
    {
        //监听主角的数据刷新
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        TrustEventHandle(Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointCallback));
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnRoleMgsCallback));
        TrustEventHandle(Manager<MiniMapManager>.Instance.OnEvent.Add(OnEvent));
        TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(OnActivityEventCallback));
        TrustEventHandle(Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnTowerEctypeEvent));

        // RawImage that ShowMiniMap fills with the generated minimap texture.
        m_MiniMapImage = m_Obj_Canvas.GetComponent<RawImage>();
        Manager<MiniMapManager>.Instance.MiniMapGenerator.InitAutoMapColor();

        // 设置点击小地图事件
        m_Btn_Bg.onClick.AddListener(OnClickMap);

        // Each tween is created paused and with auto-kill off so it can be replayed in either
        // direction. Calling PlayBackwards while the tween sits at its start leaves the widget in
        // place but marks it as backwards, which the repel handlers test. Top moves to y = 300,
        // left to x = -400 and main to x = -600. Only the main tween ignores Time.timeScale.
        m_ShowPanelTween1 = m_Obj_Top.GetComponent<RectTransform>().DOAnchorPosY(300, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause();
        m_ShowPanelTween2 = m_Tran_Left.rectTransform().DOAnchorPosX(-400, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause();
        m_ShowPanelTween = m_Obj_Main.GetComponent<RectTransform>().DOAnchorPosX(-600, 0.03f).SetEase(Ease.Linear).SetUpdate(true).SetAutoKill(false).Pause();
        m_ShowPanelTween.PlayBackwards();
        m_ShowPanelTween1.PlayBackwards();
        m_ShowPanelTween2.PlayBackwards();

        // Starting at the interval makes the first Update reach the reset branch at once.
        m_Timer = updateInterval;

        m_Btn_Server.onClick.AddListener(OnClickServer);

        NeedUpdate = true;

        m_RefreshMapFlag = true;

        m_Btn_Activity.onClick.AddListener(OnClickActivityCallback);
        m_Btn_BattleNavigation.onClick.AddListener(OnClickBattleNavigationCallback);
        // Stalls are allowed only when the selected character has mapId 0 and floor 1000; a
        // character on floor 1001 of map 0 gets the tip instead.
        m_Btn_Stall.onClick.AddListener(() => {
            var player = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
            if (player.mapId != 0 || player.floor != 1000)//摆摊锁定法兰主城
            {
                Manager<NotifyManager>.Instance.Tip("当前选中的角色不在法兰城，不能摆摊");
                return;
            }
            Manager<StallManager>.Instance.OpenStall(PlayerDataHolder.SelectPlayerUid);
        });
        m_Btn_Top.onClick.AddListener(() => {
            Manager<LeaderboardManager>.Instance.OpenLeaderboard();
        });

        m_Btn_Family.onClick.AddListener(OnClickFamilyCallback);

        m_Btn_Store.onClick.AddListener(() => { Manager<ShopManager>.Instance.Open(PlayerDataHolder.SelectPlayerUid); });
        m_Btn_Watch.onClick.AddListener(() => { Manager<BattleWatchManager>.Instance.Open(); }); 
        m_Btn_BountyOffered.onClick.AddListener(OnClickBountyOfferedCallBack);
        m_Btn_Custom.onClick.AddListener(OnClickCustom);
        m_Btn_Trade.onClick.AddListener(OnClickTrade);
        m_Btn_DailyTask.onClick.AddListener(OnClickDailyTask);
        m_Btn_Upgrade.onClick.AddListener(OnClcikUpgradeCallback);
        m_Btn_BlindboxDraw.onClick.AddListener(OnClickBlindboxDrawCallback);

        m_Btn_BeStronger.onClick.AddListener(OnClickBeStrongerCallback);
        m_Btn_Strategy.onClick.AddListener(OnClickStrategyCallback);

        m_Btn_OfflineTrade.onClick.AddListener(OnClickOfflineTradeCallback);

        // The array position is the index that AUTO_OPEN_ACTIVITY events use: 0 is the blind-box
        // button and 1 is the bounty button.
        m_ActivityBtns = new CustomButton[] { m_Btn_BlindboxDraw, m_Btn_BountyOffered };

        // Both sequences must exist before any toggle click or any MIMICHAT_EXPAND or
        // ACOUSTIC_SHOW event, because those paths read them without a null check.
        InitTopExpand();
        InitLeftExpand();

        // Kept hidden until ShowMiniMap has assigned a texture.
        m_Obj_Canvas.SetActive(false);
        SetAdvancedVersion();
        // On scaled layouts the three blocks share AppManager.ScaleUI. The top bar is moved to x =
        // 200 and the left bar to y = -155 so the enlarged bars do not overlap.
        if (AppManager.NeedsMainUIScale())
        {
            m_Obj_Top.transform.localScale = AppManager.ScaleUI;
            m_Tran_Left.transform.localScale = AppManager.ScaleUI;
            m_Obj_Main.transform.localScale = AppManager.ScaleUI;

            // 调整位置避免重叠
            RectTransform rtTop = m_Obj_Top.GetComponent<RectTransform>();
            Vector2 posTop = rtTop.anchoredPosition;
            posTop.x = 200;
            rtTop.anchoredPosition = posTop;

            RectTransform rtLeft = m_Tran_Left.GetComponent<RectTransform>();
            Vector2 posLeft = rtLeft.anchoredPosition;
            posLeft.y = -155;
            rtLeft.anchoredPosition = posLeft;
        }
        // Pushes the current state at once instead of waiting for the first change event, so time,
        // map name and line label are correct on open.
        setGameTimeSection(GameInnerTime.GetGameTimeSection());
        OnEvent(MINI_MAP_TYPE_EVENT.UPDATE, MonoSingleton<MapManager>.instance.currentFloor);
        OnEvent(MINI_MAP_TYPE_EVENT.MAP_CHANGE, null);
    }

    private void SetAdvancedVersion()
    {
    }

    /// <summary>
    /// Kills the name-scroll tweens only when still active, then nulls all six so no completion
    /// chain restarts. The sequences are killed without completing, and the flags are reset so the
    /// next show starts from the shown left-bar state.
    /// </summary>
    protected override void OnDestroy()
    {
        // 移除事件监听
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;

        m_ShowPanelTween1.Kill();
        m_ShowPanelTween1 = null;
        m_ShowPanelTween2.Kill();
        m_ShowPanelTween2 = null;
        if (tweer1 != null && tweer1.IsActive())
        {
            tweer1.Kill();
        }
        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Kill();
        }
        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }
        if (tweerWait1 != null && tweerWait1.IsActive())
        {
            tweerWait1.Kill();
        }
        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Kill();
        }
        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }

        this.tweer1 = this.tweer2 = this.tweer3 = this.tweerWait1 = this.tweerWait2 = this.tweerWait3 = null;

        m_SevenDayTime?.Destroy();
        m_SevenDayTime = null;
        m_SuperSellTimer?.Destroy();
        m_SuperSellTimer = null;

        m_SuperSellSingleTimer?.Destroy();
        m_SuperSellSingleTimer = null;

        m_TopExpandTweenSequence?.Kill(false);
        m_TopExpandTweenSequence = null;

        m_LeftSequence?.Kill(false);
        m_LeftSequence = null;
        
        m_UpgradeTimer?.Destroy();
        m_UpgradeTimer = null;
        miniChatExpand = acousticShow = false;
    }

    /// <summary>
    /// Runs every frame. The minimap is retried until ShowMiniMap succeeds, and the coordinates and
    /// minimap redraw only when the location changes.
    /// </summary>
    protected override void Update()
    {
        //刷新最新的主角小地图信息
        if (m_RefreshMapFlag)
        {
            if (ShowMiniMap())
            {
                m_RefreshMapFlag = false;
            }
        }

        // Example: a move from (10,5) to (11,5) writes "11,5" and redraws the minimap only if
        // CanDrawMinimap allows it. Standing still costs one comparison.
        if (m_PreviousLocation != PlayerDataHolder.location)
        {
            SetLocation();
            m_PreviousLocation = PlayerDataHolder.location;

            if (Manager<MiniMapManager>.Instance.CanDrawMinimap)
            {
                Manager<MiniMapManager>.Instance.MiniMapGenerator.DrawMiniMap(MAP_MIN_TYPE.MINI);
            }

        }

        m_Timer += Time.deltaTime;
        if (m_Timer >= updateInterval)
        {
            m_Timer = 0;
        }
    }





    /// <summary>
    /// Polls the section each step and calls setGameTimeSection only on a change, so the weather
    /// state is not reapplied continuously.
    /// </summary>
    protected override void UpdateStep()
    {
        TimeSection timeSection = GameInnerTime.GetGameTimeSection();
        if (this.m_TimeSection != timeSection)
        {
            this.setGameTimeSection(timeSection);
        }
    }

    /// <summary>
    /// Records the section, switches the clock widget, and picks a weather state. Dawn passes 21 *
    /// 60 = 1260 with the dusk tint, Morning 360, Noon 720 and Dusk 1080 with the tint. Any other
    /// section changes only the clock widget.
    /// </summary>
    private void setGameTimeSection(TimeSection timeSection)
    {
        this.m_TimeSection = timeSection;
        this.m_Com_GameTime.ChangeState(this.m_TimeSection);
        switch (this.m_TimeSection)
        {
            case TimeSection.TimeSection_Dawn:
                Manager<WeatherSystem>.Instance.SetWeatherState(21 * 60, duskSkyColor);
                break;
            case TimeSection.TimeSection_Morning:
                Manager<WeatherSystem>.Instance.SetWeatherState(6 * 60, Color.white);
                break;
            case TimeSection.TimeSection_Noon:
                Manager<WeatherSystem>.Instance.SetWeatherState(12 * 60, Color.white);
                break;
            case TimeSection.TimeSection_Dusk:
                Manager<WeatherSystem>.Instance.SetWeatherState(18 * 60, duskSkyColor);
                break;
        }
    }

    /// <summary>
    /// 事件监听
    /// 游戏主界面注册类
    /// </summary>
    private void OnEvent(MINI_MAP_TYPE_EVENT type, object _obj)
    {
        // UPDATE unboxes _obj as int, so a null or non-int payload throws. Only the floor name
        // from MapManager reaches the label.
        switch (type)
        {
            case MINI_MAP_TYPE_EVENT.UPDATE:
                {
                    int floor = (int)_obj;
                    SetMapFloor(floor, MonoSingleton<MapManager>.instance.currentFloorName);
                }
                break;
            case MINI_MAP_TYPE_EVENT.UPDATE_MIN:
                {
                    if (Manager<MiniMapManager>.Instance.CanDrawMinimap)
                    {
                        Manager<MiniMapManager>.Instance.MiniMapGenerator.DrawMiniMap(MAP_MIN_TYPE.MINI);
                    }
                }
                break;
            // Stores the flag, then toggles the left bar only when its direction disagrees.
            // Example: true while the bar is shown (isBackwards) hides it, and false while it is
            // hidden re-evaluates it. OnLeftControlButtonClick may still refuse because of the
            // other flags or a running animation.
            case MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND:
            {
                var val = (bool) _obj;
                this.miniChatExpand = val;
                if (val && this.m_LeftSequence.isBackwards)
                {
                    this.OnLeftControlButtonClick();
                    return;
                }
                if (!val && !this.m_LeftSequence.isBackwards)
                {
                    this.OnLeftControlButtonClick();
                    return;
                }
                break;
            }
            // Same handling as MIMICHAT_EXPAND, applied to the acoustic flag.
            case MINI_MAP_TYPE_EVENT.ACOUSTIC_SHOW:
            {
                var val = (bool) _obj;
                this.acousticShow = val;
                if (val && this.m_LeftSequence.isBackwards)
                {
                    this.OnLeftControlButtonClick();
                    return;
                }
                if (!val && !this.m_LeftSequence.isBackwards)
                {
                    this.OnLeftControlButtonClick();
                    return;
                }
                break;
            }
            // The label is written 0.2 s later from m_nowLineName, which OnRoleMgsCallback fills
            // when line info arrives.
            case MINI_MAP_TYPE_EVENT.MAP_CHANGE:
                CommonUtils.DelaySecondDoAction(0.2f, () =>
                {
                    m_Txt_Server.text = m_nowLineName;
                });
                break;
        }
    }

    /// <summary>
    /// 玩家自己的数据更新
    /// </summary>
    /// <param name="uid"></param>
    private void OnPlayerDataChanged(string uid)
    {
        // Reacts only to the main player's uid; other characters' updates are ignored.
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            var p = PlayerDataHolder.playerData;
            if (p != null)
            {
                _ = p.maxExp;
            }
        }
    }

    /// <summary>
    /// Collapses the top grid by tweening spacing.x from its current value to -cellSize.x and the
    /// left padding to 0 over EXPAND_DURATION. Example: with cellSize.x 80 and spacing 10, spacing
    /// runs 10 to -80, so every cell ends stacked on the first. The captured local topSpacing keeps
    /// the tween's value between replays. Spacing.y is pinned at 22 on every update.
    /// </summary>
    private void InitTopExpand()
    {
        m_Btn_ControlTop.onClick.AddListener(OnTopControlButtonClick);
        m_TopGridLayoutGroup = m_Tran_Top.GetComponent<GridLayoutGroup>();
        var topSpacing = m_TopGridLayoutGroup.spacing.x;
        m_TopLeftPadding = m_TopGridLayoutGroup.padding.left;
        m_TopExpansionButtonWidth = m_TopGridLayoutGroup.cellSize.y;
        m_TopExpandTweenSequence = DOTween.Sequence()
            .SetAutoKill(false)
            .Pause()
            .SetUpdate(true)
            .Insert(0f, DOTween.To(() => topSpacing, x => topSpacing = x, -m_TopGridLayoutGroup.cellSize.x, EXPAND_DURATION).SetEase(Ease.Linear)
                .OnUpdate(() =>
                {
                    m_TopGridLayoutGroup.spacing = new Vector2(topSpacing, 22f);
                })
                .OnStepComplete(() =>
                {
                    // Hides the bar only when a forward (collapse) step completes; a backward step
                    // leaves it visible.
                    if (!m_TopExpandTweenSequence.isBackwards)
                    {
                        m_Tran_Top.gameObject.SetActive(false);
                    }
                }))
            .Insert(0f, DOTween.To(() => m_TopLeftPadding, x => m_TopLeftPadding = x, 0, EXPAND_DURATION).SetEase(Ease.Linear)
                .OnUpdate(() =>
                {
                    m_TopGridLayoutGroup.padding.left = m_TopLeftPadding;
                }));

        // At the sequence end the bar's active state follows direction: visible when playing
        // backwards (expand), hidden when playing forwards.
        m_TopExpandTweenSequence.AppendCallback(() => { m_Tran_Top.gameObject.SetActive(m_TopExpandTweenSequence.isBackwards); });
    }

    /// <summary>
    /// Forward hides the left bar by moving it to x = -400 while the control button moves to x = 0,
    /// both over 0.05 s. Ending with PlayBackwards marks the sequence as backwards, which is the
    /// "shown" state the other handlers test.
    /// </summary>
    private void InitLeftExpand()
    {
        m_Btn_ControlLeft.onClick.AddListener(OnLeftControlButtonClick);
        m_LeftSequence = DOTween.Sequence()
            .SetAutoKill(false)
            .Pause();

        m_LeftSequence.Insert(0f,
            m_Obj_Left.GetComponent<RectTransform>().DOAnchorPosX(-400, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause());

        m_LeftSequence.Insert(0f,
            m_Btn_ControlLeft.transform.rectTransform().DOAnchorPosX(0, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause());

        m_LeftSequence.AppendCallback(() =>
        {
            // Arrow rotation is reset to identity when the bar is shown and flipped when it is
            // hidden.
            m_Tran_LeftArrow.localRotation = m_LeftSequence.isBackwards ? Quaternion.identity : new Quaternion(0, 0, 180, 0);
        });
        m_LeftSequence.PlayBackwards();
    }

    /// <summary>
    /// Finds the current LineId's position in LineInfos and labels it from m_LineName, or as (i +
    /// 1) followed by the line suffix past nine. Example: ids [5,7,9] with LineId 7 gives i = 1,
    /// the second label, and i = 9 gives "10线". No match leaves the label unchanged. The server
    /// widget is shown only when more than one line exists.
    /// </summary>
    private void OnRoleMgsCallback(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.ONLINEINFO)
        {
            Proto_SC_OnLineInfo onLineInfo = Manager<RoleManager>.Instance.OnLineInfo;
            for (int i = 0; i < onLineInfo.LineInfos.Count; i++)
            {
                if (onLineInfo.LineInfos[i].LineId == onLineInfo.LineId)
                {
                    m_nowLineName = i < m_LineName.Length ? m_LineName[i] : (i + 1) + "线";
                    m_Txt_Server.text = m_nowLineName;
                    break;
                }
            }
            m_Obj_Server.SetActive(onLineInfo.LineInfos.Count > 1);
        }
    }

    /// <summary>
    /// obj must be a Proto_SC_RedPoint, or the as-cast yields null and msg.Type throws. Each
    /// handled type sets the "dot" child of its button to msg.Status; each button needs that child,
    /// and other types are ignored.
    /// </summary>
    private void OnRedPointCallback(string uid, object obj)
    {
        Proto_SC_RedPoint msg = obj as Proto_SC_RedPoint;
        switch (msg.Type)
        {
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_ACTIVITY:
                m_Btn_Activity.transform.Find("dot").gameObject.SetActive(msg.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET:
                m_Btn_Stall.transform.Find("dot").gameObject.SetActive(msg.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_FAMILY:
                m_Btn_Family.transform.Find("dot").gameObject.SetActive(msg.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_DAILY_ACTIVITY:
                m_Btn_DailyTask.transform.Find("dot").gameObject.SetActive(msg.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_OFFLINE_TRADE:
                m_Btn_OfflineTrade.transform.Find("dot").gameObject.SetActive(msg.Status);
                break;
        }
    }

    /// <summary>
    /// Two frames later, re-enables the top and main blocks and rewinds any tween currently played
    /// forward. The isBackwards checks keep an already rewinding tween from being restarted.
    /// </summary>
    protected override void OnCustomCancelRepel()
    {
        CommonUtils.DelayFrameDoAction(2, () =>
        {
            m_Obj_Top.SetActive(true);
            m_Obj_Main.SetActive(true);
            if (!m_ShowPanelTween.isBackwards)
            {
                m_ShowPanelTween.PlayBackwards();
            }

            if (!m_ShowPanelTween1.isBackwards)
            {
                m_ShowPanelTween1.PlayBackwards();
            }

            if (!m_ShowPanelTween2.isBackwards)
            {
                m_ShowPanelTween2.PlayBackwards();
            }
        });
    }

    /// <summary>
    /// Hides the blocks at once, then two frames later plays forward only the tweens still marked
    /// backwards.
    /// </summary>
    protected override void OnCustomRepel()
    {
        m_Obj_Top.SetActive(false);
        m_Obj_Main.SetActive(false);

        CommonUtils.DelayFrameDoAction(2, () =>
        {
            if (m_ShowPanelTween.isBackwards)
            {
                m_ShowPanelTween.PlayForward();
            }

            if (m_ShowPanelTween1.isBackwards)
            {
                m_ShowPanelTween1.PlayForward();
            }

            if (m_ShowPanelTween2.isBackwards)
            {
                m_ShowPanelTween2.PlayForward();
            }
        });
    }

    /// <summary>
    /// 点击小地图打开世界地图
    /// </summary>
    private void OnClickMap()
    {
        Singleton<AudioUtil>.Instance.PlaySE(56);
        UIManager.GetUIPanel<WorldMapPanel>().Open();
    }

    /// <summary>
    /// 设置地域
    /// </summary>
    /// <param name="floor">楼层</param>
    public void SetMapFloor(int floor, string mapName)
    {
        m_Txt_Name.text = mapName;
        NameTextStartTween();

    }


    private Sequence m_TopExpandTweenSequence;

    private Sequence m_LeftSequence;

    /// <summary>
    /// Duration of both top-bar tweens, in seconds.
    /// </summary>
    private const float EXPAND_DURATION = 0.1f;
    private float m_TopExpansionButtonLocationX;
    private float m_TopExpansionButtonLocationY;
    private float m_TopExpansionButtonWidth;
    private int m_TopLeftPadding;
    private GridLayoutGroup m_TopGridLayoutGroup;

    /// <summary>
    /// tweer1 moves the name left, and tweer2 first holds it and later moves it left. tweer3 moves
    /// it right, and the wait tweens hold between passes.
    /// </summary>
    Tweener tweer1;
    Tweener tweer2;
    Tweener tweer3;
    Tweener tweerWait1;
    Tweener tweerWait2;
    Tweener tweerWait3;
    float maskWidth;
    float nameWidth;

    /// <summary>
    /// 地名超出遮罩宽度时启动滚动动画
    /// </summary>
    private void NameTextStartTween()
    {
        if (tweer1 != null && tweer1.IsActive())
        {
            tweer1.Kill();
        }
        
        if (tweerWait1 != null && tweerWait1.IsActive())
        {
            tweerWait1.Kill();
        }
        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Kill();
        }
        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Kill();
        }
        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }
        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }
        // 立即强制刷新布局，取得实时宽度
        m_Txt_Name.gameObject.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();

        // 若名称文字长度超出距离遮罩宽度则启动滑动动画
        maskWidth = m_Img_NameMask.rectTransform.rect.width;
        nameWidth = m_Txt_Name.rectTransform.rect.width;
        // Example: mask 120 and name 200 give a move to x = -80 over 2 * (200/100) = 4 s. A
        // DOScale to 1 over 2 s then acts as a hold before scrolling right. A name that fits is
        // only reset to x = 0.
        if (nameWidth > maskWidth)
        {
            m_Txt_Name.transform.localPosition = new Vector3(0, 0, 0);
            tweer1 = m_Txt_Name.transform.DOLocalMoveX(-(nameWidth - maskWidth), speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>//文字向左移动
            {
                tweer2 = m_Txt_Name.transform.DOScale(1, 2f).OnComplete(() =>//文字向左移动完毕后保持两秒
                {
                    NameTextStartTweenRight();//开启文字右移动
                }).Play();
            }).Play();
        }
        else
        {
            m_Txt_Name.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// 左移
    /// </summary>
    private void NameTextStartTweenLeft()
    {
        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Pause();
        }
        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Pause();
        }
        tweer2 = m_Txt_Name.transform.DOLocalMoveX(-(nameWidth - maskWidth), speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>//文字向左移动
        {
            tweerWait2 = m_Txt_Name.transform.DOScale(1, 2f).OnComplete(() =>//文字向左移动完毕后保持两秒
            {
                NameTextStartTweenRight();//开启文字右移动
            }).Play();
        }).Play();
    }

    /// <summary>
    /// 右移
    /// </summary>
    private void NameTextStartTweenRight()
    {
        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }
        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }
        tweer3 = m_Txt_Name.transform.DOLocalMoveX(0, speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>//文字向右移动
        {
            tweerWait3 = m_Txt_Name.transform.DOScale(1, 1f).OnComplete(() =>//文字移动完毕后保持1秒
            {
                NameTextStartTweenLeft();//开启文字左移动
            }).Play();
        }).Play();
    }

    /// <summary>
    /// Writes the location as "x,y"; (12,-3) becomes "12,-3".
    /// </summary>
    public void SetLocation()
    {
        var p = PlayerDataHolder.location;
        m_Txt_Coordinate.text = string.Format("{0},{1}", p.x, p.y);
    }

    /// <summary>
    /// Returns false while the panel is inactive in the hierarchy, so Update keeps retrying. Once
    /// active, it generates the minimap, binds its texture and reveals the canvas.
    /// </summary>
    private bool ShowMiniMap()
    {
        if (gameObject.activeInHierarchy)
        {
            // 生成小地图
            Manager<MiniMapManager>.Instance.GenerateMinMap(MAP_MIN_TYPE.MINI);
            m_MiniMapImage.texture = Manager<MiniMapManager>.Instance.MiniMapGenerator.miniMapTextureToDraw;

            m_Obj_Canvas.SetActive(true);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Acts only when more than one line exists, refreshing the gate port before the line selection
    /// panel opens.
    /// </summary>
    private void OnClickServer()
    {
        if (Manager<RoleManager>.Instance.OnLineInfo.LineInfos.Count > 1)
        {
            Manager<NetManager>.Instance.RefreshGatePort();
            UIManager.GetUIPanel<LineSelectPanel>().Open();
        }
    }


    /// <summary>
    /// Gated on the configured open level. Example: with OpenLevel 20, a level 19 character gets
    /// the configured tip instead of the panel.
    /// </summary>
    private void OnClickBountyOfferedCallBack()
    {
        if (PlayerDataHolder.playerData.level >= Manager<cfg.ConfigManager>.Instance.GetTbTrustBaseConfig().OpenLevel)
        {
            Manager<BountyOfferedManager>.Instance.OpenBountyOffered(PlayerDataHolder.SelectPlayerUid);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip(Manager<cfg.ConfigManager>.Instance.GetTbTrustBaseConfig().OpenLevelTip);
        }
    }
    private void OnClickSevenDayCallback()
    {
    }

    /// <summary>
    /// 顶栏按钮展开/关闭
    /// </summary>
    private void OnTopControlButtonClick()
    {
        if (m_TopExpandTweenSequence.IsPlaying())
        {
            return;
        }

        if (isTopExpand)
        {
            m_TopExpandTweenSequence.PlayForward();
            m_Tran_TopArrow.localRotation = new Quaternion(0, 0, 180, 0);
        }
        else
        {
            m_TopExpandTweenSequence.PlayBackwards();
            m_Tran_TopArrow.localRotation = Quaternion.identity;
        }

        isTopExpand = !isTopExpand;
        this.OnLeftControlButtonClick();
    }

    /// <summary>
    /// 左排按钮展开/关闭
    /// </summary>
    private void OnLeftControlButtonClick()
    {
        if (this.m_LeftSequence.IsPlaying())
        {
            return;
        }
        // 左排隐藏条件：小聊天窗展开、声频面板显示或顶部功能栏收起
        if (this.miniChatExpand || this.acousticShow || !this.isTopExpand)
        {
            if (this.m_LeftSequence.isBackwards)
            {
                this.m_LeftSequence.PlayForward();
            }
            return;
        }
        // 左排显示条件 反之
        if (!this.miniChatExpand && !this.acousticShow && this.isTopExpand)
        {
            this.m_LeftSequence.PlayBackwards();
            return;
        }
            
    }

    /// <summary>
    /// Buttons addressable by index through AUTO_OPEN_ACTIVITY.
    /// </summary>
    private CustomButton[] m_ActivityBtns;
    private bool miniChatExpand = false;
    private bool acousticShow = false;

    private void OnClickActivityCallback()
    {
        Manager<ActivityManager>.Instance.OpenActivity();

    }
    //活动Id 按钮
    private void OnActivityEventCallback(ACTIVITY_TYPE_EVENT rType, object obj)
    {
        switch (rType)
        {
            case ACTIVITY_TYPE_EVENT.CHEST_SEVEN:
                break;
            case ACTIVITY_TYPE_EVENT.CHEST_SEVENDAY:
                break;
            case ACTIVITY_TYPE_EVENT.LAYER_BOX:
                break;
            case ACTIVITY_TYPE_EVENT.EASTER_EGG:
                break;
            case ACTIVITY_TYPE_EVENT.FRUITY_BOX:
                break;
            case ACTIVITY_TYPE_EVENT.SUPER_SELL_OPEN:
                break;
            case ACTIVITY_TYPE_EVENT.SUPER_SELL_SINGLE_OPEN:
                break;
            case ACTIVITY_TYPE_EVENT.FIVE_BLESSING_STATE:
                break;
            case ACTIVITY_TYPE_EVENT.AUTO_OPEN_ACTIVITY:
            {
                // Indexes outside m_ActivityBtns are ignored. An inactive button produces a tip,
                // and an active one has its onClick invoked exactly as a user click would.
                int index = (int) obj;
                if (index < 0 || index >= m_ActivityBtns.Length)
                {
                    return;
                }

                var btn = m_ActivityBtns[index];
                if (!btn.gameObject.activeSelf)
                {
                    Manager<NotifyManager>.Instance.Tip("活动尚未开启");
                    return;
                }

                btn.onClick?.Invoke();
            }
                break;
            case ACTIVITY_TYPE_EVENT.MagicalRuinsTime:
                break;
            // Chooses the phase from server time. Example: now 1000 and Endtime 1060 give count
            // 60, so a 1 s timer runs 60 loops with the end-phase callback. Otherwise, Showtime
            // after now starts the show-phase countdown. Otherwise, the timer stops and the button
            // hides. An existing timer is reused with new loops instead of being recreated.
            case ACTIVITY_TYPE_EVENT.UpgradeActivityTime:
            {
                var msg = (Proto_SC_Activity) obj;
                UpgradeEndtime = msg.Endtime;
                UpgradeShowtime = msg.Showtime;
                int nowTime = TimeManager.GetServerTime();
                int count = UpgradeEndtime - nowTime;
                if (count > 0)
                {
                    //活动中
                    if (m_UpgradeTimer == null)
                    {
                        m_UpgradeTimer = Timer.Create(OnUpgradeEndTimeCountDown, 1.0f, count, false);
                    }
                    else
                    {
                        m_UpgradeTimer.SetLoop(count);
                    }

                    m_UpgradeTimer.ReStart();
                    m_Btn_Upgrade.gameObject.SetActive(true);
                    // Called right after restarting so the button state is checked immediately,
                    // not one second later.
                    OnUpgradeEndTimeCountDown();
                    return;
                }
                
                int count2 = UpgradeShowtime - nowTime;
                if (count2 > 0)
                {
                    //展示中
                    if (m_UpgradeTimer == null)
                    {
                        m_UpgradeTimer = Timer.Create(OnUpgradeShowTimeCountDown, 1.0f, count2, false);
                    }
                    else
                    {
                        m_UpgradeTimer.SetLoop(count2);
                    }

                    m_UpgradeTimer.ReStart();
                    m_Btn_Upgrade.gameObject.SetActive(true);
                    OnUpgradeShowTimeCountDown();
                    return;
                }
                
                //已关闭
                m_UpgradeTimer?.Stop();
                m_Btn_Upgrade.gameObject.SetActive(false);
            }
                break;
        }
    }

    private void OnSevenDayTimeCall()
    {
    }

    private void OnSuperSellTimeCountDown()
    {
    }

    /// <summary>
    /// Continues only once CurLoopTimes reaches zero. It then replaces the timer with a show-phase
    /// countdown of Showtime - now, for example 1300 - 1060 = 240 loops, or hides the button when
    /// the show time has already passed.
    /// </summary>
    private void OnUpgradeEndTimeCountDown()
    {
        if (m_UpgradeTimer.CurLoopTimes > 0)
        {
            return;
        }

        //记录：展示结束-->活动过程-->展示开始-->活动结束
        m_UpgradeTimer?.Stop();
        m_UpgradeTimer?.Destroy();
        m_UpgradeTimer = null;

        //开始倒计时
        int nowTime = TimeManager.GetServerTime();
        int count = UpgradeShowtime - nowTime;
        if (count > 0)
        {
            if (m_UpgradeTimer == null)
            {
                m_UpgradeTimer = Timer.Create(OnUpgradeShowTimeCountDown, 1.0f, count);
            }

            m_UpgradeTimer.ReStart();
            m_Btn_Upgrade.gameObject.SetActive(true);
            OnUpgradeShowTimeCountDown();
            return;
        }

        //直接关闭展示
        m_UpgradeTimer?.Stop();
        m_Btn_Upgrade.gameObject.SetActive(false);
    }

    /// <summary>
    /// When the show countdown runs out, stops the timer and hides the upgrade button.
    /// </summary>
    private void OnUpgradeShowTimeCountDown()
    {
        if (m_UpgradeTimer.CurLoopTimes > 0)
        {
            return;
        }
        
        m_UpgradeTimer?.Stop();
        m_Btn_Upgrade.gameObject.SetActive(false);
    }

    private void OnSuperSellSingleTimeCountDown()
    {
    }

    private void OnClickPVPSkyCallback()
    {
        Manager<ActivityManager>.Instance.OpenActivity(15);
    }

    private void OnClickWholePeopleCallback()
    {
        Manager<ActivityManager>.Instance.OpenActivity(20);
    }

    private void OnClickMonsterSacrifice()
    {
        Manager<ActivityManager>.Instance.SendMonsterSacrifice("获取数据", PlayerDataHolder.SelectPlayerUid, -1, -1);
    }

    private void OnClickMonsterBreed()
    {
        Manager<ActivityManager>.Instance.SendMonsterBreedMsg("获取数据", PlayerDataHolder.SelectPlayerUid, -1);
    }

    //超值特卖
    private void OnClickSuperSellBtn()
    {
        Manager<ActivityManager>.Instance.SendSuperSellMsg("商品列表", PlayerDataHolder.SelectPlayerUid, -1);
    }

    //限购商品
    private void OnClickSuperSellSingleBtn()
    {
        Manager<ActivityManager>.Instance.SendSuperSellSingle("商品列表", PlayerDataHolder.SelectPlayerUid, -1);
    }

    private void OnClickPetSolderCallback()
    {
    }

    private void OnClickCustom()
    {
        UIManager.GetUIPanel<QQUrlPanel>().Open();
    }

    private void OnClickFiveBlessingCallback()
    {
        Manager<ActivityManager>.Instance.SendFiveBlessing("活动信息", PlayerDataHolder.SelectPlayerUid, 0, "");
    }

    private void OnClickMagicalRuinsCallback()
    {
        Manager<ActivityManager>.Instance.SendMagicalRuins(PlayerDataHolder.SelectPlayerUid, "活动信息", 0, 0);
    }

    private void OnClickTrade()
    {
        Manager<TradeManager>.Instance.OpenExchange();
    }

    private void OnClickDailyTask()
    {
        UIManager.GetUIPanel<DailyActivityTaskPanel>().Open();
    }

    private void OnClcikUpgradeCallback()
    {
        Manager<ActivityManager>.Instance.SendActivity("活动信息", PlayerDataHolder.SelectPlayerUid, 21, 0, "", 0);
    }

    private void OnClickBlindboxDrawCallback()
    {
        Manager<ActivityManager>.Instance.SendBlindboxDraw("获取数据", PlayerDataHolder.SelectPlayerUid,null,null);
    }

    private void OnClickBeStrongerCallback()
    {
        UIManager.GetUIPanel<StrongerPanel>().Open();
    }

    private void OnClickStrategyCallback()
    {
        UIManager.GetUIPanel<StrategyPanel>().Open();
    }

    /// <summary>
    /// Registered in OnShow for bounty-offered events and ignores every one of them.
    /// </summary>
    private void OnTowerEctypeEvent(OtherFunctionType type, object obj)
    {
    }

    private Timer m_SevenDayTime;
    private Timer m_SuperSellTimer;
    private Timer m_SuperSellSingleTimer;
    /// <summary>
    /// Shared by the end and show phases of the upgrade activity, and destroyed in OnDestroy.
    /// </summary>
    private Timer m_UpgradeTimer;
    /// <summary>
    /// Written by OnRoleMgsCallback and read by the delayed MAP_CHANGE update.
    /// </summary>
    private string m_nowLineName;
    private void OnClickFamilyCallback()
    {
        Manager<FamilyManager>.Instance.Open();
    }

    private void OnClickOfflineTradeCallback()
    {
        UIManager.GetUIPanel<OfflineTradeMainPanel>().Open();
    }

    private void OnClickBattleNavigationCallback()
    {
        UIManager.GetUIPanel<AutoBattleNavigationPanel>().Open();
    }

    /// <summary>
    /// Both are compared with TimeManager.GetServerTime by subtraction, so they must use the same
    /// time units.
    /// </summary>
    private int UpgradeEndtime;
    private int UpgradeShowtime;
}
