/*
 * Holds one sub-category row read from a ByteBuf: Id, MainType and SubId as ints, then SubName and
 * Icon as strings. The table keys rows by Id. Resolve and TranslateText are empty, so SubName
 * keeps the text as read.
 */
namespace cfg.Trade {

using cfg;
using System;


public sealed class TradeSubTypeConfig :  Bright.Config.BeanBase 
{
    public TradeSubTypeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Three ints come before the two strings; the reads must follow the serialized order
        // exactly.
        Id = _buf.ReadInt();
        MainType = _buf.ReadInt();
        SubId = _buf.ReadInt();
        SubName = _buf.ReadString();
        Icon = _buf.ReadString();
    }

    public static TradeSubTypeConfig DeserializeTradeSubTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeSubTypeConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 主分类
    /// </summary>
    public int MainType { get; private set; }
    /// <summary>
    /// 子分类
    /// </summary>
    public int SubId { get; private set; }
    /// <summary>
    /// 子分类名称
    /// </summary>
    public string SubName { get; private set; }
    /// <summary>
    /// icon
    /// </summary>
    public string Icon { get; private set; }
   
    public const int __ID__ = -283036798;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Id 4, MainType 1, SubId 2, SubName x and Icon y print as "{
    /// Id:4,MainType:1,SubId:2,SubName:x,Icon:y,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "MainType:" + MainType + ","
        + "SubId:" + SubId + ","
        + "SubName:" + SubName + ","
        + "Icon:" + Icon + ","
        + "}";
    }
}

}
