/*
 * Carries one training hall level row of five ints read from a Bright ByteBuf. The constructor
 * consumes the fields in declaration order, and DeserializeFamilyTrainLevelConfig forwards to it.
 * Resolve and TranslateText are empty because the row holds no nested beans.
 */
namespace cfg.Family
{

/// <summary>
/// 帮派修炼馆
/// </summary>
public sealed class FamilyTrainLevelConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -225179124;
    public override int GetTypeId() => __ID__;

    public FamilyTrainLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reading order is the byte layout. Inserting or removing a read here without the same
        // change in the data shifts all later fields.
        Level = _buf.ReadInt();
        UpgradeMoney = _buf.ReadInt();
        UpgradeSeconds = _buf.ReadInt();
        DailyFee = _buf.ReadInt();
        MaxExperiencePoint = _buf.ReadInt();
    }

    public static FamilyTrainLevelConfig DeserializeFamilyTrainLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyTrainLevelConfig(_buf);
    }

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
    /// 每日维护费
    /// </summary>
    public int DailyFee { get; private set; }
    /// <summary>
    /// 帮派经验值最大值
    /// </summary>
    public int MaxExperiencePoint { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Level:" + Level + ","
        + "UpgradeMoney:" + UpgradeMoney + ","
        + "UpgradeSeconds:" + UpgradeSeconds + ","
        + "DailyFee:" + DailyFee + ","
        + "MaxExperiencePoint:" + MaxExperiencePoint + ","
        + "}";
    }
}

}
