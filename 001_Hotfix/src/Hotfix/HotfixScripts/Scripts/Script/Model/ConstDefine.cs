/// <summary>
/// 游戏中PlayerPrefs的key的定义
/// </summary>
public static class PlayerPrefKeys
{
    #region 登录界面部分设置
    /// <summary>
    /// 垂直同步状态
    /// </summary>
    public const string KvSyncCount = "vSyncCount";
    #endregion    
    
    #region 场景需要振动的界面设置

    /// <summary>
    /// 场景中的摄像机距离
    /// </summary>
    public const string KCameraDistance = "CameraDistance";
    #endregion
}

/// <summary>
/// 全局用到的index枚举
/// </summary>
public enum ROLE_TYPE_EVENT
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting or reordering a
    /// member shifts every later value.
    /// </summary>
    BUY_VIGOR,
    SELECT_OBJ,
    PLAYER_BUFF,
    NEARBY,
    OTHER_CODE,
    HPFP,
    HPMPADD,
    PLAYER_SKILLS,
    CRYSTAL,
    CUSTOMER,
    GAME_ENTER,
    BANK_MESSAGE,
    BP_EVENT,
    GAME_COMPLETED,
    APPLY_INFO,
    APPLY_OPERATE_FRIEND,
    SKILL_EXCHANGE,
    ACCOUNT_BANK,
    CHANGE_PLAYER,
    UPDATE_INJURY,
    AUTO_BATTLE,
    CHANGE_JOB,
    SAFECODE,
    ONLINEINFO
}

public enum SELECTPANEL_OPEN_FROM
{
    BACKPACK,
    PLAYERINFO,
}

public enum RunningStatus
{
    None,
    Stop,
    Running,
    Pause
}

public enum STALLTYPE
{
    CHECK_OTHER_STALL,
    MANAGE_STALL,
    STALL_MARKET,
    STALL_LOG,
    STALL_ALL_LOG
}



public enum SKILL_EVENT_TYPE
{
    PLAYER,
    PET,
    EXIT_SKILLINFO,
}

/// <summary>
/// 屏幕特效
/// </summary>
public enum SCREEN_EFFECT_TYPE
{
    BATTLE_ENTER_FRONT, //前景 （用于进入战斗屏幕特效）
    BATTLE_ENTER_BACK, //背景  （用于进入战斗屏幕特效）
    BATTLE_OUT_FRONT, //前景   （用于退出战斗屏幕特效）
    BATTLE_OUT_BACK, //背景    （用于退出战斗屏幕特效）
    MAP_FRONT, //前景       （用于只是地图）
    MAP_BACK, //背景        （用于只是地图）
    BLACK, //黑屏
}

public enum SCREEN_TYPE
{
    SHOW,//显示
    HIDE,//隐藏
}

public enum SHOP_TYPE_EVENT
{
    REFRESH,
    REFRESH_ONE,
}

public enum SKIN_TYPE_EVENT
{
    FRAME,
    TITLE,
}

[System.Flags]
public enum SelectFilter
{
    None = 0,
    Enemy = 1,
    Party = 2,
    Self = 4,
    SelfPet = 8,

    /// <summary>
    /// Bits 4 to 6 are modifiers, not target groups. Combine them with a group, e.g. Enemy |
    /// DeadUnit = 65.
    /// </summary>
    ExcludeSelf = 1 << 4,
    ExcludeSelfPet = 1 << 5,
    DeadUnit = 1 << 6,

    /// <summary>
    /// All covers only Enemy and Party (value 3). Self and SelfPet must be added explicitly.
    /// </summary>
    All = Enemy | Party,
}

/// <summary>
/// 服务器类型
/// </summary>
public enum SERVER_TYPE
{
    /// <summary>
    /// OriginalName gives the name Google.Protobuf uses for this value when formatting or parsing
    /// by name.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalName("MLSV")] MLSV,
    [Google.Protobuf.Reflection.OriginalName("GAME")] GAME
}

/// <summary>
/// 充值类型
/// </summary>
public enum RechargeTipType : int
{
    common = 0,
    invest = 1,
    supreCard = 2,
    superSell = 3,
    treasureHunt = 4,
    magicCore = 5,
    customMagicCore = 6,
    battleSpeed = 7,
}
/// <summary>
/// As a struct this is copied on assignment. A default instance has null strings and a null
/// RechargeAction.
/// </summary>
public struct RechargeTip
{
    /// <summary>
    /// 货物数量
    /// </summary>
    public int CommodityNum;
    /// <summary>
    /// 消费RMB数量
    /// </summary>
    public int MoneyNum;
    /// <summary>
    /// 商品ID
    /// </summary>
    public int ID;
    public RechargeTipType Type;
    public string Uid;
    public string Info;

    public System.Action RechargeAction;
}

/// <summary>
/// 目标选择方式
/// </summary>
public enum SelectTargetType
{
    None,
    /// <summary>
    /// 单体
    /// </summary>
    SingleTarget,
    /// <summary>
    /// 横列
    /// </summary>
    SingleRow,
    /// <summary>
    /// 竖列
    /// </summary>
    SingleForce,
    /// <summary>
    /// 全体
    /// </summary>
    WholeUnits
}

public enum PVP_ACTIVITY_TYPE
{
    Flurry_PK,
}
