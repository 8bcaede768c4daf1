/*
 * Holds the single row of the battle logic base table and forwards its four id getters, Resolve
 * and TranslateText to that row.
 */
namespace cfg.Battle
{
/// <summary>
/// 战斗逻辑基础配置表
/// </summary>
public class TbBattleProcBaseConfig
{
    private readonly cfg.Battle.BattleProcBaseConfig _data;

    public TbBattleProcBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Exactly one row is required; any other count throws before the row is deserialized.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = cfg.Battle.BattleProcBaseConfig.DeserializeBattleProcBaseConfig(_buf);
    }
    public int PvpAreanId => _data.PvpAreanId;
    public int PorterId => _data.PorterId;
    public int HotelId => _data.HotelId;
    public int GoblinId => _data.GoblinId;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
