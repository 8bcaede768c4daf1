/*
 * Holds one row of attribute pool data read from a ByteBuf. The constructor reads nine fields in a
 * fixed order, and DeserializeEquipForceAttrPoolConfig only wraps that constructor. ToString
 * prints every value. The row has no list or reference fields, so Resolve and TranslateText do
 * nothing. Each property has a private setter and is set only by the constructor.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Item 
{
public sealed class EquipForceAttrPoolConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant type id for this bean class, returned by GetTypeId.
    /// </summary>
    public const int __ID__ = 1965927237;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads strictly in this binary layout order: Id, Name, Key, Val, Skillid, EffectType,
    /// EffectValue, Desctibe, StarLevel. Moving or inserting a read shifts every later field, which
    /// misreads the rest of this row and any rows read after it from the same buffer.
    /// </summary>
    public EquipForceAttrPoolConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        Key = _buf.ReadString();
        Val = _buf.ReadInt();
        Skillid = _buf.ReadInt();
        EffectType = _buf.ReadString();
        EffectValue = _buf.ReadInt();
        Desctibe = _buf.ReadString();
        StarLevel = _buf.ReadInt();
    }

    public static EquipForceAttrPoolConfig DeserializeEquipForceAttrPoolConfig(ByteBuf _buf)
    {
        return new cfg.Item.EquipForceAttrPoolConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 属性显示名
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 属性类型
    /// </summary>
    public string Key { get; private set; }
    /// <summary>
    /// 属性值
    /// </summary>
    public int Val { get; private set; }
    /// <summary>
    /// 技能组
    /// </summary>
    public int Skillid { get; private set; }
    /// <summary>
    /// 特殊效果类型
    /// </summary>
    public string EffectType { get; private set; }
    /// <summary>
    /// 特殊效果值
    /// </summary>
    public int EffectValue { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desctibe { get; private set; }
    /// <summary>
    /// 星级
    /// </summary>
    public int StarLevel { get; private set; }
   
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
        + "Name:" + Name + ","
        + "Key:" + Key + ","
        + "Val:" + Val + ","
        + "Skillid:" + Skillid + ","
        + "EffectType:" + EffectType + ","
        + "EffectValue:" + EffectValue + ","
        + "Desctibe:" + Desctibe + ","
        + "StarLevel:" + StarLevel + ","
        + "}";
    }
}

}
