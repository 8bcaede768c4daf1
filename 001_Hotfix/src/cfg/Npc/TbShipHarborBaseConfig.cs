/*
 * Wraps exactly one ShipHarborBaseConfig row read from a ByteBuf and exposes its three limits as
 * properties. Resolve and TranslateText forward to that row, and Resolve then runs this table's
 * own PostResolve hook.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Npc
{
public partial class TbShipHarborBaseConfig
{
    private readonly ShipHarborBaseConfig _data;
    
    public TbShipHarborBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // The stream must declare exactly one row. Any other count, including zero, throws
        // SerializationException before the row is read.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
_data = ShipHarborBaseConfig.DeserializeShipHarborBaseConfig(_buf);
        PostInit();
    }

public int SHIPHARBORMAX => _data.SHIPHARBORMAX;
public int SHIPFLOORMAX => _data.SHIPFLOORMAX;
public int SHIPCONFMaxtype => _data.SHIPCONFMaxtype;

    public void Resolve(Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
        PostResolve();
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
    
    
    partial void PostInit();
    partial void PostResolve();
}

}
