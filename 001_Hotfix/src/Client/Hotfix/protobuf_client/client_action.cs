/// <summary>
/// ACTIVITY_OPEN_TYPE
/// </summary>
public enum ACTIVITY_OPEN_TYPE
{
	/// <summary>
	/// Values are numbered implicitly from 0 in declaration order, so normal is 0, pvpSky 1 and
	/// wholePeople 2; normal is also what default(ACTIVITY_OPEN_TYPE) gives.
	/// </summary>
	normal,
	pvpSky,
    wholePeople,
}
/// <summary>
/// Members take implicit values from 0 in declaration order, so DAILY_EXPAND is 0 and CHEST_SEVEN
/// is 31. Inserting a member anywhere but the end shifts the number of every member after it, which
/// matters wherever the number itself is stored or compared.
/// </summary>
public enum ACTIVITY_TYPE_EVENT
{
    DAILY_EXPAND,
    DAILY_ACTIVITY,
    ACTIVITY,
    CHEST_MESSAGE_BRIGHT,
    CHEST_MESSAGE_CRYSTAL,
    MONSTER_BREED,
    CHEST_WAREHOUSE_DATA_REFRESH,
    SHOW_CHEST_AWARDS,
    CHEST_SEVENDAY,
    LAYER_BOX,
    LAYER_BOX_AWARDS,//层数让宝箱解锁
    EASTER_EGG,//幸运彩蛋
    MONSTER_SACRIFICE,
    FRUITY_BOX,
    SUPER_SELL_OPEN,//超级卖东西活动信息
    SUPER_SELL_MSG,//超级卖东西拍卖信息
    WORLD_BOSS,
    SUPER_SELL_SINGLE_OPEN,//超级卖东西活动信息
    SUPER_SELL_SINGLE_MSG,//超级卖东西拍卖信息
    FIVE_BLESSING,//五福活动信息
    FIVE_BLESSING_STATE,//五福领取信息
    AUTO_OPEN_ACTIVITY,//活动自动开启
    MagicalRuins,//奇趣遗迹
    MagicalRuinsTime,//奇趣遗迹
    SpaceTravel,//时空之旅
    SpaceTravelState,//时空之旅领奖状态
    DailyActivityTask,//每日活动
    UpgradeActivity,//限时提升
    UpgradeActivityTime,//限时提升
    BlindboxDraw,//不要998盲抽 系统缘分
    BlindboxDraw_WAREHOUSE_DATA_REFRESH,//不要998盲抽 仓库数据刷新
    /// <summary>
    /// CHEST_SEVEN comes after BlindboxDraw_WAREHOUSE_DATA_REFRESH at 30, so it is 31 and distinct
    /// from CHEST_SEVENDAY, which is 8.
    /// </summary>
    CHEST_SEVEN,
}
/// <summary>
/// Implicit numbering again: OPEN_BATTLEINFO is 0, PK 1, WATCH 2, and the last member,
/// PLAYER_VARIANT_OPERATION, is 42.
/// </summary>
public enum BATTLE_TYPE_EVENT {
    OPEN_BATTLEINFO,
    PK,//战斗
    WATCH,//观战
    RECONNECT,//重连
    FORCE_EXIT,
    AUTO_SKILL_ONE,
    AUTO_SKILL_TWO,
    COUNTDOWN,
    SWITCH_BATTLE,
    ROUND,
    SHOW_ROUND,
    WATCH_UI,
    BATTLE_RUN,
    SHOW_PLAYER_UI,
    SHOW_PET_UI,
    SHOW_AUTO_UI,
    AUTO_OPERATION,
    AUTO_COUNTDOWN_UI,
    ESCAPE_UI,
    SHOW_SKILL_PLAYER,
    SHOW_SKILL_PET,
    SHOW_SKILL_ITEM,
    ATTACK_OPERATION,
    PLAYER_POS_OPERATION,
    PLAYER_ATTACK_OPERATION,
    PLAYER_ESCAPE_OPERATION,
    PLAYER_GUARD_OPERATION,
    PLAYER_TECH_OPERATION,
    PLAYER_PET_BACK_OPERATION,
    PLAYER_PET_OUT_OPERATION,
    PLAYER_PET_TECH_OPERATION,
    PLAYER_ITEM_OPERATION,
    SETTING_AUTO_SWITCH,
    SELECT_SKILL_CLOSE,
    END_SELECT,
    AUTO_CHANGE_ATTACK,
    REPLAY_NEXT_ACTION,
    ACTION_WITHOUT_SELECT,
    ENTER_BATTEL,
    OUT_BATTEL,
    TIME_SCALE,
    REPLAY_UI,
    PLAYER_VARIANT_OPERATION,
}

/// <summary>
/// With a single member, WATCH_DATA is 0, the same value default(BATTLE_WATCH_TYPE_EVENT) gives.
/// </summary>
public enum BATTLE_WATCH_TYPE_EVENT
{
    WATCH_DATA
}

/// <summary>
/// Every member has an explicit value, so reordering members changes nothing. The values fall into
/// three contiguous runs: F-keys 282 to 293, digits 48 to 57 and letters 97 to 122. An int cast to
/// this type from outside those runs yields a value with no name.
/// </summary>
public enum AvailableHotKey
{
    /// <summary>
    /// F1 to F12 rise by one, so Fn equals 281 + n; for example F10 is 281 + 10 = 291.
    /// </summary>
    F1 = 282,
    F2 = 283,
    F3 = 284,
    F4 = 285,
    F5 = 286,
    F6 = 287,
    F7 = 288,
    F8 = 289,
    F9 = 290,
    F10 = 291,
    F11 = 292,
    F12 = 293,

    /// <summary>
    /// A digit key's value is 48 plus the digit, so Alpha7 is 48 + 7 = 55 and Alpha0 is 48.
    /// </summary>
    Alpha0=48,
    Alpha1=49,
    Alpha2=50,
    Alpha3=51,
    Alpha4=52,
    Alpha5=53,
    Alpha6=54,
    Alpha7=55,
    Alpha8=56,
    Alpha9=57,

    /// <summary>
    /// Letters follow alphabet order from 97, so a letter's value is 97 plus its zero-based
    /// position: M, at position 12, is 109.
    /// </summary>
    A=97,
    B=98,
    C=99,
    D=100,
    E=101,
    F=102,
    G=103,
    H=104,
    I=105,
    J=106,
    K=107,
    L=108,
    M=109,
    N=110,
    O=111,
    P=112,
    Q=113,
    R=114,
    S=115,
    T=116,
    U=117,
    V=118,
    W=119,
    X=120,
    Y=121,
    Z=122,
}

/// <summary>
/// 取钱类型
/// </summary>
public enum BANK_TYPE
{
    /// <summary>
    /// 背包钱取到个人银行
    /// </summary>
    PERSONAL_BANK,
    /// <summary>
    /// 背包钱存到账户银行
    /// </summary>
    ACCOUNT_BANK,
    /// <summary>
    /// 背包钱存到庄园银行
    /// </summary>
    FAMILY_BANK,
    /// <summary>
    /// 个人银行存到背包
    /// </summary>
    PERSONAL_BANK_FROM_BAG,
    /// <summary>
    /// 账户银行存到背包
    /// </summary>
    ACCOUNT_BANK_FROM_BAG,
}

/// <summary>
/// Implicit values run from TRADE at 0 to FAMILY_BATTLE_INVITE at 5, with TEAM_INVITE at 2 between
/// TEAM_APPLY and FRIEND.
/// </summary>
public enum APPLY_TYPE
{
    TRADE,//交易
    TEAM_APPLY,//组队申请
    TEAM_INVITE,
    FRIEND,//好友申请
    FAMILY_BATTLE,//庄园比武申请
    FAMILY_BATTLE_INVITE,//庄园比武邀请
}
/// <summary>
/// Values are explicit and contiguous from 0 to 23. Each OriginalName attribute records the name
/// that Google.Protobuf reflection reports for that value, which here is the same as the C# member
/// name. Renaming a member without changing its attribute makes the two names differ.
/// </summary>
public enum BATTLE_ACTION_TYPE
{
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_TALK")]
	BATTLE_ACTION_TYPE_TALK = 0,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_EQUIP")]
	BATTLE_ACTION_TYPE_EQUIP = 1,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_ESCAPE")]
	BATTLE_ACTION_TYPE_ESCAPE = 2,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_CHANGE_PET")]
	BATTLE_ACTION_TYPE_CHANGE_PET = 3,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_ESCAPE_ALL")]
	BATTLE_ACTION_TYPE_ESCAPE_ALL = 4,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_COMBINED")]
	BATTLE_ACTION_TYPE_COMBINED = 5,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_ESCAPE_PET")]
	BATTLE_ACTION_TYPE_ESCAPE_PET = 6,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_NONO")]
	BATTLE_ACTION_TYPE_NONO = 7,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_POS")]
	BATTLE_ACTION_TYPE_POS = 8,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_DEFENSE")]
	BATTLE_ACTION_TYPE_DEFENSE = 9,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_USE_ITEM")]
	BATTLE_ACTION_TYPE_USE_ITEM = 10,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_BUFF")]
	BATTLE_ACTION_TYPE_BUFF = 11,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_CANCEL_BUFF")]
	BATTLE_ACTION_TYPE_CANCEL_BUFF = 12,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_ATTACK")]
	BATTLE_ACTION_TYPE_ATTACK = 13,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_SKILL_UPDATE")]
	BATTLE_ACTION_TYPE_SKILL_UPDATE = 14,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_FAMILY_MONSTER")]
	BATTLE_ACTION_TYPE_FAMILY_MONSTER = 15,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_EQUIP_BAD")]
	BATTLE_ACTION_TYPE_EQUIP_BAD = 16,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_CONSUME_FP")]
	BATTLE_ACTION_TYPE_CONSUME_FP = 17,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_RIDE")]
	BATTLE_ACTION_TYPE_RIDE = 18,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_SECOND_ACTION")]
	BATTLE_ACTION_TYPE_SECOND_ACTION = 19,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_POWER_DOWN1")]
	BATTLE_ACTION_TYPE_POWER_DOWN1 = 20,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_POWER_DOWN2")]
	BATTLE_ACTION_TYPE_POWER_DOWN2 = 21,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_TRANSFORM")]
	BATTLE_ACTION_TYPE_TRANSFORM = 22,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_TRANSFORM_TIME")]
	BATTLE_ACTION_TYPE_TRANSFORM_TIME = 23,
}
/// <summary>
/// Same layout as BATTLE_ACTION_TYPE: explicit values 0 to 4, each tagged with its protobuf name.
/// </summary>
public enum BATTLE_COMMAND_TYPE
{
	[Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_PLAYER")]
	BATTLE_COMMAND_TYPE_PLAYER = 0,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_CHAR")]
	BATTLE_COMMAND_TYPE_CHAR = 1,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_STATUS")]
	BATTLE_COMMAND_TYPE_STATUS = 2,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_EXIT")]
	BATTLE_COMMAND_TYPE_EXIT = 3,
	[Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_ACTION")]
	BATTLE_COMMAND_TYPE_ACTION = 4,
}
/// <summary>
/// A bit-flag set: NORMAL is 0, meaning no bit is set, and each other member owns one bit, so WATER
/// | FIRE is 6. Because NORMAL is 0, HasFlag(NORMAL) is true for every value.
/// </summary>
[System.Flags]
public enum BC_FIELD_FLAG
{
	NORMAL = 0,
	EARTH = 1,
	WATER = 2,
	FIRE = 4,
	WIND = 8,
	SILENCE = 0x10, 
	END = 0x20, 
}


/// <summary>
/// Each member owns a single bit and members combine with |; for example PLAYER | ABNORMAL_POISON
/// is 0x4 + 0x10 = 0x14. Bits 0x200000 to 0x800000 and 0x20000000 carry no name here.
/// </summary>
[System.Flags]
public enum BC_FLAG
{
	APPEAR = 0x1,
	DEATH = 0x2,
	PLAYER = 0x4,
	MON = 0x8,
	ABNORMAL_POISON = 0x10, 
	ABNORMAL_SLEEP = 0x20, 
	ABNORMAL_STONE = 0x40, 
	ABNORMAL_INEBRIETY = 0x80, 
	ABNORMAL_CONFUSION = 0x100, 
	ABNORMAL_FORGET = 0x200, 
	_2ACT = 0x400, 
	REVERSE_TYPE = 0x800, 
	DAMAGE_UP = 0x1000, 
	MORPH = 0x2000, 
	DEF_UP = 0x4000, 
	DEF_DOWN = 0x8000, 
	ATK_UP = 0x10000, 
	ATK_DOWN = 0x20000, 
	AGL_UP = 0x40000, 
	AGL_DOWN = 0x80000, 
	RCV_UP = 0x100000, 
	ATTR_EARTH = 0x1000000, 
	ATTR_WATER = 0x2000000, 
	ATTR_FIRE = 0x4000000, 
	ATTR_WIND = 0x8000000, 
	REBIRTH = 0x10000000, 
	PERFECT_PET = 0x40000000, 
}
/// <summary>
/// Not a flag set: the values are codes grouped in blocks, 0 to 82, 1000 to 1015, 2000, 2500 to
/// 2508, 2600 to 2602, 3000 and 3500. A new member written without a value takes the previous value
/// plus 1, so one placed right after M_EARTHQUAKE would be 83.
/// </summary>
public enum BATTLE_COM
{
	NONE = 0,
	GUARD = 1, 
	POSITION = 2, 
	EQUIP = 3, 
	ATTACK = 4, 
	CAPTURE = 5, 
	ESCAPE = 6, 
	PETIN = 7, 
	PETOUT = 8, 
	ITEM = 9, 
	BOOMERANG = 10, 
	COMBO = 11, 
	COMBOEND = 12, 
	WAIT = 13, 
	ALLESCAPE = 14, 
	CALL = 15, 
	P_RENZOKU = 16, 
	P_PARAMETER = 17, 
	P_SPIRACLESHOT = 18, 
	P_EDGE = 19, 
	P_CHARGEATTACK = 20, 
	P_BUSTATTACK = 21, 
	P_GUARDBREAK = 22, 
	P_FORCECUT = 23, 
	P_RANDOMSHOT = 24, 
	P_PANIC = 25, 
	P_ASSASSIN = 26, 
	RANBU = 27, 
	ATTACKALL = 28, 
	DETECTENEMY = 29, 
	URGENTALLOWANCE = 30, 
	URGENTMEDIC = 31, 
	INDIRECTSTATUSATTACK = 32, 
	AXEBOMBER = 33, 
	ULTIMATEATTACK = 34, 
	PICKPOCKET = 35, 
	RCVUP = 36, 
	PARRYING = 37, 
	THROWITEM = 38, 
	PROVOCATION = 39, 
	P_BODYGUARD = 40, 
	P_DODGE = 41, 
	P_CROSSCOUNTER = 42, 
	P_SPECIALGARD = 43, 
	P_MAGICGARD = 44, 
	P_HEAL = 45, 
	P_MAGIC = 46, 
	P_DORAIN = 47, 
	P_STATUSCHANGE = 48, 
	P_STATUSRECOVER = 49, 
	P_REVIVE = 50,
	P_REFLECTION_PHYSICS = 51, 
	P_ABSORB_PHYSICS = 52, 
	P_INEFFECTIVE_PHYSICS = 53, 
	P_ABSORB_MAGIC = 54, 
	P_REFLECTION_MAGIC = 55, 
	P_INEFFECTIVE_MAGIC = 56, 
	P_LP_RECOVERY = 57, 
	P_TREAT_TYPE = 58, 
	P_REVERSE_TYPE = 59, 
	P_CONSENTRATION = 60, 
	P_DRESSAGE = 61, 
	P_RAISE = 62, 
	P_EXTORTION = 63, 
	P_STEAL = 64, 
	P_POSITIONATTACK = 65, 
	P_DANCE = 66, 
	P_DEFUP = 67, 
	P_DEFDOWN = 68, 
	P_ATKUP = 69, 
	P_ATKDOWN = 70, 
	P_AGLUP = 71, 
	P_AGLDOWN = 72, 
	M_DEATH = 73, 
	M_STATUSATTACK = 74, 
	M_BREAKATTACK = 75, 
	M_GOLDATTACK = 76, 
	M_ENERGYDRAIN = 77, 
	M_BOMB = 78, 
	M_SACRIFICE = 79, 
	M_BLOODATTACK = 80, 
	M_SUMMON = 81, 
	M_EARTHQUAKE = 82, 
	/// <summary>
	/// The second block starts at 1000, leaving 83 to 999 unassigned.
	/// </summary>
	SEKIBAN = 1000, 
	S_RENZOKU = 1001, 
	S_GBREAK = 1002, 
	S_GUARDIAN_ATTACK = 1003, 
	S_GUARDIAN_GUARD = 1004, 
	S_CHARGE = 1005, 
	S_MIGHTY = 1006, 
	S_POWERBALANCE = 1007, 
	S_STATUSCHANGE = 1008, 
	S_EARTHROUND0 = 1009, 
	S_EARTHROUND1 = 1010, 
	S_LOSTESCAPE = 1011, 
	S_ABDUCT = 1012, 
	S_STEAL = 1013, 
	S_NOGUARD = 1014, 
	S_CHARGE_OK = 1015, 
	
	JYUJYUTU = 2000, 
	DELAYATTACK = 2500, 
	BILLIARD = 2501, 
	KNIGHTGUARD = 2502, 
	FIRSTATTACK = 2503, 
	REST = 2504, 
	COPY = 2505, 
	RETRIBUTION = 2506, 
	RIDER = 2507, 
	RIDER_BREAK = 2508, 
	M_ACIDRAIN = 2600, 
	M_TORNADE = 2601, 
	M_BARRIER = 2602, 
	REBIRTH = 3000, 
	GUILDMONSTER = 3500, 
}
/// <summary>
/// Bit flags start at NORMAL = 0x1, and no member has the value 0, so default(BM_FLAG), which has
/// no bits set, has no name of its own.
/// </summary>
[System.Flags]
public enum BM_FLAG
{
	NORMAL = 0x1,
	CRITICAL = 0x2,
	GUARD = 0x4,
	AVOIDANCE = 0x8,
	COUNTER = 0x10, 
	DEATH = 0x20, 
	AKO1 = 0x40, 
	STONE = 0x80, 
	MIKAWASHI = 0x100, 
	BODYGUARD = 0x200, 
	SPECIAL_GUARD = 0x400, 
	MAGIC_GUARD = 0x800, 
	CROSS_COUNTER = 0x1000, 
	REFLECTION_PHYSICS = 0x2000, 
	ABSORB_PHYSICS = 0x4000, 
	INEFFECTIVE_PHYSICS = 0x8000, 			
	REFLECTION_MAGIC = 0x10000, 			
	ABSORB_MAGIC = 0x20000, 				
	INEFFECTIVE_MAGIC = 0x40000, 			
	SUCCESS = 0x80000, 						
	WAKE_UP = 0x100000, 					
	INJURY = 0x200000, 						
	WEAPON_DAMAGE = 0x400000, 				
	WEAPON_BROKEN = 0x800000, 				
	EQUIP_DAMAGE = 0x1000000, 				
	EQUIP_BROKEN = 0x2000000, 				
	EQUIP_HURT = 0x4000000, 				
	PET_EXDAGAGE = 0x8000000, 				
	REBIRTH_GUARD = 0x10000000, 			
	BARRIER = 0x20000000, 					
	DAMAGE_UP = 0x40000000, 				
	/// <summary>
	/// 0x80000000 does not fit in the int that underlies this enum, so the top bit is written as
	/// int.MinValue, -2147483648. Any value with DAMAGE_DOWN set is negative, so a test such as
	/// flags &gt; 0 does not show that some flag is present.
	/// </summary>
	DAMAGE_DOWN = -2147483648  
}
/// <summary>
/// Implicit values start from NONE at 0. BATTLE_TYPE_END comes last at 10, which equals the number
/// of members before it as long as new types are inserted ahead of it.
/// </summary>
public enum BATTLE_TYPE
{
	NONE,
	P_vs_E,
	P_vs_P,
	WATCH,
    ANCHORAGE_BATTLE, 
    BOSS_BATTLE, 
    LASTBOSS_BATTLE, 
    DP_BATTLE, 
    PVP_WATCH, 
    REPLAY_BATTLE,
	BATTLE_TYPE_END,
}
/// <summary>
/// Explicit values 0 to 3; Default at 0 is also what an unset field of this type holds.
/// </summary>
public enum AutoSelectMode
{
    Default = 0,
    LowHP = 1,
    Death = 2,
    Random = 3
}
/// <summary>
/// Implicit values: PLAYER 0, PET 1, AUTO_ONE 2, AUTO_TWO 3.
/// </summary>
public enum BATTLE_SKILL_OPERATION
{
    PLAYER,
    PET,
    AUTO_ONE,
    AUTO_TWO,
}
/// <summary>
/// A value type: assigning it copies all three fields, and default(AcousticData) has both strings
/// null and propId 0.
/// </summary>
public struct AcousticData
{
	public string Msg;
	public int propId;
	public string Name;
}
/// <summary>
/// Copying this struct copies the config reference, so every copy points at the same
/// TotalRechargeConfig object while state is copied by value; default leaves config null.
/// </summary>
public struct AccumulatedRecharge
{
    public cfg.Active.TotalRechargeConfig config;
    public int state;
}
/// <summary>
/// 物件ID枚举表，与ts对应
/// </summary>
public static class AnimationDataIDDefine
{
    /// <summary>
    /// 回力标
    /// </summary>
    public const int BOOMERANG = 103000;
    /// <summary>
    /// 巨斧
    /// </summary>
    public const int AXE = 100504;
    /// <summary>
    /// 巨斧阴影
    /// </summary>
    public const int AXE_SHADOW = 100505;
    /// <summary>
    /// 巨斧打到石头后的特效
    /// </summary>
    public const int STONE_BREAK = 100506;
    /// <summary>
    /// 巨斧使用技能特效
    /// </summary>
    public const int EFFECT_USE_SKILL = 100600;
}
