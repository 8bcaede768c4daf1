/*
 * Reads one config row from a ByteBuf into eleven properties with private setters. Nine of them
 * are ints and two are strings, read in one fixed order. The factory only forwards to the
 * constructor, and Resolve and TranslateText are empty, so nothing further happens to the row
 * after it is read.
 */
namespace cfg.Npc
{public sealed class LuaNpcConfig :  Bright.Config.BeanBase 
{
    public LuaNpcConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads follow the buffer layout exactly, and the ints and strings are interleaved.
        // Swapping the two string reads with neighbouring int reads would decode the wrong bytes
        // for every later field.
        Index = _buf.ReadInt();
        // Mod is a string read between two ints.
        Mod = _buf.ReadString();
        Npcid = _buf.ReadInt();
        Idx = _buf.ReadInt();
        // Name is the second and last string; the remaining five fields are ints.
        Name = _buf.ReadString();
        Image = _buf.ReadInt();
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        Dir = _buf.ReadInt();
    }

    public static LuaNpcConfig DeserializeLuaNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Npc.LuaNpcConfig(_buf);
    }

    public int Index { get; private set; }
    public string Mod { get; private set; }
    public int Npcid { get; private set; }
    public int Idx { get; private set; }
    public string Name { get; private set; }
    public int Image { get; private set; }
    public int Mapid { get; private set; }
    public int Floor { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
    public int Dir { get; private set; }

    public const int __ID__ = -1327386984;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because no field of this row points into another table.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Writes each property as Name:value followed by a comma, e.g. {
        // Index:1,Mod:abc,…,Dir:0,}. A null string appears as empty text.
        return "{ "
        + "Index:" + Index + ","
        + "Mod:" + Mod + ","
        + "Npcid:" + Npcid + ","
        + "Idx:" + Idx + ","
        + "Name:" + Name + ","
        + "Image:" + Image + ","
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "Dir:" + Dir + ","
        + "}";
    }
}

}
