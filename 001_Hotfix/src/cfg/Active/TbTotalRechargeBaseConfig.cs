/*
 * Wraps the single TotalRechargeBaseConfig record read from a ByteBuf and exposes only its
 * Version. Resolve and TranslateText are forwarded to it.
 */
namespace cfg.Active
{
public class TbTotalRechargeBaseConfig
{
    private readonly TotalRechargeBaseConfig _data;

    public TbTotalRechargeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Any size other than 1 throws SerializationException.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = TotalRechargeBaseConfig.DeserializeTotalRechargeBaseConfig(_buf);
    }

    public int Version => _data.Version;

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
