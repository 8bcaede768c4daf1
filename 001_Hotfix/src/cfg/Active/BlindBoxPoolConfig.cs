/*
 * Describes one weighted entry read from a ByteBuf: an Id, a PoolId, a Reward list of Award_s, a
 * Weight, and two ints for a guaranteed-reward rule. The constructor reads them in a fixed order,
 * and the static method wraps it. Resolve and TranslateText pass through to each reward award,
 * since the other fields are plain ints.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using Bright.Config;
using Newtonsoft.Json;

using cfg.Common;

namespace cfg.Active
{
/// <summary>
/// 盲盒池子
/// </summary>
public sealed partial class BlindBoxPoolConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 456589628;
    public override int GetTypeId() => __ID__;

    public BlindBoxPoolConfig(ByteBuf _buf) 
    {
            // Read order must match the stored layout. The Reward count after PoolId is capped at
            // _buf.Size before its awards are read.
            Id = _buf.ReadInt();
            PoolId = _buf.ReadInt();
            {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Reward.Add(_e0);}}
            // Weight and the two AntiPity values are stored as read, with no range check. A zero
            // or negative weight loads like any other value.
            Weight = _buf.ReadInt();
            AntiPityType = _buf.ReadInt();
            AntiPityValue = _buf.ReadInt();
    }

    public static BlindBoxPoolConfig DeserializeBlindBoxPoolConfig(ByteBuf _buf)
    {
        return new Active.BlindBoxPoolConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 池子Id
    /// </summary>
    public int PoolId { get; private set; }
    /// <summary>
    /// 奖励物品
    /// </summary>
    public System.Collections.Generic.List<Award_s> Reward { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 保底类型
    /// </summary>
    public int AntiPityType { get; private set; }
    /// <summary>
    /// 保底数值
    /// </summary>
    public int AntiPityValue { get; private set; }
   
    /// <summary>
    /// Resolves each non-null reward award. An empty Reward list makes this a no-op.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach (var _e in this.Reward) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Passes the translator to each reward award. No other field here is text.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in this.Reward) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Builds a debug line of name:value pairs, formatting Reward with CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id" + ":" + Id + ","
        + "PoolId" + ":" + PoolId + ","
        + "Reward" + ":" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "Weight" + ":" + Weight + ","
        + "AntiPityType" + ":" + AntiPityType + ","
        + "AntiPityValue" + ":" + AntiPityValue + ","
        + "}";
    }
}

}
