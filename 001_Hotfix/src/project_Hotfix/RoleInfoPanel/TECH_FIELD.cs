/// <summary>
/// 技能可使用的场合（Proto_TechData.Field）：任意场合、仅战斗中、仅地图上
/// </summary>
public enum TECH_FIELD
{
    NORMAL = 0,
    BATTLE = 1,
    NORMALMAP = 2,
}
