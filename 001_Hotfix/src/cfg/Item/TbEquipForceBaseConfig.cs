/*
 * Wraps a table that must hold exactly one EquipForceBaseConfig row, exposing that row's fields as
 * properties and forwarding Resolve and TranslateText to it.
 */
using Bright.Serialization;

namespace cfg.Item
{
public class TbEquipForceBaseConfig
{
    private readonly EquipForceBaseConfig _data;
    
    public TbEquipForceBaseConfig(ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // The leading size must be 1; any other count, 0 included, throws SerializationException
        // before any row is read.
        if(n != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = Item.EquipForceBaseConfig.DeserializeEquipForceBaseConfig(_buf);
    }

    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public int Itemid => _data.Itemid;
    public System.Collections.Generic.List<Award_s> RefineCost => _data.RefineCost;
    public int IntensifyValue => _data.IntensifyValue;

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
