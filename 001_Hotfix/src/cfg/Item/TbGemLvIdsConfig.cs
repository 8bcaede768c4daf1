/*
 * Loads the GemLvIdsConfig rows from a ByteBuf into a list, in stream order, and into a dictionary
 * keyed by Id that shares the same objects. Key lookups go through the dictionary, while Resolve
 * and TranslateText forward to each row in list order.
 */
using Bright.Serialization;

namespace cfg.Item
{
public class TbGemLvIdsConfig
{
    private readonly System.Collections.Generic.Dictionary<int, GemLvIdsConfig> _dataMap;
    private readonly System.Collections.Generic.List<GemLvIdsConfig> _dataList;
    
    public TbGemLvIdsConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, GemLvIdsConfig>();
        _dataList = new System.Collections.Generic.List<GemLvIdsConfig>();
        
        // Reads the count once and deserializes that many rows. A duplicate Id makes
        // Dictionary.Add throw and stops the load.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GemLvIdsConfig _v;
            _v = Item.GemLvIdsConfig.DeserializeGemLvIdsConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, GemLvIdsConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<GemLvIdsConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer all return null for an unknown Id.
    /// </summary>
    public GemLvIdsConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemLvIdsConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemLvIdsConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

}
