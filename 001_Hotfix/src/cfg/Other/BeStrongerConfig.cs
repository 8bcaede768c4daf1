/*
 * Decodes one entry of the become-stronger table from a config buffer, in this order: an id, a
 * BelongTo integer, name, description and icon strings, and a jump target id. Nothing is resolved
 * or translated, so Resolve and TranslateText are empty.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// 变强
/// </summary>
public sealed class BeStrongerConfig :  Bright.Config.BeanBase 
{
    public BeStrongerConfig(ByteBuf _buf) 
    {
        // Two integers, three strings and one integer are read in this sequence, so inserting a
        // read elsewhere would misalign every later field.
        Id = _buf.ReadInt();
        BelongTo = _buf.ReadInt();
        Name = _buf.ReadString();
        Describe = _buf.ReadString();
        Icon = _buf.ReadString();
        Gototarget = _buf.ReadInt();
    }

    public static BeStrongerConfig DeserializeBeStrongerConfig(ByteBuf _buf)
    {
        return new cfg.Other.BeStrongerConfig(_buf);
    }

    /// <summary>
    /// 编号
    /// </summary>
    public int Id { get; private set; }
    public int BelongTo { get; private set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Describe { get; private set; }
    /// <summary>
    /// 图片
    /// </summary>
    public string Icon { get; private set; }
    /// <summary>
    /// 跳转编号
    /// </summary>
    public int Gototarget { get; private set; }

    public const int __ID__ = 98137191;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // String fields are concatenated as they are, so a null Name or Icon shows up as an empty
        // value.
        return "{ "
        + "Id:" + Id + ","
        + "BelongTo:" + BelongTo + ","
        + "Name:" + Name + ","
        + "Describe:" + Describe + ","
        + "Icon:" + Icon + ","
        + "Gototarget:" + Gototarget + ","
        + "}";
    }
}
}
