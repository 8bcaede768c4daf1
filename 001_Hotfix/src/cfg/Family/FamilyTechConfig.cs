/*
 * Carries one research row of five ints (Id, Level, UpgradeMoney, UpgradeSeconds, Effect), read
 * from a Bright ByteBuf in that order. The values are exposed through private-setter properties
 * that no method here changes after construction.
 */
namespace cfg.Family
{

/// <summary>
/// 帮派研究
/// </summary>
public sealed class FamilyTechConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -307327674;
    public override int GetTypeId() => __ID__;

    public FamilyTechConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Level = _buf.ReadInt();
        UpgradeMoney = _buf.ReadInt();
        UpgradeSeconds = _buf.ReadInt();
        Effect = _buf.ReadInt();
    }

    /// <summary>
    /// Adds nothing beyond calling the constructor, which advances the buffer past exactly this
    /// row's five ints.
    /// </summary>
    public static FamilyTechConfig DeserializeFamilyTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyTechConfig(_buf);
    }

    /// <summary>
    /// 科技ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 升级金钱花费
    /// </summary>
    public int UpgradeMoney { get; private set; }
    /// <summary>
    /// 升级时间花费
    /// </summary>
    public int UpgradeSeconds { get; private set; }
    /// <summary>
    /// 研究效果
    /// </summary>
    public int Effect { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Joins name:value pairs for logging, leaving a trailing comma before the closing brace.
        return "{ "
        + "Id:" + Id + ","
        + "Level:" + Level + ","
        + "UpgradeMoney:" + UpgradeMoney + ","
        + "UpgradeSeconds:" + UpgradeSeconds + ","
        + "Effect:" + Effect + ","
        + "}";
    }
}

}
