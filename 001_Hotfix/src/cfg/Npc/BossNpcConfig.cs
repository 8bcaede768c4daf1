/*
 * Turns one config row into an object by reading eight ints and then one string from a ByteBuf, in
 * a fixed order. The static factory only wraps the constructor. Resolve and TranslateText are
 * empty, so nothing happens to the row after it is read.
 */
namespace cfg.Npc
{public sealed class BossNpcConfig :  Bright.Config.BeanBase 
{
    public BossNpcConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Each read consumes the next value in the buffer, so these reads must follow the binary
        // layout exactly. Moving, adding or dropping one shifts every later field and every row
        // that follows.
        TOBOSSARGID = _buf.ReadInt();
        TOBOSSARGIMAGENO = _buf.ReadInt();
        TOBOSSARGNEEDITEM = _buf.ReadInt();
        TOBOSSARGMSG1 = _buf.ReadInt();
        TOBOSSARGMSG2 = _buf.ReadInt();
        TOBOSSARGMSG3 = _buf.ReadInt();
        TOBOSSARGPILOTITEM = _buf.ReadInt();
        TOBOSSARGRANDOMLIST = _buf.ReadInt();
        // The single string comes last, after all eight ints.
        TOBOSSARGNAME = _buf.ReadString();
    }

    public static BossNpcConfig DeserializeBossNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Npc.BossNpcConfig(_buf);
    }

    public int TOBOSSARGID { get; private set; }
    public int TOBOSSARGIMAGENO { get; private set; }
    public int TOBOSSARGNEEDITEM { get; private set; }
    public int TOBOSSARGMSG1 { get; private set; }
    public int TOBOSSARGMSG2 { get; private set; }
    public int TOBOSSARGMSG3 { get; private set; }
    public int TOBOSSARGPILOTITEM { get; private set; }
    public int TOBOSSARGRANDOMLIST { get; private set; }
    public string TOBOSSARGNAME { get; private set; }

    public const int __ID__ = -1713744887;
    /// <summary>
    /// Returns the fixed __ID__ constant, so code that holds only a BeanBase can tell that it is
    /// this type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because no field of this row refers to another table, so there is nothing to link once
    /// all tables are loaded.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints each property as Name:value with a comma after every one, e.g. {
        // TOBOSSARGID:3,…,TOBOSSARGNAME:abc,}. A null string prints as empty text.
        return "{ "
        + "TOBOSSARGID:" + TOBOSSARGID + ","
        + "TOBOSSARGIMAGENO:" + TOBOSSARGIMAGENO + ","
        + "TOBOSSARGNEEDITEM:" + TOBOSSARGNEEDITEM + ","
        + "TOBOSSARGMSG1:" + TOBOSSARGMSG1 + ","
        + "TOBOSSARGMSG2:" + TOBOSSARGMSG2 + ","
        + "TOBOSSARGMSG3:" + TOBOSSARGMSG3 + ","
        + "TOBOSSARGPILOTITEM:" + TOBOSSARGPILOTITEM + ","
        + "TOBOSSARGRANDOMLIST:" + TOBOSSARGRANDOMLIST + ","
        + "TOBOSSARGNAME:" + TOBOSSARGNAME + ","
        + "}";
    }
}

}
