/*
 * Wraps the single LayerBoxBaseConfig record read from a ByteBuf and exposes its fields as
 * read-through properties. Resolve and TranslateText are passed straight to that one record.
 */
namespace cfg.Active
{
public class TbLayerBoxBaseConfig
{
    private readonly LayerBoxBaseConfig _data;

    public TbLayerBoxBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // The buffer must announce exactly one record. A size of 0 or 2 throws
        // SerializationException before any record data is read.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = LayerBoxBaseConfig.DeserializeLayerBoxBaseConfig(_buf);
    }

    public System.Collections.Generic.List<Award_s> SingleCost => _data.SingleCost;
    public System.Collections.Generic.List<Award_s> TenCost => _data.TenCost;
    public int LastDay => _data.LastDay;
    public string Message => _data.Message;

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
