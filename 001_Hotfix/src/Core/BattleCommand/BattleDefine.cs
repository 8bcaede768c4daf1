public class BattleDefine {
    //战斗命令类型
    public const char BATTLE_COMMAND_CHT = 'A';//speak
    public const char BATTLE_COMMAND_EQU = 'B';//QUIP
    public const char BATTLE_COMMAND_ESC = 'C';//escape
    public const char BATTLE_COMMAND_MON = 'D';//monster
    public const char BATTLE_COMMAND_CLR = 'E';//clear
    public const char BATTLE_COMMAND_CMB = 'F';//combo
    public const char BATTLE_COMMAND_PLV = 'G';//level up
    public const char BATTLE_COMMAND_PNO = 'H';//no
    public const char BATTLE_COMMAND_POS = 'I';//position
    public const char BATTLE_COMMAND_BG = 'J';//bg
    public const char BATTLE_COMMAND_ITM = 'K';//item
    public const char BATTLE_COMMAND_PSN = 'L';//panic
    public const char BATTLE_COMMAND_ANR = 'M';//attack no result
    public const char BATTLE_COMMAND_SKL = 'N';//skill
    public const char BATTLE_COMMAND_SUP = 'O';//recovery
    public const char BATTLE_COMMAND_GMN = 'P';
    public const char BATTLE_COMMAND_CBC = 'Q';//loss equine
    public const char BATTLE_COMMAND_CFP = 'R';//loss mp
    public const char BATTLE_COMMAND_ACT = 'S';//action
    public const char BATTLE_COMMAND_REG = 'T';//revive
    public const char BATTLE_COMMAND_BST = 'U';//less sanbian
    public const char BATTLE_COMMAND_PUE = 'V';//panic
    public const char BATTLE_COMMAND_PDN = 'W';//battle fail
    public const char BATTLE_COMMAND_RID = 'X';//cancel mount
    public const char BATTLE_COMMAND_END = 'Y';//END
    public const char BATTLE_COMMAND_RHP = 'Z';//hp revive

    /// <summary>
    /// Clr sizes its index list with a literal 20 that matches this.
    /// </summary>
    public const int BATTLE_UNIT_MAX_COUNT = 20;

    public const int SELECT_INDEX_PARTY_SIDE = 40;
    public const int SELECT_INDEX_ENEMY_SIDE = 41;
    public const int SELECT_INDEX_ALL = 42;
}
