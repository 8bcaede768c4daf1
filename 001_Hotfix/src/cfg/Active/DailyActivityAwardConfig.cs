/*
 * Reads a threshold row from a ByteBuf: Id, ResetType, ActivePointNeed, then one Award_s read
 * inline. This single nested award is why Resolve and TranslateText forward to ActivePointAward,
 * using ?. so a null award is skipped.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
/// <summary>
/// 每日活跃度奖励
/// </summary>
public sealed partial class DailyActivityAwardConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -6957953;
    public override int GetTypeId() => __ID__;

    public  DailyActivityAwardConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        ResetType = _buf.ReadInt();
        ActivePointNeed = _buf.ReadInt();
        // The award is read last and consumes its own bytes through DeserializeAward_s, so its
        // place after ActivePointNeed has to match where it was written.
        ActivePointAward = Award_s.DeserializeAward_s(_buf);
    }

    public static DailyActivityAwardConfig DeserializeDailyActivityAwardConfig(ByteBuf _buf)
    {
        return new Active.DailyActivityAwardConfig(_buf);
    }

    /// <summary>
    /// 活跃度类型
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 重置类型
    /// </summary>
    public int ResetType { get; private set; }
    /// <summary>
    /// 活跃度需求
    /// </summary>
    public int ActivePointNeed { get; private set; }
    /// <summary>
    /// 活跃度奖励
    /// </summary>
    public cfg.Award_s ActivePointAward { get; private set; }

    /// <summary>
    /// Resolves the one award; the three int fields need no lookup here.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        ActivePointAward?.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        ActivePointAward?.TranslateText(translator);
    }

    /// <summary>
    /// ActivePointAward prints through its own ToString, and a null award prints as empty.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ResetType:" + ResetType + ","
        + "ActivePointNeed:" + ActivePointNeed + ","
        + "ActivePointAward:" + ActivePointAward + ","
        + "}";
    }
}
}
