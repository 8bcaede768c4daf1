/*
 * Holds one immutable row of a dungeon encounter table decoded from a Bright ByteBuf. The
 * constructor reads every field in a fixed order, and DeserializeDungeonEncountConfig just wraps
 * it so TbDungeonEncountConfig can build rows one after another from one shared buffer. The layout
 * is EncountConfig's with a leading AutoId, which the table uses as its key. Setters are private,
 * so values come only from the buffer.
 */
namespace cfg.Map
{

public sealed class DungeonEncountConfig :  Bright.Config.BeanBase 
{
    public DungeonEncountConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The buffer carries no field tags, so the fields must be read in exactly this order.
        // Moving or dropping a read shifts every later value.
        AutoId = _buf.ReadInt();
        Index = _buf.ReadInt();
        Seqno = _buf.ReadInt();
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        X1 = _buf.ReadInt();
        Y1 = _buf.ReadInt();
        X2 = _buf.ReadInt();
        Y2 = _buf.ReadInt();
        // Per their comments the two chance bounds are whole percentages, so 10 and 30 mean a 10%
        // to 30% range. The constructor does not compare them.
        EncountprobMin = _buf.ReadInt();
        EncountprobMax = _buf.ReadInt();
        Enemymaxnum = _buf.ReadInt();
        Zorder = _buf.ReadInt();
        Nextencountid = _buf.ReadInt();
        Nextencountprob = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Groupid = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); Groupid.Add(_e0);}}
        { int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Createprob = new System.Collections.Generic.List<int>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { int _e1;  _e1 = _buf.ReadInt(); Createprob.Add(_e1);}}
        // Groupid and Createprob, read just above, each begin with their own count, capped at
        // _buf.Size. A count of 3 reads three ints, and a count of 0 leaves an empty list. Each
        // list uses its own count, and nothing here checks that the two lengths match.
        Enemylevel = _buf.ReadInt();
        Randrange = _buf.ReadInt();
    }

    public static DungeonEncountConfig DeserializeDungeonEncountConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Map.DungeonEncountConfig(_buf);
    }

    public int AutoId { get; private set; }
    public int Index { get; private set; }
    public int Seqno { get; private set; }
    public int Mapid { get; private set; }
    public int Floor { get; private set; }
    public int X1 { get; private set; }
    public int Y1 { get; private set; }
    public int X2 { get; private set; }
    public int Y2 { get; private set; }
    /// <summary>
    /// 最小遇敌几率n%
    /// </summary>
    public int EncountprobMin { get; private set; }
    /// <summary>
    /// 最大遇敌几率n%
    /// </summary>
    public int EncountprobMax { get; private set; }
    /// <summary>
    /// 敌人最大数量
    /// </summary>
    public int Enemymaxnum { get; private set; }
    public int Zorder { get; private set; }
    public int Nextencountid { get; private set; }
    public int Nextencountprob { get; private set; }
    public System.Collections.Generic.List<int> Groupid { get; private set; }
    public System.Collections.Generic.List<int> Createprob { get; private set; }
    public int Enemylevel { get; private set; }
    public int Randrange { get; private set; }
    /// <summary>
    /// Returned by GetTypeId for every instance. It is fixed in code, not read from the buffer.
    /// </summary>
    public const int __ID__ = 1762553312;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The body is empty, so the Resolve pass in TbDungeonEncountConfig leaves each row as decoded.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Builds "{ Name:value,...,}" with a comma after every field, the last one included. Both
    /// lists are formatted through StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "AutoId:" + AutoId + ","
        + "Index:" + Index + ","
        + "Seqno:" + Seqno + ","
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "X1:" + X1 + ","
        + "Y1:" + Y1 + ","
        + "X2:" + X2 + ","
        + "Y2:" + Y2 + ","
        + "EncountprobMin:" + EncountprobMin + ","
        + "EncountprobMax:" + EncountprobMax + ","
        + "Enemymaxnum:" + Enemymaxnum + ","
        + "Zorder:" + Zorder + ","
        + "Nextencountid:" + Nextencountid + ","
        + "Nextencountprob:" + Nextencountprob + ","
        + "Groupid:" + Bright.Common.StringUtil.CollectionToString(Groupid) + ","
        + "Createprob:" + Bright.Common.StringUtil.CollectionToString(Createprob) + ","
        + "Enemylevel:" + Enemylevel + ","
        + "Randrange:" + Randrange + ","
        + "}";
    }
}

}
