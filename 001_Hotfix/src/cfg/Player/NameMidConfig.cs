/*
 * One row of the character-name middle-part table, read from a ByteBuf as an int ID followed by a
 * string Name. TbNameMidConfig keys these rows by ID.
 */
namespace cfg.Player
{

/// <summary>
/// 角色名中辍表
/// </summary>
public sealed class NameMidConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 221949202;
    public override int GetTypeId() => __ID__;

    public NameMidConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The int is read before the string because the buffer holds them in that order, so
        // reversing the reads would corrupt both values.
        ID = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static NameMidConfig DeserializeNameMidConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Player.NameMidConfig(_buf);
    }

    /// <summary>
    /// 中缀编号
    /// </summary>
    public int ID { get; private set; }
    /// <summary>
    /// 中缀内容
    /// </summary>
    public string Name { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Gives text such as "{ ID:1,Name:x,}", where a comma follows the last field as well.
        return "{ "
        + "ID:" + ID + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
