/*
 * Carries one hall level row of eight int fields, read from a Bright ByteBuf in the order they are
 * assigned. No lists or nested beans are involved, so the constructor is a flat run of ReadInt
 * calls. DeserializeFamilyLevelConfig just calls the constructor, and Resolve and TranslateText
 * are empty.
 */
namespace cfg.Family
{

/// <summary>
/// 帮派大厅
/// </summary>
public sealed class FamilyLevelConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 407514584;
    public override int GetTypeId() => __ID__;

    public FamilyLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Each ReadInt advances the buffer, so this order, Level through MaxMoneyPerDay, is the
        // byte layout. Adding a field means inserting its read at the matching position.
        Level = _buf.ReadInt();
        UpgradeMoney = _buf.ReadInt();
        UpgradeSeconds = _buf.ReadInt();
        DailyFee = _buf.ReadInt();
        ExpAdd = _buf.ReadInt();
        ExpLast = _buf.ReadInt();
        MaxOtherBuildingLevel = _buf.ReadInt();
        MaxMoneyPerDay = _buf.ReadInt();
    }

    public static FamilyLevelConfig DeserializeFamilyLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyLevelConfig(_buf);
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
    /// 经验值增加量
    /// </summary>
    public int ExpAdd { get; private set; }
    /// <summary>
    /// 升级所需经验值
    /// </summary>
    public int ExpLast { get; private set; }
    /// <summary>
    /// 大厅的等级最多能高于其他建筑等级多少
    /// </summary>
    public int MaxOtherBuildingLevel { get; private set; }
    /// <summary>
    /// 当前宗族每天发红包的上限（仙玉）
    /// </summary>
    public int MaxMoneyPerDay { get; private set; }

    /// <summary>
    /// Left empty because none of these fields is a bean or a collection of beans, so there is
    /// nothing to forward when a table calls Resolve on every row.
    /// </summary>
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
        + "ExpAdd:" + ExpAdd + ","
        + "ExpLast:" + ExpLast + ","
        + "MaxOtherBuildingLevel:" + MaxOtherBuildingLevel + ","
        + "MaxMoneyPerDay:" + MaxMoneyPerDay + ","
        + "}";
    }
}

}
