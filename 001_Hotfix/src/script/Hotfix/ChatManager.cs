/*
 * Client-side hub for chat, friend lists, mail and player broadcasts. OnInit registers handlers
 * with NetManager for incoming protocol messages, loads three TMP sprite assets with name-to-index
 * maps, and reads frame colors from config. Each incoming packet is decoded and merged into
 * per-account stores: friend lists and their index maps in PlayerDataHolder, mail lists and friend
 * chat caches here, and red-dot maps in RedDotManager. The change is then announced through
 * OnEvent or RedDotManager.ChatRedPointEvent. Outgoing chat runs SendChatMessage, then
 * ProcessSendMessage, then formatMessage in mode 0, while incoming talk runs AddMessage and then
 * formatMessage in mode 1 to build links and bubbles. OnDestroy unregisters the same eleven
 * protocol ids, saves history and clears state, so it pairs with OnInit.
 */
using cfg;
using cfg.Other;
using cfg.Task;
using DG.Tweening;
using Hotfix.Core;
using Elravex;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChatManager : Manager<ChatManager>
{
    public int MaxMessages = 100;
    /// <summary>
    /// Caps each uid's list in HistoryMsgList. ProcessSendMessage inserts new entries at index 0
    /// and drops the last one once the count exceeds this value, so the oldest sent message is the
    /// one removed.
    /// </summary>
    public int MAX_HISTORY_MSG = 20;
    /// <summary>
    /// Loaded from Resources in OnInit and unloaded in OnDestroy. The matching dictionaries map
    /// each sprite character's name to its position in that asset's spriteCharacterTable, so a
    /// sprite index can be found by name. Two characters with the same name would make
    /// Dictionary.Add throw during OnInit.
    /// </summary>
    public TMP_SpriteAsset OtherAsset, PetAsset;
    public Dictionary<string, int> OtherAssetDic, PetAssetDic, ItemAssetDic;
    public TMP_SpriteAsset ItemAsset;

    /// <summary>
    /// Nine image names held by position; some names repeat, so different indices can resolve to
    /// the same image.
    /// </summary>
    public string[] ChatBgImg = new string[]
    {
        "pd_sj",
        "pd_dq",
        "pd_gh",
        "pd_dw",
        "pd_xt",
        "pd_jz",
        "pd_xt",
        "pd_xt",
        "pd_jz",
    };

    /// <summary>
    /// Per-uid list of messages this client sent with recordToHistory set, newest first. OnDestroy
    /// writes the whole dictionary to m_HistoryFilePath before clearing it.
    /// </summary>
    public Dictionary<string, List<ChatMessageInfo>> HistoryMsgList;


    /// <summary>
    /// Display names per channel. PROTO_CHANNEL_TYPE_GM has no entry, so GetChannelName returns an
    /// empty string for it.
    /// </summary>
    private Dictionary<PROTO_CHANNEL_TYPE, string> _dicChannelNames = new Dictionary<PROTO_CHANNEL_TYPE, string> 
    {
        {PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD,"世界"},
        {PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL,"当前"},
        {PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FAMILY,"公会"},
        {PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_PARTY,"队伍"},
        {PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM,"系统"},
        {PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_COMPOSITIVE,"综合"},
        {PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND,"好友"},
    };

    /// <summary>
    /// Falls back to string.Empty for any channel missing from _dicChannelNames instead of
    /// throwing.
    /// </summary>
    public string GetChannelName(PROTO_CHANNEL_TYPE channelType)
    {
        if (_dicChannelNames.TryGetValue(channelType,out string channelName)) 
        {
            return channelName;
        }
        return string.Empty;
    }

    /// <summary>
    /// Default channel for the overloads that take no channel argument and for resending through
    /// ProcessSendMessage(ChatMessageInfo). formatMessage also reads it to decide whether spaces
    /// are kept as typed.
    /// </summary>
    public PROTO_CHANNEL_TYPE CurrentChannel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL;

    public bool LookMailFlag;//查看状态

    public TMP_InputField InputField;//聊天输入框
    public RectTransform MiniChatPanel;//小尺寸聊天框
    public string FriendNowId;//对话目标id
    public string FriendNewId;//收到新消息的好友uid
    public Dictionary<string, List<Proto_SC_MailInfo>> mulitMailDict;//邮箱数据
    /// <summary>
    /// Account uid mapped to friend uid mapped to a FriendInfo whose FriendMessage list caches
    /// private messages. AddMessage fills it for the friend channel. Friend deletion and
    /// blacklisting remove entries, and each change is persisted through ChatDBServiceManager.
    /// </summary>
    public Dictionary<string, Dictionary<string, FriendInfo>> FriendMessageDict = new Dictionary<string, Dictionary<string, FriendInfo>>();
    /// <summary>
    /// Created in OnInit and destroyed in OnDestroy. Handlers dispatch on it only after the shared
    /// stores have been updated, so listeners read current data.
    /// </summary>
    public MEvent<CHAT_TYPE_EVENT, object> OnEvent;

    private string m_HistoryFilePath;

    int m_BroadcastPoint = 0;

    //记录4个边框的颜色
    public Dictionary<int, Color32> MessageFrameOutColors;
    /// <summary>
    /// Both dictionaries are keyed by the FrameColorConfig table key and filled together in OnInit,
    /// so a key present in one is present in the other.
    /// </summary>
    public Dictionary<int, Color32> MessageFrameFontColors;


    //玩家广播消息
    public Queue<AcousticData> PlayerAcousticMsgs;
    public bool isShowChatMain = false;
    
    
    protected override void OnInit()
    {
        base.OnInit();
        HistoryMsgList = new Dictionary<string, List<ChatMessageInfo>>();
        mulitMailDict = new Dictionary<string, List<Proto_SC_MailInfo>>();
        PlayerAcousticMsgs = new Queue<AcousticData>();
        OnEvent = MEvent<CHAT_TYPE_EVENT, object>.Create();

        // Each registration below pairs with an Unregister of the same protocol id in OnDestroy. A
        // handler added here needs a matching removal there.
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TALKEX_FUNC, OnTalkExCallback);

        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FRIEND_FUNC, OnFriendCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FRIEND_CHANGE_OR_ADD_FUNC, OnFriendChangeOrAddCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FRIEND_DEL_FUNC, OnFriendDelCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FRIEND_BLACK_DEL_FUNC, OnFriendBlackDelCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MAIL_FUNC, OnMailCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MAIL_CHANGE_OR_ADD_FUNC, OnMailChangeOrAddCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MAIL_OPERATION_FUNC, OnMailOperationCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_RUN_FUNC, OnRunCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ALLTALK_FUNC, WorldTalkCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_ACOUSTIC, OnAcousticCallback);

        // This dictionary is created by its field initializer rather than in OnInit, so it is
        // cleared here to start from an empty friend chat cache.
        FriendMessageDict.Clear();
        OtherAsset = Resources.Load<TMP_SpriteAsset>("Sprite_Assets/currencyemoj");
        PetAsset = Resources.Load<TMP_SpriteAsset>("Sprite_Assets/petmoji");
        ItemAsset = Resources.Load<TMP_SpriteAsset>("Sprite_Assets/itemmoji");
        ItemAssetDic = new Dictionary<string, int>();
        // Builds the name-to-index map for the item sprite asset. An asset with no sprite
        // characters yields an empty map.
        for (int i = 0; i < ItemAsset.spriteCharacterTable.Count; i++)
        {
            var v = ItemAsset.spriteCharacterTable[i];
            // Scale is set on the sprite character held by the loaded asset. Every text using this
            // asset therefore draws item sprites at 1.35, and the same is done for pet sprites
            // below.
            v.scale = 1.35f;
            ItemAssetDic.Add(v.name, i);
        }

        // The other asset's characters keep their own scale; only names and indices are recorded.
        OtherAssetDic = new Dictionary<string, int>();
        for (int i = 0; i < OtherAsset.spriteCharacterTable.Count; i++)
        {
            var v = OtherAsset.spriteCharacterTable[i];
            OtherAssetDic.Add(v.name, i);
        }
        PetAssetDic = new Dictionary<string, int>();
        for (int i = 0; i < PetAsset.spriteCharacterTable.Count; i++)
        {
            var v = PetAsset.spriteCharacterTable[i];
            v.scale = 1.35f;
            PetAssetDic.Add(v.name, i);
        }

        // Every frame color config entry becomes one outline color and one font color under the
        // same key.
        Dictionary<int, FrameColorConfig> colorDic = Manager<ConfigManager>.Instance.GetTbFrameColorConfig().DataMap;
        MessageFrameOutColors = new Dictionary<int, Color32>();
        MessageFrameFontColors = new Dictionary<int, Color32>();
        foreach (var item in colorDic)
        {
            // Components 0 to 3 of each config array become r, g, b and a, so each array needs at
            // least four entries.
            Color32 outcolor = new Color32((byte)item.Value.OutlineColor[0], (byte)item.Value.OutlineColor[1], (byte)item.Value.OutlineColor[2], (byte)item.Value.OutlineColor[3]);
            MessageFrameOutColors.Add(item.Key, outcolor);
            Color32 fontcolor = new Color32((byte)item.Value.FontColor[0], (byte)item.Value.FontColor[1], (byte)item.Value.FontColor[2], (byte)item.Value.FontColor[3]);
            MessageFrameFontColors.Add(item.Key, fontcolor);
        }
        isShowChatMain = false;
    }
    protected override void OnDisConnect()
    {
    }
    protected override void OnDestroy()
    {
        // Assets are unloaded first, and the name maps are then cleared and set to null. Any use
        // of these fields after OnDestroy needs another OnInit.
        Resources.UnloadAsset(ItemAsset);
        Resources.UnloadAsset(OtherAsset);
        Resources.UnloadAsset(PetAsset);
        ItemAsset = null;
        OtherAsset = null;
        PetAsset = null;
        ItemAssetDic.Clear();
        ItemAssetDic = null;
        OtherAssetDic.Clear();
        OtherAssetDic = null;
        PetAssetDic.Clear();
        PetAssetDic = null;
        MessageFrameOutColors.Clear();
        MessageFrameOutColors = null;
        MessageFrameFontColors.Clear();
        MessageFrameFontColors = null;
        // Assigning through the property resets EmojiCount to 0 and empties the emoji sprite
        // cache.
        EmojiAsset = null;
        m_BroadcastPoint = 0;
        OnEvent.Destroy();
        OnEvent = null;
        // Each account's mail list is emptied before the dictionary itself is cleared.
        foreach (var item in mulitMailDict)
        {
            item.Value.Clear();
        }
        mulitMailDict.Clear();

        // These are the same protocol ids registered in OnInit, so no handler here runs after
        // destruction.
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TALKEX_FUNC);

        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FRIEND_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FRIEND_CHANGE_OR_ADD_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FRIEND_DEL_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FRIEND_BLACK_DEL_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MAIL_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MAIL_CHANGE_OR_ADD_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MAIL_OPERATION_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_RUN_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_ALLTALK_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_ACOUSTIC);

        // History is written to disk before it is cleared, so the saved file holds the last
        // in-memory state.
        if (HistoryMsgList != null)
        {
            //保存聊天记录
            ConvertUtils.ObjectToFile(m_HistoryFilePath, HistoryMsgList);//入库
            HistoryMsgList.Clear();
        }

        //清除聊天缓存消息
        foreach (var item in FriendMessageDict)
        {
            item.Value.Clear();
        }
        FriendMessageDict.Clear();
        FriendNewId = "";
        FriendNowId = "";
        PlayerAcousticMsgs.Clear();
        PlayerAcousticMsgs = null;
    }
    #region 播报消息
    /// <summary>
    /// Decodes a talk packet and routes it. Ordinary spaces become U+00A0 so TextMeshPro does not
    /// break lines at them. On the normal channel, a positive BattleFame sends the text to the
    /// barrage panel with BattleFame - 1 (1 gives 0) and skips the chat list. Every other talk is
    /// wrapped in a ChatMessageInfo and passed to AddMessage.
    /// </summary>
    private void OnTalkExCallback(byte[] data)
    {
        Proto_SC_TalkEx talkEx = NetManager.ReadMsg<Proto_SC_TalkEx>(data);
        talkEx.Msg = talkEx.Msg.Replace(" ", "\u00A0");
        if (talkEx.BattleFame > 0 && talkEx.Channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL)
        {
            UIManager.GetUIPanel<BarrageMessagePanel>().Open(talkEx.Msg, talkEx.BattleFame - 1);
            return;
        }
        ChatMessageInfo tooltip = new ChatMessageInfo();
        tooltip.talk = talkEx;
        AddMessage(tooltip);
    }

    /// <summary>
    /// Replaces an account's three friend categories with the server's full list. Flg 0 is a
    /// friend, 1 is a pending application and 2 is blacklisted, and any other flag is ignored. Each
    /// category keeps a list plus a uid-to-position index that must stay in step, and a uid
    /// repeated within one category makes Dictionary.Add throw.
    /// </summary>
    private void OnFriendCallback(byte[] data)
    {
        Proto_SC_Friend friend = NetManager.ReadMsg<Proto_SC_Friend>(data);
        Dictionary<string, int> friendIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_INDEX);
        List<FriendInfo> friends = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND);

        Dictionary<string, int> friendAddIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_ADD_INDEX);
        List<FriendInfo> friendAdds = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_ADD);

        Dictionary<string, int> friendBlacklistIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST_INDEX);
        List<FriendInfo> friendBlacklists = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST);

        // All six stores are cleared first, so the packet replaces earlier data instead of merging
        // with it.
        friendIndex.Clear();
        friends.Clear();
        friendAddIndex.Clear();
        friendAdds.Clear();
        friendBlacklistIndex.Clear();
        friendBlacklists.Clear();

        int friendCount = 0;
        int friendAddCount = 0;
        int friendBlacklistCount = 0;
        // Example: flags [0, 2, 0] give friends at positions 0 and 1 and one blacklist entry at
        // position 0, each recorded under its uid in the matching index map.
        for (int i = 0; i < friend.Friend.Count; i++)
        {
            FriendInfo info = new FriendInfo();
            Proto_PlayerInfo v = friend.Friend[i];
            info.player = v;

            switch (friend.Friend[i].Flg)
            {
                case 0:
                    friends.Add(info);
                    friendIndex.Add(friend.Friend[i].Uid, friendCount);
                    friendCount++;
                    break;
                case 1:
                    friendAdds.Add(info);
                    friendAddIndex.Add(friend.Friend[i].Uid, friendAddCount);
                    friendAddCount++;
                    break;
                case 2:
                    friendBlacklists.Add(info);
                    friendBlacklistIndex.Add(friend.Friend[i].Uid, friendBlacklistCount);
                    friendBlacklistCount++;
                    break;
            }
        }
        // Runs after the lists are rebuilt so chat data for this account loads against the new
        // friend lists; then the friend red dot is refreshed.
        Manager<ChatDBServiceManager>.Instance.InitChatDataByUid(friend.KUid);
        Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.FRIEND);
    }

    /// <summary>
    /// Applies a single friend change for an account. Only Friend[0] is read, and an empty list is
    /// ignored. The flag selects the category the player moves into, and the player is also removed
    /// from categories that conflict with it. A REFRESH_FIREND_LIST event for the account follows
    /// any flag, even one no case matches.
    /// </summary>
    private void OnFriendChangeOrAddCallback(byte[] data)
    {
        Proto_SC_Friend friend = NetManager.ReadMsg<Proto_SC_Friend>(data);
        if (friend.Friend.Count < 1)
        {
            return;
        }
        Dictionary<string, int> friendIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_INDEX);
        List<FriendInfo> friends = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND);
        Dictionary<string, int> friendAddIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_ADD_INDEX);
        List<FriendInfo> friendAdds = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_ADD);
        Dictionary<string, int> friendBlacklistIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST_INDEX);
        List<FriendInfo> friendBlacklists = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST);

        Proto_PlayerInfo v = friend.Friend[0];
        int type = v.Flg;
        switch (type)
        {
            //好友
            case 0:
                // An existing friend is updated in place; a new one is appended and indexed at
                // Count - 1.
                if (friendIndex.ContainsKey(v.Uid))
                {
                    friends[friendIndex[v.Uid]].player = v;
                }
                else
                {
                    FriendInfo info = new FriendInfo();
                    info.player = v;
                    friends.Add(info);
                    friendIndex.Add(v.Uid, friends.Count - 1);
                }
                // Once accepted, the uid leaves the application list. RemoveAt shifts later
                // entries down, so the index map is rebuilt from scratch: removing B from [A, B,
                // C] makes C's index 1.
                if (friendAddIndex.ContainsKey(v.Uid))
                {
                    friendAdds.RemoveAt(friendAddIndex[v.Uid]);
                    friendAddIndex.Clear();
                    for (int i = 0; i < friendAdds.Count; i++)
                    {
                        friendAddIndex.Add(friendAdds[i].player.Uid, i);
                    }
                }
                // A player who becomes a friend is also dropped from the blacklist, and its index
                // map is rebuilt the same way.
                if (friendBlacklistIndex.ContainsKey(v.Uid))
                {
                    friendBlacklists.RemoveAt(friendBlacklistIndex[v.Uid]);
                    friendBlacklistIndex.Clear();
                    for (int i = 0; i < friendBlacklists.Count; i++)
                    {
                        friendBlacklistIndex.Add(friendBlacklists[i].player.Uid, i);
                    }
                }

                Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.FRIEND);

                // Apply events go only to the main player's account; other accounts update data
                // silently.
                if (friend.KUid == PlayerDataHolder.MainPlayerUid)
                {
                    ApplyInfo applyInfo = new ApplyInfo(v.Uid, APPLY_TYPE.FRIEND);
                    Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_OPERATE_FRIEND, applyInfo);
                }

                //更新聊天好友名称
                Dictionary<string, FriendInfo> msgInfo = GetFriendMessageByUid(friend.KUid);
                // Refreshes the player data stored in this account's friend chat cache and
                // persists the cache.
                if (msgInfo.ContainsKey(v.Uid))
                {
                    msgInfo[v.Uid].player = v;
                    Manager<ChatDBServiceManager>.Instance.SaveChatFriendByUid(friend.KUid);
                }
                break;
            //好友申请
            case 1:
                // A repeated application from the same uid updates the stored player instead of
                // adding a duplicate.
                if (friendAddIndex.ContainsKey(v.Uid))
                {
                    friendAdds[friendAddIndex[v.Uid]].player = v;
                }
                else
                {
                    FriendInfo info = new FriendInfo();
                    info.player = v;
                    friendAdds.Add(info);
                    friendAddIndex.Add(v.Uid, friendAdds.Count - 1);
                }

                Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.FRIEND);

                if (friend.KUid == PlayerDataHolder.MainPlayerUid)
                {
                    // For the main player, dispatches the application with two actions that send
                    // the friend request types 同意好友 and 删除好友 for this uid through
                    // ProcessSendFriend.
                    ApplyInfo applyInfo = new ApplyInfo(v, APPLY_TYPE.FRIEND,
                        () =>
                        {
                            ProcessSendFriend("同意好友", v.Uid, PlayerDataHolder.MainPlayerUid);
                        },
                        () =>
                        {
                            ProcessSendFriend("删除好友", v.Uid, PlayerDataHolder.MainPlayerUid);
                        });
                    Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_INFO, applyInfo);
                }
                break;
            //黑名单
            case 2:
                // Blacklisting adds or updates the entry, then removes the uid from applications
                // and friends. Each removal rebuilds its index map.
                if (friendBlacklistIndex.ContainsKey(v.Uid))
                {
                    friendBlacklists[friendBlacklistIndex[v.Uid]].player = v;
                }
                else
                {
                    FriendInfo info = new FriendInfo();
                    info.player = v;
                    friendBlacklists.Add(info);
                    friendBlacklistIndex.Add(v.Uid, friendBlacklists.Count - 1);
                }
                if (friendAddIndex.ContainsKey(v.Uid))
                {
                    friendAdds.RemoveAt(friendAddIndex[v.Uid]);
                    friendAddIndex.Clear();
                    for (int i = 0; i < friendAdds.Count; i++)
                    {
                        friendAddIndex.Add(friendAdds[i].player.Uid, i);
                    }
                }
                if (friendIndex.ContainsKey(v.Uid))
                {
                    friends.RemoveAt(friendIndex[v.Uid]);
                    friendIndex.Clear();
                    for (int i = 0; i < friends.Count; i++)
                    {
                        friendIndex.Add(friends[i].player.Uid, i);
                    }
                }

                //聊天缓存清除
                Dictionary<string, FriendInfo> fInfo = GetFriendMessageByUid(friend.KUid);
                if (fInfo.ContainsKey(v.Uid))
                {
                    fInfo.Remove(v.Uid);
                    Manager<ChatDBServiceManager>.Instance.SaveChatFriendByUid(friend.KUid);
                }
                //红点清除
                Dictionary<string, int> reddot = Manager<RedDotManager>.Instance.GetFriendRedDotByUid(friend.KUid);
                if (reddot.ContainsKey(v.Uid))
                {
                    reddot.Remove(v.Uid);
                }
                Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.FRIEND);
                break;
        }
        OnEvent.Dispatch(CHAT_TYPE_EVENT.REFRESH_FIREND_LIST, friend.KUid);
    }

    /// <summary>
    /// Removes Friend[0] from an account's friends and applications, leaving the blacklist as it
    /// is. It also drops the cached chat and red dot for that uid, and for the main player tells
    /// RoleManager the application was handled.
    /// </summary>
    private void OnFriendDelCallback(byte[] data)
    {
        Proto_SC_Friend friend = NetManager.ReadMsg<Proto_SC_Friend>(data);
        if (friend.Friend.Count < 1)
        {
            return;
        }
        Dictionary<string, int> friendIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_INDEX);
        List<FriendInfo> friends = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND);
        Dictionary<string, int> friendAddIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_ADD_INDEX);
        List<FriendInfo> friendAdds = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_ADD);

        Proto_PlayerInfo v = friend.Friend[0];
        // RemoveAt shifts the entries after the removed one, so the uid-to-index map is rebuilt to
        // match the new positions.
        if (friendIndex.ContainsKey(v.Uid))
        {
            int index = friendIndex[v.Uid];
            friends.RemoveAt(index);
            friendIndex.Clear();
            for (int i = 0; i < friends.Count; i++)
            {
                friendIndex.Add(friends[i].player.Uid, i);
            }
        }
        if (friendAddIndex.ContainsKey(v.Uid))
        {
            int index = friendAddIndex[v.Uid];
            friendAdds.RemoveAt(index);
            friendAddIndex.Clear();
            for (int i = 0; i < friendAdds.Count; i++)
            {
                friendAddIndex.Add(friendAdds[i].player.Uid, i);
            }
        }

        //聊天缓存清除
        Dictionary<string, FriendInfo> fInfo = GetFriendMessageByUid(friend.KUid);
        if (fInfo.ContainsKey(v.Uid))
        {
            fInfo.Remove(v.Uid);
            Manager<ChatDBServiceManager>.Instance.SaveChatFriendByUid(friend.KUid);
        }
        //红点清除
        Dictionary<string, int> reddot = Manager<RedDotManager>.Instance.GetFriendRedDotByUid(friend.KUid);
        if (reddot.ContainsKey(v.Uid))
        {
            reddot.Remove(v.Uid);
        }

        Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.FRIEND);

        if (friend.KUid == PlayerDataHolder.MainPlayerUid)
        {
            ApplyInfo applyInfo = new ApplyInfo(v.Uid, APPLY_TYPE.FRIEND);
            Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_OPERATE_FRIEND, applyInfo);
        }
        OnEvent.Dispatch(CHAT_TYPE_EVENT.REFRESH_FIREND_LIST, friend.KUid);
    }

    /// <summary>
    /// Removes Friend[0] from an account's blacklist only and rebuilds the blacklist index map. The
    /// list refresh event fires even when the uid was not listed.
    /// </summary>
    private void OnFriendBlackDelCallback(byte[] data)
    {
        Proto_SC_Friend friend = NetManager.ReadMsg<Proto_SC_Friend>(data);
        if (friend.Friend.Count < 1)
        {
            return;
        }
        Dictionary<string, int> friendBlacklistIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST_INDEX);
        List<FriendInfo> friendBlacklists = PlayerDataHolder.GetFriendInfoByUid(
            friend.KUid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST);

        string uid = friend.Friend[0].Uid;
        if (friendBlacklistIndex.ContainsKey(uid))
        {
            int index = friendBlacklistIndex[uid];
            friendBlacklists.RemoveAt(index);
            friendBlacklistIndex.Clear();
            for (int i = 0; i < friendBlacklists.Count; i++)
            {
                friendBlacklistIndex.Add(friendBlacklists[i].player.Uid, i);
            }
        }
        OnEvent.Dispatch(CHAT_TYPE_EVENT.REFRESH_FIREND_LIST, friend.KUid);
    }

    /// <summary>
    /// Replaces an account's mail list with the server list and marks each mail whose Isred is true
    /// in the mail red-point map. The list is then sorted by Time, newest first. The UI refresh
    /// event fires only when the account is the selected player, but the mail red dot refreshes for
    /// every account.
    /// </summary>
    private void OnMailCallback(byte[] data)
    {
        Proto_SC_Mail mail = NetManager.ReadMsg<Proto_SC_Mail>(data);
        List<Proto_SC_MailInfo> mailList = GetMailListByUID(mail.KUid);
        mailList.Clear();
        for (int i = 0; i < mail.Mail.Count; i++)
        {
            mailList.Add(mail.Mail[i]);
            if (mail.Mail[i].Isred)
            {
                SetMailRedPointState(mail.Mail[i].Id, true, mail.KUid);
            }
        }
        mailList.Sort((a, b) =>
        {
            return a.Time > b.Time ? -1 : 1;
        });
        Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.MAIL);
        if (mail.KUid == PlayerDataHolder.SelectPlayerUid)
        {
            OnEvent.Dispatch(CHAT_TYPE_EVENT.REFRESH_MAIL_ALL);
        }

    }

    /// <summary>
    /// Replaces the stored mail with the same Id or appends the mail when no Id matches. An
    /// appended mail goes at the end of the list without re-sorting.
    /// </summary>
    private void OnMailChangeOrAddCallback(byte[] data)
    {
        Proto_SC_MailInfo temp = NetManager.ReadMsg<Proto_SC_MailInfo>(data);
        List<Proto_SC_MailInfo> mailList = GetMailListByUID(temp.KUid);
        Proto_SC_MailInfo m = mailList.Find((p) => { return p.Id == temp.Id; });
        if (m != null)
        {
            int index = mailList.IndexOf(m);
            mailList[index] = temp;
        }
        else
        {
            mailList.Add(temp);
        }

        // The red point follows the mail's Isred flag, so false removes an existing mark.
        SetMailRedPointState(temp.Id, temp.Isred, temp.KUid);
        Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.MAIL);
        if (temp.KUid == PlayerDataHolder.SelectPlayerUid)
        {
            OnEvent.Dispatch(CHAT_TYPE_EVENT.REFRESH_MAIL_ALL);
        }
    }

    /// <summary>
    /// Removes each listed mail id from the account's mail list and clears its red point, even when
    /// the id is not in the list. For the selected player, one id fires REFRESH_MAIL_DELONE and any
    /// other count, zero included, fires REFRESH_MAIL_DELALL.
    /// </summary>
    private void OnMailOperationCallback(byte[] data)
    {
        Proto_SC_MailOperation mail = NetManager.ReadMsg<Proto_SC_MailOperation>(data);
        List<Proto_SC_MailInfo> mailList = GetMailListByUID(mail.KUid);
        for (int i = 0; i < mail.Ids.Count; i++)
        {
            string id = mail.Ids[i];
            Proto_SC_MailInfo m = mailList.Find((p) => { return p.Id == id; });
            if (m != null)
            {
                mailList.Remove(m);
            }
            SetMailRedPointState(id, false, mail.KUid);
        }
        if (mail.KUid == PlayerDataHolder.SelectPlayerUid)
        {
            if (mail.Ids.Count == 1)
            {
                OnEvent.Dispatch(CHAT_TYPE_EVENT.REFRESH_MAIL_DELONE);
            }
            else
            {
                OnEvent.Dispatch(CHAT_TYPE_EVENT.REFRESH_MAIL_DELALL);

            }
        }
        Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.MAIL);
    }
    private void OnRunCallback(byte[] data)
    {
        Proto_SC_Run run = NetManager.ReadMsg<Proto_SC_Run>(data);
        // Any non-zero flag is passed on as true.
        OnEvent.Dispatch(CHAT_TYPE_EVENT.RUN, run.Flg != 0);
    }
    private void WorldTalkCallback(byte[] data)
    {
        Proto_SC_AllTalk info = NetManager.ReadMsg<Proto_SC_AllTalk>(data);
        // Only packets whose Type equals 千里传音 reach NotifyManager.BroadcastAdd; all other types
        // are dropped.
        if (info.Type == "千里传音")
        {
            Manager<NotifyManager>.Instance.BroadcastAdd(info.Name, info.Str, info.Talktype, info.Talkcnt);
        }
    }

    #endregion

    #region 玩家广播

    /// <summary>
    /// Queues a player broadcast and opens PlayerAcousticPanel only when it is not already active.
    /// A message arriving while the panel is open waits in PlayerAcousticMsgs.
    /// </summary>
    private void OnAcousticCallback(byte[] data)
    {
        Proto_SC_PlayerAcoustic info = NetManager.ReadMsg<Proto_SC_PlayerAcoustic>(data);
        AcousticData d = new AcousticData()
        {
            propId = info.Id,
            Msg = info.Msg,
            Name = info.Name,
        };
        PlayerAcousticMsgs.Enqueue(d);

        PlayerAcousticPanel p = UIManager.GetUIPanel<PlayerAcousticPanel>();

        if (p.eUIState != EUIState.Active)
        {
            p.Open();
        }
    }
    /// <summary>
    /// Sends a player broadcast request with the account uid, text and prop id.
    /// </summary>
    public void SendAcoustic(string uid, string msg, int propId)
    {
        Proto_CS_PlayerAcoustic c = new Proto_CS_PlayerAcoustic()
        {
            KUid = uid,
            Msg = msg,
            Id = propId,
        };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_ACOUSTIC, c);
    }
    #endregion
    /// <summary>
    /// Adds U+200B after every interval characters of visible text so TextMeshPro can wrap long
    /// runs that have no breakable spaces. Rich-text tags pass through untouched and do not count
    /// toward the interval. Null or empty input, or an interval of 0 or less, returns the input
    /// unchanged. Example with interval 2: "abcde" becomes "ab", U+200B, "cd", U+200B, "e".
    /// </summary>
    public string InsertZeroWidthSpaces(string input, int interval = 10)
    {
        if (string.IsNullOrEmpty(input) || interval <= 0)
        {
            return input;
        }

        // 构造匹配富文本标签的正则
        // 例如：<color=#ff0000>、<sprite="emoticon" index=3>、</color> 等
        Regex tagRegex = new Regex(@"(<.*?>)");

        // 分割出所有文本段 + 标签
        string[] parts = tagRegex.Split(input);

        StringBuilder sb = new StringBuilder();

        // 用于对非标签文本部分做间隔插入
        foreach (string part in parts)
        {
            // 如果该部分匹配到了富文本标签，直接跳过
            if (tagRegex.IsMatch(part))
            {
                sb.Append(part);
                continue;
            }

            // 如果不匹配，就是纯文本，需要按照间隔插入零宽度空格
            int count = 0;
            foreach (char c in part)
            {
                sb.Append(c);
                count++;

                // 到达插入间隔时，加一个零宽度空格，然后重置计数
                if (count >= interval)
                {
                    sb.Append('\u200B');
                    count = 0;
                }
            }
        }

        return sb.ToString();
    }

    #region ChatMain
    /// <summary>
    /// Processes a received or local message. The counterpart uid fid is the sender unless the
    /// sender is the receiving account itself, in which case it is Toid. Messages from a
    /// blacklisted counterpart are dropped. The text is then formatted, and friend-channel messages
    /// are cached with a red dot while other channels fire NEWMESSAGE. A chat bubble is shown over
    /// the speaker last.
    /// </summary>
    public void AddMessage(ChatMessageInfo messageInfo)
    {
        string fid = messageInfo.talk.Id;
        string fkuid = messageInfo.talk.KUid;
        Proto_PlayerInfo fplayer = messageInfo.talk.Player;
        // Id equal to KUid means this account sent the message, so the cache and red dot are keyed
        // by the recipient Toid and Toplayer.
        if (fid == fkuid)
        {
            fid = messageInfo.talk.Toid;
            fplayer = messageInfo.talk.Toplayer;
        }

        //判断是否是拉黑
        Dictionary<string, int> friendBlacklistIndex = PlayerDataHolder.GetFriendInfoIndexByUid(
            fkuid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST_INDEX);
        // With an empty counterpart id, such as a local system message, the blacklist check is
        // skipped.
        if (!string.IsNullOrEmpty(fid))
        {
            if (friendBlacklistIndex.ContainsKey(fid))
            {
                return;
            }
        }

        if (messageInfo.messagetype == 0)
        {
            // formatMessage in display mode turns placeholders into link markup in talk.Msg.
            // MinMsg then takes that text with the item link color #088283 and pet link color
            // #7A9000 swapped for brighter colors, and both strings get U+200B every 2 characters.
            // MinMsg is only set in this branch.
            formatMessage(messageInfo.talk.Msg, 1, messageInfo);
            string _minmsg = messageInfo.talk.Msg.Replace("<color=#088283>", "<color=#83f9ae>");
            messageInfo.MinMsg = InsertZeroWidthSpaces(_minmsg.Replace("<color=#7A9000>", "<color=#e1fc49>"), 2);
            messageInfo.talk.Msg = InsertZeroWidthSpaces(messageInfo.talk.Msg, 2);
        }
        else
        {
            // Other message types only get wrap points, applied to talk.Msg when it has text and
            // otherwise to tooltip.Message.
            if (!string.IsNullOrEmpty(messageInfo.talk.Msg))
            { 
                messageInfo.talk.Msg = InsertZeroWidthSpaces(messageInfo.talk.Msg, 2);
            }
            else if(!string.IsNullOrEmpty(messageInfo.tooltip.Message))
            {
                messageInfo.tooltip.Message = InsertZeroWidthSpaces(messageInfo.tooltip.Message, 2);
            }
        }
        if (messageInfo.talk.Channel != PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND)
        {
            OnEvent.Dispatch(CHAT_TYPE_EVENT.NEWMESSAGE, messageInfo);
        }
        else
        {
            //聊天缓存
            Dictionary<string, FriendInfo> messagecache = GetFriendMessageByUid(fkuid);
            // The first message from a counterpart creates its cache entry with that player's data
            // and persists the friend list. Each message is then appended and saved to the chat
            // database.
            if (!messagecache.ContainsKey(fid))
            {
                FriendInfo info = new FriendInfo();
                info.player = fplayer;
                messagecache.Add(fid, info);
                //数据库持久化
                Manager<ChatDBServiceManager>.Instance.SaveChatFriendByUid(fkuid);
            }
            messagecache[fid].FriendMessage.Add(messageInfo);
            Manager<ChatDBServiceManager>.Instance.SaveChatFriendMessage(fkuid, fid, messageInfo.talk);
            //红点处理
            Dictionary<string, int> reddot = Manager<RedDotManager>.Instance.GetFriendRedDotByUid(fkuid);
            // The red dot for a counterpart is added once with value 1 and left alone on later
            // messages.
            if (!reddot.ContainsKey(fid))
            {
                reddot.Add(fid, 1);
            }
            // NEW_FRIEND_MESSAGE carries [account uid, counterpart uid]. FriendNewId records the
            // counterpart of the latest friend message.
            string[] param = new string[2];
            param[0] = fkuid;
            param[1] = fid;
            FriendNewId = fid;//最近收到的消息的好友
            OnEvent.Dispatch(CHAT_TYPE_EVENT.NEW_FRIEND_MESSAGE, param);
            Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.FRIEND);
        }


        // In battle, system messages and Objindex -1 get no bubble, and other messages need a
        // BattleRole for that index. Outside battle, the player's own objindex uses the player
        // entity. Any other index is looked up in EntityContainer, and unknown ones show nothing.
        // Bubbles always use MinMsg.
        if (BattleDataHolder.IsInBattle)
        {
            if (messageInfo.talk.Channel != PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM)
            {
                if (messageInfo.talk.Objindex == -1)
                {
                    return;
                }
                BattleRole role = BattleRoleContainer.GetRole(messageInfo.talk.Objindex);
                if (role == null)
                {
                    return;
                }
                role.ShowChatBubble(messageInfo.MinMsg);
            }
        }
        else
        {
            if (PlayerDataHolder.playerData.objindex == messageInfo.talk.Objindex)
            {
                Manager<PlayerManager>.Instance.playerEntity.worldUI.ShowBubble(messageInfo.MinMsg);
            }
            else
            {
                EntityBase entityBase = null;
                if (EntityContainer.entities.TryGetValue(messageInfo.talk.Objindex, out entityBase))
                {
                    entityBase.worldUI.ShowBubble(messageInfo.MinMsg);
                }
            }
        }
    }

    /// <summary>
    /// Builds the display line for a message. A type of 0 returns talk.Msg unchanged. Any other
    /// type prefixes the sender name as a privateChat link and colors name and text by channel, for
    /// example world as a cyan name with yellow text. Only the world channel uses MinMsg, and only
    /// when mtype is 1. GM text is produced only when gmMode is not 999. Compositive and channels
    /// without a case give an empty string.
    /// </summary>
    public string InitChatMessageColor(ChatMessageInfo info, int type, int mtype = 0)
    {
        string _Msg = "";
        switch (info.talk.Channel)
        {
            case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM:
                if (type == 0)
                {
                    _Msg = (info.talk.Msg);
                }
                else
                {
                    _Msg = (info.talk.Msg);
                }
                break;
            case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD:
                if (type == 0)
                {
                    _Msg = (info.talk.Msg);
                }
                else
                {
                    _Msg = ("<color=#1EE6F2><link=privateChat>[" + info.talk.Player.Name + "]：</link></color><color=#FFEA82>" + (mtype == 1 ? info.MinMsg : info.talk.Msg) + "</color>");
                }
                break;
            case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL:
                if (type == 0)
                {
                    _Msg = (info.talk.Msg);
                }
                else
                {
                    _Msg = ("<color=#FFFFFF><link=privateChat>[" + info.talk.Player.Name + "]：</link></color><color=#FFFFFF>" + info.talk.Msg + "</color>");
                }
                break;
            case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FAMILY:
                if (type == 0)
                {
                    _Msg = (info.talk.Msg);
                }
                else
                {
                    _Msg = ("<color=#00FFFF><link=privateChat>[" + info.talk.Player.Name + "]：</link></color><color=#00FFFF>" + info.talk.Msg + "</color>");
                }
                break;
            case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_PARTY:
                if (type == 0)
                {
                    _Msg = (info.talk.Msg);
                }
                else
                {
                    _Msg = ("<color=#3AE84A><link=privateChat>[" + info.talk.Player.Name + "]：</link></color><color=#3AE84A>" + info.talk.Msg + "</color>");
                }
                break;
            case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM:
                if (PlayerDataHolder.playerData.gmMode != 999)
                {
                    if (type == 0)
                    {
                        _Msg = (info.talk.Msg);
                    }
                    else
                    {
                        _Msg = ("<color=#FA0000><link=privateChat>[" + info.talk.Player.Name + "]：</link></color><color=#FA0000>" + info.talk.Msg + "</color>");
                    }
                }
                break;
            case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND:
                if (type == 0)
                {
                    _Msg = (info.talk.Msg);
                }
                else
                {
                    _Msg = "<color=#FFFFFF><link=privateChat>[" + info.talk.Player.Name + "]：</link></color><color=#FFFFFF>" + info.talk.Msg + "</color>";
                }
                break;
        }

        return _Msg;
    }
    /// <summary>
    /// Attachments picked in the input box for the next send. formatMessage mode 0 chooses from it,
    /// and ProcessSendMessage skips the word filter while it is non-empty.
    /// </summary>
    public List<Proto_AttachServerInfo> inputAttachServerList = new List<Proto_AttachServerInfo>();
    /// <summary>
    /// Scratch list shared by every formatMessage call, cleared at its start and copied into
    /// AttachServer at its end, so calls must not overlap.
    /// </summary>
    List<Proto_AttachServerInfo> m_Attachlist = new List<Proto_AttachServerInfo>();
    /// <summary>
    /// Two modes. Mode 0, used when sending, keeps the text and collects attachments into
    /// talk.AttachServer. For each item-pattern match it takes the first item attachment, then a
    /// pet attachment, whose in-use object has that name. Mode 1, used for display, replaces
    /// placeholders with numbered link tags. Chained passes run in order: item/pet, player, task,
    /// team, watch, family, URL.
    /// </summary>
    public void formatMessage(string srcMsg, int type, ChatMessageInfo info)
    {
        MatchCollection matches;
        m_Attachlist.Clear();
        // Spaces are kept as typed only while CurrentChannel is GM; otherwise they become U+00A0,
        // as in OnTalkExCallback.
        string _Msg = CurrentChannel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM ? srcMsg : srcMsg.Replace(" ", "\u00A0");
        // offset is the running attachment index and also the link id. Each item or pet link
        // raises it only when the attachment's type and name match the placeholder, while every
        // later pass raises it once per match. The attachment list must therefore follow the same
        // order as the passes.
        int offset = 0;
        int lastMatchEndIndex = 0;
        StringBuilder sbuf = new StringBuilder();
        sbuf.Length = 0;

        #region 消息解析
        matches = RegexProvider.chatItemRegex.Matches(_Msg);
        foreach (Match match in matches)
        {
            Group g = match.Groups[1];
            string itemName = g.Value;
            bool flag = true;
            // In mode 0 nothing is appended inside the loop, so lastMatchEndIndex stays 0 and the
            // append after the loop copies the whole message unchanged.
            if (type == 0)
            {
                var itemdatas = PlayerDataHolder.GetItemDatasFromUid(info.talk.KUid);
                for (int i = 0; i < inputAttachServerList.Count; i++)
                {
                    Proto_AttachServerInfo atta = inputAttachServerList[i];
                    if (atta.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_ITEM)
                    {
                        var item = itemdatas[atta.Item];
                        if (item != null && item.useFlag == 1 && itemName == item.data.Name)
                        {
                            m_Attachlist.Add(atta);
                            flag = false;
                            break;
                        }
                    }
                }

                if (flag)
                {
                    var petdatas = PlayerDataHolder.GetPetDatasFromUid(info.talk.KUid);
                    for (int i = 0; i < inputAttachServerList.Count; i++)
                    {
                        Proto_AttachServerInfo atta = inputAttachServerList[i];
                        if (atta.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PET)
                        {
                            var pet = petdatas[atta.Pet];
                            if (pet != null && pet.useFlag == 1 && itemName == pet.data.Name)
                            {
                                m_Attachlist.Add(atta);
                                // A matched pet attachment is removed from inputAttachServerList,
                                // so it cannot be matched a second time within this message.
                                inputAttachServerList.Remove(atta);
                                flag = false;
                                break;
                            }
                        }

                    }
                }


            }
            else
            {
                Proto_AttachInfo attach = info.Attach(offset);
                if (attach == null)
                {
                    int l = itemName.Length + 2;
                    sbuf.Append(_Msg.Substring(lastMatchEndIndex, l));
                    lastMatchEndIndex += l;
                }
                else
                {
                    // Text before the placeholder is copied first. If the attachment's type or
                    // name does not match, lastMatchEndIndex stays at the placeholder, and the
                    // placeholder is later copied as plain text.
                    sbuf.Append(_Msg.Substring(lastMatchEndIndex, match.Index - lastMatchEndIndex));
                    lastMatchEndIndex = match.Index;
                    if (attach.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_ITEM && attach.Item.Name == itemName)
                    {
                        // Example: a message whose first placeholder names the item in attachment
                        // 0 becomes an underlined teal link with id 0, and offset moves to 1 for
                        // the next attachment.
                        sbuf.Append($"<color=#088283><u><link={offset}>[{attach.Item.Name}]</link></u></color>");
                        lastMatchEndIndex = match.Index + match.Length;
                        offset++;
                    }

                    if (attach.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PET && attach.Pet.Name == itemName)
                    {
                        sbuf.Append($"<color=#7A9000><u><link={offset}>[{attach.Pet.Name}]</link></u></color>");
                        lastMatchEndIndex = match.Index + match.Length;
                        offset++;
                    }
                }
            }
        }
        // Copies whatever follows the last consumed match; with no matches this is the whole
        // message.
        sbuf.Append(_Msg.Substring(lastMatchEndIndex, _Msg.Length - lastMatchEndIndex));

        if (type == 1)
        {

            // Each later pass rescans the output of the previous one with its own regex. A match
            // whose attachment at offset is missing or of another type is dropped from the text,
            // while the offset still advances.
            _Msg = sbuf.ToString();
            lastMatchEndIndex = 0;
            sbuf.Length = 0;
            // Example: an item link at offset 0 followed by one player placeholder gives the
            // player link id 1, provided attachment 1 is a player.
            matches = RegexProvider.chatPlayerRegex.Matches(_Msg);
            foreach (Match match in matches)
            {
                sbuf.Append(_Msg.Substring(lastMatchEndIndex, match.Index - lastMatchEndIndex));

                Proto_AttachInfo attach = info.Attach(offset);
                if (attach != null && attach.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PLAYER)
                {
                    sbuf.Append($"<color=#ff59ee><link={offset}>[{attach.Player.Name}]</link></color>");
                }

                offset++;
                lastMatchEndIndex = match.Index + match.Length;
            }
            sbuf.Append(_Msg.Substring(lastMatchEndIndex, _Msg.Length - lastMatchEndIndex));



            _Msg = sbuf.ToString();
            lastMatchEndIndex = 0;
            sbuf.Length = 0;
            matches = RegexProvider.chatTaskRegex.Matches(_Msg);
            foreach (Match match in matches)
            {
                sbuf.Append(_Msg.Substring(lastMatchEndIndex, match.Index - lastMatchEndIndex));

                Proto_AttachInfo attach = info.Attach(offset);
                if (attach != null && attach.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_TASK)
                {
                    sbuf.Append($"<color=#ff59ee><link={offset}>[{attach.Task.Name}]</link></color>");
                }

                offset++;
                lastMatchEndIndex = match.Index + match.Length;
            }
            sbuf.Append(_Msg.Substring(lastMatchEndIndex, _Msg.Length - lastMatchEndIndex));



            _Msg = sbuf.ToString();
            lastMatchEndIndex = 0;
            sbuf.Length = 0;
            matches = RegexProvider.chatTeamRegex.Matches(_Msg);
            foreach (Match match in matches)
            {
                sbuf.Append(_Msg.Substring(lastMatchEndIndex, match.Index - lastMatchEndIndex));

                Proto_AttachInfo attach = info.Attach(offset);
                if (attach != null && attach.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_TEAM)
                {
                    sbuf.Append($"<color=#ff59ee><link={offset}>[{attach.Team.Name}]</link></color>");
                }

                offset++;
                lastMatchEndIndex = match.Index + match.Length;
            }
            sbuf.Append(_Msg.Substring(lastMatchEndIndex, _Msg.Length - lastMatchEndIndex));



            _Msg = sbuf.ToString();
            lastMatchEndIndex = 0;
            sbuf.Length = 0;
            matches = RegexProvider.chatWatchRegex.Matches(_Msg);
            foreach (Match match in matches)
            {
                sbuf.Append(_Msg.Substring(lastMatchEndIndex, match.Index - lastMatchEndIndex));

                Proto_AttachInfo attach = info.Attach(offset);
                if (attach != null && attach.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_WATCH)
                {
                    sbuf.Append($"<color=#ff59ee><link={offset}>[{attach.Watch.Name}]</link></color>");
                }

                offset++;
                lastMatchEndIndex = match.Index + match.Length;
            }
            sbuf.Append(_Msg.Substring(lastMatchEndIndex, _Msg.Length - lastMatchEndIndex));




            _Msg = sbuf.ToString();
            lastMatchEndIndex = 0;
            sbuf.Length = 0;
            matches = RegexProvider.chatFamilyRegex.Matches(_Msg);
            foreach (Match match in matches)
            {
                sbuf.Append(_Msg.Substring(lastMatchEndIndex, match.Index - lastMatchEndIndex));

                Proto_AttachInfo attach = info.Attach(offset);
                if (attach != null && attach.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_FAMILY)
                {
                    sbuf.Append($"<color=#ff59ee><link={offset}>[{attach.Family.Name}]</link></color>");
                }

                offset++;
                lastMatchEndIndex = match.Index + match.Length;
            }
            sbuf.Append(_Msg.Substring(lastMatchEndIndex, _Msg.Length - lastMatchEndIndex));


            _Msg = sbuf.ToString();
            lastMatchEndIndex = 0;
            sbuf.Length = 0;
            matches = RegexProvider.chatURLRegex.Matches(_Msg);
            foreach (Match match in matches)
            {
                sbuf.Append(_Msg.Substring(lastMatchEndIndex, match.Index - lastMatchEndIndex));

                Proto_AttachInfo attach = info.Attach(offset);
                if (attach != null && attach.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_URL)
                {
                    sbuf.Append($"<color=#ff59ee><link={offset}>[{attach.Url}]</link></color>");
                }

                offset++;
                lastMatchEndIndex = match.Index + match.Length;
            }
            sbuf.Append(_Msg.Substring(lastMatchEndIndex, _Msg.Length - lastMatchEndIndex));
        }
        else
        {
            _Msg = sbuf.ToString();
        }
        #endregion
        // Only mode 0 rewrites AttachServer, replacing whatever the talk held with the attachments
        // matched in this call.
        if (type == 0)
        {
            info.talk.AttachServer.Clear();
            info.talk.AttachServer.AddRange(m_Attachlist);
        }
        // Trailing spaces and then trailing tabs are trimmed from the final text stored in
        // talk.Msg.
        info.talk.Msg = sbuf.ToString().TrimEnd(' ').TrimEnd('\t');
    }

    /// <summary>
    /// Resends an existing message on CurrentChannel. The system channel sends nothing, compositive
    /// is sent as normal, and the sender id becomes the local player's uid.
    /// </summary>
    public void ProcessSendMessage(ChatMessageInfo info)
    {
        if (CurrentChannel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM)
        {
            return;
        }
        PROTO_CHANNEL_TYPE channel = CurrentChannel;
        if (channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_COMPOSITIVE)
        {
            channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL;
        }
        info.talk.Channel = channel;
        info.talk.Id = PlayerDataHolder.playerData.Uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TALKEX_FUNC, info.talk);
    }
    /// <summary>
    /// Resends a message privately to FriendNowId, with the sender id set to the message's own
    /// account uid.
    /// </summary>
    public void SendFriendHistory(ChatMessageInfo info)
    {
        info.talk.Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND;
        info.talk.Id = info.talk.KUid;
        info.talk.Toid = FriendNowId;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TALKEX_FUNC, info.talk);
    }
    /// <summary>
    /// Resends on the given channel without the system or compositive checks used by the other send
    /// paths.
    /// </summary>
    public void SendMiniChatHistory(ChatMessageInfo info, PROTO_CHANNEL_TYPE channel)
    {
        info.talk.Channel = channel;
        info.talk.Id = PlayerDataHolder.playerData.Uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TALKEX_FUNC, info.talk);

    }
    /// <summary>
    /// Builds and sends a new talk packet. Text goes through FilterManager only when no attachments
    /// are pending and the channel is not GM. Non-GM text runs through formatMessage mode 0 to
    /// attach items and pets, while GM text is sent raw. With recordToHistory, the message is added
    /// at the front of uid's history and trimmed: with a cap of 20, the 21st entry removes the
    /// oldest.
    /// </summary>
    public void ProcessSendMessage(string srcMsg, PROTO_CHANNEL_TYPE channel, string uid, bool recordToHistory)
    {
        if (inputAttachServerList.Count == 0 && channel != PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM)
        {
            srcMsg = Manager<FilterManager>.Instance.Filter(srcMsg);
        }
        ChatMessageInfo chatMessageInfo = new ChatMessageInfo();
        chatMessageInfo.talk = new Proto_SC_TalkEx();
        chatMessageInfo.talk.Channel = channel;
        chatMessageInfo.talk.Id = uid;
        //潜规则，没有范围是玩家自己，不为自己那就说发给谁
        chatMessageInfo.talk.KUid = uid;
        if (channel != PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM)
        {
            formatMessage(srcMsg, 0, chatMessageInfo);
        }
        else
        {
            chatMessageInfo.talk.Msg = srcMsg;
        }
        if (channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND)
        {
            chatMessageInfo.talk.Toid = FriendNowId;
        }
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TALKEX_FUNC, chatMessageInfo.talk);

        //聊天记录
        if (recordToHistory)
        {
            List<ChatMessageInfo> list = GetHistoryByUid(uid);
            list.Insert(0, chatMessageInfo);
            if (list.Count > MAX_HISTORY_MSG)
            {
                list.RemoveAt(list.Count - 1);
            }
            OnEvent.Dispatch(CHAT_TYPE_EVENT.HISTORY_RECORDED);
        }

    }

    /// <summary>
    /// Sends a friend request whose operation is named by the type string, targeting id on behalf
    /// of account kuid.
    /// </summary>
    public void ProcessSendFriend(string type, string id, string kuid)
    {
        Proto_CS_Friend friend = new Proto_CS_Friend();
        friend.Type = type;
        friend.Id = id;
        friend.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FRIEND_FUNC, friend);
    }

    public void SendRun(int flg)
    {
        Proto_CS_Run run = new Proto_CS_Run()
        {
            Flg = flg,
        };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_RUN_FUNC, run);
    }
    #endregion

    #region SendChat
    /// <summary>
    /// Entry point for typed chat. The system channel shows a tip and sends nothing, and
    /// compositive is sent as normal before ProcessSendMessage.
    /// </summary>
    public void SendChatMessage(string msg, PROTO_CHANNEL_TYPE channel, string uid, bool recordToHistory = true)
    {
        if (channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM)
        {
            Manager<NotifyManager>.Instance.Tip("系统频道不可使用");
            return;
        }
        if (channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_COMPOSITIVE)
        {
            channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL;
        }
        ProcessSendMessage(msg, channel, uid, recordToHistory);
    }

    /// <summary>
    /// Sends a mail request whose operation is named by the type string, for mail id on account
    /// uid.
    /// </summary>
    public void ProcessSendMail(string type, string id, string uid)
    {
        Proto_CS_Mail friend = new Proto_CS_Mail();
        friend.Type = type;
        friend.Id = id;
        friend.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MAIL_FUNC, friend);
    }

    /// <summary>
    /// Sends plain talk through LSSPROTO_TALK_FUNC with an object index, bypassing formatting,
    /// history and attachments.
    /// </summary>
    public void SendTalk(string str, int objindex)
    {
        Proto_CS_Talk c = new Proto_CS_Talk();
        c.Index = objindex;
        c.Message = str;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TALK_FUNC, c);
        return;
    }

    /// <summary>
    /// Shows a message locally on the system channel through AddMessage; nothing is sent to the
    /// server.
    /// </summary>
    public void AddSystemMessage(string msg)
    {
        ChatMessageInfo info = new ChatMessageInfo();
        info.talk = new Proto_SC_TalkEx();
        info.talk.Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM;
        info.talk.Msg = msg;
        AddMessage(info);
    }

    /// <summary>
    /// Uses the main player as sender and always records history.
    /// </summary>
    public void SendChatMessage(string msg, PROTO_CHANNEL_TYPE channel)
    {
        SendChatMessage(msg, channel, PlayerDataHolder.MainPlayerUid, true);
    }

    /// <summary>
    /// Sends on CurrentChannel as the main player.
    /// </summary>
    public void SendChatMessage(string msg, bool recordToHistory)
    {
        SendChatMessage(msg, CurrentChannel, PlayerDataHolder.MainPlayerUid, recordToHistory);
    }

    /// <summary>
    /// Sends on the friend channel from the given account uid to FriendNowId.
    /// </summary>
    public void SendFriendChatMessage(string msg, string fromuid, bool recordToHistory)
    {
        SendChatMessage(msg, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND, fromuid, recordToHistory);
    }
    #endregion

    #region 聊天红点


    /// <summary>
    /// Adds or removes one mail id in RedDotManager's per-account red-point map. Adding creates the
    /// account's map on first use and sets the value to 1. Removing is a no-op when the account or
    /// id is absent. No event is dispatched here, so callers refresh the red dot afterwards.
    /// </summary>
    private void SetMailRedPointState(string id, bool add, string uid)
    {
        Dictionary<string, Dictionary<string, int>> redPointStatus = Manager<RedDotManager>.Instance.mailRedPointStatus;
        if (add)
        {
            if (!redPointStatus.ContainsKey(uid))
            {
                Dictionary<string, int> info = new Dictionary<string, int>();
                redPointStatus.Add(uid, info);
            }
            redPointStatus[uid][id] = 1;
        }
        else
        {
            if (redPointStatus.ContainsKey(uid))
            {
                redPointStatus[uid].Remove(id);
            }
        }
    }
    #endregion

    #region DataHolder

    /// <summary>
    /// Returns the account's mail list, creating an empty one on first access, so callers never get
    /// null and their changes land in the shared store.
    /// </summary>
    public List<Proto_SC_MailInfo> GetMailListByUID(string uid)
    {
        if (!mulitMailDict.ContainsKey(uid))
        {
            mulitMailDict.Add(uid, new List<Proto_SC_MailInfo>());
        }
        return mulitMailDict[uid];
    }

    /// <summary>
    /// Returns the account's friend chat cache, created empty on first access; callers edit it in
    /// place.
    /// </summary>
    public Dictionary<string, FriendInfo> GetFriendMessageByUid(string uid)
    {
        if (!FriendMessageDict.ContainsKey(uid))
        {
            Dictionary<string, FriendInfo> temp = new Dictionary<string, FriendInfo>();
            FriendMessageDict.Add(uid, temp);
        }
        return FriendMessageDict[uid];
    }
    /// <summary>
    /// Returns the account's sent-message history, created empty on first access.
    /// ProcessSendMessage inserts into it directly.
    /// </summary>
    public List<ChatMessageInfo> GetHistoryByUid(string uid)
    {
        if (!HistoryMsgList.ContainsKey(uid))
        {
            List<ChatMessageInfo> list = new List<ChatMessageInfo>();
            HistoryMsgList.Add(uid, list);
        }
        return HistoryMsgList[uid];
    }
    #endregion
    /// <summary>
    /// Drops every mail red point for the account. The mail red-dot event fires only if the account
    /// had an entry.
    /// </summary>
    public void CleanMailRedDot(string uid)
    {
        if (Manager<RedDotManager>.Instance.mailRedPointStatus.ContainsKey(uid))
        {
            Manager<RedDotManager>.Instance.mailRedPointStatus.Remove(uid);
            Manager<RedDotManager>.Instance.ChatRedPointEvent.Dispatch(CHAT_REDPOINT_TYPE.MAIL);
        }
    }

    //表情聊天解析
    Regex chatFaceReg = new Regex(@"^<chatface=(\d+)>$");
    /// <summary>
    /// Returns N when the whole message is exactly &lt;chatface=N&gt;, because the pattern is
    /// anchored at both ends. Any other text returns int.MinValue, and null returns 0. Example:
    /// "&lt;chatface=12&gt;" gives 12, while "hi &lt;chatface=12&gt;" gives int.MinValue.
    /// </summary>
    public int MatchChatFace(string msg)
    {
        if (msg != null)
        {
            Match m = chatFaceReg.Match(msg);
            if (m.Success)
            {
                return int.Parse(m.Groups[1].Value);
            }
            return int.MinValue;
        }
        return 0;
    }


    #region 表情
    /// <summary>
    /// Number of glyphs in the current emoji asset, or 0 without one; it bounds valid indices in
    /// GetEmojiSprite.
    /// </summary>
    public int EmojiCount { get; private set; }
    TMP_SpriteAsset _emojiAsset;
    public TMP_SpriteAsset EmojiAsset
    {
        // Assigning an asset recounts glyphs and empties the sprite cache, so sprites cut from a
        // previous asset are not returned for the new one.
        set
        {
            _emojiAsset = value;
            EmojiCount = 0;
            if (_emojiAsset != null)
            {
                EmojiCount = _emojiAsset.spriteGlyphTable.Count;
            }
            if (dicEmojiSprites == null)
            {
                dicEmojiSprites = new Dictionary<int, Sprite>();
            }
            else
            {
                dicEmojiSprites.Clear();
            }
        }
        get
        {
            return _emojiAsset;
        }
    }
    Dictionary<int, Sprite> dicEmojiSprites;
    /// <summary>
    /// Returns null for a missing asset or an index outside 0 to EmojiCount - 1. Otherwise it cuts
    /// a Sprite from the sprite sheet using that glyph's rect, with a centered pivot and 100 pixels
    /// per unit. The sprite is cached by index until the asset is reassigned. The cache exists
    /// whenever the asset is set, because only the setter assigns both.
    /// </summary>
    public Sprite GetEmojiSprite(int index)
    {
        if (_emojiAsset == null || index < 0 || index >= EmojiCount)
        {
            return null;
        }
        Sprite sprite;
        if (!dicEmojiSprites.TryGetValue(index, out sprite))
        {
            Texture2D texture = _emojiAsset.spriteSheet as Texture2D;
            var glyph = _emojiAsset.spriteGlyphTable[index].glyphRect;
            Rect spriteRect = new Rect(glyph.x, glyph.y, glyph.width, glyph.height);
            sprite = Sprite.Create(texture, spriteRect, new Vector2(0.5f, 0.5f), 100.0f);
            dicEmojiSprites[index] = sprite;
        }
        return sprite;
    }

    #endregion
}
