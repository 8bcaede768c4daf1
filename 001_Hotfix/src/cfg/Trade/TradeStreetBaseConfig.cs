/*
 * Holds one settings row read from a ByteBuf: an int duration, then a double rate, then an
 * int-to-int map. Resolve and TranslateText are empty. ToString prints the map through
 * CollectionToString, so all three values appear in one line.
 */
namespace cfg.Trade {

using cfg;
using System;


/// <summary>
/// 商业街基础配置
/// </summary>
public sealed class TradeStreetBaseConfig :  Bright.Config.BeanBase 
{
    public TradeStreetBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        TIMECOST = _buf.ReadInt();
        // After the double comes STREETMAP. Its size is capped at _buf.Size by Math.Min, then that
        // many int key and int value pairs are read, with the capacity set to n*3/2 (n = 4 gives
        // 6). A repeated key makes Dictionary.Add throw.
        STREETRATE = _buf.ReadDouble();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);STREETMAP = new System.Collections.Generic.Dictionary<int, int>(n*3/2);for(var i = 0; i < n; i++) { int _k; _k = _buf.ReadInt(); int _v; _v = _buf.ReadInt(); STREETMAP.Add(_k, _v); }}
    }

    public static TradeStreetBaseConfig DeserializeTradeStreetBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeStreetBaseConfig(_buf);
    }

    /// <summary>
    /// 个人摆摊时长（1代表1小时)
    /// </summary>
    public int TIMECOST { get; private set; }
    /// <summary>
    /// 公会商业街收益比例(e.g. 0.3代表公会收益30%，个人收益70%)
    /// </summary>
    public double STREETRATE { get; private set; }
    /// <summary>
    /// 商业街地图列表（StreetMap：商业街地图Id)
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> STREETMAP { get; private set; }
   
    public const int __ID__ = -1625926128;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "TIMECOST:" + TIMECOST + ","
        + "STREETRATE:" + STREETRATE + ","
        + "STREETMAP:" + Bright.Common.StringUtil.CollectionToString(STREETMAP) + ","
        + "}";
    }
}

}
