/*
 * Map info config record holding a map id and floor, both read as ints from a ByteBuf, with a text
 * dump.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg
{
/// <summary>
///地图信息
/// </summary>
public sealed class MapInfo_s :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1670301314;
    /// <summary>
    /// Mapid must be read before Floor to match the binary layout.
    /// </summary>
    public MapInfo_s(ByteBuf _buf) 
    {
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
    }

    public static MapInfo_s DeserializeMapInfo_s(ByteBuf _buf)
    {
        return new cfg.MapInfo_s(_buf);
    }

    public int Mapid { get; private set; }
    public int Floor { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Produces text such as "{ Mapid:3,Floor:2,}", with the trailing comma kept.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "}";
    }
}

}
