/*
 * Enumerations naming the integer codes for game events, map and NPC kinds, magic targets,
 * messages, missions and pet actions. Every member has an explicit number, so adding or reordering
 * members leaves existing values unchanged. The ComponentModel import supplies the Description
 * attribute used on mission statuses.
 */
using System.ComponentModel;

public enum MAKE_TYPE_EVENT
{
    RECIPE = 0,
    PRODUCTION = 1,
    GEMSTONE = 2,
}

public enum MAP_MIN_TYPE
{
    MINI = 0,
    LARGE = 1,
}

public enum MINI_MAP_TYPE_EVENT
{
    UPDATE = 0,
    UPDATE_MIN = 1,
    MAP_CHANGE = 2,
    MIMICHAT_EXPAND = 3,
    ACOUSTIC_SHOW = 4,
    PANELINIT = 5,
    MAP_CUR_FLOOR = 6,
}

public enum MagicTarget
{
    Self = 0,
    Other = 1,
    AllSameSide = 2,
    AllOtherSide = 3,
    All = 4,
    None = 5,
    OtherWithoutSelf = 6,
    WithoutSelfAndPet = 7,
    WholeOtherSide = 8,
    Single = 9,
    OneRow = 10,
    AllRows = 11,
}

public enum MakeViewType
{
    Make = 0,
    Identify = 1,
    Repair = 2,
    Mosaic = 3,
    Enchant = 4,
    GemStone = 5,
}

/// <summary>
/// Values run from 0 to 13 without gaps, and End is the highest.
/// </summary>
public enum MapEventType
{
    None = 0,
    NPC = 1,
    Enemy = 2,
    Warp = 3,
    Door = 4,
    Alternative = 5,
    WarpMorning = 6,
    WarpNoon = 7,
    WarpNight = 8,
    WarpHouse = 9,
    WarpObject = 10,
    RoomIn = 11,
    RoomOut = 12,
    End = 13,
}

public enum MapNpcType
{
    None = 0,
    Talk = 1,
    Enemy = 2,
}

public enum MessageBoxType
{
    Confirm = 0,
    Hint = 1,
}

public enum MessageCode
{
    JSGH = 0,
    ZYGH = 1,
    EJMJ = 2,
    SCRW = 3,
    FKYZ = 4,
    YZDL = 5,
    XGMM = 6,
    CJZH = 7,
    HSCW = 8,
}

public enum MessageNotify
{
    Client = 0,
    Server = 1,
}

/// <summary>
/// Channels are single bits and can be combined, so world | team is 2 + 16 = 18. All is 0, the
/// value with no bits set, so only an equality test matches it, and HasFlag(All) returns true for
/// any value.
/// </summary>
[System.Flags]
public enum MiniChannel
{
    system = 1,
    world = 2,
    family = 4,
    nearby = 8,
    team = 16,
    All = 0,
}

public enum MissionEventType
{
    Now = 0,
    End = 1,
}

public enum MissionStatus
{
    /// <summary>
    /// Each status carries display text in a Description attribute, which can be read at runtime
    /// through reflection as a DescriptionAttribute. The enum values themselves stay 0 to 2.
    /// </summary>
    [Description("未开始")]
    NotStart = 0,
    [Description("进行中")]
    Started = 1,
    [Description("已完成")]
    Ended = 2,
}

public enum MissionType
{
    Original = 0,
    New = 1,
}

public enum NOTIFY_TYPE_EVENT
{
    NEW_CODE_MESSAGE = 0,
    NEW_MESSAGE = 1,
    HINT_MESSAGE = 2,
    BROADCAST_ADD = 3,
    OPEN_VERIFICATIONPANEL = 4,
}

public enum NPC_TYPE_EVENT
{
    CLOSE = 0,
    WINDOWS_MESSAGE = 1,
    REFRESH_NPC_SHOP = 2,
    CLOSE_NPC_SHOP = 3,
    REFRESH_CURE = 4,
}

public enum OtherFunctionType
{
    BountyOffered = 0,
    DungeonEnter = 1,
    TowerEctype = 2,
}

public enum PET_INFO_CLICK_TYPE
{
    NONE = 0,
    PUTIN = 1,
    TAKEOUT = 2,
    TRADE_BUY = 3,
    TRADE_SELL = 4,
}

public enum PET_TYPE_EVENT
{
    BOOK = 0,
    SHOW_PETINFO = 1,
    BP_REFRESH = 2,
    BP_ADD = 3,
    BP_RESET = 4,
    BP_GETPOINT = 5,
    RESET_FILE = 6,
    REPLACE = 7,
    RESETING = 8,
    RESETMUTATION = 9,
    PET_SOLDER = 10,
    CLOSE_PET_INFO = 11,
    RIDE_PET_STATE = 12,
    PET_PRAY = 13,
    PET_BOND = 14,
}
