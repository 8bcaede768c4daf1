/*
 * Holds the one LegacyOfTheLostBaseConfig record deserialized from a ByteBuf and surfaces its
 * fields through properties. Resolve and TranslateText delegate to that record.
 */
namespace cfg.Active
{
public class TbLegacyOfTheLostBaseConfig
{
    private readonly LegacyOfTheLostBaseConfig _data;

    public TbLegacyOfTheLostBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Any record count other than 1 throws SerializationException, so a buffer with 0 or 2
        // rows fails here.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = LegacyOfTheLostBaseConfig.DeserializeLegacyOfTheLostBaseConfig(_buf);
    }

    /// <summary>
    /// Each property reads through to the stored record on every access rather than keeping its own
    /// copy of the value.
    /// </summary>
    public int Version => _data.Version;
    public int RunDay => _data.RunDay;
    public int FreDay => _data.FreDay;
    public System.Collections.Generic.List<Award_s> OneCost => _data.OneCost;
    public System.Collections.Generic.List<Award_s> TenCost => _data.TenCost;
    public System.Collections.Generic.List<Award_s> NineCost => _data.NineCost;
    public int RankMin => _data.RankMin;
    public string DrawTitle => _data.DrawTitle;
    public string DrawMsg => _data.DrawMsg;
    public string DetialMsg => _data.DetialMsg;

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
