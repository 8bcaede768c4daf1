/*
 * Wraps a table that must hold exactly one GemBaseConfig row, exposing OpenLevel, OpenLevelTip,
 * Bsxl and Bssj from that row and forwarding Resolve and TranslateText to it.
 */
using Bright.Serialization;

namespace cfg.Item
{
public class TbGemBaseConfig
{
    private readonly GemBaseConfig _data;
    
    public TbGemBaseConfig(ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Any size other than 1 throws SerializationException before the row is read.
        if(n != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = Item.GemBaseConfig.DeserializeGemBaseConfig(_buf);
    }

    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public int Bsxl => _data.Bsxl;
    public int Bssj => _data.Bssj;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
