/*
 * Holds one warp row, read from a ByteBuf as eight ints: an Id, a Type, then two
 * map-and-coordinate triples, the from side first and the to side second. TbWarpConfig loads these
 * rows and keys them by Id. Resolve and TranslateText are empty because every field is a plain
 * int.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map 
{
public sealed class WarpConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -2135725060;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The reads run Id, Type, FromMapId, FromX, FromY, ToMapId, ToX, ToY. Since all are ints,
    /// swapping two reads would not fail but would silently mix up the values, for example putting
    /// a map id into an X coordinate.
    /// </summary>
    public WarpConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadInt();
        FromMapId = _buf.ReadInt();
        FromX = _buf.ReadInt();
        FromY = _buf.ReadInt();
        ToMapId = _buf.ReadInt();
        ToX = _buf.ReadInt();
        ToY = _buf.ReadInt();
    }

    public static WarpConfig DeserializeWarpConfig(ByteBuf _buf)
    {
        return new cfg.Map.WarpConfig(_buf);
    }

    /// <summary>
    /// 传送点ID,15001开始
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 传送类型 (1：区域传送 2：NPC传送 3：活动传送)
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 传送起点场景ID
    /// </summary>
    public int FromMapId { get; private set; }
    /// <summary>
    /// 传送起点X坐标
    /// </summary>
    public int FromX { get; private set; }
    /// <summary>
    /// 传送起点Y坐标
    /// </summary>
    public int FromY { get; private set; }
    /// <summary>
    /// 传送终点场景ID
    /// </summary>
    public int ToMapId { get; private set; }
    /// <summary>
    /// 传送终点X坐标
    /// </summary>
    public int ToX { get; private set; }
    /// <summary>
    /// 传送终点Y坐标
    /// </summary>
    public int ToY { get; private set; }
   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "FromMapId:" + FromMapId + ","
        + "FromX:" + FromX + ","
        + "FromY:" + FromY + ","
        + "ToMapId:" + ToMapId + ","
        + "ToX:" + ToX + ","
        + "ToY:" + ToY + ","
        + "}";
    }
}

}
