/*
 * Reads one background-music row from a Bright ByteBuf and exposes it as read-only properties. The
 * constructor does all the work, reading an int, a string and a bool in that fixed order, and the
 * static Deserialize method only wraps it.
 */
namespace cfg.Actor
{
/// <summary>
/// 背景声音Bgm
/// </summary>
public sealed class BgmConfig :  Bright.Config.BeanBase 
{
    public BgmConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The read order must match the order the fields were written in the buffer; swapping two
        // reads would shift every later value.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        LoopFlag = _buf.ReadBool();
    }

    public static BgmConfig DeserializeBgmConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Actor.BgmConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 资源名
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 是否循环播放
    /// </summary>
    public bool LoopFlag { get; private set; }
   
    public const int __ID__ = -908862159;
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
        + "Name:" + Name + ","
        + "LoopFlag:" + LoopFlag + ","
        + "}";
    }
}
}
