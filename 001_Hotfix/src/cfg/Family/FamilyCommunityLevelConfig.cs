/*
 * Builds one read-only level row from a ByteBuf: five ints are read in order into Level,
 * UpgradeMoney, UpgradeSeconds, DailyFee and MaxMember, and nothing nested needs resolving or
 * translating.
 */
namespace cfg.Family
{
using Bright.Serialization;
using System.Collections.Generic;
using System;


public sealed class FamilyCommunityLevelConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1554755211;
    /// <summary>
    /// The reading order is the layout; reordering these five ReadInt calls would swap values
    /// between properties without any error, since all are ints.
    /// </summary>
    public FamilyCommunityLevelConfig(ByteBuf _buf) 
    {
        Level = _buf.ReadInt();
        UpgradeMoney = _buf.ReadInt();
        UpgradeSeconds = _buf.ReadInt();
        DailyFee = _buf.ReadInt();
        MaxMember = _buf.ReadInt();
    }

    public static FamilyCommunityLevelConfig DeserializeFamilyCommunityLevelConfig(ByteBuf _buf)
    {
        return new cfg.Family.FamilyCommunityLevelConfig(_buf);
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 升级花费
    /// </summary>
    public int UpgradeMoney { get; private set; }
    /// <summary>
    /// 升级花费时间
    /// </summary>
    public int UpgradeSeconds { get; private set; }
    /// <summary>
    /// 地盘花费
    /// </summary>
    public int DailyFee { get; private set; }
    /// <summary>
    /// 最大人数
    /// </summary>
    public int MaxMember { get; private set; }
   
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty: the record holds no nested beans, so there is nothing to pass the tables to.
    /// </summary>
    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// For Level 3 and MaxMember 50 the text starts '{ Level:3,' and ends 'MaxMember:50,}', keeping
    /// the comma after the last value.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Level:" + Level + ","
        + "UpgradeMoney:" + UpgradeMoney + ","
        + "UpgradeSeconds:" + UpgradeSeconds + ","
        + "DailyFee:" + DailyFee + ","
        + "MaxMember:" + MaxMember + ","
        + "}";
    }
}
}
