/*
 * Holds the single LuckRocketsBaseConfig record read from a ByteBuf and exposes its fields,
 * including the OnceCost list, as read-through properties. Resolve and TranslateText delegate to
 * it.
 */
namespace cfg.Active
{
public class TbLuckRocketsBaseConfig
{
    private readonly LuckRocketsBaseConfig _data;

    public TbLuckRocketsBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Exactly one record must be present. A reported size of 0 or 2 throws
        // SerializationException.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = LuckRocketsBaseConfig.DeserializeLuckRocketsBaseConfig(_buf);
    }

    public int Version => _data.Version;
    public int RunDay => _data.RunDay;
    /// <summary>
    /// OnceCost returns the record's own list object, so changes to it are seen by every later
    /// reader.
    /// </summary>
    public System.Collections.Generic.List<int> OnceCost => _data.OnceCost;
    public int OnePrice => _data.OnePrice;
    public int ItemId => _data.ItemId;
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
