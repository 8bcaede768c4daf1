/*
 * Script kinds a skill runs, numbered from 1 and stored as integers in config.
 */
namespace cfg
{
/// <summary>
/// 技能执行的脚本
/// </summary>
public enum SKILLFUNC_CONFIG
{
    FULLSCREEN = 1,
    EARTH = 2,
    ICE = 3,
    FIRE = 4,
    WIND = 5,
    BLOOD = 6,
    SPIRITATTACK = 7,
    BUFF = 8,
    ATTR = 9,
    FRAMEFFECT = 10,
    RECOVERY = 11,
}

}
