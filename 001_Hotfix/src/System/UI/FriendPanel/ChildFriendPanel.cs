/*
 * Runs a friend chat sub-panel with four tabs. Tab 0 lists friends who have message history, tab 1
 * lists friends sorted by online state, tab 2 lists pending additions and tab 3 lists the
 * blacklist. InitGeneralObjects binds the widgets by slot index and then calls OnInit, which
 * subscribes to chat and red-dot events and sets up two recycled list views. FriendInfoList,
 * selectFriendIndex and ChatManager.FriendNowId form the shared state. Tab changes and events
 * rebuild the list, and the scroll callbacks read the selection to draw friend rows and chat
 * bubbles. OnChangeUid must run before any tab can load data, and ClearGeneralObjects undoes the
 * binding and the subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using SuperScrollView;
using System;
using System.Collections.Generic;
using Proto;
using Hotfix.Core;

/// <summary>
/// 聊天 - 子界面
/// </summary>
public class ChildFriendPanel : IUIGeneral
{
    /// <summary>
    /// Prefab path handed to the UI loader through GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/friendpanel/childfriendpanel.prefab";

    public ReferenceCollector collector;
    /// <summary>
    /// Widget fields are filled by InitGeneralObjects from fixed ReferenceMap slots, so the
    /// prefab's slot order defines what each field holds.
    /// </summary>
    public CustomToggle m_Tog_NewMsg;
    public CustomToggle m_Tog_Contacts;
    public CustomToggle m_Tog_NewFriends;
    public CustomToggle m_Tog_BlackList;
    public ScrollRect m_URollv_FriendList;
    public Com_FriendBtn m_Com_FriendBtn;
    public GameObject m_Obj_ListEmpty;
    public TextMeshProUGUI m_Txt_EmptyListText;
    public GameObject m_Obj_ChatNotEmpty;
    public Com_NameTitle m_Com_NameTitle;
    public Com_LeftChatMessage m_Com_LeftChatMessage;
    public Com_RightChatMessage m_Com_RightChatMessage;
    public ScrollRect m_URollv_MsgList;
    public CustomButton m_Btn_Delete;
    public GameObject m_Obj_Input;
    public TMP_InputField m_ITxt_Message;
    public CustomButton m_Btn_Emoji;
    public CustomButton m_Btn_Send;
    public Com_Empty m_Com_ChatEmpty;
    public GameObject m_Obj_ExpandMenu;
    public CustomButton m_Btn_HideExpandMenu;
    public CustomButton m_Btn_PetShare;
    public CustomButton m_Btn_ItemShare;
    public CustomButton m_Btn_ChatHostory;
    public CustomButton m_Btn_ChatFace;
    public Com_ChatBottom m_Com_ChatBottom;
	#region ExportFields
#endregion ExportFields


    /// <summary>
    /// Message view; its item count is set to the selected friend's message count in OnClickFriend.
    /// </summary>
    private LoopStaggeredGridView m_MessageLoopView;
    private LoopStaggeredGridView m_FriendLoopView;
    /// <summary>
    /// Tab order here is the pageIndex value: 0 messages, 1 contacts, 2 new friends, 3 blacklist.
    /// </summary>
    private CustomToggle[] pageTog;
    /// <summary>
    /// Index into FriendInfoList of the open friend, or -1 for none. OnChatScrollCallback and
    /// SetRightState states 0 and 1 index with it directly, so it must be valid whenever the
    /// message view refreshes.
    /// </summary>
    private int selectFriendIndex = -1;
    /// <summary>
    /// Owning player's uid. It keys every lookup in ChatManager, RedDotManager and
    /// PlayerDataHolder, and only OnChangeUid sets it.
    /// </summary>
    private string m_Uid;
    private int pageIndex = 0;
    /// <summary>
    /// One timer handle shared by the delayed emoji refresh and the one-frame caret move; starting
    /// either cancels whichever is pending.
    /// </summary>
    private int m_TimeId;
    /// <summary>
    /// Rows of the friend list view, rebuilt for the current page by OnChangePage or JumpToMsgPage.
    /// </summary>
    private List<FriendInfo> FriendInfoList;
    /// <summary>
    /// Wrapper pools keyed by the recycled item's instance ID, so each GameObject gets its wrapper
    /// and listeners built only once.
    /// </summary>
    private Dictionary<int,Com_FriendBtn> m_FriendBtnPool;
    private Dictionary<int,Com_RightChatMessage> m_RightMessagePool;
    private Dictionary<int,Com_LeftChatMessage> m_LeftMessagePool;
    private MEventHandle m_Event;
    private MEventHandle m_RedPointEvent;
    /// <summary>
    /// Player the panel was asked to open a chat with, via Init or a jump event.
    /// </summary>
    private Proto_PlayerInfo m_OpenPlayer;

    private void OnInit()
    {
        FriendInfoList = new List<FriendInfo>();
        m_FriendBtnPool = new Dictionary<int, Com_FriendBtn>();
        m_RightMessagePool = new Dictionary<int, Com_RightChatMessage>();
        m_LeftMessagePool = new Dictionary<int, Com_LeftChatMessage>();
        // Handles are kept so OnClear can unsubscribe the same delegates.
        m_Event = Manager<ChatManager>.Instance.OnEvent.Add(OnFriendEvent);
        m_RedPointEvent = Manager<RedDotManager>.Instance.ChatRedPointEvent.Add(OnRedPointEvent);
        pageTog = new CustomToggle[] { m_Tog_NewMsg, m_Tog_Contacts, m_Tog_NewFriends, m_Tog_BlackList };
        m_MessageLoopView = m_URollv_MsgList.GetComponent<LoopStaggeredGridView>();
        m_FriendLoopView = m_URollv_FriendList.GetComponent<LoopStaggeredGridView>();
        // Both views share one layout: a single column, no padding and a 300 item size.
        GridViewLayoutParam param = new GridViewLayoutParam();
        param.mPadding1 = 0;
        param.mPadding2 = 0;
        param.mColumnOrRowCount = 1;
        param.mItemWidthOrHeight = 300;
        // Initial count only; SetListItemCount replaces it once a page or friend is shown.
        m_MessageLoopView.InitListView(100, param, OnChatScrollCallback);
        m_FriendLoopView.InitListView(100, param, OnFriendScrollCallback);
        for (int i = 0; i < pageTog.Length; i++)
        {
            // Copy of the loop variable so each closure keeps its own tab. Without it every
            // listener would see 4 after the loop ends and index past pageTog.
            int index = i;
            pageTog[index].onValueChanged.AddListener((bool ison) =>
            {
                // Only turning a tab on acts, so the off-change of the previous tab does nothing.
                if (ison)
                {
                    // Switching tabs drops the selection, rebuilds the list from the top, shows
                    // the placeholder state and closes the bottom panel.
                    pageIndex = index;
                    selectFriendIndex = -1;
                    OnChangePage(true);
                    SetRightState(2);
                    m_Com_ChatBottom.HideMe();
                }
            });
        }
        m_Btn_Delete.onClick.AddListener(ClearChatHistory);
        m_Btn_Send.onClick.AddListener(OnClickSend);
        m_Btn_Emoji.onClick.AddListener(OnClickEmoji);
        m_Btn_HideExpandMenu.onClick.AddListener(onHideExpandMenu);
        m_Btn_PetShare.onClick.AddListener(onPetShareClick);
        m_Btn_ItemShare.onClick.AddListener(onItemShareClick);
        m_Btn_ChatHostory.onClick.AddListener(onChatHostoryClick);
        m_Btn_ChatFace.onClick.AddListener(onChatFaceClick);
        // Keeps the bottom panel's own x and sets y to 100; picks made there come back through
        // EmojiCallBack.
        m_Com_ChatBottom.Init(new Vector2(m_Com_ChatBottom.collector.rectTransform().rect.position.x, 100), CHAT_PANEL_TYPE.FRIEND, EmojiCallBack);
        TMP_Text emojiText = m_ITxt_Message.textComponent;
        if (emojiText != null)
        {
            // Shares the input field's sprite asset with ChatManager, then schedules a
            // bottom-panel emoji refresh so it can draw with that asset.
            Manager<ChatManager>.Instance.EmojiAsset = emojiText.spriteAsset;
            if (m_TimeId != 0)
            {
                Timer.KillInvoke(m_TimeId);
            }
            m_TimeId = Timer.AddTimeInvoke(1, () =>
            {
                m_Com_ChatBottom.RefreshEmoji();
            });
        }
        m_ITxt_Message.onEndEdit.AddListener((string value) =>
        {
            // onEndEdit also fires when focus is lost, so the key check limits sending to edits
            // ended with Return or keypad Enter in this frame.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                if (!string.IsNullOrWhiteSpace(m_ITxt_Message.text))
                {
                    OnClickSend();
                }
            }
        });
    }

    /// <summary>
    /// Reverses OnInit: unsubscribes, releases every pooled wrapper, cancels the timer and resets
    /// to tab 0 with no selection.
    /// </summary>
    private void OnClear()
    {
        selectFriendIndex = -1;
        pageIndex = 0;
        Manager<ChatManager>.Instance.OnEvent.Remove(m_Event);
        Manager<RedDotManager>.Instance.ChatRedPointEvent.Remove(m_RedPointEvent);
        m_Event = null;
        FriendInfoList.Clear();
        FriendInfoList = null;
        foreach (var obj in m_FriendBtnPool.Values)
        {
            obj.ClearGeneralObjects();
        }
        m_FriendBtnPool.Clear();
        m_FriendBtnPool = null;
        foreach (var obj in m_RightMessagePool.Values)
        {
            obj.ClearGeneralObjects();
        }
        m_RightMessagePool.Clear();
        m_RightMessagePool = null;
        foreach (var obj in m_LeftMessagePool.Values)
        {
            obj.ClearGeneralObjects();
        }
        m_LeftMessagePool.Clear();
        m_LeftMessagePool = null;
        m_MessageLoopView = null;
        m_FriendLoopView = null;
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
        m_OpenPlayer = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Slots 0 to 25 must match the prefab's ReferenceMap order; a wrong type in a slot gives null
    /// through the as casts. OnInit runs last because it wires listeners onto these widgets.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Tog_NewMsg = objects[0] as CustomToggle;
        m_Tog_Contacts = objects[1] as CustomToggle;
        m_Tog_NewFriends = objects[2] as CustomToggle;
        m_Tog_BlackList = objects[3] as CustomToggle;
        m_URollv_FriendList = objects[4] as ScrollRect;
        m_Com_FriendBtn = new Com_FriendBtn(); m_Com_FriendBtn.InitGeneralObjects(objects[5] as ExportUI);
        m_Obj_ListEmpty = objects[6] as GameObject;
        m_Txt_EmptyListText = objects[7] as TextMeshProUGUI;
        m_Obj_ChatNotEmpty = objects[8] as GameObject;
        m_Com_NameTitle = new Com_NameTitle(); m_Com_NameTitle.InitGeneralObjects(objects[9] as ExportUI);
        m_Com_LeftChatMessage = new Com_LeftChatMessage(); m_Com_LeftChatMessage.InitGeneralObjects(objects[10] as ExportUI);
        m_Com_RightChatMessage = new Com_RightChatMessage(); m_Com_RightChatMessage.InitGeneralObjects(objects[11] as ExportUI);
        m_URollv_MsgList = objects[12] as ScrollRect;
        m_Btn_Delete = objects[13] as CustomButton;
        m_Obj_Input = objects[14] as GameObject;
        m_ITxt_Message = objects[15] as TMP_InputField;
        m_Btn_Emoji = objects[16] as CustomButton;
        m_Btn_Send = objects[17] as CustomButton;
        m_Com_ChatEmpty = new Com_Empty(); m_Com_ChatEmpty.InitGeneralObjects((objects[18] as ExportUI));
        m_Obj_ExpandMenu = objects[19] as GameObject;
        m_Btn_HideExpandMenu = objects[20] as CustomButton;
        m_Btn_PetShare = objects[21] as CustomButton;
        m_Btn_ItemShare = objects[22] as CustomButton;
        m_Btn_ChatHostory = objects[23] as CustomButton;
        m_Btn_ChatFace = objects[24] as CustomButton;
        m_Com_ChatBottom = new Com_ChatBottom(); m_Com_ChatBottom.InitGeneralObjects(objects[25] as ExportUI);
		#region ExportInitBody
#endregion ExportInitBody

        OnInit();
    }

    /// <summary>
    /// OnClear runs first while the pools and view references still exist; then each sub-component
    /// is cleared and every widget reference dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Tog_NewMsg = null;
        m_Tog_Contacts = null;
        m_Tog_NewFriends = null;
        m_Tog_BlackList = null;
        m_URollv_FriendList = null;
        m_Com_FriendBtn.ClearGeneralObjects(); m_Com_FriendBtn = null;
        m_Obj_ListEmpty = null;
        m_Txt_EmptyListText = null;
        m_Obj_ChatNotEmpty = null;
        m_Com_NameTitle.ClearGeneralObjects(); m_Com_NameTitle = null;
        m_Com_LeftChatMessage.ClearGeneralObjects(); m_Com_LeftChatMessage = null;
        m_Com_RightChatMessage.ClearGeneralObjects(); m_Com_RightChatMessage = null;
        m_URollv_MsgList = null;
        m_Btn_Delete = null;
        m_Obj_Input = null;
        m_ITxt_Message = null;
        m_Btn_Emoji = null;
        m_Btn_Send = null;
        m_Com_ChatEmpty.ClearGeneralObjects();
        m_Com_ChatEmpty = null;
        m_Obj_ExpandMenu = null;
        m_Btn_HideExpandMenu = null;
        m_Btn_PetShare = null;
        m_Btn_ItemShare = null;
        m_Btn_ChatHostory = null;
        m_Btn_ChatFace = null;
        m_Com_ChatBottom.ClearGeneralObjects(); m_Com_ChatBottom = null;
		#region ExportClearBody
#endregion ExportClearBody
    }

    /// <summary>
    /// With a player, opens the message tab focused on that player; with null it only clears
    /// m_OpenPlayer.
    /// </summary>
    public void Init(Proto_PlayerInfo playerInfo = null)
    {
        m_OpenPlayer = playerInfo;
        if (m_OpenPlayer != null)
        {
            JumpToMsgPage(m_OpenPlayer);
        }
    }

    /// <summary>
    /// Clears FriendNowId so a previous account's open chat is not carried over. Invoking the
    /// current tab's listener rebuilds the list even when the toggle is already on, and the
    /// red-point call refreshes the tab dots.
    /// </summary>
    public void OnChangeUid(string uid)
    {
        m_Uid = uid;
        Manager<ChatManager>.Instance.FriendNowId = "";
        this.m_Com_ChatBottom.Uid = uid;
        this.pageTog[this.pageIndex].onValueChanged.Invoke(true);
        this.OnRedPointEvent(CHAT_REDPOINT_TYPE.FRIEND);
    }

    private void OnChangePage(bool resetScrollPos)
    {
        // All three lists are fetched on every call, though each page uses at most one.
        List<FriendInfo> friendList = PlayerDataHolder.GetFriendInfoByUid(m_Uid, FRIEND_INFO_TYPE.FRIEND);
        List<FriendInfo> addList = PlayerDataHolder.GetFriendInfoByUid(m_Uid, FRIEND_INFO_TYPE.FRIEND_ADD);
        List<FriendInfo> blackList = PlayerDataHolder.GetFriendInfoByUid(m_Uid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST);
        switch (pageIndex)
        {
            // Order for tab 0 is the friend with the newest message first, then the open friend,
            // then the rest. For example, with entries A, B and C, FriendNewId C and FriendNowId
            // A, the list becomes C, A, B and selectFriendIndex is 1.
            case 0:
                {
                    FriendInfoList.Clear();
                    var Obj = Manager<ChatManager>.Instance.GetFriendMessageByUid(m_Uid);
                    string FriendNewId = Manager<ChatManager>.Instance.FriendNewId;
                    string FriendNowId = Manager<ChatManager>.Instance.FriendNowId;
                    bool hasNewFriend = false;
                    // The newest-message id is placed only when it differs from the open chat, and
                    // it is consumed by resetting it to empty.
                    if (!string.IsNullOrEmpty(FriendNewId) && FriendNewId != FriendNowId)
                    {
                        if (Obj.ContainsKey(FriendNewId))
                        {
                            FriendInfoList.Add(Obj[FriendNewId]);
                            Manager<ChatManager>.Instance.FriendNewId = "";
                            hasNewFriend = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(FriendNowId))
                    {
                        // If the open friend's entry is gone, for example after its history was
                        // cleared, the selection is dropped and the placeholder is shown.
                        if (!Obj.ContainsKey(FriendNowId))
                        {
                            selectFriendIndex = -1;
                            Manager<ChatManager>.Instance.FriendNowId = "";
                            SetRightState(2);
                        }
                        else
                        {
                            selectFriendIndex = hasNewFriend == true ? 1 : 0;
                            FriendInfoList.Add(Obj[FriendNowId]);
                        }
                    }
                    foreach (var pair in Obj)
                    {
                        // The local copies are compared, so the newest friend stays excluded here
                        // even though ChatManager's value was already reset.
                        if (pair.Key != FriendNowId && pair.Key != FriendNewId)
                        {
                            FriendInfoList.Add(pair.Value);
                        }
                    }
                    break;
                }
            case 1:
                FriendInfoList.Clear();
                if (friendList.Count > 0)
                {
                    foreach (var info in friendList)
                    {
                        FriendInfoList.Add(info);
                    }
                    // Ascending order of player.Online by its CompareTo.
                    FriendInfoList.Sort((FriendInfo x, FriendInfo y) =>
                    {
                        return x.player.Online.CompareTo(y.player.Online);
                    });
                }
                break;
            case 2:
                FriendInfoList.Clear();
                if (addList.Count > 0)
                {
                    foreach (var info in addList)
                    {
                        FriendInfoList.Add(info);
                    }
                }
                break;
            case 3:
                FriendInfoList.Clear();
                foreach (var info in blackList)
                {
                    FriendInfoList.Add(info);
                }
                break;
        }
        // Resizes and redraws the view, then shows the empty placeholder when no rows remain.
        m_FriendLoopView.SetListItemCount(FriendInfoList.Count, resetScrollPos);
        m_FriendLoopView.RefreshAllShownItem();
        SetListEmpty(FriendInfoList.Count <= 0);
    }

    /// <summary>
    /// Supplies the friend row at index; out-of-range or null entries yield no item.
    /// </summary>
    private LoopStaggeredGridViewItem OnFriendScrollCallback(LoopStaggeredGridView loopView, int index)
    {
        LoopStaggeredGridViewItem item = null;
        if (index < 0 || index >= FriendInfoList.Count)
        {
            return null;
        }
        FriendInfo info = FriendInfoList[index];
        if (info == null)
        {
            return null;
        }
        item = loopView.NewListViewItem("Com_FriendBtn");
        int key = item.GetInstanceID();
        Com_FriendBtn comBtn;
        if (!m_FriendBtnPool.ContainsKey(key))
        {
            comBtn = new Com_FriendBtn();
            comBtn.InitGeneralObjects(item.gameObject);
            // The button reports its row index, which opens that friend with a scroll reset.
            comBtn.SetAction((int x) =>
            {
                OnClickFriend(x, true);
            });
            m_FriendBtnPool.Add(key, comBtn);
            // Anchor and pivot are top-center, set once when the wrapper is created.
            item.CachedRectTransform.anchorMin = new Vector2(0.5f, 1);
            item.CachedRectTransform.anchorMax = new Vector2(0.5f, 1);
            item.CachedRectTransform.pivot = new Vector2(0.5f, 1);
        }
        comBtn = m_FriendBtnPool[key];
        // SetData runs on every call because recycled items may show a different row.
        comBtn.SetData(info, pageIndex, index, m_Uid);
        comBtn.m_Obj_Select.SetActive(index == selectFriendIndex);
        // Drawing the selected row reopens its chat, so the right side follows list rebuilds that
        // move the selection.
        if (index == selectFriendIndex)
        {
            OnClickFriend(index, true);
        }
        // Red dots show only on tabs 0 and 1, when RedDotManager has an entry for this friend's
        // uid.
        if (pageIndex == 0 || pageIndex == 1)
        {
            bool show = Manager<RedDotManager>.Instance.GetFriendRedDotByUid(m_Uid).ContainsKey(info.player.Uid);
            comBtn.m_Obj_Dot.SetActive(show);
        }
        else
        {
            comBtn.m_Obj_Dot.SetActive(false);
        }
        return item;
    }

    /// <summary>
    /// Reads the selected friend's message buffer, so selectFriendIndex must point at a valid row.
    /// </summary>
    private LoopStaggeredGridViewItem OnChatScrollCallback(LoopStaggeredGridView loopView, int index)
    {
        LoopStaggeredGridViewItem item = null;
        CircularBuffer<ChatMessageInfo> dataList = FriendInfoList[selectFriendIndex].FriendMessage;
        if (index < 0 || index >= dataList.Count)
        {
            return null;
        }
        ChatMessageInfo info = dataList.Get(index);
        if (info == null)
        {
            return null;
        }
        // Messages whose talker id equals the owner's uid are drawn on the right with the owner's
        // data; others are drawn on the left with the friend's player.
        if (info.talk.Id == m_Uid)
        {
            item = loopView.NewListViewItem("Com_RightChatMessage");
            int key = item.GetInstanceID();
            Com_RightChatMessage comMsg;
            if (!m_RightMessagePool.ContainsKey(key))
            {
                comMsg = new Com_RightChatMessage();
                comMsg.InitGeneralObjects(item.gameObject);
                // Head buttons are disabled in chat bubbles.
                comMsg.m_Com_PlayerHead.button.interactable = false;
                m_RightMessagePool.Add(key, comMsg);
                // Stretched across the width and anchored at the bottom with a bottom-center
                // pivot.
                item.CachedRectTransform.anchorMin = new Vector2(0, 0);
                item.CachedRectTransform.anchorMax = new Vector2(1f, 0);
                item.CachedRectTransform.pivot = new Vector2(0.5f, 0f);
            }
            comMsg = m_RightMessagePool[key];
            PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
            comMsg.SetData(info, index, player);
        }
        else
        {
            item = loopView.NewListViewItem("Com_LeftChatMessage");
            int key = item.GetInstanceID();
            Com_LeftChatMessage comMsg;
            if (!m_LeftMessagePool.ContainsKey(key))
            {
                comMsg = new Com_LeftChatMessage();
                comMsg.InitGeneralObjects(item.gameObject);
                comMsg.m_Com_PlayerHead.button.interactable = false;
                m_LeftMessagePool.Add(key, comMsg);
                item.CachedRectTransform.anchorMin = new Vector2(0, 0);
                item.CachedRectTransform.anchorMax = new Vector2(1f, 0);
                item.CachedRectTransform.pivot = new Vector2(0.5f, 0f);
            }
            comMsg = m_LeftMessagePool[key];
            FriendInfo friendInfo = FriendInfoList[selectFriendIndex];
            comMsg.SetData(info, index, friendInfo.player);
        }
        return item;
    }

    /// <summary>
    /// State 0 is a friend with no messages: input shown, list hidden. State 1 is a friend with
    /// messages. State 2 is nothing selected: prompt chosen by pageIndex, chat area and input
    /// hidden. States 0 and 1 need a valid selectFriendIndex.
    /// </summary>
    private void SetRightState(int type)
    {
        switch (type)
        {
            case 0:
                m_Com_NameTitle.m_Txt_Name.text = FriendInfoList[selectFriendIndex].player.Name;
                m_Com_ChatEmpty.collector.gameObject.SetActive(true);
                m_Com_ChatEmpty.m_Txt_Msg.text = "  你们还没有聊天记录哦！！";
                m_Obj_ChatNotEmpty.SetActive(true);
                m_URollv_MsgList.gameObject.SetActive(false);
                m_Obj_Input.SetActive(true);
                break;
            case 1:
                m_Com_NameTitle.m_Txt_Name.text = FriendInfoList[selectFriendIndex].player.Name;
                m_Com_ChatEmpty.collector.gameObject.SetActive(false);
                m_URollv_MsgList.gameObject.SetActive(true);
                m_Obj_ChatNotEmpty.SetActive(true);
                m_Obj_Input.SetActive(true);
                break;
            case 2:
                m_Com_NameTitle.m_Txt_Name.text = "";
                m_Com_ChatEmpty.collector.gameObject.SetActive(true);
                if (pageIndex == 0 || pageIndex == 1)
                {
                    m_Com_ChatEmpty.m_Txt_Msg.text = "  点击好友即可进行聊天！！";
                }
                else if (pageIndex == 2)
                {
                    m_Com_ChatEmpty.m_Txt_Msg.text = "  点击同意通过请求！！";
                }
                else
                {
                    m_Com_ChatEmpty.m_Txt_Msg.text = "  可移除黑名单成员！！";
                }
                m_Obj_ChatNotEmpty.SetActive(false);
                m_Obj_Input.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Negative indexes are ignored. Tab 0 opens the chat, tab 1 jumps to tab 0 with that friend,
    /// and tabs 2 and 3 only record the index.
    /// </summary>
    private void OnClickFriend(int index, bool resetScrollPos)
    {
        if (index < 0)
        {
            return;
        }
        selectFriendIndex = index;
        switch (pageIndex)
        {
            case 0:
                FriendInfo info = FriendInfoList[selectFriendIndex];
                Manager<ChatManager>.Instance.FriendNowId = info.player.Uid;
                // With no messages the message view count is not touched and the empty-chat state
                // is shown.
                if (info.FriendMessage.Count < 1)
                {
                    SetRightState(0);
                    break;
                }
                // Opening a chat removes that friend's red dot, and the dispatch lets
                // OnRedPointEvent update the tab dots.
                var refd = Manager<RedDotManager>.Instance.GetFriendRedDotByUid(m_Uid);
                if(refd.ContainsKey(Manager<ChatManager>.Instance.FriendNowId)) {
                    refd.Remove(Manager<ChatManager>.Instance.FriendNowId);
                    Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.FRIEND);
                }
                SetRightState(1);
                m_MessageLoopView.SetListItemCount(info.FriendMessage.Count, resetScrollPos);
                m_MessageLoopView.RefreshAllShownItem();
                // The friend view is redrawn too, so the selection highlight and dots follow the
                // new choice.
                m_FriendLoopView.RefreshAllShownItem();
                break;
            case 1:
                {
                    FriendInfo info1 = FriendInfoList[selectFriendIndex];
                    JumpToMsgPage(info1.player);
                }
                break;
            default:
                break;
        }
    }

    private void RefreshFriendList()
    {
        // Rebuilds the current page without moving the scroll position.
        OnChangePage(false);
    }

    private void RefreshChat()
    {
        // Only tab 0 has an open chat to refresh; with selectFriendIndex -1, OnClickFriend returns
        // at once.
        if (pageIndex == 0)
        {
            OnClickFriend(selectFriendIndex, false);
        }
    }

    private void OnFriendEvent(CHAT_TYPE_EVENT type, object obj)
    {
        if (type == CHAT_TYPE_EVENT.REFRESH_FIREND_LIST)
        {
            // Payload is the uid whose list changed; lists of other accounts are ignored.
            var targetUid = (string)obj;
            if (targetUid != m_Uid)
                return;
            RefreshFriendList();
        }
        else if (type == CHAT_TYPE_EVENT.NEW_FRIEND_MESSAGE)
        {
            // Payload is a pair of the owning uid and the other party's uid.
            var ret = obj as string[];
            string uid = ret[0];
            string uid2 = ret[1];
            // Read before RefreshFriendList, because OnChangePage can clear FriendNowId.
            var lastUid = Manager<ChatManager>.Instance.FriendNowId;
            if (uid == m_Uid && (pageIndex == 0 || pageIndex == 1))
            {
                RefreshFriendList();
                if (uid2 == lastUid)
                {
                    RefreshChat();
                }
            }
        }
        else if (type == CHAT_TYPE_EVENT.JUMP_TO_FRIEND_MSG)
        {
            // Payload is the player to open, which the jump applies in the same way as Init.
            m_OpenPlayer = obj as Proto_PlayerInfo;
            JumpToMsgPage(m_OpenPlayer);
        }
    }

    private void OnRedPointEvent(CHAT_REDPOINT_TYPE type)
    {
        if (type == CHAT_REDPOINT_TYPE.FRIEND)
        {
            // The new-friends tab dot shows while any addition is pending; the message tab dot
            // shows while any friend still has a chat dot.
            bool show = PlayerDataHolder.GetFriendInfoByUid(m_Uid, FRIEND_INFO_TYPE.FRIEND_ADD).Count > 0;
            m_Tog_NewFriends.SetRedDot(show);
            var refd = Manager<RedDotManager>.Instance.GetFriendRedDotByUid(m_Uid);
            m_Tog_NewMsg.SetRedDot(refd.Count > 0);
        }
    }

    /// <summary>
    /// Needs an open chat with a stored entry; otherwise it does nothing.
    /// </summary>
    private void ClearChatHistory()
    {
        string nowChatPlayer = Manager<ChatManager>.Instance.FriendNowId;
        if (string.IsNullOrEmpty(nowChatPlayer))
        {
            return;
        }
        var chatDic = Manager<ChatManager>.Instance.GetFriendMessageByUid(m_Uid);
        if (chatDic.ContainsKey(nowChatPlayer))
        {
            FriendInfo info = chatDic[nowChatPlayer];
            Manager<NotifyManager>.Instance.ShowMessageBox(string.Format("您确定要清空[{0}]聊天记录吗？", info.player.Name), "", () =>
            {
                // On confirm the entry is cleared in memory, removed from the dictionary, cleared
                // and saved in the chat database, and the tab is rebuilt. Because the entry is
                // gone, OnChangePage drops the selection.
                info.FriendMessage.Clear();
                chatDic.Remove(nowChatPlayer);
                Manager<ChatDBServiceManager>.Instance.ClearFriendMessages(m_Uid, nowChatPlayer);
                Manager<ChatDBServiceManager>.Instance.SaveChatFriendByUid(m_Uid);
                this.pageTog[this.pageIndex].onValueChanged.Invoke(true);
            }, "清 空", "", MessageBoxType.Confirm);
        }
    }

    private void OnClickSend()
    {
        // Blank input shows a system message, plays a sound, empties the field and refocuses it.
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
        string text = m_ITxt_Message.text;
        // On success the field is emptied and the pending attachment list is cleared. The field is
        // refocused so typing can go on.
        Manager<ChatManager>.Instance.SendFriendChatMessage(text, m_Uid, true);
        m_ITxt_Message.text = string.Empty;
        Manager<ChatManager>.Instance.inputAttachServerList.Clear();
        if (!m_ITxt_Message.isFocused)
        {
            m_ITxt_Message.ActivateInputField();
        }
    }

    private void EmojiCallBack(string msg)
    {
        // A negative match is treated as text: it is appended to the input and the caret moves to
        // the end one frame later. Matched faces are sent at once with the flag false.
        if (Manager<ChatManager>.Instance.MatchChatFace(msg) < 0)
        {
            m_ITxt_Message.text += msg;
            m_ITxt_Message.Select();
            if (m_TimeId != 0)
            {
                Timer.KillInvoke(m_TimeId);
            }
            m_TimeId = Timer.AddFrameInvoke(1, OnFrameInputCallback);
            return;
        }
        Manager<ChatManager>.Instance.SendFriendChatMessage(msg, m_Uid, false);
    }

    /// <summary>
    /// Kills and zeroes its own handle so no later call cancels a stale id.
    /// </summary>
    private void OnFrameInputCallback()
    {
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        m_ITxt_Message.MoveTextEnd(false);
    }

    /// <summary>
    /// Switches to tab 0, either by setting isOn or by invoking the listener directly when tab 0 is
    /// already on, then replaces the rebuilt list so the target player is first.
    /// </summary>
    private void JumpToMsgPage(Proto_PlayerInfo player)
    {
        if (this.pageIndex != 0)
        {
            this.pageTog[0].isOn = true;
        }
        else
        {
            this.pageTog[0].onValueChanged.Invoke(true);
        }
        Manager<ChatManager>.Instance.FriendNowId = player.Uid;
        FriendInfoList.Clear();
        var Obj = Manager<ChatManager>.Instance.GetFriendMessageByUid(m_Uid);
        // A player with no history gets a fresh FriendInfo with no messages, which OnClickFriend
        // shows as the empty-chat state.
        if (!Obj.ContainsKey(player.Uid))
        {
            FriendInfo info = new FriendInfo();
            info.player = player;
            FriendInfoList.Add(info);
        }
        else
        {
            FriendInfoList.Add(Obj[player.Uid]);
        }
        foreach (var pair in Obj)
        {
            if (pair.Key != player.Uid)
            {
                FriendInfoList.Add(pair.Value);
            }
        }
        selectFriendIndex = 0;
        SetListEmpty(false);
        m_FriendLoopView.SetListItemCount(FriendInfoList.Count, true);
        m_FriendLoopView.RefreshAllShownItem();
        OnClickFriend(selectFriendIndex, true);
    }

    /// <summary>
    /// Tabs 1 and 2 share one empty prompt; other pageIndex values leave the text unchanged.
    /// </summary>
    private void SetListEmpty(bool show)
    {
        m_Obj_ListEmpty.SetActive(show);
        if (show)
        {
            switch (pageIndex)
            {
                case 0:
                    m_Txt_EmptyListText.text = "您没有聊天记录";
                    break;
                case 1:
                case 2:
                    m_Txt_EmptyListText.text = "您还没有好友";
                    break;
                case 3:
                    m_Txt_EmptyListText.text = "暂时没有记录";
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// If the bottom panel is open, the click only closes it; otherwise the click toggles the
    /// expand menu.
    /// </summary>
    public void OnClickEmoji()
    {
        if (!m_Com_ChatBottom.isHide)
        {
            m_Com_ChatBottom.HideMe();
            return;
        }
        if (m_Obj_ExpandMenu.activeSelf) { m_Obj_ExpandMenu.SetActive(false); return; }
        m_Obj_ExpandMenu.SetActive(true);
    }

    private void onHideExpandMenu()
    {
        m_Obj_ExpandMenu.SetActive(false);
    }

    /// <summary>
    /// Each share button opens its bottom-panel type and closes the expand menu.
    /// </summary>
    private void onPetShareClick()
    {
        m_Com_ChatBottom.ShowBottom(EChatBottomPanelType.PetShare);
        m_Obj_ExpandMenu.SetActive(false);
    }

    private void onItemShareClick()
    {
        m_Com_ChatBottom.ShowBottom(EChatBottomPanelType.ItemShare);
        m_Obj_ExpandMenu.SetActive(false);
    }

    private void onChatHostoryClick()
    {
        m_Com_ChatBottom.ShowBottom(EChatBottomPanelType.ChatHostory);
        m_Obj_ExpandMenu.SetActive(false);
    }

    private void onChatFaceClick()
    {
        m_Com_ChatBottom.ShowBottom(EChatBottomPanelType.ChatFace);
        m_Obj_ExpandMenu.SetActive(false);
    }
}
