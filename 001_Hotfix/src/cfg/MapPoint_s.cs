/*
 * Config bean for one map coordinate: the constructor reads three ints from a ByteBuf in the order
 * Id, X, Y, so that order must match the serialized data.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg
{
/// <summary>
///地图坐标
/// </summary>
public sealed class MapPoint_s :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Fixed type id returned by GetTypeId.
    /// </summary>
    public const int __ID__ = -1603550094;
    public MapPoint_s(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
    }

    public static MapPoint_s DeserializeMapPoint_s(ByteBuf _buf)
    {
        return new cfg.MapPoint_s(_buf);
    }

    /// <summary>
    /// 地图id
    /// </summary>
    public int Id { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
   
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Left empty because the bean has no references to resolve and no text to translate.
    /// </summary>
    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "}";
    }
}

}
