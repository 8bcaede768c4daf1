/*
 * One row of the character level-up experience table: a Level int followed by an Exp value read as
 * a 64-bit long. TbExpConfig keys these rows by Level.
 */
namespace cfg.Player
{

/// <summary>
/// 人物的升级经验表
/// </summary>
public sealed class ExpConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 949689586;
    public override int GetTypeId() => __ID__;

    public ExpConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Level = _buf.ReadInt();
        // Exp is read with ReadLong, not ReadInt, so it takes a wider field than Level, and the
        // read order has to match the data.
        Exp = _buf.ReadLong();
    }

    public static ExpConfig DeserializeExpConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Player.ExpConfig(_buf);
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 升级至等级的所需经验
    /// </summary>
    public long Exp { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Gives text such as "{ Level:2,Exp:100,}", where a comma follows the last field as well.
        return "{ "
        + "Level:" + Level + ","
        + "Exp:" + Exp + ","
        + "}";
    }
}

}
