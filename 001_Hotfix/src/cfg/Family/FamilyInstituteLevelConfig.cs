/*
 * Carries the five int fields of one institute level row, read from a Bright ByteBuf in
 * declaration order. DeserializeFamilyInstituteLevelConfig simply forwards to the constructor, and
 * every setter is private, so the row is read-only afterwards.
 */
namespace cfg.Family
{

/// <summary>
/// 帮派研究所
/// </summary>
public sealed class FamilyInstituteLevelConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1370443999;
    public override int GetTypeId() => __ID__;

    public FamilyInstituteLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The five reads must stay in this order. They consume the buffer sequentially, so moving
        // one would assign each later value to the wrong property.
        Level = _buf.ReadInt();
        UpgradeMoney = _buf.ReadInt();
        UpgradeSeconds = _buf.ReadInt();
        DailyFee = _buf.ReadInt();
        TechMaxLevel = _buf.ReadInt();
    }

    public static FamilyInstituteLevelConfig DeserializeFamilyInstituteLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyInstituteLevelConfig(_buf);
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
    /// 研究所最大研究等级
    /// </summary>
    public int TechMaxLevel { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Produces text such as "{ Level:1,UpgradeMoney:500,...,}", with a comma after every
        // field, including the last.
        return "{ "
        + "Level:" + Level + ","
        + "UpgradeMoney:" + UpgradeMoney + ","
        + "UpgradeSeconds:" + UpgradeSeconds + ","
        + "DailyFee:" + DailyFee + ","
        + "TechMaxLevel:" + TechMaxLevel + ","
        + "}";
    }
}

}
