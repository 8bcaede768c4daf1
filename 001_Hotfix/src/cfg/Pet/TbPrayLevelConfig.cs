/*
 * Loads the PrayLevelConfig table from a config buffer and indexes it by the pair of AttrId and
 * Level, so a row is found by both values together. There is no single-key map or DataMap, only
 * the list and Get(attrId, Level).
 */
namespace cfg.Pet
{
public class TbPrayLevelConfig
{
    private readonly System.Collections.Generic.List<PrayLevelConfig> _dataList;
    private System.Collections.Generic.Dictionary<(int,int), PrayLevelConfig> _dataMapUnion;
    
    public TbPrayLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PrayLevelConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            
            _dataList.Add(PrayLevelConfig.DeserializePrayLevelConfig(_buf));
        }
        // The composite map is built in a second pass over the finished list. A repeated (AttrId,
        // Level) pair, such as (2, 5) appearing twice, makes Add throw.
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int,int), PrayLevelConfig>();
        foreach(var _v in _dataList)
        {
            _dataMapUnion.Add((_v.AttrId, _v.Level), _v);
        }
    }

    public System.Collections.Generic.List<PrayLevelConfig> DataList => _dataList;

    public PrayLevelConfig Get(int attrId, int Level)
    {
        return _dataMapUnion.TryGetValue((attrId, Level), out var v) ? v : null ;
    }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
