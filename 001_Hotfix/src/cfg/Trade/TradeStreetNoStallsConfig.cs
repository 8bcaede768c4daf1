/*
 * Holds one map position row read from a ByteBuf as four ints: Mapid, Floor, X and Y. Because
 * there is no Id field, the table type keeps these rows in a list only.
 */
namespace cfg.Trade {

using cfg;
using System;


/// <summary>
/// 摆摊禁止配置
/// </summary>
public sealed class TradeStreetNoStallsConfig :  Bright.Config.BeanBase 
{
    public TradeStreetNoStallsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The four reads must stay in this order to match the byte layout.
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
    }

    public static TradeStreetNoStallsConfig DeserializeTradeStreetNoStallsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeStreetNoStallsConfig(_buf);
    }

    /// <summary>
    /// 地图编号
    /// </summary>
    public int Mapid { get; private set; }
    /// <summary>
    /// 层数
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// 坐标X
    /// </summary>
    public int X { get; private set; }
    /// <summary>
    /// 坐标Y
    /// </summary>
    public int Y { get; private set; }
   
    public const int __ID__ = -920180621;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Mapid 2, Floor 1, X 10 and Y 20 give "{ Mapid:2,Floor:1,X:10,Y:20,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "}";
    }
}

}
