/*
 * Holds one world map row, read from a ByteBuf in this order: a MapId, a Name, and seven ints for
 * size, offset and zoom. TbWorldMapConfig keys these rows by MapId rather than by an Id field.
 * Nothing is resolved or translated, so Resolve and TranslateText are empty, and ToString prints
 * every field.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map 
{
public sealed class WorldMapConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -281501858;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Name is the only string and sits second in the layout. The seven ints after it are read as
    /// Width, Height, OffsetX, OffsetY, InitZoom, MinZoom, NormalZoom, so any change to this order
    /// misassigns every later value.
    /// </summary>
    public WorldMapConfig(ByteBuf _buf) 
    {
        MapId = _buf.ReadInt();
        Name = _buf.ReadString();
        Width = _buf.ReadInt();
        Height = _buf.ReadInt();
        OffsetX = _buf.ReadInt();
        OffsetY = _buf.ReadInt();
        InitZoom = _buf.ReadInt();
        MinZoom = _buf.ReadInt();
        NormalZoom = _buf.ReadInt();
    }

    public static WorldMapConfig DeserializeWorldMapConfig(ByteBuf _buf)
    {
        return new cfg.Map.WorldMapConfig(_buf);
    }

    /// <summary>
    /// 地图ID
    /// </summary>
    public int MapId { get; private set; }
    public string Name { get; private set; }
    /// <summary>
    /// 地图宽
    /// </summary>
    public int Width { get; private set; }
    /// <summary>
    /// 地图高
    /// </summary>
    public int Height { get; private set; }
    /// <summary>
    /// 地图中心点X坐标
    /// </summary>
    public int OffsetX { get; private set; }
    /// <summary>
    /// 地图中心点Y坐标
    /// </summary>
    public int OffsetY { get; private set; }
    /// <summary>
    /// 初始缩放值
    /// </summary>
    public int InitZoom { get; private set; }
    /// <summary>
    /// 最小缩放值
    /// </summary>
    public int MinZoom { get; private set; }
    /// <summary>
    /// 进入正常玩法时的缩放值
    /// </summary>
    public int NormalZoom { get; private set; }
   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "MapId:" + MapId + ","
        + "Name:" + Name + ","
        + "Width:" + Width + ","
        + "Height:" + Height + ","
        + "OffsetX:" + OffsetX + ","
        + "OffsetY:" + OffsetY + ","
        + "InitZoom:" + InitZoom + ","
        + "MinZoom:" + MinZoom + ","
        + "NormalZoom:" + NormalZoom + ","
        + "}";
    }
}

}
