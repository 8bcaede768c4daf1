/*
 * Holds one row of two integers and a name, read from a ByteBuf in the order Grano, Type, Name.
 * TbGmHeaddressConfig stores these rows keyed by Grano.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Gm
{
public sealed partial class GmHeaddressConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1503694421;
    public override int GetTypeId() => __ID__;

    public GmHeaddressConfig(ByteBuf _buf) 
    {
        // Grano is read first because the buffer layout puts it first. It is also the key the
        // table indexes by, so it must be unique across rows.
        Grano = _buf.ReadInt();
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static GmHeaddressConfig DeserializeGmHeaddressConfig(ByteBuf _buf)
    {
        return new cfg.Gm.GmHeaddressConfig(_buf);
    }

    public int Grano { get; private set; }
    public int Type { get; private set; }
    public string Name { get; private set; }
   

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
        // Renders for example "{ Grano:5,Type:2,Name:x,}", with a trailing comma after the last
        // field.
        return "{ "
        + "Grano:" + Grano + ","
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
