/// <summary>
/// UI and client-flow constants: camera PPU presets, in-app update states, load states, red-dot
/// ids, render modes, UI system ids, queue and repel groups, event ids, floating-text and font
/// colours, plus two structs holding a mini-game's layer or score, shop counts and end time. The
/// red-dot ids share their leading digits with ESystemId values.
/// </summary>
public enum ECameraPPU
{
    Low = 150,
    Middle = 137,
    Hight = 125,
}

public enum EInnerUpdateState
{
    WaitDownLoad = 0,
    /// <summary>
    /// Each pause state follows its running state (1 then 2, 3 then 4, 5 then 6), so download,
    /// decompress and verify each take a pair of values before Complete 7.
    /// </summary>
    DownLoading = 1,
    PauseDownLoading = 2,
    Decompressing = 3,
    PauseDecompressing = 4,
    AssetVerifing = 5,
    PauseAssetVerifing = 6,
    Complete = 7,
    Exception = 8,
}

public enum ELoadState
{
    None = 0,
    Loading = 1,
    LoadFail = 2,
    LoadSuccess = 3,
}

public enum ERedDot
{
    /// <summary>
    /// Ids read as two-digit groups: the first pair matches an ESystemId value (Friend 290000 with
    /// Com_Friend 29, Family 180000 with Com_FamilyMain 18), the middle pair numbers a sub-entry,
    /// and many _Group ids add 1 to their entry, e.g. Welfare_SignIn 320100 and
    /// Welfare_SignIn_Group 320101.
    /// </summary>
    Stall_Main = 110000,
    Stall_Second = 110100,
    Role = 120000,
    Panter = 270000,
    /// <summary>
    /// List_Partner0 to List_Partner9 run from 270101 to 270110 under Panter 270000, so member n is
    /// 270101 + n.
    /// </summary>
    List_Partner0 = 270101,
    List_Partner1 = 270102,
    List_Partner2 = 270103,
    List_Partner3 = 270104,
    List_Partner4 = 270105,
    List_Partner5 = 270106,
    List_Partner6 = 270107,
    List_Partner7 = 270108,
    List_Partner8 = 270109,
    List_Partner9 = 270110,
    AutoBattle = 230000,
    Friend = 290000,
    Friend_TempMessage = 290100,
    Friend_Channel_Group = 290101,
    Friend_Add = 290200,
    Friend_Add_Group = 290201,
    Mail = 300000,
    Mail_Group = 300100,
    Activity = 310000,
    Activity_Group = 310100,
    Family = 180000,
    Family_Group = 180100,
    Welfare = 320000,
    Welfare_SignIn = 320100,
    Welfare_SignIn_Group = 320101,
    Welfare_Level = 320200,
    Welfare_Level_Group = 320201,
    Welfare_DailyDeal = 320300,
    Welfare_DailyDeal_Group = 320301,
    Welfare_LaiJiKa = 320400,
    Welfare_LaiJiKa_Group = 320401,
    Welfare_Mobilization = 320500,
    Welfare_Mobilization_Group = 320501,
    Welfare_Rankings = 320600,
    Welfare_Rankings_Group = 320601,
    FirstRecharge = 320700,
    FirstRecharge_Group = 320701,
    Permanent = 330000,
    Permanent_Group = 330100,
    PrivilegeView = 320800,
    PrivilegeView_Group = 320801,
    RotaryTable = 320900,
    RotaryTable_Group = 320901,
    ShareFriend = 321000,
    ShareFriend_Group = 321001,
    Welfare_Continuous = 321100,
    Welfare_Continuous_Group = 321101,
    Welfare_Recharge = 321200,
    Welfare_Recharge_Group = 321201,
    Welfare_SevenDayLogin = 321300,
    Welfare_SevenDayLogin_Group = 321301,
    Welfare_EachdayLimitBuy = 321400,
    Welfare_EachdayLimitBuy_Group = 321401,
    Welfare_SacredDragon = 321500,
    Welfare_SacredDragon_Group = 321501,
    RedBag = 360000,
}

public enum ERenderSysMode
{
    None = 0,
    SpriteRenderer = 1,
    Image = 2,
}

[System.Flags]
public enum EShowTile
{
    /// <summary>
    /// TITLE and BOX are separate bits, so a value showing both is 3.
    /// </summary>
    NONE = 0,
    TITLE = 1,
    BOX = 2,
}

/// <summary>
/// The numbers are not contiguous (13, 21, 24, 37 and 39 are absent), so they cannot index a dense
/// array directly.
/// </summary>
public enum ESystemId
{
    None = 0,
    Com_StallPanel = 11,
    Com_Pet_Main = 12,
    Com_StoreMain = 14,
    Com_Equipment_Main = 15,
    Com_MainBackpack = 16,
    Com_TaskView = 17,
    Com_FamilyMain = 18,
    Com_Stall = 19,
    Com_TeamWindos = 20,
    Com_ChatMain = 22,
    Com_AutoBattle = 23,
    Com_PetBook = 25,
    Com_Replenish = 26,
    Com_PartnerView = 27,
    Com_RankingMain = 28,
    Com_Friend = 29,
    Com_Mail = 30,
    Com_Activity = 31,
    Com_Welfare = 32,
    Com_Permanent = 33,
    Com_SignInView = 34,
    Com_Laijika = 35,
    Com_RedBag = 36,
    Com_Trad = 38,
    Com_Recharge = 40,
}

public enum EUIQueueGroup
{
    None = 0,
    OpeningPop = 1,
}

public enum EUIRepelGroup
{
    /// <summary>
    /// The nine screen regions are bits 1 to 256 and ALL = 511 is their sum, so ALL covers every
    /// region but not BOUNTYOFFERED, EQUIPPED or SecondPop, which sit above it.
    /// </summary>
    Left_Up = 1,
    Middle_Up = 2,
    Right_Up = 4,
    Middle_Left = 8,
    Middle_Middle = 16,
    Middle_Right = 32,
    Left_Bottom = 64,
    Middle_Bottom = 128,
    Right_Bottom = 256,
    ALL = 511,
    BOUNTYOFFERED = 512,
    EQUIPPED = 1024,
    SecondPop = 2048,
}

public enum EnumEventType
{
    PoolObjectOnSpawned = 0,
    FamilyBtnPress = 1,
    TeamBtnPress = 2,
    PetBtnPress = 3,
    ItemBtnPress = 4,
    ConvenientOptionsBtnPress = 5,
    MoreBtnPress = 6,
    SettingBtnPress = 7,
    EnterBattle = 8,
    BattleOver = 9,
    MonthCardOver = 10,
}

public enum FloatingAnimationType
{
    Default = 0,
    Multiply = 1,
}

public enum FontStyleColor
{
    Blue = 0,
    Green = 1,
    Red = 2,
    Yellow = 3,
    Orange = 4,
    White = 5,
}

public struct EasterEggStruct
{
    public int layer;
    public int endTime;
    public bool draw;
    public bool init;
    public int retLayer;
    /// <summary>
    /// In a default EasterEggStruct this dictionary and KUid are null; they only hold values once
    /// explicitly assigned.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> shop;
    public string KUid;
}

public struct FruityBoxStruct
{
    public int score;
    public int coin;
    public int winScore;
    public System.Collections.Generic.Dictionary<int, int> shop;
    /// <summary>
    /// Like shop, the icons list is null in a default FruityBoxStruct until it is assigned.
    /// </summary>
    public System.Collections.Generic.List<int> icons;
    public int endTime;
    public string KUid;
}
