/// <summary>
/// 战斗命令里攻击者的武器类型（命令串的武器字段），顺序同 BP_FLAG 的 WEAPON_DIRECT/BOW/BOOMERANG/KNIFE
/// </summary>
public enum WeaponType
{
    NONE = 0,
    DIRECT = 1,
    BOW = 2,
    BOOMERANG = 3,
    KNIFE = 4,
}
