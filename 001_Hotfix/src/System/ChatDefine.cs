/// <summary>
/// Chat, friend, login and game-entry constants: panel kinds, red-point sources, chat UI event ids,
/// bottom-panel kinds, speaking channels, friend-info kinds, the FSFLAG setting bits, family event
/// kinds, login event ids and game-entry modes. All are plain enums with explicit values and no
/// behaviour.
/// </summary>
public enum CHAT_PANEL_TYPE
{
    NORMAL = 0,
    FRIEND = 1,
    GMCHAT = 2,
    CHATMINI = 3,
}

public enum CHAT_REDPOINT_TYPE
{
    MAIL = 0,
    FRIEND = 1,
    CHAT_MAIN = 2,
}

public enum CHAT_TYPE_EVENT
{
    NEWMESSAGE = 0,
    BATTLEMORESTATUS = 1,
    HISTORY_RECORDED = 2,
    RUN = 3,
    FRIEND_MESSAGE = 4,
    SWITCH_CHANNEL = 5,
    NEW_FRIEND_MESSAGE = 6,
    REFRESH_FIREND_LIST = 7,
    JUMP_TO_FRIEND_MSG = 8,
    CHANNEL_FILTER_CHANGED = 9,
    MAIL_MESSAGE = 10,
    OPEN_MESSAGE = 11,
    CLOSE_MESSAGE = 12,
    MINI_MESSAGE_RESIZE_START = 13,
    MINI_MESSAGE_RESIZE_END = 14,
    CHARACTER_SPEAK = 15,
    MESSAGE_MIN_ADD = 16,
    ATTACH = 17,
    SPRINT_STATUS = 18,
    REFRESH_MAIL_ALL = 19,
    REFRESH_MAIL_DELONE = 20,
    REFRESH_MAIL_DELALL = 21,
    SHOW_BATTLEWATCH_EMOJ_UI = 22,
    SHOW_BATTLEBULLET = 23,
}

public enum EChatBottomPanelType
{
    PetShare = 0,
    ItemShare = 1,
    ChatHostory = 2,
    ChatFace = 3,
    None = 4,
}

/// <summary>
/// 小聊天框可选的发言频道，取值即 PROTO_CHANNEL_TYPE 的值
/// </summary>
public enum ChatChennelType
{
    /// <summary>
    /// Because each member takes its value straight from PROTO_CHANNEL_TYPE, a cast between the two
    /// enums converts a channel without a lookup table.
    /// </summary>
    World = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD,
    Now = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL,
    Family = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FAMILY,
    Team = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_PARTY,
}

public enum FRIEND_INFO_TYPE
{
    FRIEND = 0,
    FRIEND_INDEX = 1,
    FRIEND_ADD = 2,
    FRIEND_ADD_INDEX = 3,
    FRIEND_BLACKLIST = 4,
    FRIEND_BLACKLIST_INDEX = 5,
}

public enum FSFLAG
{
    /// <summary>
    /// The values are powers of two even though the enum has no Flags attribute, so they can be
    /// combined and tested bitwise; All = -1 has every bit set and so contains each of them.
    /// </summary>
    PARTY = 1,
    DUEL = 2,
    FRIEND = 4,
    TRADEITEM = 8,
    GUILD = 16,
    SHIELDSTREET = 32,
    LOOKEDSTREET = 64,
    PLAYERFILTER = 128,
    MUSIC = 256,
    EFFECT = 512,
    HIGHRATE = 1024,
    BATTLELOCK = 2048,
    ONELOOK = 4096,
    Pet = 8192,
    BATTLE_CARD = 16384,
    All = -1,
}

public enum FamilyEventType
{
    Normal = 0,
    Trial = 1,
    RedPacket = 2,
    RedPacket_Get = 3,
    RedPacket_Over = 4,
    Brawl = 5,
    Brawl_Rank = 6,
    FamilyBattle = 7,
    FamilyBank = 8,
    FamilyBuildingUpgrade = 9,
    FamilyBoss = 10,
}

public enum LOGIN_TYPE_EVENT
{
    LOADING = 0,
    CLOSE_LOADING = 1,
    UPDATE_ACCOUNT = 2,
    CLEAN = 3,
    REFRESH_NOTICE = 4,
    REFRESH_HolidayNOTICE = 5,
    CLOSE_LOGIN = 6,
    CLOSE_PASSWORD = 7,
    SHOW_ROUTE = 8,
    UPDATE_ROUTE = 9,
    ROUTE_ENTER = 10,
    SELECT_SERVER_CLOSE = 11,
    LOGIN_PANEL = 12,
    SWITCH_SEVER = 13,
    LOGIN_MAIN = 14,
    LOGIN_REGISTER = 15,
    LOGIN_CHANGE_PASSWD = 16,
    CHANGE_HEAD = 17,
    SERVER_SELECT = 18,
}

public enum GAME_TYPE
{
    LOGIN = 0,
    GAME = 1,
}

public enum ENRER_GAME_TYPE
{
    SWITCH_GAME = 0,
    FRONT = 1,
    BACK = 2,
    ENTER = 3,
    ENRER_GAME_SUCCESS = 4,
}
