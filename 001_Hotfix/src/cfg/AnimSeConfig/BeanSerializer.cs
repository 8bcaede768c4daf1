/*
 * Reads one animation sound-effect row, an int then a string, from a ByteBuf into the read-only
 * properties of the class named xlsx. Resolve and TranslateText have nothing to do for these two
 * plain fields.
 */
namespace cfg.AnimSeConfig
{
/// <summary>
/// 动画音效
/// </summary>
public sealed class xlsx :  Bright.Config.BeanBase 
{
    public xlsx(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        FileName = _buf.ReadString();
    }

    public static xlsx Deserializexlsx(Bright.Serialization.ByteBuf _buf)
    {
        return new AnimSeConfig.xlsx(_buf);
    }

    public int Id { get; private set; }
    public string FileName { get; private set; }
   
    public const int __ID__ = 764527394;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Produces a form like { Id:3,FileName:x,} with a trailing comma after the last field.
        return "{ "
        + "Id:" + Id + ","
        + "FileName:" + FileName + ","
        + "}";
    }
}
}
