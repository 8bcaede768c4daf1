/*
 * Holds the PrayBaseConfig table read from a config buffer, with rows kept in read order in
 * _dataList and indexed by Id in _dataMap. Every lookup member returns null for an unknown Id, and
 * Resolve and TranslateText forward to each row in list order.
 */
namespace cfg.Pet
{
public class TbPrayBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PrayBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<PrayBaseConfig> _dataList;
    
    public TbPrayBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PrayBaseConfig>();
        _dataList = new System.Collections.Generic.List<PrayBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PrayBaseConfig _v;
            _v = PrayBaseConfig.DeserializePrayBaseConfig(_buf);
            _dataList.Add(_v);
            // The map is filled after the list, so a duplicate Id throws with the offending row
            // already in the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PrayBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PrayBaseConfig> DataList => _dataList;

    public PrayBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            // Rows are visited in buffer order, so a row whose Resolve throws stops the remaining
            // rows from being resolved.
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
