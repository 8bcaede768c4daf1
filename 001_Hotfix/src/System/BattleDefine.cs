/// <summary>
/// Battle constants with no logic of their own: BP_FLAG bits for surprise, disabled menus, pet,
/// join and weapon kind, the B_DANCE effect kinds, B_TARGET selection bits, two attribute index
/// sets that order HP, ATK, DEF and DEX differently, turn-progress markers, entry sides, effect
/// names and an enemy name with a level range. The enums marked Flags combine with | and are tested
/// with &amp;.
/// </summary>
[System.Flags]
public enum BP_FLAG
{
    PLAYER_SURPRISAL = 1,
    ENEMY_SURPRISAL = 2,
    PLAYER_MENU_NON = 4,
    PET_MENU_NON = 8,
    PLAYER_MENU2_NON = 16,
    PET = 32,
    JOIN = 64,
    WEAPON_DIRECT = 128,
    WEAPON_BOW = 256,
    WEAPON_BOOMERANG = 512,
    WEAPON_KNIFE = 1024,
}

public enum B_DANCE
{
    POISON = 0,
    SLEEP = 1,
    STONE = 2,
    INEBRIETY = 3,
    CONFUSION = 4,
    FORGET = 5,
    POWER = 6,
    POSITION = 7,
    PET_RETURN = 8,
    DEATH = 9,
    STATUS_RECOVER = 10,
    REVIVE = 11,
    BOMB = 12,
    SACRIFICE = 13,
    NONE = 14,
}

[System.Flags]
public enum B_TARGET
{
    WHO = 1,
    IN_DEAD = 2,
    IN_PET = 4,
    IN_ME = 8,
    IN_FRIEND = 16,
    IN_ENEMY = 32,
    SORO = 64,
    CIRCUMFERENCE = 128,
    SIDE = 256,
    ALL = 512,
    CHECK_WEAPON = 1024,
}

public enum BattleActivityType
{
    None = 0,
    PVPSky = 1,
}

public enum BpAttrInfoType
{
    HP = 0,
    MP = 1,
    ATK = 2,
    DEF = 3,
    DEX = 4,
    REPLAY = 5,
    SPIRIT = 6,
}

public enum BpAttrType
{
    HP = 0,
    ATK = 1,
    DEF = 2,
    DEX = 3,
    MAGIC = 4,
}

public enum FightProcessFlag
{
    None = 0,
    PlayerActionEnd = 1,
    PetActionEnd = 2,
    /// <summary>
    /// AllEnd equals PlayerActionEnd | PetActionEnd (1 | 2 = 3), so ORing both end markers reaches
    /// it even though this enum is not marked Flags.
    /// </summary>
    AllEnd = 3,
}

public enum EntrySide
{
    Right = 0,
    Left = 1,
}

public static class EffectDefine
{
    public const string EFFECT_HIT = "HitEffect";
    public const string EFFECT_CRITICAL = "CriticalEffect";
    public const string EFFECT_CLEAN = "CleanEffect";
    public const string EFFECT_REBIRTH = "RebirthEffect";
    public const string EFFECT_KO = "KOEffect";
    public const string EFFECT_COMBO = "ComboEffect";
    public const string EFFECT_DEAD = "DeathEffect";
}

public struct EnemyInfo
{
    public string name;
    public int minLv;
    public int maxLv;
}
