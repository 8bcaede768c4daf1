namespace cfg
{
/// <summary>
/// 攻击对象特效方式
/// </summary>
public enum PREVEFFECT_CONFIG
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no member.
    /// </summary>
    SHINE = 1,
    SINGLE = 2,
    BOTTOM = 3,
    DANCE = 4,
}

}
