/*
 * Reads one wide config row from a ByteBuf: an Index and an Npcid, two strings, twenty-two ints,
 * and a closing string. Every field is read straight into a property with a private setter, in a
 * fixed order. The static factory only wraps the constructor. Resolve and TranslateText are empty,
 * so the row needs no later linking or text replacement. ToString dumps every field for debugging.
 */
namespace cfg.Npc
{public sealed class NpcConfig :  Bright.Config.BeanBase 
{
    public NpcConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Each read advances the buffer, so this sequence is the binary layout. With twenty-seven
        // fields in a row, moving, adding or removing any single read misaligns every later field
        // and every following row in the table.
        Index = _buf.ReadInt();
        Npcid = _buf.ReadInt();
        // NPCFUN and NPCCREATENAME are both strings, read right after the two leading ints.
        NPCFUN = _buf.ReadString();
        NPCCREATENAME = _buf.ReadString();
        // From here to Argument every field is an int, read in the order listed.
        NPCCREATEBELONG = _buf.ReadInt();
        NPCCREATECFGID = _buf.ReadInt();
        NPCCREATEDUNGEONSEQNO = _buf.ReadInt();
        NPCCREATEMAKEATNOBODY = _buf.ReadInt();
        NPCCREATEMAKEATNOSEE = _buf.ReadInt();
        NPCCREATEMAPID = _buf.ReadInt();
        NPCCREATEFLOORID = _buf.ReadInt();
        // These four ints are read in the order left-up X, left-up Y, right-down X, right-down Y.
        // Nothing here checks that the left-up corner really lies above and left of the right-down
        // corner, so the values are kept exactly as stored.
        NPCCREATEBORNLEFTUPX = _buf.ReadInt();
        NPCCREATEBORNLEFTUPY = _buf.ReadInt();
        NPCCREATEBORNRIGHTDOWNX = _buf.ReadInt();
        NPCCREATEBORNRIGHTDOWNY = _buf.ReadInt();
        // A second rectangle is read in the same corner order as the one above it, and is likewise
        // stored without any check.
        NPCCREATEMOVELEFTUPX = _buf.ReadInt();
        NPCCREATEMOVELEFTUPY = _buf.ReadInt();
        NPCCREATEMOVERIGHTDOWNX = _buf.ReadInt();
        NPCCREATEMOVERIGHTDOWNY = _buf.ReadInt();
        NPCCREATELV = _buf.ReadInt();
        NPCCREATELOOPFUNCTIME = _buf.ReadInt();
        NPCCREATEDIR = _buf.ReadInt();
        NPCCREATEBASEIMAGENUMBER = _buf.ReadInt();
        NPCCREATETIME = _buf.ReadInt();
        NPCCREATEBORNNUM = _buf.ReadInt();
        NPCCREATEDATE = _buf.ReadInt();
        // Argument is the last field and the third string. Any data after it in the buffer belongs
        // to the next row.
        Argument = _buf.ReadString();
    }

    /// <summary>
    /// Exists so a table can deserialize a row with one static call. It does no work beyond the
    /// constructor.
    /// </summary>
    public static NpcConfig DeserializeNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Npc.NpcConfig(_buf);
    }

    public int Index { get; private set; }
    public int Npcid { get; private set; }
    public string NPCFUN { get; private set; }
    public string NPCCREATENAME { get; private set; }
    public int NPCCREATEBELONG { get; private set; }
    public int NPCCREATECFGID { get; private set; }
    public int NPCCREATEDUNGEONSEQNO { get; private set; }
    public int NPCCREATEMAKEATNOBODY { get; private set; }
    public int NPCCREATEMAKEATNOSEE { get; private set; }
    public int NPCCREATEMAPID { get; private set; }
    public int NPCCREATEFLOORID { get; private set; }
    public int NPCCREATEBORNLEFTUPX { get; private set; }
    public int NPCCREATEBORNLEFTUPY { get; private set; }
    public int NPCCREATEBORNRIGHTDOWNX { get; private set; }
    public int NPCCREATEBORNRIGHTDOWNY { get; private set; }
    public int NPCCREATEMOVELEFTUPX { get; private set; }
    public int NPCCREATEMOVELEFTUPY { get; private set; }
    public int NPCCREATEMOVERIGHTDOWNX { get; private set; }
    public int NPCCREATEMOVERIGHTDOWNY { get; private set; }
    public int NPCCREATELV { get; private set; }
    public int NPCCREATELOOPFUNCTIME { get; private set; }
    public int NPCCREATEDIR { get; private set; }
    public int NPCCREATEBASEIMAGENUMBER { get; private set; }
    public int NPCCREATETIME { get; private set; }
    public int NPCCREATEBORNNUM { get; private set; }
    public int NPCCREATEDATE { get; private set; }
    public string Argument { get; private set; }

    /// <summary>
    /// The constant is returned by GetTypeId to identify this bean type.
    /// </summary>
    public const int __ID__ = 273847926;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because no field here is resolved against another table.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty, so even the string fields are never passed to the translator.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Writes each of the twenty-seven properties as Name:value with a trailing comma, e.g. {
        // Index:1,Npcid:20,…,Argument:,}. A null Argument prints as empty.
        return "{ "
        + "Index:" + Index + ","
        + "Npcid:" + Npcid + ","
        + "NPCFUN:" + NPCFUN + ","
        + "NPCCREATENAME:" + NPCCREATENAME + ","
        + "NPCCREATEBELONG:" + NPCCREATEBELONG + ","
        + "NPCCREATECFGID:" + NPCCREATECFGID + ","
        + "NPCCREATEDUNGEONSEQNO:" + NPCCREATEDUNGEONSEQNO + ","
        + "NPCCREATEMAKEATNOBODY:" + NPCCREATEMAKEATNOBODY + ","
        + "NPCCREATEMAKEATNOSEE:" + NPCCREATEMAKEATNOSEE + ","
        + "NPCCREATEMAPID:" + NPCCREATEMAPID + ","
        + "NPCCREATEFLOORID:" + NPCCREATEFLOORID + ","
        + "NPCCREATEBORNLEFTUPX:" + NPCCREATEBORNLEFTUPX + ","
        + "NPCCREATEBORNLEFTUPY:" + NPCCREATEBORNLEFTUPY + ","
        + "NPCCREATEBORNRIGHTDOWNX:" + NPCCREATEBORNRIGHTDOWNX + ","
        + "NPCCREATEBORNRIGHTDOWNY:" + NPCCREATEBORNRIGHTDOWNY + ","
        + "NPCCREATEMOVELEFTUPX:" + NPCCREATEMOVELEFTUPX + ","
        + "NPCCREATEMOVELEFTUPY:" + NPCCREATEMOVELEFTUPY + ","
        + "NPCCREATEMOVERIGHTDOWNX:" + NPCCREATEMOVERIGHTDOWNX + ","
        + "NPCCREATEMOVERIGHTDOWNY:" + NPCCREATEMOVERIGHTDOWNY + ","
        + "NPCCREATELV:" + NPCCREATELV + ","
        + "NPCCREATELOOPFUNCTIME:" + NPCCREATELOOPFUNCTIME + ","
        + "NPCCREATEDIR:" + NPCCREATEDIR + ","
        + "NPCCREATEBASEIMAGENUMBER:" + NPCCREATEBASEIMAGENUMBER + ","
        + "NPCCREATETIME:" + NPCCREATETIME + ","
        + "NPCCREATEBORNNUM:" + NPCCREATEBORNNUM + ","
        + "NPCCREATEDATE:" + NPCCREATEDATE + ","
        + "Argument:" + Argument + ","
        + "}";
    }
}

}
