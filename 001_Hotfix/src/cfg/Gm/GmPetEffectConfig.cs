/*
 * Holds one row made of an integer Type and a Name, read in that order from a ByteBuf.
 * TbGmPetEffectConfig indexes rows by Type, so Type values must be unique.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Gm
{
public sealed partial class GmPetEffectConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1482899932;
    public override int GetTypeId() => __ID__;

    public GmPetEffectConfig(ByteBuf _buf) 
    {
        // Reading Name before Type would misalign both fields against the stored layout.
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static GmPetEffectConfig DeserializeGmPetEffectConfig(ByteBuf _buf)
    {
        return new cfg.Gm.GmPetEffectConfig(_buf);
    }

    public int Type { get; private set; }
    public string Name { get; private set; }
   

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        OnResolveRef(_tables);
    }

    /// <summary>
    /// Forwards the translator to the OnTranslateText hook. With no body declared for that partial
    /// method, the call is removed and no text changes.
    /// </summary>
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
