/*
 * Holds one item row read from a ByteBuf: Id, Name, SortId, Currency and Price, in that order.
 * Resolve and TranslateText have empty bodies, so Name keeps the text as read. ToString prints
 * every field.
 */
namespace cfg.Trade {

using cfg;
using System;


/// <summary>
/// 道具白名单配置
/// </summary>
public sealed class TradeItemWhiteListConfig :  Bright.Config.BeanBase 
{
    public TradeItemWhiteListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads consume the buffer in sequence, so this order must stay in step with the
        // serialized layout.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        SortId = _buf.ReadInt();
        Currency = _buf.ReadInt();
        Price = _buf.ReadInt();
    }

    public static TradeItemWhiteListConfig DeserializeTradeItemWhiteListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeItemWhiteListConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 道具名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 排序ID
    /// </summary>
    public int SortId { get; private set; }
    /// <summary>
    /// 币种(1:金币 2.金额 3:帮贡 4:经验 5:CMD)
    /// </summary>
    public int Currency { get; private set; }
    /// <summary>
    /// 价格
    /// </summary>
    public int Price { get; private set; }
   
    public const int __ID__ = 525627516;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// A row with Id 2, Name a, SortId 1, Currency 1 and Price 50 prints as "{
    /// Id:2,Name:a,SortId:1,Currency:1,Price:50,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "SortId:" + SortId + ","
        + "Currency:" + Currency + ","
        + "Price:" + Price + ","
        + "}";
    }
}

}
