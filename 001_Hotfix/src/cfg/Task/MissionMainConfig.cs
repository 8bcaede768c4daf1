/*
 * Reads a Type integer and then a Name string from a ByteBuf into an immutable bean; Resolve and
 * TranslateText are empty. TbMissionMainConfig keys these records by Type, so Type must be unique
 * within a table.
 */
namespace cfg.Task
{

public sealed class MissionMainConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1997582558;
    public override int GetTypeId() => __ID__;

    public MissionMainConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static MissionMainConfig DeserializeMissionMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Task.MissionMainConfig(_buf);
    }

    public int Type { get; private set; }
    public string Name { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
