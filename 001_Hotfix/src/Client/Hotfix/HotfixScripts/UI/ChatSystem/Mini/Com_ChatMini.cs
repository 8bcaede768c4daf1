/*
 * Drives the compact chat strip of the main UI. It binds its widgets from a ReferenceCollector by
 * fixed index. When shown, it subscribes to chat, minimap, battle, hotfix-update, red-dot and
 * enter-game events, and it feeds incoming non-friend chat messages into a buffer that backs a
 * recycled staggered list view. It also runs the action, sprint, return-to-town, nearby, friend,
 * GM, bullet-comment and download buttons, a channel picker and an input box that sends to the
 * selected channel. Paused two-way tweens slide the panel, the battle-watch emoji grid and the
 * channel button strip. InitGeneralObjects must run before OnShow, OnUpdate must be called each
 * frame by the owner, and OnDestroy removes the subscriptions it stored handles for.
 */
using DG.Tweening;
using Hotfix;
using Hotfix.Core;
using Elravex;
using System;
using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// A UIChild whose fields are filled by InitGeneralObjects and used by the lifecycle methods below;
/// the m_Com_ fields are nested components that each bind their own collector.
/// </summary>
public class Com_ChatMini : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_chatmini.prefab";

    #region 组件定义

    /// <summary>
    /// Source of every widget reference, read by index in InitGeneralObjects; OnShow also takes its
    /// RectTransform as panelRect.
    /// </summary>
    public ReferenceCollector collector;
    public ApplyConfirmPanel m_Com_ApplyConfirm;
    public Com_BulletInput m_Com_Bullet;
    public GameObject m_Obj_Btn;
    public CustomButton m_Btn_Message;
    public CustomButton m_Btn_Friend;
    public CustomButton m_Btn_Action;
    public CustomButton m_Btn_Record;
    public CustomButton m_Btn_Sprint;
    public CustomButton m_Btn_Bullet;
    public GameObject m_Obj_BulletBgOpen;
    public GameObject m_Obj_BulletBgClose;
    public CustomButton m_Btn_OpenBullet;
    public CustomButton m_Btn_Nearby;
    public CustomButton m_Btn_Navigation;
    public CustomButton m_Btn_Gm;
    public Com_DownloadBtn m_Com_DownloadBtn;
    public CustomButton m_Btn_Stretch;
    public CustomButton m_Btn_Setting;
    public Com_SystemChatMessage m_Com_SystemChatMessage;
    public ScrollRect m_URollv_Mini;
    public Com_Maps m_Com_Maps;
    public CustomButton m_Btn_Setting01;
    public RectTransform m_Tran_ChannelBtns;
    public CustomToggle m_Tog_World;
    public CustomToggle m_Tog_Present;
    public CustomToggle m_Tog_Team;
    public CustomToggle m_Tog_Family;
    public CustomButton m_Btn_Channel;
    public TextMeshProUGUI m_Txt_Channel;
    public TMP_InputField m_ITxt_Message;
    public TextMeshProUGUI m_Txt_WordsCount;
    public CustomButton m_Btn_CleanMsg;
    public CustomButton m_Btn_Emoji;
    public CustomButton m_Btn_Send;
    public GameObject m_Obj_Emoj;
    public Button m_Btn_CloseEmoj;
    public LoopGridScroll m_GRoll_Emoj;
    public Com_Emoji m_Com_Emoji;
    public Com_ChannelSetup m_Com_ChannelSetup;
    public Com_ChatRichMenu m_Com_ChatRichMenu;
    public Com_ChatBottom m_Com_ChatBottom;
    #endregion 组件定义
    /// <summary>
    /// Created in OnShow with auto-kill off so it can be replayed in either direction; it is killed
    /// explicitly in OnDestroy.
    /// </summary>
    public Tween PanelTween;
    /// <summary>
    /// Moves the battle-watch emoji grid to y 32; its isBackwards flag is what ShowBattleWatchEmoj
    /// reads as "currently hidden".
    /// </summary>
    public Tween m_EmojTweener;

    /// <summary>
    /// Handles returned by each event's Add; OnDestroy passes them back to Remove, so they must
    /// stay set while shown.
    /// </summary>
    private MEventHandle m_Mevent;
    private MEventHandle m_RedPointMevent;
    /// <summary>
    /// Holds the messages shown in the mini list; the list view's item index maps straight to
    /// Get(index).
    /// </summary>
    private CircularBuffer<ChatMessageInfo> m_MiniInfos;
    /// <summary>
    /// Wrappers for list item GameObjects keyed by instance ID, so a recycled item reuses the
    /// wrapper created the first time it appeared.
    /// </summary>
    private Dictionary<int, Com_SystemChatMessage> m_MessagePool;
    private LoopStaggeredGridView m_MessageLoopView;
    /// <summary>
    /// The "end" child of the sprint button, used as the running indicator.
    /// </summary>
    private GameObject m_RunStatus;
    private MEventHandle m_Mevent1;
    private MEventHandle m_MeventGame;
    private MEventHandle m_battelEvent;
    private MEventHandle m_UpdataEvent;
    private MEventHandle m_OnChangeMainPlayer;
    /// <summary>
    /// True while refreshDownBtnState has decided the download button should show; while false,
    /// each resource update re-runs that check.
    /// </summary>
    private bool downBtnActive;
    /// <summary>
    /// Sprite asset of the bullet input's text component; its glyph table count sizes the emoji
    /// grid and each emoji cell draws from it.
    /// </summary>
    private TMP_SpriteAsset m_BulletEmoj;
    /// <summary>
    /// Emoji cell wrappers keyed by cell instance ID; while empty, ShowBattleWatchEmoj treats the
    /// grid as not yet loaded.
    /// </summary>
    private Dictionary<int, Com_Emoji> m_EmojiPool;
    /// <summary>
    /// Friend and mail flags are kept apart so one red-point event cannot clear the other's state;
    /// either one lights the friend button dot.
    /// </summary>
    private bool m_FriendRed;
    private bool m_MailRed;
    /// <summary>
    /// Channel used for sending and for history resends; InitChatState starts it at world and the
    /// channel toggles change it.
    /// </summary>
    private PROTO_CHANNEL_TYPE m_NowChannel;
    /// <summary>
    /// Timer id where 0 means none pending; the one-second emoji refresh and the one-frame caret
    /// move share it, so scheduling either kills whatever is still pending.
    /// </summary>
    private int m_TimeId;

    /// <summary>
    /// Moves the channel button strip to y 0; playing forward opens the strip and playing backwards
    /// closes it.
    /// </summary>
    private Tweener channelBtnsTweener;

    #region 逻辑功能

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, leaving every field unbound.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    /// <summary>
    /// Reads entries 0 to 40 in a fixed order that must match the exported prefab; if the order
    /// shifts, the `as` casts yield null rather than throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector _collector)
    {
        collector = _collector;

        var rc = collector.ReferenceMap;
        // Nested components receive their own ExportUI entry and bind their children from it.
        this.m_Com_ApplyConfirm = new ApplyConfirmPanel();
        this.m_Com_ApplyConfirm.InitGeneralObjects(rc[0] as ExportUI);

        this.m_Com_Bullet = new Com_BulletInput();
        this.m_Com_Bullet.InitGeneralObjects(rc[1] as ExportUI);

        this.m_Obj_Btn = rc[2] as GameObject;

        this.m_Btn_Message = rc[3] as CustomButton;

        this.m_Btn_Friend = rc[4] as CustomButton;

        this.m_Btn_Action = rc[5] as CustomButton;

        this.m_Btn_Record = rc[6] as CustomButton;

        this.m_Btn_Sprint = rc[7] as CustomButton;

        this.m_Btn_Bullet = rc[8] as CustomButton;

        this.m_Obj_BulletBgOpen = rc[9] as GameObject;

        this.m_Obj_BulletBgClose = rc[10] as GameObject;

        this.m_Btn_OpenBullet = rc[11] as CustomButton;

        this.m_Btn_Nearby = rc[12] as CustomButton;

        this.m_Btn_Navigation = rc[13] as CustomButton;

        this.m_Btn_Gm = rc[14] as CustomButton;

        this.m_Com_DownloadBtn = new Com_DownloadBtn();
        this.m_Com_DownloadBtn.InitGeneralObjects(rc[15] as ExportUI);

        this.m_Btn_Stretch = rc[16] as CustomButton;

        this.m_Btn_Setting = rc[17] as CustomButton;

        this.m_Com_SystemChatMessage = new Com_SystemChatMessage();
        this.m_Com_SystemChatMessage.InitGeneralObjects(rc[18] as ExportUI);

        this.m_URollv_Mini = rc[19] as ScrollRect;

        this.m_Com_Maps = new Com_Maps();
        this.m_Com_Maps.InitGeneralObjects(rc[20] as ExportUI);

        this.m_Btn_Setting01 = rc[21] as CustomButton;

        this.m_Tran_ChannelBtns = rc[22] as RectTransform;

        this.m_Tog_World = rc[23] as CustomToggle;

        this.m_Tog_Present = rc[24] as CustomToggle;

        this.m_Tog_Team = rc[25] as CustomToggle;

        this.m_Tog_Family = rc[26] as CustomToggle;

        this.m_Btn_Channel = rc[27] as CustomButton;

        this.m_Txt_Channel = rc[28] as TextMeshProUGUI;

        this.m_ITxt_Message = rc[29] as TMP_InputField;

        this.m_Txt_WordsCount = rc[30] as TextMeshProUGUI;

        this.m_Btn_CleanMsg = rc[31] as CustomButton;

        this.m_Btn_Emoji = rc[32] as CustomButton;

        this.m_Btn_Send = rc[33] as CustomButton;

        this.m_Obj_Emoj = rc[34] as GameObject;

        this.m_Btn_CloseEmoj = rc[35] as Button;

        this.m_GRoll_Emoj = rc[36] as LoopGridScroll;

        this.m_Com_Emoji = new Com_Emoji();
        this.m_Com_Emoji.InitGeneralObjects(rc[37] as ExportUI);

        this.m_Com_ChannelSetup = new Com_ChannelSetup();
        this.m_Com_ChannelSetup.InitGeneralObjects(rc[38] as ExportUI);

        this.m_Com_ChatRichMenu = new Com_ChatRichMenu();
        this.m_Com_ChatRichMenu.InitGeneralObjects(rc[39] as ExportUI);

        this.m_Com_ChatBottom = new Com_ChatBottom();
        this.m_Com_ChatBottom.InitGeneralObjects(rc[40] as ExportUI);
    }

    /// <summary>
    /// Releases references in the same groups they were bound, clearing nested components before
    /// dropping them; it needs InitGeneralObjects to have run because it calls into each nested
    /// component without null checks.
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

        m_Btn_Friend = null;

        m_Btn_Action = null;

        m_Btn_Record = null;

        m_Btn_Sprint = null;

        m_Btn_Bullet = null;

        m_Obj_BulletBgOpen = null;

        m_Obj_BulletBgClose = null;

        m_Btn_OpenBullet = null;

        m_Btn_Nearby = null;

        m_Btn_Navigation = null;

        m_Btn_Gm = null;

        m_Com_DownloadBtn.ClearGeneralObjects();
        m_Com_DownloadBtn = null;

        m_Btn_Stretch = null;

        m_Btn_Setting = null;

        m_Com_SystemChatMessage.ClearGeneralObjects();
        m_Com_SystemChatMessage = null;

        m_URollv_Mini = null;

        m_Com_Maps.ClearGeneralObjects();
        m_Com_Maps = null;

        m_Btn_Setting01 = null;

        m_Tran_ChannelBtns = null;

        m_Tog_World = null;

        m_Tog_Present = null;

        m_Tog_Team = null;

        m_Tog_Family = null;

        m_Btn_Channel = null;

        m_Txt_Channel = null;

        m_ITxt_Message = null;

        m_Txt_WordsCount = null;

        m_Btn_CleanMsg = null;

        m_Btn_Emoji = null;

        m_Btn_Send = null;

        m_Obj_Emoj = null;

        m_Btn_CloseEmoj = null;

        m_GRoll_Emoj = null;

        m_Com_Emoji.ClearGeneralObjects();
        m_Com_Emoji = null;

        m_Com_ChannelSetup.ClearGeneralObjects();
        m_Com_ChannelSetup = null;

        m_Com_ChatRichMenu.ClearGeneralObjects();
        m_Com_ChatRichMenu = null;

        m_Com_ChatBottom.ClearGeneralObjects();
        m_Com_ChatBottom = null;
    }

    #endregion 逻辑功能

    /// <summary>
    /// Sets up events, the message list, tweens and listeners. Later steps read panelRect, the
    /// tweens and the pools, so these must be created before the first click or event arrives.
    /// </summary>
    protected override void OnShow()
    {
        m_MeventGame = SingletonExt<EventCenter>.Instance.EnrerGame.Add(OnEnrerGame);
        m_Mevent1 = Manager<MiniMapManager>.Instance.OnEvent.Add(OnMapMinEvent);
        m_battelEvent = Manager<BattleManager>.Instance.OnEvent.Add(OnBatteStateEvent);
        m_UpdataEvent = Manager<HotfixUpdateManager>.Instance.StateChangeEvent.Add(OnUpdataResource);
        // One column, no padding and a 300-unit item size for the message list.
        GridViewLayoutParam param = new GridViewLayoutParam();
        param.mPadding1 = 0f;
        param.mPadding2 = 0f;
        param.mColumnOrRowCount = 1;
        param.mItemWidthOrHeight = 300f;

        m_MessageLoopView = m_URollv_Mini.GetComponent<LoopStaggeredGridView>();

        // The view starts with MaxMessages slots while the buffer is still empty;
        // OnInitMessageView returns null for any index past the buffer's count, including calls
        // made before the buffer exists on the next lines.
        m_MessageLoopView.InitListView(Manager<ChatManager>.Instance.MaxMessages, param, OnInitMessageView);
        m_MessagePool = new Dictionary<int, Com_SystemChatMessage>();
        m_EmojiPool = new Dictionary<int, Com_Emoji>();
        // The buffer capacity matches the list's initial count, so both are bounded by
        // ChatManager.MaxMessages.
        m_MiniInfos = new CircularBuffer<ChatMessageInfo>(Manager<ChatManager>.Instance.MaxMessages);
        m_Mevent = Manager<ChatManager>.Instance.OnEvent.Add(OnEvent);
        m_RedPointMevent = Manager<RedDotManager>.Instance.ChatRedPointEvent.Add(OnRedPointEvent);

        // panelRect is also published to ChatManager as MiniChatPanel; OnClickStretch resizes it.
        panelRect = collector.GetComponent<RectTransform>();
        Manager<ChatManager>.Instance.MiniChatPanel = panelRect;
        // Slides the panel x to -870 over 0.05 s unscaled. It is created paused and then set
        // playing backwards from its start, which leaves the panel in place and marks the tween as
        // reversed.
        PanelTween = panelRect.DOAnchorPosX(-870f, 0.05f).SetEase(Ease.Linear).SetAutoKill(false).SetUpdate(true).Pause();
        PanelTween.PlayBackwards();
        var txt = m_Com_Bullet.m_ITxt_Input.textComponent;
        if (txt != null)
        {
            m_BulletEmoj = txt.spriteAsset;
        }
        // Built the same way so that isBackwards starts true, which makes the first
        // ShowBattleWatchEmoj(true) play it forward.
        m_EmojTweener = m_Obj_Emoj.transform.rectTransform().DOAnchorPosY(32f, 0.1f).SetEase(Ease.Linear).SetAutoKill(false).SetUpdate(true).Pause();
        m_EmojTweener.PlayBackwards();
        // The grid calls OnLoadEmoj for each cell it makes visible.
        m_GRoll_Emoj.OnCellValid = OnLoadEmoj;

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
        m_Btn_OpenBullet.onClick.AddListener(OnClickOpenBulleBtn);
        m_Btn_Gm.onClick.AddListener(OnClickGm);

        m_RunStatus = m_Btn_Sprint.transform.Find("end").gameObject;

        // 0.2 s linear tween ignoring time scale; it stays paused until the channel button or a
        // channel choice drives it.
        channelBtnsTweener = m_Tran_ChannelBtns.DOAnchorPosY(0, .2f).SetAutoKill(false).SetEase(Ease.Linear).SetUpdate(true).Pause();

        // A static event, so it is unsubscribed in OnDestroy to stop callbacks into a destroyed
        // panel.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        m_Btn_Navigation.onClick.AddListener(OnClickNavigation);

        // Starts the minimap on the current floor; later floor changes arrive through
        // OnMapMinEvent.
        SetMapFloor(MapManager.instance.currentFloor, MapManager.instance.currentFloorName);


        InitChatState();

        // When main UI scaling applies, the strip is scaled and its y pinned to 60 with x kept.
        if (AppManager.NeedsMainUIScale())
        {
            collector.transform.localScale = AppManager.ScaleUI;
            var rect = collector.transform.rectTransform();
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 60);
        }

        m_Com_DownloadBtn.collector.GetComponent<Button>().onClick.AddListener(() =>
        {
            UIManager.GetUIPanel<DownloadResPanel>().Open(PlayerDataHolder.MainPlayerUid);
        });
        // Decides the download button's visibility at show time; OnEnrerGame and OnUpdataResource
        // re-run this later.
        refreshDownBtnState();
        // The stored switch defaults to 1 (on) when the key is missing; a stored value other than
        // 0 or 1 leaves both backgrounds hidden.
        var value = PlayerPrefs.HasKey("BulletSwitch") ? PlayerPrefs.GetInt("BulletSwitch") : 1;
        m_Obj_BulletBgOpen.SetActive(value == 1);
        m_Obj_BulletBgClose.SetActive(value == 0);
    }

    private void OnEnrerGame(ENRER_GAME_TYPE type)
    {
        // Only a return to the game re-checks the download button; other entry types are ignored.
        if (type == ENRER_GAME_TYPE.BACK)
        {
            refreshDownBtnState();
        }
    }

    /// <summary>
    /// Removes each stored event handle and the static player-data handler, clears the pooled
    /// wrappers before dropping their dictionaries, and kills the three tweens. panelState goes
    /// back to 0 so a later show starts in the first stretch state.
    /// </summary>
    protected override void OnDestroy()
    {
        SingletonExt<EventCenter>.Instance.EnrerGame.Remove(m_MeventGame);
        m_MeventGame = null;
        Manager<BattleManager>.Instance.OnEvent.Remove(m_battelEvent);
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        foreach (var message in m_MessagePool)
        {
            message.Value.ClearGeneralObjects();
        }
        m_MessagePool.Clear();
        m_MessagePool = null;
        m_MiniInfos = null;
        PanelTween.Kill();
        PanelTween = null;
        m_EmojTweener.Kill();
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
        channelBtnsTweener.Kill();
        channelBtnsTweener = null;
        panelState = 0;
        panelRect = null;
    }


    private void OnMapMinEvent(MINI_MAP_TYPE_EVENT type, object _obj)
    {
        if (type == MINI_MAP_TYPE_EVENT.PANELINIT)
        {
            // The PANELINIT payload is unboxed as an int floor, so any other payload type would
            // throw here.
            var floor = (int)_obj;
            SetMapFloor(floor, MapManager.instance.currentFloorName);
        }
    }

    /// <summary>
    /// 初始化小地图
    /// </summary>
    /// <param name="floor"></param>
    /// <param name="mapName"></param>
    private void SetMapFloor(int floor, string mapName)
    {
        // Data is loaded only for a floor that MiniMapManager knows; the map is hidden either way,
        // so an unknown floor keeps whatever data was set before.
        if (Manager<MiniMapManager>.Instance.MapInfoDic.ContainsKey(floor))
        {
            m_Com_Maps.SetData(floor);
        }
        m_Com_Maps.SetVisible(false);
    }

    private void OnClickNavigation()
    {
        // Opens the map only while its m_IsHideFlag is false.
        if (!m_Com_Maps.m_IsHideFlag)
            m_Com_Maps.Open();
    }

    private void OnPlayerDataChanged(String uid)
    {
        // Reacts only to the main player's data. A gmMode of 999 hides the GM button and any other
        // value shows it; walkSpeed above 100 lights the sprint indicator.
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            var data = PlayerDataHolder.playerData;
            if (data.gmMode == 999)
            {
                m_Btn_Gm.gameObject.SetActive(false);
            }
            else
            {
                m_Btn_Gm.gameObject.SetActive(true);
            }
            m_RunStatus.SetActive(data.walkSpeed > 100);
            // Hides the download button only when the award flag is 1 and no assets are missing,
            // the same test refreshDownBtnState makes.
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


    private void OnEvent(CHAT_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case CHAT_TYPE_EVENT.MINI_MESSAGE_RESIZE_END:
                {
                    // The list's item sizes may have changed after a resize, so every visible item
                    // is rebuilt.
                    m_MessageLoopView.RefreshAllShownItem();
                    break;
                }
            case CHAT_TYPE_EVENT.MESSAGE_MIN_ADD:
                {
                    ChatMessageInfo info = _obj as ChatMessageInfo;
                    // Friend-channel messages never enter the mini list; any other message is
                    // buffered, then the list count is set from the buffer and the visible items
                    // are refreshed.
                    if (info.talk.Channel != PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND)
                    {
                        m_MiniInfos.Add(info);
                        m_MessageLoopView.SetListItemCount(m_MiniInfos.Count, true);
                        m_MessageLoopView.RefreshAllShownItem();
                    }
                    break;
                }
            case CHAT_TYPE_EVENT.SPRINT_STATUS:
                {
                    // The payload is unboxed as a bool giving the running state.
                    m_RunStatus.SetActive((bool)_obj);
                    break;
                }
            case CHAT_TYPE_EVENT.SHOW_BATTLEWATCH_EMOJ_UI:
                {
                    bool show = (bool)_obj;
                    ShowBattleWatchEmoj(show);
                    break;
                }
        }
    }

    /// <summary>
    /// Stretch state cycled by OnClickStretch (0, then 1, then 2, then back to 0); it is also
    /// passed to ActionPanel.Open.
    /// </summary>
    private int panelState;
    private RectTransform panelRect;
    private void OnClickAction()
    {
        UIManager.GetUIPanel<ActionPanel>().Open(panelState, true);
    }

    private void OnClickMessage()
    {
        // The flag is set before dispatching, so listeners of OPEN_MESSAGE already see the main
        // chat marked as shown.
        Manager<ChatManager>.Instance.isShowChatMain = true;
        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.OPEN_MESSAGE, null);
    }

    private void OnClickSprint()
    {
        // Sends 0 while the player is running (walkSpeed above 100) and 1 otherwise, toggling the
        // run state.
        Manager<ChatManager>.Instance.SendRun(PlayerDataHolder.playerData.walkSpeed > 100 ? 0 : 1);
    }

    private void OnClickSetting()
    {
        m_Com_ChannelSetup.ShowMe();
    }

    private void OnClickGm()
    {
        UIManager.GetUIPanel<GMToolsPanel>().Open();
    }

    private void OnClickStopCallback()
    {
        // Party members who are not the leader are refused first. After that, encounterStatus 0
        // starts auto battle and also sets TeamManager's flag, and any other status stops it.
        if (Manager<PlayerManager>.Instance.playerEntity.IsParty()
            && !Manager<PlayerManager>.Instance.playerEntity.IsLeader())
        {
            Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟");
            return;
        }
        if (PlayerDataHolder.playerData.encounterStatus == 0)
        {
            Manager<RoleManager>.Instance.SendAutoBattle("开始挂机", PlayerDataHolder.MainPlayerUid);
            Manager<TeamManager>.Instance.isAutoBttle = true;
        }
        else
        {
            Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
        }
    }

    private void OnClickStretch()
    {
        // Cycles the height: state 0 becomes 240 with the arrow rotated and the task panel set to
        // 275.1, state 1 becomes 75, and state 2 becomes 121.6; the last two reset the arrow and
        // set the task panel to 332.1. Only the move to state 1 sends MIMICHAT_EXPAND true to the
        // minimap.
        if (panelState == 0)
        {
            panelRect.DOSizeDelta(new Vector2(panelRect.sizeDelta.x, 240f), .05f).SetEase(Ease.Unset).SetAutoKill();
            m_Btn_Stretch.rectTransform().rotation = new Quaternion(0, 0, 180, 1f);
            panelState = 1;
            var taskRect = Manager<TaskManager>.Instance.TaskRect;
            if (taskRect != null)
                taskRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 275.1f);
            Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND, true);
        }
        else if (panelState == 1)
        {
            panelRect.DOSizeDelta(new Vector2(panelRect.sizeDelta.x, 75f), .05f).SetEase(Ease.Unset).SetAutoKill();
            m_Btn_Stretch.rectTransform().rotation = Quaternion.identity;
            panelState = 2;
            var taskRect = Manager<TaskManager>.Instance.TaskRect;
            if (taskRect != null)
                taskRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 332.1f);
            Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND, false);
        }
        else
        {
            panelRect.DOSizeDelta(new Vector2(panelRect.sizeDelta.x, 121.6f), .05f).SetEase(Ease.Unset).SetAutoKill();
            m_Btn_Stretch.rectTransform().rotation = Quaternion.identity;
            panelState = 0;
            var taskRect = Manager<TaskManager>.Instance.TaskRect;
            if (taskRect != null)
                taskRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 332.1f);
            Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND, false);
        }
        // Visible messages are refreshed after every size change so they lay out for the new
        // height.
        m_MessageLoopView.RefreshAllShownItem();
    }

    private LoopStaggeredGridViewItem OnInitMessageView(LoopStaggeredGridView loopView, int index)
    {
        // Out-of-range or early requests return null, which the view reads as no item for that
        // index.
        if (m_MiniInfos == null || index < 0 || index >= m_MiniInfos.Count)
        {
            return null;
        }
        ChatMessageInfo messageInfo = m_MiniInfos.Get(index);
        LoopStaggeredGridViewItem item = loopView.NewListViewItem("Com_SystemChatMessage");
        var com_SystemChatMessage = m_Com_SystemChatMessage;
        var key = item.gameObject.GetInstanceID();
        // First time an item GameObject is seen, a wrapper is bound to it and its anchors and
        // pivot are pinned to the bottom edge, bottom-left; later uses only call SetData.
        if (!m_MessagePool.ContainsKey(key))
        {
            com_SystemChatMessage = new Com_SystemChatMessage();
            com_SystemChatMessage.InitGeneralObjects(item.gameObject);
            m_MessagePool.Add(key, com_SystemChatMessage);
            item.IsInitHandlerCalled = true;
            item.CachedRectTransform.anchorMin = new Vector2(0, 0);
            item.CachedRectTransform.anchorMax = new Vector2(1, 0);
            item.CachedRectTransform.pivot = new Vector2(0f, 0f);
        }
        com_SystemChatMessage = m_MessagePool[key];
        // Fills the item from the buffered message at the same index.
        com_SystemChatMessage.SetData(messageInfo, index, 1);
        return item;
    }

    private void OnClickNearby()
    {
        UIManager.GetUIPanel<NearbyPanel>().Open();
    }

    private void OnClickRecord()
    {
        // Refused while auto battle is running, and for party members who are not the leader;
        // otherwise the request is sent only after the player confirms the dialog.
        if (PlayerDataHolder.playerData.encounterStatus != 0)
        {
            Manager<NotifyManager>.Instance.Tip("自动挂机中无法行动！"); return;
        }

        if (Manager<PlayerManager>.Instance.playerEntity.IsParty()
            && !Manager<PlayerManager>.Instance.playerEntity.IsLeader())
        {
            Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟");
            return;

        }
        Manager<NotifyManager>.Instance.ShowMessageBox("确定要回到法兰城吗？\n可以组队或者单人哟！", "", () =>
        {
            Manager<RoleManager>.Instance.SendMenu(3, "-1");
        }, "", "", MessageBoxType.Confirm);

    }

    private void OnClickRepare()
    {
        // repairBattle holds the repair uses left; above 0 asks for confirmation, otherwise shows
        // the daily-limit tip.
        if (PlayerDataHolder.playerData.repairBattle > 0)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("您确定要修复战斗吗？", "", () =>
            {
                Manager<BattleRelpayManager>.Instance.RepareBattle();
            }, "", "", MessageBoxType.Confirm);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("今日修复战斗次数已达上限");
        }
    }

    private void OnClickDetail()
    {
        // Flips the HP/MP detail mode, then pushes max and current HP/MP to every battle role's
        // world UI so the new mode shows at once.
        Manager<BattleManager>.Instance.IsShowHPMPDetail = !Manager<BattleManager>.Instance.IsShowHPMPDetail;
        foreach (var role in BattleRoleContainer.BattleRoleDic.Values)
        {
            role.WorldUI.SetMaxHp(role.RoleData.Char.MaxHp);
            role.WorldUI.SetMaxMp(role.RoleData.Char.MaxMp);
            role.WorldUI.SetHp(role.RoleData.Char.Hp, Manager<BattleManager>.Instance.IsPlayerSide(role.Side));
            role.WorldUI.SetMp(role.RoleData.Char.Mp, Manager<BattleManager>.Instance.IsPlayerSide(role.Side));
        }
    }

    private void OnClickFriend()
    {
        UIManager.GetUIPanel<FriendPanel>().Open();
    }

    private void OnClickSpeedUp()
    {
        // Sends the command that turns speed-up off while it is on, and the one that turns it on
        // otherwise.
        string param = PlayerDataHolder.playerData.SpeedUp ? "关闭加速" : "开启加速";
        Manager<RoleManager>.Instance.SendSetSpeedFlg(param, PlayerDataHolder.MainPlayerUid);
    }

    private void OnRedPointEvent(CHAT_REDPOINT_TYPE type)
    {
        switch (type)
        {
            case CHAT_REDPOINT_TYPE.FRIEND:
                // Each event type updates only its own flag; the default branch changes neither
                // but still re-applies the dot below.
                m_FriendRed = Manager<RedDotManager>.Instance.ShowFriendRedDot();
                break;
            case CHAT_REDPOINT_TYPE.MAIL:
                var mailPoint = Manager<RedDotManager>.Instance.mailRedPointStatus;
                m_MailRed = false;
                // Mail counts as unread when any entry has a Count above 0; an empty status table
                // clears the flag.
                foreach (var item in mailPoint.Values)
                {
                    if (item.Count > 0)
                    {
                        m_MailRed = true;
                        break;
                    }
                }
                break;
            default:
                break;
        }
        if (m_FriendRed || m_MailRed)
            m_Btn_Friend.transform.Find("dot").gameObject.SetActive(true);
        else
            m_Btn_Friend.transform.Find("dot").gameObject.SetActive(false);
    }

    /// <summary>
    /// Must be called every frame by the owner. A left click outside the channel strip, tested with
    /// the UI camera, plays the strip closed, which has no visible effect when it is already
    /// closed.
    /// </summary>
    public void OnUpdate()
    {
        m_Com_Maps.OnUpdate();
        if (Input.GetMouseButtonDown(0)
            && !RectTransformUtility.RectangleContainsScreenPoint(m_Tran_ChannelBtns.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
        {
            channelBtnsTweener.PlayBackwards();
        }
    }

    private void OnUpdataResource(HotfixUpdateState state)
    {
        // When refreshDownBtnState shows the button it sets downBtnActive before calling back
        // here, so this check skips and the two methods do not loop.
        if (!downBtnActive)
            refreshDownBtnState();
        m_Com_DownloadBtn.m_Img_Slid.fillAmount = state.CurProgress;
        // Defaults to the play icon and switches to pause only while downloading or paused;
        // Complete forces a full bar.
        m_Com_DownloadBtn.m_Img_Pause.gameObject.SetActive(false);
        m_Com_DownloadBtn.m_Img_Play.gameObject.SetActive(true);
        if (state.State == EInnerUpdateState.DownLoading || state.State == EInnerUpdateState.PauseDownLoading)
        {
            m_Com_DownloadBtn.m_Img_Pause.gameObject.SetActive(true);
            m_Com_DownloadBtn.m_Img_Play.gameObject.SetActive(false);
        }
        else if (state.State == EInnerUpdateState.Complete)
        {
            m_Com_DownloadBtn.m_Img_Slid.fillAmount = 1;
        }
    }

    private void refreshDownBtnState()
    {
        var data = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid);
        // Shows the button when the main player's data exists and assets are missing or the award
        // is 0 unclaimed; missing player data hides it.
        if (data != null && (ResourceManager.HaveAssetMiss || data.downloadResAward == 0))
        {
            downBtnActive = true;
            m_Com_DownloadBtn.collector.gameObject.SetActive(true);
            OnUpdataResource(Manager<HotfixUpdateManager>.Instance.curState);
        }
        else
        {
            downBtnActive = false;
            m_Com_DownloadBtn.collector.gameObject.SetActive(false);
        }
    }

    private void OnBatteStateEvent(BATTLE_TYPE_EVENT rType, object obj)
    {
        switch (rType)
        {
            case BATTLE_TYPE_EVENT.ENTER_BATTEL:
                {
                    CloseButtons();
                    break;
                }
            case BATTLE_TYPE_EVENT.OUT_BATTEL:
                {
                    OpenButtons();
                    break;
                }
        }
    }

    private void OpenButtons()
    {
        // Restores field buttons after battle and hides the bullet input, the bullet buttons and
        // the emoji grid.
        m_Btn_Action.gameObject.SetActive(true);
        m_Btn_Nearby.gameObject.SetActive(true);
        m_Btn_Record.gameObject.SetActive(true);
        m_Btn_Sprint.gameObject.SetActive(true);
        m_Btn_Navigation.gameObject.SetActive(true);
        m_Com_Bullet.collector.gameObject.SetActive(false);
        m_Btn_Bullet.gameObject.SetActive(false);
        m_Btn_OpenBullet.gameObject.SetActive(false);
        ShowBattleWatchEmoj(false);

    }

    private void CloseButtons()
    {
        m_Btn_Action.gameObject.SetActive(false);
        m_Btn_Nearby.gameObject.SetActive(false);
        m_Btn_Record.gameObject.SetActive(false);
        m_Btn_Sprint.gameObject.SetActive(false);
        m_Btn_Navigation.gameObject.SetActive(false);
        // Every battle hides the field buttons; only PVP_WATCH and WATCH then show the two bullet
        // buttons, so a replay shows neither.
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
        {
            if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH)
            {
                m_Btn_Bullet.gameObject.SetActive(true);
                m_Btn_OpenBullet.gameObject.SetActive(true);
            }
        }

    }

    public void RefreshShowMessage()
    {
        // Lets other code force the visible messages to rebuild.
        m_MessageLoopView.RefreshAllShownItem();
    }

    private void ShowBattleWatchEmoj(bool show)
    {
        // Loads the grid on first use, with one cell per glyph in the bullet sprite asset.
        if (m_EmojiPool.Count <= 0)
            m_GRoll_Emoj.Load(m_BulletEmoj.spriteGlyphTable.Count, 0);
        // Acts only on a real change: it shows when currently hidden and hides when currently
        // shown. Showing also reveals the close button and hides the chat bottom if it is open.
        if (show && m_EmojTweener.isBackwards)
        {
            m_EmojTweener.PlayForward();
            m_Btn_CloseEmoj.gameObject.SetActive(true);
            if (!m_Com_ChatBottom.isHide)
            {
                m_Com_ChatBottom.HideMe();
            }
        }
        else if (!show && !m_EmojTweener.isBackwards)
        {
            m_EmojTweener.PlayBackwards();
            m_Btn_CloseEmoj.gameObject.SetActive(false);
        }
    }

    private void OnLoadEmoj(int index, GameObject obj)
    {
        Com_Emoji com_Emoji;
        var key = obj.GetInstanceID();
        // A wrapper is created once per cell object; each call rebinds it to the new index, with
        // AddEmojiToBullet as the pick callback.
        if (!m_EmojiPool.ContainsKey(key))
        {
            com_Emoji = new Com_Emoji();
            com_Emoji.InitGeneralObjects(obj);
            m_EmojiPool.Add(key, com_Emoji);
        }
        m_EmojiPool[key].SetData(index, AddEmojiToBullet, m_BulletEmoj);
    }

    private void AddEmojiToBullet(string msg)
    {
        m_Com_Bullet.AddEmoj(msg);
    }

    private void OnClickCloseEmoj()
    {
        ShowBattleWatchEmoj(false);
    }

    private void OnClickBulletBtn()
    {
        // Flips between 1 and 0, and any value other than 1 becomes 1. The new value is stored on
        // BattleWatchManager, dispatched to listeners and reflected in the two backgrounds.
        var _switch = Manager<BattleWatchManager>.Instance.BulletSwitch == 1 ? 0 : 1;
        Manager<BattleWatchManager>.Instance.BulletSwitch = _switch;
        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.SHOW_BATTLEBULLET, _switch);
        m_Obj_BulletBgOpen.SetActive(_switch == 1);
        m_Obj_BulletBgClose.SetActive(_switch == 0);
    }

    private void OnClickOpenBulleBtn()
    {
        m_Com_Bullet.collector.gameObject.SetActive(true);
    }

    #region

    private void setSelectChannel(int channel)
    {
        // The int is cast straight to PROTO_CHANNEL_TYPE, so the ChatChennelType values passed by
        // the toggles must equal the matching protocol values.
        m_NowChannel = (PROTO_CHANNEL_TYPE)channel;
        m_Txt_Channel.text = Manager<ChatManager>.Instance.GetChannelName(m_NowChannel);
        channelBtnsTweener.PlayBackwards();
    }

    private void OnClickSend()
    {
        // Blank or whitespace-only text adds a system message, plays sound 218, clears the box and
        // keeps focus without sending.
        m_Com_ChatBottom.HideMe();
        if (string.IsNullOrWhiteSpace(m_ITxt_Message.text))
        {
            Manager<ChatManager>.Instance.AddSystemMessage("发送内容不能为空");
            Singleton<AudioUtil>.Instance.PlaySE(218);
            m_ITxt_Message.text = string.Empty;
            if (!m_ITxt_Message.isFocused)
            {
                m_ITxt_Message.ActivateInputField();
            }
            return;
        }

        // These two exact texts toggle the battle debug flag and return without sending or
        // clearing the input.
        if (m_ITxt_Message.text == "开启战斗日志")
        {
            BattleDataHolder.IsBattleDebug = true;
            Manager<NotifyManager>.Instance.Tip("开启战斗日志");
            return;
        }
        else if (m_ITxt_Message.text == "关闭战斗日志")
        {
            BattleDataHolder.IsBattleDebug = false;
            Manager<NotifyManager>.Instance.Tip("关闭战斗日志");
            return;
        }
        string message = m_ITxt_Message.text;
        // A sent message clears the input and the pending attachment list, then refocuses for the
        // next line.
        Manager<ChatManager>.Instance.SendChatMessage(message, m_NowChannel);
        m_ITxt_Message.text = string.Empty;
        Manager<ChatManager>.Instance.inputAttachServerList.Clear();
        if (!m_ITxt_Message.isFocused)
        {
            m_ITxt_Message.ActivateInputField();
        }
    }

    private void OnClickEmoj()
    {
        // Opens the rich menu with the chat bottom and closes the battle emoji grid so the two
        // don't overlap.
        m_Com_ChatRichMenu.ShowMe(m_Com_ChatBottom);
        ShowBattleWatchEmoj(false);
    }

    private void onClearSendMsgClick()
    {
        m_ITxt_Message.text = string.Empty;
    }

    private void EmojiCallBack(string msg)
    {
        // Text that does not match a chat face (index below 0) is appended to the input and the
        // caret is moved to the end one frame later; a matching face is sent at once.
        int index = Manager<ChatManager>.Instance.MatchChatFace(msg);
        if (index < 0)
        {
            m_ITxt_Message.text += msg;
            m_ITxt_Message.Select();
            if (m_TimeId != 0)
            {
                Timer.KillInvoke(m_TimeId);
            }
            m_TimeId = Timer.AddFrameInvoke(1, OnFrameInputCallback);
        }
        else
        {
            Manager<ChatManager>.Instance.SendChatMessage(msg, false);
        }
    }

    private void OnFrameInputCallback()
    {
        // Clears the shared timer id first so later scheduling sees nothing pending, then moves
        // the caret to the end without extending a selection.
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        m_ITxt_Message.MoveTextEnd(false);
    }

    private void InitChatState()
    {
        // World is the starting channel. The channel button opens a closed strip or closes an open
        // one, and ignores clicks while the strip is animating.
        m_NowChannel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD;
        m_Btn_Channel.onClick.AddListener(() =>
        {
            if (channelBtnsTweener.isBackwards && !channelBtnsTweener.IsPlaying())
            {
                channelBtnsTweener.PlayForward();
            }
            else if (!channelBtnsTweener.IsPlaying())
            {
                channelBtnsTweener.PlayBackwards();
            }
        });

        m_Tog_World.onValueChanged.AddListener((ison) =>
        {
            // Each channel toggle acts only when switched on, so turning one off does not reset
            // the channel.
            if (ison)
            {
                setSelectChannel((int)ChatChennelType.World);
            }
        });

        m_Tog_Present.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                setSelectChannel((int)ChatChennelType.Now);
            }
        });

        m_Tog_Team.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                setSelectChannel((int)ChatChennelType.Team);
            }
        });

        m_Tog_Family.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                setSelectChannel((int)ChatChennelType.Family);
            }
        });

        m_Btn_Send.onClick.AddListener(OnClickSend);

        m_Btn_Emoji.onClick.AddListener(OnClickEmoj);

        m_Btn_CleanMsg.onClick.AddListener(onClearSendMsgClick);

        m_Btn_Setting01.onClick.AddListener(OnClickSetting);

        // Hooks the chat bottom to this panel with emoji and history callbacks.
        m_Com_ChatBottom.Init(new Vector2(-1.5f, 0f), CHAT_PANEL_TYPE.CHATMINI, EmojiCallBack, HistoryCallback);
        Manager<ChatManager>.Instance.InputField = m_ITxt_Message;

        var txt = m_ITxt_Message.textComponent;
        if (txt != null)
        {
            // Publishes the input's sprite asset to ChatManager and refreshes the chat bottom's
            // emoji one second later on the shared timer, which a later EmojiCallBack kills if
            // still pending.
            Manager<ChatManager>.Instance.EmojiAsset = txt.spriteAsset;
            if (m_TimeId != 0)
            {
                Timer.KillInvoke(m_TimeId);
            }
            m_TimeId = Timer.AddTimeInvoke(1f, () =>
            {
                m_Com_ChatBottom.RefreshEmoji();
            });
        }
        m_ITxt_Message.onEndEdit.AddListener((string value) =>
        {
            // End-edit sends only when Return or keypad Enter went down this frame and the text is
            // not blank, so losing focus by clicking away does not send.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                if (!string.IsNullOrWhiteSpace(m_ITxt_Message.text))
                {
                    OnClickSend();
                }
            }
        });
        m_ITxt_Message.onValueChanged.AddListener(onSendInputValueChange);
        // Called with null once so the counter starts at "0/50".
        onSendInputValueChange(null);
    }

    private void onSendInputValueChange(string text)
    {
        int count = 0;
        // Counts raw characters: "hello" shows "5/50". The 50 is display text only and is not
        // enforced here.
        if (!string.IsNullOrEmpty(text))
        {
            count = text.Length;
        }
        m_Txt_WordsCount.text = string.Format("{0}/50", count);
    }

    private void HistoryCallback(ChatMessageInfo info)
    {
        // Resends the chosen history entry on the currently selected channel.
        Manager<ChatManager>.Instance.SendMiniChatHistory(info, m_NowChannel);
    }

    #endregion
}
