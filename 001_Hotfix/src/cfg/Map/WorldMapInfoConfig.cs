/*
 * Holds one map marker row, read from a ByteBuf in this order: Id, MapId and Type as ints, a Name,
 * X and Y, a ToMapId and an NPCName. TbWorldMapInfoConfig keys these rows by Id. Resolve and
 * TranslateText are empty, so Name and NPCName are not passed through the translator here.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map 
{
public sealed class WorldMapInfoConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -615725140;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Strings and ints alternate in the layout, with Name fourth and NPCName last. Each read must
    /// keep its place, or a string read would consume int data and misalign the rest of the row.
    /// </summary>
    public WorldMapInfoConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        MapId = _buf.ReadInt();
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        ToMapId = _buf.ReadInt();
        NPCName = _buf.ReadString();
    }

    public static WorldMapInfoConfig DeserializeWorldMapInfoConfig(ByteBuf _buf)
    {
        return new cfg.Map.WorldMapInfoConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 场景ID
    /// </summary>
    public int MapId { get; private set; }
    /// <summary>
    /// 地图标记类型
    /// </summary>
    public int Type { get; private set; }
    public string Name { get; private set; }
    /// <summary>
    /// 地图标记坐标X
    /// </summary>
    public int X { get; private set; }
    /// <summary>
    /// 地图标记坐标Y
    /// </summary>
    public int Y { get; private set; }
    /// <summary>
    /// 点击跳转对应场景
    /// </summary>
    public int ToMapId { get; private set; }
    public string NPCName { get; private set; }
   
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
        + "MapId:" + MapId + ","
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "ToMapId:" + ToMapId + ","
        + "NPCName:" + NPCName + ","
        + "}";
    }
}

}
