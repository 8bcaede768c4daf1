/*
 * Drives the compact chat strip and the action buttons around it. InitGeneralObjects binds 41
 * prefab references by fixed index and must run before OnShow, which reads those fields. OnShow
 * subscribes to the game, mini-map, battle, hotfix-update, chat, red-dot and player-data events,
 * builds the slide, size and emoji tweens, sets up the recycled message list and wires the
 * buttons; OnDestroy removes those subscriptions and releases the pools. Incoming chat messages go
 * into a circular buffer sized by ChatManager.MaxMessages, and the list view pulls rows from that
 * buffer through OnInitMessageView. Entering or leaving battle swaps which buttons are visible,
 * and spectating adds the bullet input and an emoji grid.
 */
using DG.Tweening;
using Hotfix;
using Hotfix.Core;
using Elravex;
using SuperScrollView;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小聊天页面
/// </summary>
public class Com_ChatMiniPC : UIChild, IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_chatminipc.prefab";

    /// <summary>
    /// Root reference container, set in InitGeneralObjects; OnShow takes its RectTransform for the
    /// tweens and scales its transform.
    /// </summary>
    public ReferenceCollector collector;

    public ApplyConfirmPanel m_Com_ApplyConfirm;
    public Com_BulletInput m_Com_Bullet;
    public GameObject m_Obj_Btn;
    public CustomButton m_Btn_Message;
    public CustomButton m_Btn_Mail;
    public CustomButton m_Btn_Friend;
    public CustomButton m_Btn_Action;
    public CustomButton m_Btn_Record;
    public CustomButton m_Btn_Sprint;
    public CustomButton m_Btn_Repare;
    public CustomButton m_Btn_Detail;
    public CustomButton m_Btn_Bullet;
    public GameObject m_Obj_BulletBgOpen;
    public GameObject m_Obj_BulletBgClose;
    public CustomButton m_Btn_SpeedUp;
    public CustomButton m_Btn_Nearby;
    public CustomButton m_Btn_Navigation;
    public CustomButton m_Btn_Gm;
    public Com_DownloadBtn m_Com_DownloadBtn;
    public CustomButton m_Btn_Stop;
    public CustomButton m_Btn_Stretch;
    public CustomButton m_Btn_Setting;
    public Com_SystemChatMessage m_Com_SystemChatMessage;
    public ScrollRect m_URollv_Mini;
    public Com_Maps m_Com_Maps;
    public CustomButton m_Btn_Setting01;
    public GameObject m_Obj_ChannelBtns;
    public CustomButton m_Btn_World;
    public CustomButton m_Btn_Present;
    public CustomButton m_Btn_Team;
    public CustomButton m_Btn_Family;
    public CustomButton m_Btn_Channel;
    public TextMeshProUGUI m_Txt_Channel;
    public TMP_InputField m_ITxt_Message;
    public CustomButton m_Btn_Emoji;
    public CustomButton m_Btn_Send;
    public GameObject m_Obj_Emoj;
    public Button m_Btn_CloseEmoj;
    public LoopGridScroll m_GRoll_Emoj;
    public Com_ChannelSetup m_Com_ChannelSetup;
    public Com_ChatBottom m_Com_ChatBottom;

    /// <summary>
    /// Horizontal slide of the panel's RectTransform toward anchored x -870; created in OnShow and
    /// killed in OnDestroy.
    /// </summary>
    public Tween PanelTween;
    //主ui尺寸动画
    public Tween SizePanelTween;
    /// <summary>
    /// Emoji grid tween; isBackwards true means the grid is hidden, and ShowBattleWatchEmoj flips
    /// it.
    /// </summary>
    public Tween m_EmojTweener;

    /// <summary>
    /// 聊天事件句柄
    /// </summary>
    MEventHandle m_Mevent = null;

    /// <summary>
    /// 红点事件句柄
    /// </summary>
    MEventHandle m_RedPointMevent = null;

    /// <summary>
    /// 小窗口数据列表
    /// </summary>
    private CircularBuffer<ChatMessageInfo> m_MiniInfos;

    // 缓存已经实例化出来的对象(消息列表)
    private Dictionary<int, Com_SystemChatMessage> m_MessagePool;

    /// <summary>
    /// Taken in OnShow from the GameObject that holds the mini ScrollRect.
    /// </summary>
    private LoopStaggeredGridView m_MessageLoopView;

    /// <summary>
    /// The "end" child of the sprint button, shown while the player is sprinting.
    /// </summary>
    private GameObject m_RunStatus;



    //地图按钮（小地图）
    MEventHandle m_Mevent1 = null;


    /// <summary>
    /// Handle for the EnrerGame subscription, removed in OnDestroy.
    /// </summary>
    MEventHandle m_MeventGame = null;

    //战斗事件处理
    MEventHandle m_battelEvent = null;

    //资源更新的事件句柄
    MEventHandle m_UpdataEvent = null;
    MEventHandle m_OnChangeMainPlayer = null;

    /// <summary>
    /// True when refreshDownBtnState last showed the download button. While it is false,
    /// OnUpdataResource re-checks visibility before drawing progress.
    /// </summary>
    private bool downBtnActive = false;

    /// <summary>
    /// Keyed by the instance ID of each grid cell. An empty pool tells ShowBattleWatchEmoj that the
    /// grid has not been loaded yet.
    /// </summary>
    Dictionary<int,Com_Emoji> m_EmojiPool = null;

    /// <summary>
    /// The friend and mail flags are kept apart because each red-point event recomputes only one of
    /// them, while the dot depends on both.
    /// </summary>
    bool m_FriendRed = false;
    bool m_MailRed = false;

    /// <summary>
    /// Channel used for sending and for history requests. It defaults to world in InitChatState and
    /// changes through OnClickChannelBtn.
    /// </summary>
    PROTO_CHANNEL_TYPE m_NowChannel;
    /// <summary>
    /// Id of the pending Timer invoke, 0 when none. The delayed emoji refresh in InitChatState and
    /// the one-frame caret move in EmojiCallBack share it, so scheduling one cancels whatever id is
    /// stored.
    /// </summary>
    int m_TimeId;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Reads ReferenceMap by fixed position, 0 through 40, so the prefab's collector order must
    /// match these indices. ExportUI entries are wrapped in newly created child components, and the
    /// rest are cast with as, which yields null on a type mismatch.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var dataArray = collector.ReferenceMap;

        m_Com_ApplyConfirm = new ApplyConfirmPanel();
        m_Com_ApplyConfirm.InitGeneralObjects(dataArray[0] as ExportUI);
        m_Com_Bullet = new Com_BulletInput();
        m_Com_Bullet.InitGeneralObjects(dataArray[1] as ExportUI);
        m_Obj_Btn = dataArray[2] as GameObject;
        m_Btn_Message = dataArray[3] as CustomButton;
        m_Btn_Mail = dataArray[4] as CustomButton;
        m_Btn_Friend = dataArray[5] as CustomButton;
        m_Btn_Action = dataArray[6] as CustomButton;
        m_Btn_Record = dataArray[7] as CustomButton;
        m_Btn_Sprint = dataArray[8] as CustomButton;
        m_Btn_Repare = dataArray[9] as CustomButton;
        m_Btn_Detail = dataArray[10] as CustomButton;
        m_Btn_Bullet = dataArray[11] as CustomButton;
        m_Obj_BulletBgOpen = dataArray[12] as GameObject;
        m_Obj_BulletBgClose = dataArray[13] as GameObject;
        m_Btn_SpeedUp = dataArray[14] as CustomButton;
        m_Btn_Nearby = dataArray[15] as CustomButton;
        m_Btn_Navigation = dataArray[16] as CustomButton;
        m_Btn_Gm = dataArray[17] as CustomButton;
        m_Com_DownloadBtn = new Com_DownloadBtn();
        m_Com_DownloadBtn.InitGeneralObjects(dataArray[18] as ExportUI);
        m_Btn_Stop = dataArray[19] as CustomButton;
        m_Btn_Stretch = dataArray[20] as CustomButton;
        m_Btn_Setting = dataArray[21] as CustomButton;
        m_Com_SystemChatMessage = new Com_SystemChatMessage();
        m_Com_SystemChatMessage.InitGeneralObjects(dataArray[22] as ExportUI);
        m_URollv_Mini = dataArray[23] as ScrollRect;
        m_Com_Maps = new Com_Maps();
        m_Com_Maps.InitGeneralObjects(dataArray[24] as ExportUI);
        m_Btn_Setting01 = dataArray[25] as CustomButton;
        m_Obj_ChannelBtns = dataArray[26] as GameObject;
        m_Btn_World = dataArray[27] as CustomButton;
        m_Btn_Present = dataArray[28] as CustomButton;
        m_Btn_Team = dataArray[29] as CustomButton;
        m_Btn_Family = dataArray[30] as CustomButton;
        m_Btn_Channel = dataArray[31] as CustomButton;
        m_Txt_Channel = dataArray[32] as TextMeshProUGUI;
        m_ITxt_Message = dataArray[33] as TMP_InputField;
        m_Btn_Emoji = dataArray[34] as CustomButton;
        m_Btn_Send = dataArray[35] as CustomButton;
        m_Obj_Emoj = dataArray[36] as GameObject;
        m_Btn_CloseEmoj = dataArray[37] as Button;
        m_GRoll_Emoj = dataArray[38] as LoopGridScroll;
        m_Com_ChannelSetup = new Com_ChannelSetup();
        m_Com_ChannelSetup.InitGeneralObjects(dataArray[39] as ExportUI);
        m_Com_ChatBottom = new Com_ChatBottom();
        m_Com_ChatBottom.InitGeneralObjects(dataArray[40] as ExportUI);
    }

    /// <summary>
    /// Child wrappers are cleared before being dropped. This assumes InitGeneralObjects ran first,
    /// because every wrapper is dereferenced without a null check.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_ApplyConfirm.ClearGeneralObjects();
        m_Com_ApplyConfirm = null;
        m_Com_Bullet.ClearGeneralObjects();
        m_Com_Bullet = null;
        m_Obj_Btn = null;
        m_Btn_Message = null;
        m_Btn_Mail = null;
        m_Btn_Friend = null;
        m_Btn_Action = null;
        m_Btn_Record = null;
        m_Btn_Sprint = null;
        m_Btn_Repare = null;
        m_Btn_Detail = null;
        m_Btn_Bullet = null;
        m_Obj_BulletBgOpen = null;
        m_Obj_BulletBgClose = null;
        m_Btn_SpeedUp = null;
        m_Btn_Nearby = null;
        m_Btn_Navigation = null;
        m_Btn_Gm = null;
        m_Com_DownloadBtn.ClearGeneralObjects();
        m_Com_DownloadBtn = null;
        m_Btn_Stop = null;
        m_Btn_Stretch = null;
        m_Btn_Setting = null;
        m_Com_SystemChatMessage.ClearGeneralObjects();
        m_Com_SystemChatMessage = null;
        m_URollv_Mini = null;
        m_Com_Maps.ClearGeneralObjects();
        m_Com_Maps = null;
        m_Btn_Setting01 = null;
        m_Obj_ChannelBtns = null;
        m_Btn_World = null;
        m_Btn_Present = null;
        m_Btn_Team = null;
        m_Btn_Family = null;
        m_Btn_Channel = null;
        m_Txt_Channel = null;
        m_ITxt_Message = null;
        m_Btn_Emoji = null;
        m_Btn_Send = null;
        m_Obj_Emoj = null;
        m_Btn_CloseEmoj = null;
        m_GRoll_Emoj = null;
        m_Com_ChannelSetup.ClearGeneralObjects();
        m_Com_ChannelSetup = null;
        m_Com_ChatBottom.ClearGeneralObjects();
        m_Com_ChatBottom = null;

    }

    /// <summary>
    /// Each subscription handle stored here is released in OnDestroy; the list view, pools, buffer
    /// and tweens are also created here rather than at bind time.
    /// </summary>
    protected override void OnShow()
    {
        m_MeventGame = SingletonExt<EventCenter>.Instance.EnrerGame.Add(OnEnrerGame);
        m_Mevent1 = Manager<MiniMapManager>.Instance.OnEvent.Add(OnMapMinEvent);
        m_battelEvent = Manager<BattleManager>.Instance.OnEvent.Add(OnBatteStateEvent);
        m_UpdataEvent = Manager<HotfixUpdateManager>.Instance.StateChangeEvent.Add(OnUpdataResource);
        // One column, no padding, 300 units per item along the layout axis.
        GridViewLayoutParam m_GridLayoutParams = new GridViewLayoutParam();
        m_GridLayoutParams.mPadding1 = 0;
        m_GridLayoutParams.mPadding2 = 0;
        m_GridLayoutParams.mColumnOrRowCount = 1;
        m_GridLayoutParams.mItemWidthOrHeight = 300;

        m_MessageLoopView = m_URollv_Mini.GetComponent<LoopStaggeredGridView>();
        // InitListView runs before m_MessagePool and m_MiniInfos exist. If it requests items right
        // away, OnInitMessageView's null guard returns null for them. The real row count is set
        // later by SetListItemCount when messages arrive.
        m_MessageLoopView.InitListView(Manager<ChatManager>.Instance.MaxMessages, m_GridLayoutParams, OnInitMessageView);
        m_MessagePool = new Dictionary<int, Com_SystemChatMessage>();
        m_EmojiPool = new Dictionary<int, Com_Emoji>();
        m_MiniInfos = new CircularBuffer<ChatMessageInfo>(Manager<ChatManager>.Instance.MaxMessages);
        m_Mevent = Manager<ChatManager>.Instance.OnEvent.Add(OnEvent);
        m_RedPointMevent = Manager<RedDotManager>.Instance.ChatRedPointEvent.Add(OnRedPointEvent);
        // The panel's rect is published on ChatManager so other code can reach it.
        RectTransform ui_rect = collector.GetComponent<RectTransform>();
        Manager<ChatManager>.Instance.MiniChatPanel = ui_rect;
        // Created paused and then played backwards from its start, so the panel does not slide out
        // here.
        PanelTween = ui_rect.DOAnchorPosX(-870, 0.05f).SetEase(Ease.Linear).SetAutoKill(true).SetUpdate(true).Pause();
        PanelTween.PlayBackwards();

        //大小动画
        SizePanelTween = collector.GetComponent<RectTransform>().DOSizeDelta(new Vector2(ui_rect.sizeDelta.x, 240), 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause();
        // Playing backwards right after creation leaves the current size untouched and sets
        // isBackwards to true, which OnClickStretch then treats as collapsed. Forward play changes
        // only the height, to 240.
        SizePanelTween.PlayBackwards();

        //Emoji动画
        m_EmojTweener = m_Obj_Emoj.transform.rectTransform().DOAnchorPosY(32, 0.1f).SetEase(Ease.Linear).SetAutoKill(true).SetUpdate(true).Pause();
        // Same pattern: the grid stays in place and isBackwards is true, meaning hidden, until
        // ShowBattleWatchEmoj plays it forward to y 32.
        m_EmojTweener.PlayBackwards();

        // The grid calls OnLoadEmoj for each cell that becomes visible.
        m_GRoll_Emoj.OnCellValid = OnLoadEmoj;

        //功能
        m_Btn_Action.onClick.AddListener(OnClickAction);

        m_Btn_Message.onClick.AddListener(OnClickMessage);

        m_Btn_Sprint.onClick.AddListener(OnClickSprint);

        m_Btn_Setting.onClick.AddListener(OnClickSetting);

        m_Btn_Stretch.onClick.AddListener(OnClickStretch);

        m_Btn_Nearby.onClick.AddListener(OnClickNearby);

        m_Btn_Record.onClick.AddListener(OnClickRecord);

        m_Btn_Friend.onClick.AddListener(OnClickFriend);

        m_Btn_CloseEmoj.onClick.AddListener(OnClickCloseEmoj);

        m_Btn_Bullet.onClick.AddListener(OnClickBulletBtn);

        m_Btn_Gm.onClick.AddListener(OnClickGm);

        m_Btn_Stop.onClick.AddListener(OnClickStopCallback);

        //冲刺状态标记
        m_RunStatus = m_Btn_Sprint.transform.Find("end").gameObject;

        // A static event, so OnDestroy must unsubscribe or this panel would keep receiving calls
        // after teardown.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;

        m_Btn_Navigation.onClick.AddListener(OnClickNavigation);

        // Sets the default channel, the channel and send listeners, the chat bottom and the emoji
        // asset.
        InitChatState();

        collector.transform.localScale = new Vector3(0.9f, 0.9f, 1);

        // Opens the download panel for the main player's uid.
        m_Com_DownloadBtn.collector.GetComponent<Button>().onClick.AddListener(() =>
        {
            UIManager.GetUIPanel<DownloadResPanel>().Open(PlayerDataHolder.MainPlayerUid);
        });

        // Initial visibility; later changes come from OnEnrerGame, OnUpdataResource and
        // OnPlayerDataChanged.
        refreshDownBtnState();

        // A missing key counts as 1. The value only picks which background shows, and any value
        // other than 0 or 1 hides both. Later toggles go through BattleWatchManager.BulletSwitch,
        // not this key.
        var bulletSwitch = PlayerPrefs.HasKey("BulletSwitch") ? PlayerPrefs.GetInt("BulletSwitch") : 1;
        m_Obj_BulletBgOpen.SetActive(bulletSwitch == 1);
        m_Obj_BulletBgClose.SetActive(bulletSwitch == 0);
    }

    /// <summary>
    /// Mirrors OnShow: each handler is removed through its saved handle, every pooled wrapper is
    /// cleared, and tweens are killed without jumping to their end values.
    /// </summary>
    protected override void OnDestroy()
    {
        SingletonExt<EventCenter>.Instance.EnrerGame.Remove(m_MeventGame);
        m_MeventGame = null;
        Manager<BattleManager>.Instance.OnEvent.Remove(m_battelEvent);
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        foreach (var item in m_MessagePool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_MessagePool.Clear();
        m_MessagePool = null;
        m_MiniInfos = null;
        PanelTween.Kill(false);
        PanelTween = null;
        SizePanelTween.Kill(false);
        SizePanelTween = null;
        m_EmojTweener.Kill(false);
        m_EmojTweener = null;
        Manager<ChatManager>.Instance.OnEvent.Remove(m_Mevent);
        m_Mevent = null;
        m_RunStatus = null;
        m_MessageLoopView = null;
        Manager<RedDotManager>.Instance.ChatRedPointEvent.Remove(m_RedPointMevent);
        m_RedPointMevent = null;
        Manager<MiniMapManager>.Instance.OnEvent.Remove(m_Mevent1);
        m_Mevent1 = null;
        Manager<HotfixUpdateManager>.Instance.StateChangeEvent.Remove(m_UpdataEvent);
        Manager<RoleManager>.Instance.OnEvent.Remove(m_OnChangeMainPlayer);
        m_UpdataEvent = null;
        m_OnChangeMainPlayer = null;
        foreach (var item in m_EmojiPool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_EmojiPool.Clear();
        m_EmojiPool = null;
        m_GRoll_Emoj.Destroy();
        m_FriendRed = m_MailRed = false;
    }

    /// <summary>
    /// Only the BACK entry type re-evaluates the download button.
    /// </summary>
    void OnEnrerGame(ENRER_GAME_TYPE type)
    {
        if (type == ENRER_GAME_TYPE.BACK)
        {
            refreshDownBtnState();
        }
    }

    /// <summary>
    /// Only MAP_CUR_FLOOR is handled, and its payload must be a boxed int because of the direct
    /// cast.
    /// </summary>
    private void OnMapMinEvent(MINI_MAP_TYPE_EVENT rType, object obj)
    {
        switch (rType)
        {
            case MINI_MAP_TYPE_EVENT.MAP_CUR_FLOOR:
                int AreaID = (int)obj;
                //加载地图信息
                SetMapFloor(AreaID, MapManager.instance.currentFloorName);
                break;
        }
    }

    /// <summary>
    /// 设置地图显示
    /// </summary>
    /// <param name="floor"></param>
    /// <param name="mapName"></param>
    private void SetMapFloor(int floor, string mapName)
    {
        // The map gets new data only for area ids known to MiniMapManager, but it is hidden in
        // every case.
        if (Manager<MiniMapManager>.Instance.MapInfoDic.ContainsKey(floor))
        {
            m_Com_Maps.SetData(floor);
        }

        m_Com_Maps.SetVisible(false);
    }


    //按钮响应方法

    /// <summary>
    /// 小地图方法
    /// </summary>
    void OnClickNavigation()
    {
        // Opens the mini-map component directly; no event is sent.
        m_Com_Maps.Open();
    }

    /// <summary>
    /// Ignores updates for any uid but the main player's. The GM button is hidden only when gmMode
    /// equals 999. The download button is hidden only when downloadResAward is 1 and no asset is
    /// missing. This path does not update downBtnActive.
    /// </summary>
    private void OnPlayerDataChanged(string uid)
    {
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            PlayerData data = PlayerDataHolder.playerData;
            if (data.gmMode == 999)
            {
                m_Btn_Gm.gameObject.SetActive(false);
            }
            else
            {
                m_Btn_Gm.gameObject.SetActive(true);
            }
            // Same threshold as OnClickSprint, so the marker and the toggle direction agree.
            var isSprint = data.walkSpeed > 100;    //冲刺状态
            m_RunStatus.SetActive(isSprint);
            if (data.downloadResAward == 1 && !ResourceManager.HaveAssetMiss)
            {
                m_Com_DownloadBtn.collector.gameObject.SetActive(false);
            }
            else
            {
                m_Com_DownloadBtn.collector.gameObject.SetActive(true);
            }
            
        }
    }
    /// <summary>
    /// 消息事件的具体实现
    /// </summary>
    /// <param name="rType"></param>
    /// <param name="obj"></param>
    void OnEvent(CHAT_TYPE_EVENT rType, object obj)
    {
        switch (rType)
        {
            case CHAT_TYPE_EVENT.MINI_MESSAGE_RESIZE_END:
                // Sent after a resize, so visible rows are rebuilt to re-measure.
                m_MessageLoopView.RefreshAllShownItem();
                break;
            case CHAT_TYPE_EVENT.MESSAGE_MIN_ADD:
                ChatMessageInfo minfo = (ChatMessageInfo)obj;

                // Friend-channel messages never enter the mini buffer.
                if (minfo.talk.Channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND)  //好友聊天不显示
                    break;

                // The count passed on is the buffer's count after the add. For example, 5 stored
                // messages become 6, and the view is told there are 6 rows.
                m_MiniInfos.Add(minfo);
                m_MessageLoopView.SetListItemCount(m_MiniInfos.Count);
                m_MessageLoopView.RefreshAllShownItem();

                break;
            case CHAT_TYPE_EVENT.SPRINT_STATUS:
                // The payload must be a bool.
                m_RunStatus.SetActive((bool)obj);
                break;
            case CHAT_TYPE_EVENT.SHOW_BATTLEWATCH_EMOJ_UI:
                ShowBattleWatchEmoj((bool)obj);
                break;
        }


    }

    /// <summary>
    /// 点击积分按钮
    /// </summary>
    void OnClickAction()
    {
        // Passes 0 while the strip is collapsed and 1 while it is expanded.
        UIManager.GetUIPanel<ActionPanel>().Open(SizePanelTween.isBackwards ? 0 : 1, true);
    }

    /// <summary>
    /// 点击消息按钮
    /// </summary>
    void OnClickMessage()
    {
        // The flag is set before dispatch so listeners of OPEN_MESSAGE already see it.
        Manager<ChatManager>.Instance.isShowChatMain = true;
        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.OPEN_MESSAGE, null);

    }
    /// <summary>
    /// 点击仪表按钮
    /// </summary>
    void OnClickSprint()
    {
        // Sends the opposite of the current state. A walkSpeed of 120 counts as sprinting and
        // sends 0, while 100 or less sends 1.
        Manager<ChatManager>.Instance.SendRun(PlayerDataHolder.playerData.walkSpeed > 100 ? 0 : 1);
    }

    /// <summary>
    /// 点击设置按钮
    /// </summary>
    void OnClickSetting()
    {
        m_Com_ChannelSetup.ShowMe();
    }

    /// <summary>
    /// 点击GM命令按钮
    /// </summary>
    void OnClickGm()
    {
        UIManager.GetUIPanel<GMToolsPanel>().Open();
    }

    /// <summary>
    /// 点击挂机
    /// </summary>
    void OnClickStopCallback()
    {
        // A party member who is not the leader gets a tip, and nothing is sent.
        if (Manager<PlayerManager>.Instance.playerEntity.IsParty() && !Manager<PlayerManager>.Instance.playerEntity.IsLeader())
        {
            Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟", false);
            return;
        }

        // An encounterStatus of 0 starts auto battle and sets the team flag to true. Any other
        // value sends stop, and this method does not reset that flag.
        if (PlayerDataHolder.playerData.encounterStatus == 0)
        {
            Manager<RoleManager>.Instance.SendAutoBattle("开始挂机", PlayerDataHolder.MainPlayerUid);
            //标记为挂机状态
            Manager<TeamManager>.Instance.isAutoBttle = true;
        }
        else
        {
            Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
        }
    }

    /// <summary>
    /// 点击拉伸按钮
    /// </summary>
    void OnClickStretch()
    {
        // Expanding plays the size tween forward, rotates the arrow, shortens the task rect to
        // 275.1 and tells the mini-map true. Collapsing reverses each step, using 332.1 and false.
        if (SizePanelTween.isBackwards)
        {
            SizePanelTween.PlayForward();
            m_Btn_Stretch.rectTransform().rotation = new Quaternion(0, 0, 180, 1);
            RectTransform rect = Manager<TaskManager>.Instance.TaskRect;
            //改动TaskRect的Y轴值
            if (rect != null)
            {
                rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 275.1f);
            }
            Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND, true);
        }
        else
        {
            SizePanelTween.PlayBackwards();
            m_Btn_Stretch.rectTransform().rotation = Quaternion.identity;
            RectTransform rect = Manager<TaskManager>.Instance.TaskRect;
            //改动TaskRect的Y轴值
            if (rect != null)
            {
                rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 332.1f);
            }
            Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND, false);
        }
        // Row heights depend on the panel size, so visible rows are rebuilt after either
        // direction.
        m_MessageLoopView.RefreshAllShownItem();
    }

    /// <summary>
    /// Row factory for the list view. It returns null for an index outside the buffer or before the
    /// buffer exists. A row object seen for the first time gets a wrapper, is marked initialized
    /// and gets bottom-stretch anchors with a bottom-left pivot. Every call then rebinds the
    /// message at that index.
    /// </summary>
    LoopStaggeredGridViewItem OnInitMessageView(LoopStaggeredGridView loopView, int index)
    {
        if (m_MiniInfos == null || index < 0 || index >= m_MiniInfos.Count)
        {
            return null;
        }
        ChatMessageInfo info = m_MiniInfos.Get(index);
        LoopStaggeredGridViewItem item = loopView.NewListViewItem("Com_SystemChatMessage");
        Com_SystemChatMessage grid;
        // Instance IDs stay stable while the list view recycles the same GameObject, so the pool
        // lookup finds the existing wrapper.
        int key = item.gameObject.GetInstanceID();
        if (!m_MessagePool.ContainsKey(key))
        {
            grid = new Com_SystemChatMessage();
            grid.InitGeneralObjects(item.gameObject);
            m_MessagePool.Add(key, grid);
            item.IsInitHandlerCalled = true;
            item.CachedRectTransform.anchorMin = new Vector2(0f, 0f);
            item.CachedRectTransform.anchorMax = new Vector2(1f, 0f);
            item.CachedRectTransform.pivot = new Vector2(0f, 0f);
        }
        grid =m_MessagePool[key];
        // Runs on every request, including reused objects, so a recycled row always shows the
        // current index's message.
        grid.SetData(info, index);
        return item;
    }

    //打开附近
    void OnClickNearby()
    {
        UIManager.GetUIPanel<NearbyPanel>().Open();
    }


    //换线回城
    void OnClickRecord()
    {
        // Same party-leader guard as OnClickStopCallback. The menu request is sent only when the
        // message box's confirm action runs.
        if (Manager<PlayerManager>.Instance.playerEntity.IsParty() && !Manager<PlayerManager>.Instance.playerEntity.IsLeader())
        {
            Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟", false);
            return;
        }

        Manager<NotifyManager>.Instance.ShowMessageBox("确定要回到法兰城吗？\n可以组队或者单人哟！", "",
        () =>
        {
            Manager<RoleManager>.Instance.SendMenu(3, "-1", "", "");
        }, "", "");
    }

    //修复战斗
    void OnClickRepare()
    {
        // Confirmation is offered only while repairBattle is above 0; at 0 or below a tip is shown
        // instead.
        if (PlayerDataHolder.playerData.repairBattle > 0)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("您确定要修复战斗吗？", "",
             () =>
             {
                 Manager<BattleRelpayManager>.Instance.RepareBattle();
             }, "", "");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("今日修复战斗次数已达上限", false);
        }
    }

    //显示战斗域血蓝详细信息
    void OnClickDetail()
    {
        // The flag is flipped first, then max and current HP and MP are re-applied to every battle
        // role, so each world UI redraws under the new flag.
        Manager<BattleManager>.Instance.IsShowHPMPDetail = !Manager<BattleManager>.Instance.IsShowHPMPDetail;
        //更新战场上的显示
        foreach (var item in BattleRoleContainer.BattleRoleDic.Values)
        {
            item.WorldUI.SetMaxHp(item.RoleData.Char.MaxHp);
            item.WorldUI.SetMaxMp(item.RoleData.Char.MaxMp);
            item.WorldUI.SetHp(item.RoleData.Char.Hp, Manager<BattleManager>.Instance.IsPlayerSide(item.Side));
            item.WorldUI.SetMp(item.RoleData.Char.Mp, Manager<BattleManager>.Instance.IsPlayerSide(item.Side));
        }
    }

    //打开好友
    void OnClickFriend()
    {
        UIManager.GetUIPanel<FriendPanel>().Open();
    }

    void OnClickSpeedUp()
    {
        // The text sent depends on the current SpeedUp flag: true sends the "off" command and
        // false the "on" command.
        string msg = PlayerDataHolder.playerData.SpeedUp ? "关闭加速" : "开启加速";
        Manager<RoleManager>.Instance.SendSetSpeedFlg(msg, PlayerDataHolder.MainPlayerUid);
    }

    //红点事件
    void OnRedPointEvent(CHAT_REDPOINT_TYPE type)
    {
        // Only the flag matching the event type is recomputed; any other type simply re-applies
        // the dot from the cached flags.
        if (type == CHAT_REDPOINT_TYPE.FRIEND)
        {
            m_FriendRed = Manager<RedDotManager>.Instance.ShowFriendRedDot();
        }
        else if (type == CHAT_REDPOINT_TYPE.MAIL)
        {
            var dot = Manager<RedDotManager>.Instance.mailRedPointStatus;
            m_MailRed = false;
            // Mail counts as unread if any entry has a Count above 0; the loop stops at the first
            // one.
            foreach (var item in dot.Values)
            {
                if (item.Count > 0)
                {
                    m_MailRed = true;
                    break;
                }
            }
        }

        // The friend button's dot shows when either flag is set.
        if (m_FriendRed || m_MailRed)
        {
            m_Btn_Friend.transform.Find("dot").gameObject.SetActive(true);
        }
        else
        {
            m_Btn_Friend.transform.Find("dot").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    public void OnUpdate()
    {
        // Must be called every frame from outside. A left press outside the channel list's rect,
        // tested with the UI camera, hides the list. Pressing on the channel button also hides it,
        // but that button reopens it in onClick, which fires after the press.
        m_Com_Maps.OnUpdate();
        if (Input.GetMouseButtonDown(0) && !RectTransformUtility.RectangleContainsScreenPoint(m_Obj_ChannelBtns.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
        {
            m_Obj_ChannelBtns.gameObject.SetActive(false);
        }
    }

    //更新资源的回调
    private void OnUpdataResource(HotfixUpdateState state)
    {
        // If the button is hidden, visibility is re-checked first. When that check shows the
        // button, it calls back into this method with the manager's current state while
        // downBtnActive is already true, so the nested call does not recurse. The outer call then
        // redraws with the state it was given.
        if (!downBtnActive)
        {
            refreshDownBtnState();
        }
        // The play icon is the default. DownLoading and PauseDownLoading both switch to the pause
        // icon, and Complete forces the fill to full.
        m_Com_DownloadBtn.m_Img_Slid.fillAmount = state.CurProgress;
        m_Com_DownloadBtn.m_Img_Pause.gameObject.SetActive(false);
        m_Com_DownloadBtn.m_Img_Play.gameObject.SetActive(true);
        if (state.State == EInnerUpdateState.DownLoading ||
           state.State == EInnerUpdateState.PauseDownLoading)
        {
            m_Com_DownloadBtn.m_Img_Pause.gameObject.SetActive(true);
            m_Com_DownloadBtn.m_Img_Play.gameObject.SetActive(false);
        }
        else if (state.State == EInnerUpdateState.Complete)
        {
            m_Com_DownloadBtn.m_Img_Slid.fillAmount = 1;
        }
    }

    /// <summary>
    /// The button is shown only when the main player's data exists and either an asset is missing
    /// or downloadResAward is 0. A null player, or an award with no missing assets, hides it.
    /// </summary>
    private void refreshDownBtnState()
    {
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid);
        if (player != null)
        {
            if(ResourceManager.HaveAssetMiss|| player.downloadResAward == 0)
            {
                downBtnActive = true;
                m_Com_DownloadBtn.collector.gameObject.SetActive(true);
                OnUpdataResource(Manager<HotfixUpdateManager>.Instance.curState);
                return;
            }
        }

        downBtnActive = false;
        m_Com_DownloadBtn.collector.gameObject.SetActive(false);   
    }

    //战斗状态事件分发
    private void OnBatteStateEvent(BATTLE_TYPE_EVENT rType, object obj)
    {
        // Entering battle hides the travel buttons and leaving restores them; any other battle
        // event is ignored.
        switch (rType)
        {
            case BATTLE_TYPE_EVENT.ENTER_BATTEL:
                CloseButtons();
                break;
            case BATTLE_TYPE_EVENT.OUT_BATTEL:
                OpenButtons();
                break;
        }
    }

    /// <summary>
    /// 开启按钮
    /// </summary>
    private void OpenButtons()
    {
        // Also hides the bullet input, the bullet toggle, the stop button and the emoji grid,
        // since those belong to battle or spectating.
        m_Btn_Action.gameObject.SetActive(true);
        m_Btn_Nearby.gameObject.SetActive(true);
        m_Btn_Record.gameObject.SetActive(true);
        m_Btn_Sprint.gameObject.SetActive(true);
        m_Btn_Navigation.gameObject.SetActive(true);
        m_Com_Bullet.collector.gameObject.SetActive(false);
        m_Btn_Bullet.gameObject.SetActive(false);
        m_Btn_Stop.gameObject.SetActive(false);
        ShowBattleWatchEmoj(false);
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void CloseButtons()
    {
        // The stop button shows in every battle type. The bullet input and its toggle show only
        // for PVP_WATCH and WATCH: REPLAY_BATTLE passes the outer check but not the inner one.
        m_Btn_Action.gameObject.SetActive(false);
        m_Btn_Nearby.gameObject.SetActive(false);
        m_Btn_Record.gameObject.SetActive(false);
        m_Btn_Sprint.gameObject.SetActive(false);
        m_Btn_Navigation.gameObject.SetActive(false);
        m_Btn_Stop.gameObject.SetActive(true);
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag  == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
        {
            if (BattleDataHolder.battleModeFlag  == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag== BATTLE_TYPE.WATCH)
            {
                m_Com_Bullet.collector.gameObject.SetActive(true);
                m_Btn_Bullet.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Public hook for others to rebuild the visible rows.
    /// </summary>
    public void RefreshShowMessage()
    {
        m_MessageLoopView.RefreshAllShownItem();
    }

    //观战表情
    private void ShowBattleWatchEmoj(bool show)
    {
        // Loads the grid on first use, with one cell per glyph in ChatManager.EmojiAsset.
        // OnLoadEmoj fills the pool, so later calls skip the reload.
        if (m_EmojiPool.Count <= 0)
        {
            m_GRoll_Emoj.Load(Manager<ChatManager>.Instance.EmojiAsset.spriteGlyphTable.Count, 0);
        }
        // Plays forward only from hidden and backward only from shown, so repeated calls with the
        // same value do nothing. Opening also closes the chat bottom if it is visible.
        if (show && m_EmojTweener.isBackwards)
        {
            m_EmojTweener.PlayForward();
            if (!m_Com_ChatBottom.isHide)
            {
                m_Com_ChatBottom.HideMe();
            }
        }
        else if(!show && !m_EmojTweener.isBackwards)
        {
            m_EmojTweener.PlayBackwards();
        }
    }

    /// <summary>
    /// Reuses the wrapper for a recycled cell by instance ID and rebinds the index each time.
    /// Clicks route to the bullet input, not to the chat field.
    /// </summary>
    private void OnLoadEmoj(int index, GameObject obj)
    {
        Com_Emoji com;
        int id = obj.GetInstanceID();
        if (!m_EmojiPool.ContainsKey(id))
        {
            com = new Com_Emoji();
            com.InitGeneralObjects(obj);
            m_EmojiPool.Add(id, com);
        }
        m_EmojiPool[id].SetData(index, AddEmojiToBullet);
    }

    private void AddEmojiToBullet(string msg)
    {
        m_Com_Bullet.AddEmoj(msg);
    }

    private void OnClickCloseEmoj()
    {
        ShowBattleWatchEmoj(false);
    }

    //打开显示状态
    private void OnClickBulletBtn()
    {
        // Flips between 0 and 1: 1 becomes 0, and any other value becomes 1. The new state is
        // broadcast to chat listeners and applied to the two backgrounds.
        int state = Manager<BattleWatchManager>.Instance.BulletSwitch == 1 ? 0 : 1;
        Manager<BattleWatchManager>.Instance.BulletSwitch = state;
        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.SHOW_BATTLEBULLET, state);
        m_Obj_BulletBgOpen.SetActive(state == 1);
        m_Obj_BulletBgClose.SetActive(state == 0);
    }

    //点击频道
    private void OnClickChannelBtn(int channel)
    {
        // The int is cast straight to the channel enum. The listeners in InitChatState pass 0 for
        // world, 1 for current, 2 for family and 3 for team. Any other value leaves the label
        // empty but still sets the channel.
        m_NowChannel = (PROTO_CHANNEL_TYPE)channel;
        string chanelStr;
        switch (channel)
        {
            case 0:
                chanelStr = "世 界";
                break;
            case 1:
                chanelStr = "当 前";
                break;
            case 2:
                chanelStr = "家 族";
                break;
            case 3:
                chanelStr = "队 伍";
                break;
            default:
                chanelStr = "";
                break;
        }
        m_Txt_Channel.text = chanelStr;
        m_Obj_ChannelBtns.SetActive(false);
    }

    /// <summary>
    /// The chat bottom is always hidden first. Blank input triggers a system message and a sound,
    /// clears the field and refocuses it. The two battle-log phrases toggle the debug flag and
    /// return without sending or clearing. Any other text is sent on the current channel, after
    /// which the input and the attachment list are cleared and focus returns.
    /// </summary>
    private void OnClickSend()
    {
        m_Com_ChatBottom.HideMe();
        if (string.IsNullOrWhiteSpace(m_ITxt_Message.text))
        {
            Manager<ChatManager>.Instance.AddSystemMessage("发送内容不能为空");
            Singleton<AudioUtil>.Instance.PlaySE(218);
            m_ITxt_Message.text = string.Empty;
            if (!m_ITxt_Message.isFocused)
                m_ITxt_Message.ActivateInputField();
            return;
        }
        //战斗日志开关
        if (m_ITxt_Message.text == "开启战斗日志")
        {
            BattleDataHolder.IsBattleDebug = true;
            Manager<NotifyManager>.Instance.Tip("开启战斗日志");
            return;
        }
        if (m_ITxt_Message.text == "关闭战斗日志")
        {
            BattleDataHolder.IsBattleDebug = false;
            Manager<NotifyManager>.Instance.Tip("关闭战斗日志");
            return;
        }

        string message = m_ITxt_Message.text;

        Manager<ChatManager>.Instance.SendChatMessage(message, m_NowChannel);
        m_ITxt_Message.text = string.Empty;
        Manager<ChatManager>.Instance.inputAttachServerList.Clear();
        if (!m_ITxt_Message.isFocused)
            m_ITxt_Message.ActivateInputField();
    }

    private void OnClickEmoj()
    {
        // Opening the chat face panel also closes the spectator emoji grid, so only one emoji
        // picker is open at a time.
        m_Com_ChatBottom.ShowBottom(EChatBottomPanelType.ChatFace);
        ShowBattleWatchEmoj(false);
    }

    private void EmojiCallBack(string msg)
    {
        // The emoji text is appended and the field selected. The caret move waits one frame, and
        // any pending invoke in m_TimeId is cancelled first, so only the newest move runs.
        m_ITxt_Message.text += msg;
        m_ITxt_Message.Select();
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
        }
        m_TimeId = Timer.AddFrameInvoke(1, OnFrameInputCallback);
    }

    private void OnFrameInputCallback()
    {
        // Clears the id before moving the caret, so EmojiCallBack sees that nothing is pending.
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        m_ITxt_Message.MoveTextEnd(false);
    }

    private void InitChatState()
    {
        // The world channel is the default until a channel button is clicked.
        m_NowChannel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD;

        m_Btn_Channel.onClick.AddListener(() =>
        {
            m_Obj_ChannelBtns.SetActive(true);
        });

        m_Btn_World.onClick.AddListener(() =>
        {
            OnClickChannelBtn(0);
        });

        m_Btn_Present.onClick.AddListener(() =>
        {
            OnClickChannelBtn(1);
        });

        m_Btn_Team.onClick.AddListener(() =>
        {
            OnClickChannelBtn(3);
        });

        m_Btn_Family.onClick.AddListener(() =>
        {
            OnClickChannelBtn(2);
        });

        m_Btn_Send.onClick.AddListener(OnClickSend);

        m_Btn_Emoji.onClick.AddListener(OnClickEmoj);

        m_Btn_Setting01.onClick.AddListener(OnClickSetting);

        // Emoji picks go to EmojiCallBack and history picks to HistoryCallback.
        m_Com_ChatBottom.Init(new Vector2(-1.5f, 0), CHAT_PANEL_TYPE.CHATMINI, EmojiCallBack, HistoryCallback);

        //表情图集
        var sprite = m_ITxt_Message.textComponent;
        if (sprite != null)
        {
            // The input text's sprite asset becomes the shared emoji asset whose glyph count sizes
            // the spectator grid. The chat bottom's emoji list is refreshed through a delayed
            // invoke that uses the shared timer id.
            Manager<ChatManager>.Instance.EmojiAsset = sprite.spriteAsset;

            if (m_TimeId != 0)
            {
                Timer.KillInvoke(m_TimeId);
            }
            m_TimeId = Timer.AddTimeInvoke(1, () =>
            {
                m_Com_ChatBottom.RefreshEmoji();
            });
        }

        //回车

        m_ITxt_Message.onEndEdit.AddListener((string value) =>
        {
            // onEndEdit also fires when focus is simply lost, so sending requires Return or keypad
            // Enter pressed this frame. Blank text is ignored here and does not produce
            // OnClickSend's empty-message notice.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                if (!string.IsNullOrWhiteSpace(m_ITxt_Message.text))//聊天框里不为空按下回车发送
                {
                    OnClickSend();
                }
            }
        });
    }

    void HistoryCallback(ChatMessageInfo info)
    {
        // A history entry is resent on whichever channel is currently selected.
        Manager<ChatManager>.Instance.SendMiniChatHistory(info, m_NowChannel);
    }
}
