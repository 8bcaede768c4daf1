/*
 * Decodes one row of the become-stronger main table from a config buffer: an integer MainId
 * followed by a string MainName. With no references or text hooks, Resolve and TranslateText stay
 * empty.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// 变强主表
/// </summary>
public sealed class BeStrongerMainConfig :  Bright.Config.BeanBase 
{
    public BeStrongerMainConfig(ByteBuf _buf) 
    {
        MainId = _buf.ReadInt();
        MainName = _buf.ReadString();
    }

    /// <summary>
    /// Only forwards to the constructor, which consumes one int and one string from _buf.
    /// </summary>
    public static BeStrongerMainConfig DeserializeBeStrongerMainConfig(ByteBuf _buf)
    {
        return new cfg.Other.BeStrongerMainConfig(_buf);
    }

    /// <summary>
    /// 编号
    /// </summary>
    public int MainId { get; private set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string MainName { get; private set; }

    public const int __ID__ = -1469883136;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "MainId:" + MainId + ","
        + "MainName:" + MainName + ","
        + "}";
    }
}
}
