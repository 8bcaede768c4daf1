/*
 * One row of the character-name prefix (surname) table, read from a ByteBuf as an int ID followed
 * by a string Name. TbNamePreConfig keys these rows by ID.
 */
namespace cfg.Player
{

/// <summary>
/// 角色名前缀表
/// </summary>
public sealed class NamePreConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1512519379;
    public override int GetTypeId() => __ID__;

    public NamePreConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The int is read before the string because the buffer holds them in that order, so
        // reversing the reads would corrupt both values.
        ID = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static NamePreConfig DeserializeNamePreConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Player.NamePreConfig(_buf);
    }

    /// <summary>
    /// 姓编号
    /// </summary>
    public int ID { get; private set; }
    /// <summary>
    /// 姓内容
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
