/*
 * Describes one sound effect by Id, name and loop flag, read from a ByteBuf in that order. Resolve
 * and TranslateText are empty, so Name is not passed through a translator.
 */
namespace cfg.Actor
{

/// <summary>
/// 音效表
/// </summary>
public sealed class SeConfig :  Bright.Config.BeanBase 
{
    public SeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        // LoopFlag uses ReadBool and is read last, right after the variable-length Name string.
        LoopFlag = _buf.ReadBool();
    }

    public static SeConfig DeserializeSeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Actor.SeConfig(_buf);
    }

    /// <summary>
    /// 音效ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 音效名
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 是否循环播放
    /// </summary>
    public bool LoopFlag { get; private set; }

    public const int __ID__ = 337630285;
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
