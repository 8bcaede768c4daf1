/*
 * Decodes one title row from a ByteBuf: scalar fields, two lists and a string-to-double map, read
 * strictly in the order the constructor gives them. The Id is the key used by the title table's
 * dictionary. Resolve and TranslateText have empty bodies, so the text fields stay as read.
 * ToString prints every field and uses CollectionToString for the collections.
 */
namespace cfg.Title {

using cfg;
using System;


public sealed class TitleMapConfig :  Bright.Config.BeanBase 
{
    public TitleMapConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        IsPicOrTxet = _buf.ReadBool();
        IconName = _buf.ReadString();
        TextName = _buf.ReadString();
        // After Color come the OutlineColor and Obtain lists. For each, Math.Min caps the size at
        // _buf.Size and then that many elements are read. For example, a size of 10 with a Size of
        // 6 reads 6 bytes into OutlineColor.
        Color = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);OutlineColor = new System.Collections.Generic.List<byte>(n);for(var i = 0 ; i < n ; i++) { byte _e;_e = _buf.ReadByte(); OutlineColor.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Obtain = new System.Collections.Generic.List<string>(n);for(var i = 0 ; i < n ; i++) { string _e;_e = _buf.ReadString(); Obtain.Add(_e);}}
        Describe = _buf.ReadString();
        // Next comes Attr: n string keys, each followed by a double, with the capacity set to
        // n*3/2 (n = 5 gives 7). A repeated key makes Dictionary.Add throw.
        Name = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Attr = new System.Collections.Generic.Dictionary<string, double>(n*3/2);for(var i = 0; i < n; i++) { string _k; _k = _buf.ReadString(); double _v; _v = _buf.ReadDouble(); Attr.Add(_k, _v); }}
        IsDisplay = _buf.ReadBool();
        // IsDisplayJoy is read with ReadInt, while IsDisplay uses ReadBool; swapping the read
        // kinds would misalign the rest of the row.
        IsDisplayJoy = _buf.ReadInt();
    }

    public static TitleMapConfig DeserializeTitleMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Title.TitleMapConfig(_buf);
    }

    public int Id { get; private set; }
    public bool IsPicOrTxet { get; private set; }
    public string IconName { get; private set; }
    public string TextName { get; private set; }
    public string Color { get; private set; }
    public System.Collections.Generic.List<byte> OutlineColor { get; private set; }
    public System.Collections.Generic.List<string> Obtain { get; private set; }
    public string Describe { get; private set; }
    public string Name { get; private set; }
    public System.Collections.Generic.Dictionary<string, double> Attr { get; private set; }
    public bool IsDisplay { get; private set; }
    /// <summary>
    /// 称艺系统1开，0不开
    /// </summary>
    public int IsDisplayJoy { get; private set; }
   
    public const int __ID__ = -898123044;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "IsPicOrTxet:" + IsPicOrTxet + ","
        + "IconName:" + IconName + ","
        + "TextName:" + TextName + ","
        + "Color:" + Color + ","
        + "OutlineColor:" + Bright.Common.StringUtil.CollectionToString(OutlineColor) + ","
        + "Obtain:" + Bright.Common.StringUtil.CollectionToString(Obtain) + ","
        + "Describe:" + Describe + ","
        + "Name:" + Name + ","
        + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
        + "IsDisplay:" + IsDisplay + ","
        + "IsDisplayJoy:" + IsDisplayJoy + ","
        + "}";
    }
}

}
