/*
 * One row of the children's blessing-point table, read from a ByteBuf as two ints, Level then
 * PrayPoint. TbPrayPointConfig keys these rows by Level.
 */
namespace cfg.Player
{

/// <summary>
/// 子女祈福点表
/// </summary>
public sealed class PrayPointConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1486938571;
    public override int GetTypeId() => __ID__;

    public PrayPointConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads must stay in the order the data was written, because swapping them would
        // silently swap Level and PrayPoint.
        Level = _buf.ReadInt();
        PrayPoint = _buf.ReadInt();
    }

    public static PrayPointConfig DeserializePrayPointConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Player.PrayPointConfig(_buf);
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 祈福点
    /// </summary>
    public int PrayPoint { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Gives text such as "{ Level:3,PrayPoint:20,}", where a comma follows the last field as
        // well.
        return "{ "
        + "Level:" + Level + ","
        + "PrayPoint:" + PrayPoint + ","
        + "}";
    }
}

}
