/*
 * Wraps a table that must hold exactly one row. The constructor checks the row count, deserializes
 * that single row, and exposes its two values as properties. Resolve and TranslateText forward to
 * it.
 */
namespace cfg.Other
{public class TbRoleBankBaseConfig
{
    private readonly RoleBankBaseConfig _data;
    
    public TbRoleBankBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // A count of 0 or 2 throws before any row data is read, so both an empty table and a
        // multi-row table fail to load.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = RoleBankBaseConfig.DeserializeRoleBankBaseConfig(_buf);
    }
    
    public int ITEMPOOLMAX => _data.ITEMPOOLMAX;
    public int PETPOOLMAX => _data.PETPOOLMAX;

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
