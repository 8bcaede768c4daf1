/*
 * Holds one row of three ints, Id, Image and Cost, read from a ByteBuf in that order. Id is the
 * key the street image table indexes by.
 */
namespace cfg.Trade {

using cfg;
using System;


/// <summary>
/// 商业街功能界面配置
/// </summary>
public sealed class TradeStreetImageConfig :  Bright.Config.BeanBase 
{
    public TradeStreetImageConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Each ReadInt takes the next value, so the order here must match the stored layout.
        Id = _buf.ReadInt();
        Image = _buf.ReadInt();
        Cost = _buf.ReadInt();
    }

    public static TradeStreetImageConfig DeserializeTradeStreetImageConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeStreetImageConfig(_buf);
    }

    /// <summary>
    /// 自增ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 商业街界面资源
    /// </summary>
    public int Image { get; private set; }
    /// <summary>
    /// 摆摊金补充
    /// </summary>
    public int Cost { get; private set; }
   
    public const int __ID__ = -404128896;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// With Id 1, Image 5 and Cost 30 the output is "{ Id:1,Image:5,Cost:30,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Image:" + Image + ","
        + "Cost:" + Cost + ","
        + "}";
    }
}

}
