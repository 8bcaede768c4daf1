/*
 * Holds the session's player state in static fields and per-uid dictionaries: character records,
 * five pet slots, 68 item slots, magic entries, flag objects, and friend, request and blacklist
 * lists with their index maps. Getters create and cache an entry the first time they see a uid.
 * The parameterless properties (playerData, petDatas, itemDatas, magicDatas, Config) all route
 * through MainPlayerUid. Callers change data and then call RefreshData, which raises the matching
 * change event. Character queries go out through initQueryCharacterInfo and return through
 * QueryCharacterInfo, while ResetData empties the per-uid stores and drops most subscribers.
 */
using System;
using System.Collections.Generic;
using cfg;
using DG.Tweening;
using UnityEngine;


public static class PlayerDataHolder
{
    public static GAME_TYPE GameType;

    public static int HpMpPoolMax;

    /// <summary>
    /// 账号列表
    /// </summary>
    public static List<AccountData> Accounts;

    public static bool ResetPetTipFlag = false;
    public static bool BlindboxTipFlag = false;

    /// <summary>
    /// Per-uid flag objects behind Config and GetConfigFromUid; emptied by ResetData.
    /// </summary>
    private static Dictionary<string, Proto_PlayerFlg> m_Config = new Dictionary<string, Proto_PlayerFlg>();

    public static Action OnMachineVerifyCallback;

    public static Action OnSelectServer;

    public static GameServerGroupInfo currentServerGroupInfo { get; set; }

    public static GameServerInfo currentServerInfo { get; set; }

    public static GameServerInfo lastServerInfo { get; set; }

    public static bool isSwitchRoute { get; set; }

    public static short tradeStatus { get; set; }

    public static Proto_PlayerFlg Config => GetConfigFromUid(MainPlayerUid);

    /// <summary>
    /// Returns null for an empty uid; any other uid gets a new Proto_PlayerFlg stored on first
    /// request, so repeated calls share one instance and edits persist until ResetData.
    /// </summary>
    public static Proto_PlayerFlg GetConfigFromUid(string uid)
    {
        if (uid == "")
            return null;
        if (!m_Config.ContainsKey(uid))
        {
            m_Config.Add(uid, new Proto_PlayerFlg());
        }
        return m_Config[uid];
    }

    public static bool partyModeFlag { get; set; } = false;

    #region Proto_SendDownConnect字段

    // 账号
    public static string account { get; set; }

    public static string password { get; set; }

    public static string accountId { get; set; }
    public static string accountPwd { get; set; }
    public static int serverGroupId { get; set; }
    public static int lastServerGroupId { get; set; }
    public static string IdcardNumber { get; set; }

    public static bool isAdult { get; set; }

    #endregion

    public static event Action<string> OnPlayerDataChanged;

    private static Vector2Int m_location;
    /// <summary>
    /// Main player's position; GetPlayerCharacterData copies its x and y, and ResetData sets it
    /// back to Vector2Int.zero.
    /// </summary>
    public static Vector2Int location
    {
        get => m_location;
        set { m_location = value; }
    }

    public static Vector2Int serverLocation { get; set; }

    public static int serverNumber { get; set; }

    #region 队伍信息

    /// <summary>
    /// Fixed five-entry array, so SetTeamData with an index outside 0..4 throws
    /// IndexOutOfRangeException. ResetData replaces the array rather than clearing it, so
    /// references held elsewhere keep the old entries.
    /// </summary>
    public static Proto_TeamInfo[] teamData = new Proto_TeamInfo[5];

    public static void SetTeamData(int index, Proto_TeamInfo info)
    {
        teamData[index] = info;
    }

    #endregion

    public static string MainPlayerUid;
    private static string m_SelectPlayerUid;
    /// <summary>
    /// Falls back to MainPlayerUid when nothing is selected or while TeamManager's IsMultiAndOnline
    /// is false for the stored uid. The stored selection is kept, so the getter returns it again
    /// once IsMultiAndOnline turns true.
    /// </summary>
    public static string SelectPlayerUid
    {
        get
        {
            if (string.IsNullOrEmpty(m_SelectPlayerUid))
                return MainPlayerUid;
            if (Manager<TeamManager>.Instance.IsMultiAndOnline(m_SelectPlayerUid))
                return m_SelectPlayerUid;
            return MainPlayerUid;
        }
        set
        {
            m_SelectPlayerUid = value;
        }
    }

    private static Dictionary<string, List<PetData>> m_petDataList = new Dictionary<string, List<PetData>>();
    private static Dictionary<string, List<ItemData>> m_itemDataList = new Dictionary<string, List<ItemData>>();
    private static Dictionary<string, Dictionary<int, MagicData>> m_MagicDataList = new Dictionary<string, Dictionary<int, MagicData>>();
    private static Dictionary<string, PlayerData> m_PlayerDatas = new Dictionary<string, PlayerData>();

    #region   Character

    public static PlayerData playerData => GetPlayerFromUid(MainPlayerUid);

    /// <summary>
    /// An empty uid yields a fresh PlayerData that is never stored, so changes to it are lost. Any
    /// other uid gets a stored record created on first request, and both start with battlePetID -1.
    /// </summary>
    public static PlayerData GetPlayerFromUid(string uid)
    {
        if (uid == "")
            return new PlayerData() { battlePetID = -1 };
        if (!m_PlayerDatas.ContainsKey(uid))
        {
            var data = new PlayerData();
            data.battlePetID = -1;
            m_PlayerDatas.Add(uid, data);
        }

        return m_PlayerDatas[uid];
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so callers see entries added later and can modify
    /// the store directly.
    /// </summary>
    public static Dictionary<string, PlayerData> GetAllPlayers() => m_PlayerDatas;

    #endregion

    #region   PetList

    public static List<PetData> petDatas => GetPetDatasFromUid(MainPlayerUid);

    /// <summary>
    /// A null or empty uid gets five fresh, unstored slots, while other uids get a five-slot list
    /// created once and cached. Each slot holds a PetData with an empty Proto_PetInfo, so callers
    /// can index 0..4 without null checks, and HavePetCount relies on that count.
    /// </summary>
    public static List<PetData> GetPetDatasFromUid(string uid)
    {
        if (string.IsNullOrEmpty(uid))
        {
            List<PetData> petDatas = new List<PetData>();
            for (int i = 0; i < 5; i++)
            {
                PetData data = new PetData();
                data.data = new Proto_PetInfo();
                petDatas.Add(data);
            }
            return petDatas;
        }

        if (!m_petDataList.ContainsKey(uid))
        {
            List<PetData> petDatas = new List<PetData>();
            for (int i = 0; i < 5; i++)
            {
                PetData data = new PetData();
                data.data = new Proto_PetInfo();
                petDatas.Add(data);
            }
            m_petDataList.Add(uid, petDatas);

        }

        return m_petDataList[uid];
    }

    //玩家当前召唤的宠物位置
    private static Dictionary<string, int> s_BattlePetIDDic = new Dictionary<string, int>();

    /// <summary>
    /// Looks up subid in a shared static dictionary; a subid never set returns -1, the same default
    /// that new PlayerData records get for battlePetID.
    /// </summary>
    public static int GetBattlePetID(this PlayerData player, string subid)
    {
        if (!s_BattlePetIDDic.TryGetValue(subid, out var battlePetID))
        {
            return -1;
        }
        return battlePetID;
    }

    /// <summary>
    /// Overwrites any existing index for subid; entries persist until ResetData clears the
    /// dictionary.
    /// </summary>
    public static void SetBattlePetID(this PlayerData player, string subid, int index)
    {
        s_BattlePetIDDic[subid] = index;
    }

    #endregion

    #region   ItemList

    public static List<ItemData> itemDatas => GetItemDatasFromUid(MainPlayerUid);

    /// <summary>
    /// An empty uid returns null rather than a placeholder list, unlike the pet getter. A new uid
    /// gets 68 default ItemData slots, created once and cached.
    /// </summary>
    public static List<ItemData> GetItemDatasFromUid(string uid)
    {
        if (uid == "")
            return null;
        if (!m_itemDataList.ContainsKey(uid))
        {
            List<ItemData> items = new List<ItemData>();
            for (int i = 0; i < 68; i++)
            {
                ItemData data = new ItemData();
                items.Add(data);
            }
            m_itemDataList.Add(uid, items);
        }

        return m_itemDataList[uid];
    }

    #endregion

    #region   MagicList

    public static Dictionary<int, MagicData> magicDatas => GetMagicDatasFromUid(MainPlayerUid);

    /// <summary>
    /// An empty uid returns null; otherwise an empty int-keyed dictionary is created once per uid
    /// and reused.
    /// </summary>
    public static Dictionary<int, MagicData> GetMagicDatasFromUid(string uid)
    {
        if (uid == "")
            return null;
        if (!m_MagicDataList.ContainsKey(uid))
            m_MagicDataList.Add(uid, new Dictionary<int, MagicData>());
        return m_MagicDataList[uid];
    }

    /// <summary>
    /// Clears the main player's magic entries in place, so anyone holding that dictionary sees it
    /// empty. With an empty MainPlayerUid the getter returns null and the ?. skips the clear.
    /// </summary>
    public static void InitMagicData(int skillCnt)
    {
        GetMagicDatasFromUid(MainPlayerUid)?.Clear();
    }

    #endregion

    public static event Action<Dictionary<int, MagicData>> OnMagicDataChanged;

    public static event Action OnPartyInfoChanged;

    public static event Action<Proto_PlayerInfo> OnQueryCharacterInfo;

    /// <summary>
    /// Closes an open PlayerInfoPanel, then sends a query only when no callback is pending; while
    /// one is pending, a later request neither sends nor subscribes. info is kept as backPlayerInfo
    /// so QueryCharacterInfo can fall back to it.
    /// </summary>
    public static void initQueryCharacterInfo(string id, Proto_PlayerInfo info, Action<Proto_PlayerInfo> callback)
    {
        var playerInfoPanel = UIManager.GetUIPanel<PlayerInfoPanel>();
        if (playerInfoPanel.eUIState == EUIState.Open)
        {
            playerInfoPanel.Close();
        }
        if (OnQueryCharacterInfo == null)
        {
            backPlayerInfo = info;
            Proto_PlayerInfo proto_PlayerInfo = new Proto_PlayerInfo();
            proto_PlayerInfo.Uid = id;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, proto_PlayerInfo);
            OnQueryCharacterInfo += callback;
        }
    }

    /// <summary>
    /// Fallback record for the last query, used when an offline reply lacks a name or job;
    /// QueryCharacterInfo overwrites its Online field to 0.
    /// </summary>
    public static Proto_PlayerInfo backPlayerInfo;

    /// <summary>
    /// Updates the stored record in place, then raises OnPlayerDataChanged through RefreshData.
    /// </summary>
    public static void RefreshPlayerData(uint animationDataID, uint weaponsAnimid, uint baseAnimid, string uid, string name, int level, uint headGrano, int rideSkin, int roleHola)
    {
        var player = GetPlayerFromUid(uid);
        player.Uid = uid;
        player.animationDataID = animationDataID;
        player.name = name;
        player.weaponsAnimid = weaponsAnimid;
        player.baseAnimid = baseAnimid;

        bool isRefreshMission = false;
        // A stored level of 0, the default for a new record, skips the mission refresh. Example:
        // stored 10 with incoming 11 sets the flag, while stored 0 with incoming 11 does not.
        if (player.level != 0 && player.level != level)
        {
            isRefreshMission = true;
        }
        // The main player's stored level is left unchanged here, though the incoming level still
        // feeds the mission check above.
        if (uid != MainPlayerUid)
        {
            player.level = level;
        }
        player.avatarID = (int)headGrano;
        player.RideSkinId = rideSkin;
        player.RoleHole = roleHola;

        if (isRefreshMission)
        {
            MissionDataHolder.RefreshData(uid);
        }

        RefreshData(DataRefreshType.PlayerData, uid);
    }

    #region   FriendsInfo 

    /// <summary>
    /// Friend, request and blacklist lists per uid, each paired with a string-to-int index map;
    /// ResetData empties all six.
    /// </summary>
    public static Dictionary<string, List<FriendInfo>> FriedsDic = new Dictionary<string, List<FriendInfo>>();
    public static Dictionary<string, Dictionary<string, int>> FriendInfoIndex = new Dictionary<string, Dictionary<string, int>>();
    public static Dictionary<string, List<FriendInfo>> FriendAddDic = new Dictionary<string, List<FriendInfo>>();
    public static Dictionary<string, Dictionary<string, int>> FriendAddInfoIndex = new Dictionary<string, Dictionary<string, int>>();
    public static Dictionary<string, List<FriendInfo>> FriendBlackListDic = new Dictionary<string, List<FriendInfo>>();
    public static Dictionary<string, Dictionary<string, int>> FriendBlackListIndex = new Dictionary<string, Dictionary<string, int>>();
    /// <summary>
    /// Only FRIEND, FRIEND_ADD and FRIEND_BLACKLIST select a store; any other type, including the
    /// *_INDEX values, returns a new unstored list. A missing uid gets an empty list added, so the
    /// result is the live stored list.
    /// </summary>
    public static List<FriendInfo> GetFriendInfoByUid(string uid, FRIEND_INFO_TYPE type)
    {
        Dictionary<string, List<FriendInfo>> currentDic;
        switch (type)
        {
            case FRIEND_INFO_TYPE.FRIEND:
                currentDic = FriedsDic;
                break;
            case FRIEND_INFO_TYPE.FRIEND_ADD:
                currentDic = FriendAddDic;
                break;
            case FRIEND_INFO_TYPE.FRIEND_BLACKLIST:
                currentDic = FriendBlackListDic;
                break;
            default:
                return new List<FriendInfo>();
        }
        if (currentDic != null && !currentDic.ContainsKey(uid))
        {
            List<FriendInfo> fis = new List<FriendInfo>();
            currentDic.Add(uid, fis);
        }
        return currentDic[uid];
    }

    /// <summary>
    /// Mirrors GetFriendInfoByUid for the index maps: only the three *_INDEX types select a store,
    /// and other types return a fresh unstored dictionary.
    /// </summary>
    public static Dictionary<string, int> GetFriendInfoIndexByUid(string uid, FRIEND_INFO_TYPE type)
    {
        Dictionary<string, Dictionary<string, int>> currentIndex;
        switch (type)
        {
            case FRIEND_INFO_TYPE.FRIEND_INDEX:
                currentIndex = FriendInfoIndex;
                break;
            case FRIEND_INFO_TYPE.FRIEND_ADD_INDEX:
                currentIndex = FriendAddInfoIndex;
                break;
            case FRIEND_INFO_TYPE.FRIEND_BLACKLIST_INDEX:
                currentIndex = FriendBlackListIndex;
                break;
            default:
                return new Dictionary<string, int>();
        }
        if (currentIndex != null && !currentIndex.ContainsKey(uid))
        {
            Dictionary<string, int> temp = new Dictionary<string, int>();
            currentIndex.Add(uid, temp);
        }
        return currentIndex[uid];
    }

    /// <summary>
    /// True when any uid's request index map has at least one entry. It checks the index maps, not
    /// the FriendAddDic lists.
    /// </summary>
    public static bool CheckHaveNewFriend()
    {
        bool haveNew = false;
        foreach (var addIndex in FriendAddInfoIndex)
        {
            if (addIndex.Value.Count > 0)
            {
                haveNew = true;
                break;
            }
        }
        return haveNew;
    }

    #endregion

    #region   Event

    public static event Action<string> OnPetDataChanged;

    public static event Action<string> OnItemDataChanged;

    public static event Action<string> OnGoldChanged;

    public static event Action<string> OnPetSkillChanged;

    public static event Action<string> OnFsChanged;

    public static bool firstFsFlag = false;
    #endregion

    #region   RefreshData

    /// <summary>
    /// Maps a refresh type to its event, and None or unlisted values do nothing. MagicData passes
    /// the uid's dictionary instead of the uid, and PartyInfo passes nothing. A throwing subscriber
    /// skips the handlers after it on that event, and the exception is logged instead of reaching
    /// the caller.
    /// </summary>
    public static void RefreshData(DataRefreshType refreshType, string uid)
    {
        try
        {
            switch (refreshType)
            {
                case DataRefreshType.None:
                    break;
                case DataRefreshType.PlayerData:
                    OnPlayerDataChanged?.Invoke(uid);
                    break;
                case DataRefreshType.ItemData:
                    OnItemDataChanged?.Invoke(uid);
                    break;
                case DataRefreshType.PetData:
                    OnPetDataChanged?.Invoke(uid);
                    break;
                case DataRefreshType.MagicData:
                    OnMagicDataChanged?.Invoke(GetMagicDatasFromUid(uid));
                    break;
                case DataRefreshType.PartyInfo:
                    OnPartyInfoChanged?.Invoke();
                    break;
                case DataRefreshType.Currency:
                    OnGoldChanged?.Invoke(uid);
                    break;
                case DataRefreshType.PetSkill:
                    OnPetSkillChanged?.Invoke(uid);
                    break;
                case DataRefreshType.FS:
                    OnFsChanged?.Invoke(uid);
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// Counts the slots with useFlag above zero among the five slots that GetPetDatasFromUid always
    /// supplies.
    /// </summary>
    public static int HavePetCount(string uid)
    {
        int currCount = 0;
        List<PetData> temp = GetPetDatasFromUid(uid);
        for (int i = 0; i < 5; i++)
        {
            if (temp[i] != null)
            {
                if (temp[i].useFlag > 0)
                {
                    currCount += 1;
                }
            }
        }
        return currCount;
    }

    #endregion


    #region   QueryCharacter

    /// <summary>
    /// Online replies pass straight to the pending callback. Offline replies pass only if they have
    /// both Name and Job; otherwise backPlayerInfo is used, marked Online 0, and failing that a tip
    /// is shown. The callback is cleared in every case, so the next initQueryCharacterInfo can
    /// send.
    /// </summary>
    public static void QueryCharacterInfo(Proto_PlayerInfo info)
    {
        if (info.Online == 0)
        {
            if (!string.IsNullOrEmpty(info.Name) && !string.IsNullOrEmpty(info.Job))
                OnQueryCharacterInfo?.Invoke(info);
            else if (backPlayerInfo != null)
            {
                backPlayerInfo.Online = 0;
                OnQueryCharacterInfo?.Invoke(backPlayerInfo);
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("该玩家不在线", false);
            }
        }
        else
            OnQueryCharacterInfo?.Invoke(info);

        OnQueryCharacterInfo = null;
    }

    #endregion

    /// <summary>
    /// Clears each inner collection before its outer dictionary, so lists or maps still held
    /// elsewhere are emptied too. With MainPlayerUid empty, the main-player properties then return
    /// placeholders or null. firstFsFlag becomes true and all events except OnFsChanged are
    /// unsubscribed; Accounts, server info and login fields are kept.
    /// </summary>
    public static void ResetData()
    {
        MainPlayerUid = "";
        teamData = new Proto_TeamInfo[5];

        firstFsFlag = true;

        foreach (var fs in FriedsDic.Values)
        {
            fs.Clear();
        }
        FriedsDic.Clear();
        foreach (var fiIndex in FriendInfoIndex.Values)
        {
            fiIndex.Clear();
        }
        FriendInfoIndex.Clear();
        foreach (var fs in FriendAddDic.Values)
        {
            fs.Clear();
        }
        FriendAddDic.Clear();
        foreach (var fiIndex in FriendAddInfoIndex.Values)
        {
            fiIndex.Clear();
        }
        FriendAddInfoIndex.Clear();
        foreach (var fs in FriendBlackListDic.Values)
        {
            fs.Clear();
        }
        FriendBlackListDic.Clear();
        foreach (var fiIndex in FriendBlackListIndex.Values)
        {
            fiIndex.Clear();
        }
        FriendBlackListIndex.Clear();

        foreach (var item in m_MagicDataList)
        {
            item.Value.Clear();
        }
        m_MagicDataList.Clear();

        foreach (var item in m_itemDataList)
        {
            item.Value.Clear();
        }
        m_itemDataList.Clear();
        foreach (var item in m_petDataList)
        {
            item.Value.Clear();
        }
        m_petDataList.Clear();
        m_PlayerDatas.Clear();
        s_BattlePetIDDic.Clear();
        location = Vector2Int.zero;
        OnQueryCharacterInfo = null;
        OnPlayerDataChanged = null;
        OnItemDataChanged = null;
        OnPetDataChanged = null;
        OnMagicDataChanged = null;
        OnPartyInfoChanged = null;
        OnGoldChanged = null;
        OnPetSkillChanged = null;
        HotHintInfo.Clear();
        m_Config.Clear();
        Titles.Clear();
    }

    //玩家位置信息
    public static CharacterData GetPlayerCharacterData()
    {
        // Builds a snapshot from location and the main player's record, with status None and no
        // title; later changes to the record don't reach the returned object.
        return new CharacterData
        {
            x = location.x,
            y = location.y,
            id = playerData.Uid,
            name = playerData.name,
            objindex = playerData.objindex,
            animationDataID = playerData.animationDataID,
            level = playerData.level,
            direction = playerData.direction,
            status = CharacterStatus.None,
            titleName = "",
            titleBack = 0
        };
    }

    /// <summary>
    /// Per-uid int lists, cleared by ResetData.
    /// </summary>
    public static Dictionary<string, List<int>> Titles = new Dictionary<string, List<int>>();

    /// <summary>
    /// Hint list, cleared by ResetData.
    /// </summary>
    public static List<PlayerHotHintEnum> HotHintInfo = new List<PlayerHotHintEnum>();
}
