/*
 * Holds one row that pairs an Id and a Weight with a list of int attribute ids, all read from a
 * ByteBuf in that order. Resolve and TranslateText are empty because the row holds only plain
 * ints.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Item 
{
public sealed class EquipForceAttrRandConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 854553742;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// AttrIds is read last, as a size prefix followed by that many ints. The count is capped at
    /// _buf.Size by Math.Min. For example, a prefix of 3 gives a three-element list taken from the
    /// next three ints, in buffer order.
    /// </summary>
    public EquipForceAttrRandConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Weight = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);AttrIds = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt();AttrIds.Add(_e);}}
    }

    public static EquipForceAttrRandConfig DeserializeEquipForceAttrRandConfig(ByteBuf _buf)
    {
        return new cfg.Item.EquipForceAttrRandConfig(_buf);
    }

    /// <summary>
    /// ID, 10001:物理攻击上限, 10002:物理攻击下限, 10003:生命值, 10004:防御值, 10005:水晶承重, 10006:法力上限, 10007:法力下限, 10008:法力恢复, 10009:生命恢复, 10010:施法加速
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 该属性出现的概率
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 属性ID列表.从EquipForceAttrPoolConfig 表中获取.
    /// </summary>
    public System.Collections.Generic.List<int> AttrIds { get; private set; }
   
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
        + "Weight:" + Weight + ","
        + "AttrIds:" + Bright.Common.StringUtil.CollectionToString(AttrIds) + ","
        + "}";
    }
}

}
