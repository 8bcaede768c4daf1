/*
 * Holds one GM command row: an id, name and command strings, an integer type, a memo, five string
 * arguments, a level and two flags, all read from a ByteBuf in the order the data was written. The
 * table class builds rows through DeserializeGmCommandConfig and keys them by Id. Resolve and
 * TranslateText are post-load passes that only call partial hooks.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Gm
{
public sealed partial class GmCommandConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1702754785;
    public override int GetTypeId() => __ID__;

    public GmCommandConfig(ByteBuf _buf) 
    {
        // Read order is the wire format: the five Arg strings sit between Memo and Level, and
        // swapping any two reads corrupts every field after them.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        Command = _buf.ReadString();
        Type = _buf.ReadInt();
        Memo = _buf.ReadString();
        Arg1 = _buf.ReadString();
        Arg2 = _buf.ReadString();
        Arg3 = _buf.ReadString();
        Arg4 = _buf.ReadString();
        Arg5 = _buf.ReadString();
        Level = _buf.ReadInt();
        // The two boolean flags are read last, after the integer Level.
        Isshow = _buf.ReadBool();
        IsSensitiveOrder = _buf.ReadBool();
    }

    public static GmCommandConfig DeserializeGmCommandConfig(ByteBuf _buf)
    {
        return new cfg.Gm.GmCommandConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public string Command { get; private set; }
    public int Type { get; private set; }
    public string Memo { get; private set; }
    /// <summary>
    /// All five arguments are stored as raw strings; the bean does not parse or validate them.
    /// </summary>
    public string Arg1 { get; private set; }
    public string Arg2 { get; private set; }
    public string Arg3 { get; private set; }
    public string Arg4 { get; private set; }
    public string Arg5 { get; private set; }
    public int Level { get; private set; }
    public bool Isshow { get; private set; }
    public bool IsSensitiveOrder { get; private set; }
   

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        OnResolveRef(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        OnTranslateText(translator);
    }

    partial void OnResolveRef(System.Collections.Generic.Dictionary<string, object> _tables);
    partial void OnTranslateText(System.Func<string, string, string> translator);

    /// <summary>
    /// Output lists all thirteen fields with a trailing comma after each. Since bools print as True
    /// or False, it ends in something like "IsSensitiveOrder:False,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Command:" + Command + ","
        + "Type:" + Type + ","
        + "Memo:" + Memo + ","
        + "Arg1:" + Arg1 + ","
        + "Arg2:" + Arg2 + ","
        + "Arg3:" + Arg3 + ","
        + "Arg4:" + Arg4 + ","
        + "Arg5:" + Arg5 + ","
        + "Level:" + Level + ","
        + "Isshow:" + Isshow + ","
        + "IsSensitiveOrder:" + IsSensitiveOrder + ","
        + "}";
    }
}

}
