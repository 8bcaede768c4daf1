/*
 * Reads four int ids from a binary buffer into one immutable record. It has no collections and no
 * links to other tables, so Resolve and TranslateText are empty.
 */
namespace cfg.Battle
{
public sealed class BattleProcBaseConfig : Bright.Config.BeanBase 
{
    public BattleProcBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // These four reads follow the stored order. Swapping two of them would silently swap the
        // ids, because all four are ints and no type check can catch the mistake.
        PvpAreanId = _buf.ReadInt();
        PorterId = _buf.ReadInt();
        HotelId = _buf.ReadInt();
        GoblinId = _buf.ReadInt();
    }

    public static BattleProcBaseConfig DeserializeBattleProcBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BattleProcBaseConfig(_buf);
    }

    /// <summary>
    /// 修罗魔域区域id
    /// </summary>
    public int PvpAreanId { get; private set; }
    /// <summary>
    /// 挑战脚夫关卡ID
    /// </summary>
    public int PorterId { get; private set; }
    /// <summary>
    /// 怪物驿站自动战斗的默认地图ID
    /// </summary>
    public int HotelId { get; private set; }
    /// <summary>
    /// 重铸哥布林战斗ID
    /// </summary>
    public int GoblinId { get; private set; }
    
    public const int __ID__ = -166352969;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "PvpAreanId:" + PvpAreanId + ","
        + "PorterId:" + PorterId + ","
        + "HotelId:" + HotelId + ","
        + "GoblinId:" + GoblinId + ","
        + "}";
    }
}

}
