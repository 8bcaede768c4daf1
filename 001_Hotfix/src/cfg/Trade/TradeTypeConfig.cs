/*
 * Holds one main-category row, an int Id and a string Name, read from a ByteBuf in that order.
 * Resolve and TranslateText do nothing, and ToString prints both fields.
 */
namespace cfg.Trade {

using cfg;
using System;


/// <summary>
/// 主分类表，用于表示商品或列表的排序或归类
/// </summary>
public sealed class TradeTypeConfig :  Bright.Config.BeanBase 
{
    public TradeTypeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id must be read before Name to match the layout.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static TradeTypeConfig DeserializeTradeTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeTypeConfig(_buf);
    }

    /// <summary>
    /// 主分类ID，用于商品或列表的归类
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 主分类名称
    /// </summary>
    public string Name { get; private set; }
   
    public const int __ID__ = -1870783786;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Id 1 with Name z gives "{ Id:1,Name:z,}", trailing comma included.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
