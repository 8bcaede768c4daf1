/*
 * Holds one row of an integer Type and a Name, read in that order from a ByteBuf. TbGmMainConfig
 * keys its rows by Type, so two rows sharing a Type make loading fail.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Gm
{
public sealed partial class GmMainConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -244590615;
    public override int GetTypeId() => __ID__;

    public GmMainConfig(ByteBuf _buf) 
    {
        // Type must be read before Name to match the buffer layout.
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static GmMainConfig DeserializeGmMainConfig(ByteBuf _buf)
    {
        return new cfg.Gm.GmMainConfig(_buf);
    }

    public int Type { get; private set; }
    public string Name { get; private set; }
   

    /// <summary>
    /// Only calls the OnResolveRef hook. That call compiles away when the partial method has no
    /// body, so by default Resolve has no effect.
    /// </summary>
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

    public override string ToString()
    {
        return "{ "
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
