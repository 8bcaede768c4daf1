/*
 * Reads a single integer ID from a ByteBuf into an immutable bean. Resolve and TranslateText do
 * nothing, because the record holds no nested beans or text to process, and ToString prints the
 * ID.
 */
namespace cfg.Task
{

public sealed class MissionCheckConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 2035258439;
    public override int GetTypeId() => __ID__;

    public MissionCheckConfig(Bright.Serialization.ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
    }

    public static MissionCheckConfig DeserializeMissionCheckConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Task.MissionCheckConfig(_buf);
    }

    public int ID { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "}";
    }
}

}
