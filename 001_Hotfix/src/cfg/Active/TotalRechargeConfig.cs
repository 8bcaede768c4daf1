/*
 * Builds one recharge tier from a ByteBuf: Id, NeedScore, and then GoAward, a count followed by
 * that many Award_s records. The loop count is the smaller of the stored count and _buf.Size, so a
 * stored count of 5 with Size 3 reads 3 awards. Resolve and TranslateText pass on to each award,
 * and ToString lists all three fields.
 */
using Bright.Common;
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg.Acessory;


namespace cfg.Active
{

/// <summary>
/// 表名：p_total_recharge_config
/// </summary>
public sealed class TotalRechargeConfig :  Bright.Config.BeanBase 
{
    public TotalRechargeConfig(ByteBuf _buf) 
    {
    
        Id = _buf.ReadInt();
        NeedScore = _buf.ReadInt();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);GoAward = new System.Collections.Generic.List<Award_s>(__n0);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { Award_s __e0;  __e0 = Award_s.DeserializeAward_s(_buf);GoAward.Add(__e0);}}
    }

    public static TotalRechargeConfig DeserializeTotalRechargeConfig(ByteBuf _buf)
    {
        return new Active.TotalRechargeConfig(_buf);
    }
    /// <summary>
    /// 编号
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 需求积分
    /// </summary>
    public int NeedScore { get; private set; }
    /// <summary>
    /// 达成后赠送的物品
    /// </summary>
    public System.Collections.Generic.List<Award_s> GoAward { get; private set; }
 
 
    public const int __ID__ = 380198469;
    public override int GetTypeId() => __ID__;

    public void Resolve(Dictionary<string, object> _tables)
    {
        // The constructor always assigns GoAward, so the loop never meets a null list; ?. skips
        // any null element.
        foreach(var _e in GoAward) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in GoAward) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "NeedScore:" + NeedScore + ","
        + "GoAward:" + StringUtil.CollectionToString(GoAward) + ","
        + "}";
    }
}

}
