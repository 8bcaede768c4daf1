/*
 * Builds one read-only boss record from a ByteBuf: the constructor reads Index, a size-prefixed
 * list of int BossId values, MaxRound, MaxHp, a list of Award_s and FamilyMoney in that order.
 * Resolve and TranslateText later pass their argument to each non-null Award_s in TaskAwards.
 */
namespace cfg.Family
{
using Bright.Serialization;
using System.Collections.Generic;
using System;


public sealed class FamilyBossConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1328040157;
    /// <summary>
    /// The read order is the layout. Both lists cap their count with Math.Min against _buf.Size,
    /// and a zero count yields an empty, non-null list.
    /// </summary>
    public FamilyBossConfig(ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);BossId = new System.Collections.Generic.List<int>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { int _e1;  _e1 = _buf.ReadInt(); BossId.Add(_e1);}}
        MaxRound = _buf.ReadInt();
        MaxHp = _buf.ReadInt();
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaskAwards = new System.Collections.Generic.List<cfg.Award_s>(n4);for(var i4 = 0 ; i4 < n4 ; i4++) { cfg.Award_s _e4;  _e4 = cfg.Award_s.DeserializeAward_s(_buf);  TaskAwards.Add(_e4);}}
        FamilyMoney = _buf.ReadInt();
    }

    public static FamilyBossConfig DeserializeFamilyBossConfig(ByteBuf _buf)
    {
        return new cfg.Family.FamilyBossConfig(_buf);
    }

    /// <summary>
    /// 战盟boss索引
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    /// 子boss索引
    /// </summary>
    public System.Collections.Generic.List<int> BossId { get; private set; }
    /// <summary>
    /// 最大轮数
    /// </summary>
    public int MaxRound { get; private set; }
    /// <summary>
    /// 最大血量
    /// </summary>
    public int MaxHp { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> TaskAwards { get; private set; }
    /// <summary>
    /// 扣除
    /// </summary>
    public int FamilyMoney { get; private set; }
   
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Only TaskAwards is resolved; BossId stays a list of plain ints with no lookup done here.
    /// </summary>
    public  void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _e in TaskAwards) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in TaskAwards) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Output ends with ',}' because every property, including the last one, FamilyMoney, is
    /// followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "BossId:" + Bright.Common.StringUtil.CollectionToString(BossId) + ","
        + "MaxRound:" + MaxRound + ","
        + "MaxHp:" + MaxHp + ","
        + "TaskAwards:" + Bright.Common.StringUtil.CollectionToString(TaskAwards) + ","
        + "FamilyMoney:" + FamilyMoney + ","
        + "}";
    }
}
}
