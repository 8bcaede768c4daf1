/*
 * Builds one config row from a ByteBuf by reading an int, a string and then six ints, in that
 * order, into properties with private setters. Resolve and TranslateText do nothing, so the row is
 * complete as soon as the constructor returns.
 */
namespace cfg.Npc
{public sealed class HarborConfig :  Bright.Config.BeanBase 
{
    public HarborConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The read order is the binary layout: Id, then Name as the only string, then six ints.
        // Reordering these reads misaligns this row and every row after it.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        Px = _buf.ReadInt();
        Py = _buf.ReadInt();
        Sx = _buf.ReadInt();
        Sy = _buf.ReadInt();
    }

    public static HarborConfig DeserializeHarborConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Npc.HarborConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public int Mapid { get; private set; }
    public int Floor { get; private set; }
    public int Px { get; private set; }
    public int Py { get; private set; }
    public int Sx { get; private set; }
    public int Sy { get; private set; }

    public const int __ID__ = 1880268059;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because this row has no references to other tables to look up.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Writes each Name:value pair followed by a comma, e.g. { Id:1,Name:abc,…,Sy:0,}.
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "Px:" + Px + ","
        + "Py:" + Py + ","
        + "Sx:" + Sx + ","
        + "Sy:" + Sy + ","
        + "}";
    }
}

}
