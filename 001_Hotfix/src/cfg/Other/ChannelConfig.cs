/*
 * Reads an integer Id and then a string PackageName from a ByteBuf into a record whose properties
 * are settable only inside the class; Resolve and TranslateText are empty because there are no
 * nested beans.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:other_qdbmdy.xlsx
/// Source Page:渠道包名id
/// 
/// </summary>
public sealed class ChannelConfig : Bright.Config.BeanBase 
{
    public ChannelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        PackageName = _buf.ReadString();
    }

    public static ChannelConfig DeserializeChannelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.ChannelConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 名字
    /// </summary>
    public string PackageName { get; private set; }
   
    public const int __ID__ = 1350366087;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Produces text like "{ Id:3,PackageName:abc,}", which keeps a trailing comma after the
        // last field.
        return "{ "
        + "Id:" + Id + ","
        + "PackageName:" + PackageName + ","
        + "}";
    }
}
}
