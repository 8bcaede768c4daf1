/*
 * Holds one pet row read from a ByteBuf, with the same five fields in the same order as the item
 * white-list row: Id, Name, SortId, Currency and Price. Resolve and TranslateText do nothing, and
 * ToString prints each field.
 */
namespace cfg.Trade {

using cfg;
using System;


/// <summary>
/// 宠物白名单配置
/// </summary>
public sealed class TradePetWhiteListConfig :  Bright.Config.BeanBase 
{
    public TradePetWhiteListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The read order fixes the byte layout; moving one read would misread every field after
        // it.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        SortId = _buf.ReadInt();
        Currency = _buf.ReadInt();
        Price = _buf.ReadInt();
    }

    public static TradePetWhiteListConfig DeserializeTradePetWhiteListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradePetWhiteListConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 宠物名称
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
   
    public const int __ID__ = -1840622300;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Id 7, Name b, SortId 3, Currency 2 and Price 100 give "{
    /// Id:7,Name:b,SortId:3,Currency:2,Price:100,}", with a comma before the closing brace.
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
