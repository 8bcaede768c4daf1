/*
 * Holds one row of three ints, Id, MaxForce and RandAttr, read from a ByteBuf in that order.
 * Resolve and TranslateText are empty because the row holds no lists or text.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Item 
{
public sealed class EquipForceLimitConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 995347111;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each ReadInt consumes the next int, so the three reads must keep this order to match the
    /// binary row.
    /// </summary>
    public EquipForceLimitConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        MaxForce = _buf.ReadInt();
        RandAttr = _buf.ReadInt();
    }

    public static EquipForceLimitConfig DeserializeEquipForceLimitConfig(ByteBuf _buf)
    {
        return new cfg.Item.EquipForceLimitConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 各个位置强制值上限
    /// </summary>
    public int MaxForce { get; private set; }
    /// <summary>
    /// 锻造时随机的条数.对应 EquipForceAttrRandConfig 表中的 Id.
    /// </summary>
    public int RandAttr { get; private set; }
   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "MaxForce:" + MaxForce + ","
        + "RandAttr:" + RandAttr + ","
        + "}";
    }
}

}
