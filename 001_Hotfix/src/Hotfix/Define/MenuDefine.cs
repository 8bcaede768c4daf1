/// <summary>
/// Integer identifiers for menu entries, new-UI actions and news or notification menus, held in
/// three static classes of constants. Because they are const, each value is copied into the calling
/// code at compile time, so changing a number means rebuilding every user. Values are unique within
/// each class but repeat across classes, as 103 and 999 do. A number therefore only has meaning
/// together with its class.
/// </summary>
public static class MenuIndexDefine
{
    public const int MAKE_CHECK = 11;
    public const int PORTAL = 13;
    public const int PLAYER_INFORMATION = 16;
    public const int AUTO_ENCOUNTER_ENEMY = 17;
    public const int SUMMON_PARTNER = 19;
    public const int CONFIRM_AFK = 21;
    public const int VENDER = 23;
    public const int DAILY_ACTIVITY = 24;
    public const int TRY_AFK = 25;
    public const int CLEAR_ITEM = 26;
    public const int FAMILY_SELF = 35;
    public const int FAMILY_NOSELF = 32;
    public const int LEAVE_GROUP = 30;
    public const int SUPER_SHOP = 31;
    public const int CANCEL_AUTO_ENCOUNTER_ENEMY = 999;
    public const int MISSION_GUIDE = 12;
    public const int RANKING = 33;
    public const int STALL = 103;
    public const int PetPublicity = 125;
    public const int SHOP = 126;
}

public static class NewUIIndexDefine
{
    public const int NEARBY = 2;
    public const int CARD = 11;
    public const int JOIN_PARTY = 12;
    public const int PK = 13;
    public const int HELP = 14;
    public const int WATCH = 15;
    public const int TRADE = 16;
    /// <summary>
    /// Each info request is its action plus 10: CARD 11 gives GET_CARD_INFO 21, and so on up to
    /// TRADE 16 and GET_TRADE_INFO 26. NEARBY has no info pair.
    /// </summary>
    public const int GET_CARD_INFO = 21;
    public const int GET_PARTY_INFO = 22;
    public const int GET_PK_INFO = 23;
    public const int GET_HELP_INFO = 24;
    public const int GET_WATCH_INFO = 25;
    public const int GET_TRADE_INFO = 26;
}

public static class NewsMenuDefine
{
    public const int BlingMessage = 100;
    public const int BreedMessage = 101;
    public const int Stall = 103;
    public const int EncounterState = 104;
    public const int MiniMap = 105;
    public const int NewTeamMessage = 106;
    public const int Turntable = 107;
    public const int MammothMessage = 110;
    public const int JoinBusTeam = 112;
    public const int Antiaddiction = 120;
    public const int PlayerFilter = 123;
    public const int WarpMap = 113;
    public const int AutoFight = 114;
    public const int RemoteHelp = 115;
    public const int GetUerData = 116;
    public const int PAY = 999;
}
