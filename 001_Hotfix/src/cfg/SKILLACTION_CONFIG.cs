/*
 * Skill action kinds; config data stores these integer values, so they must not change.
 */
namespace cfg
{
/// <summary>
/// 技能动作
/// </summary>
public enum SKILLACTION_CONFIG
{
    NONE = 0,
    NORMAL = 1,
    KNIFF = 2,
    BOW = 3,
    BOMB = 4,
    BOOMERANG = 5,
    MAGIC = 6,
    COMBO = 7,
    BUFF = 8,
    STEAL = 9,
    ASSASS = 10,
    SUMMON = 11,
    DANCE = 12,
    BLANK = 13,
}

}
