/*
 * Decodes one row of raid floor data from a ByteBuf: three ints, two strings, a string-to-int map
 * of warp points, then two bools. The constructor fills every property, and
 * DeserializeRaidFloorConfig only forwards to it.
 */
namespace cfg.Map
{

/// <summary>
/// ==== raid_floor ====
/// 组队副本地图数据
/// </summary>
public sealed class RaidFloorConfig :  Bright.Config.BeanBase 
{
    public RaidFloorConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        RaidId = _buf.ReadInt();
        LayerId = _buf.ReadInt();
        MapName = _buf.ReadString();
        MapSourceName = _buf.ReadString();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);WarpPoint = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString();  int _v0;  _v0 = _buf.ReadInt();  WarpPoint.Add(_k0, _v0); }}
        // WarpPoint, read just above, begins with an entry count capped at _buf.Size, then
        // alternates string key and int value. Its capacity is count*3/2, so 4 entries reserve 6
        // slots. Dictionary.Add throws on a repeated key, so a duplicate warp name aborts decoding
        // this row.
        DropItem = _buf.ReadBool();
        DropPet = _buf.ReadBool();
    }

    public static RaidFloorConfig DeserializeRaidFloorConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Map.RaidFloorConfig(_buf);
    }

    public int Index { get; private set; }
    public int RaidId { get; private set; }
    public int LayerId { get; private set; }
    public string MapName { get; private set; }
    public string MapSourceName { get; private set; }
    public System.Collections.Generic.Dictionary<string, int> WarpPoint { get; private set; }
    public bool DropItem { get; private set; }
    public bool DropPet { get; private set; }
    public const int __ID__ = 2105460658;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// WarpPoint goes through StringUtil.CollectionToString like the list fields in the other row
    /// classes.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "RaidId:" + RaidId + ","
        + "LayerId:" + LayerId + ","
        + "MapName:" + MapName + ","
        + "MapSourceName:" + MapSourceName + ","
        + "WarpPoint:" + Bright.Common.StringUtil.CollectionToString(WarpPoint) + ","
        + "DropItem:" + DropItem + ","
        + "DropPet:" + DropPet + ","
        + "}";
    }
}

}
