/*
 * Loads the EquipForceCostConfig rows from a ByteBuf into a list, in stream order, and into a
 * dictionary keyed by Id that holds the same instances. Lookups read the dictionary, and Resolve
 * and TranslateText go through the list and forward to each row.
 */
using Bright.Serialization;

namespace cfg.Item
{
public class TbEquipForceCostConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EquipForceCostConfig> _dataMap;
    private readonly System.Collections.Generic.List<EquipForceCostConfig> _dataList;
    
    public TbEquipForceCostConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipForceCostConfig>();
        _dataList = new System.Collections.Generic.List<EquipForceCostConfig>();
        
        // Reads the row count once, then deserializes that many rows. A duplicate Id makes
        // Dictionary.Add throw and aborts loading.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipForceCostConfig _v;
            _v = Item.EquipForceCostConfig.DeserializeEquipForceCostConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EquipForceCostConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipForceCostConfig> DataList => _dataList;

    /// <summary>
    /// A missing key returns null from GetOrDefault, Get and the indexer alike.
    /// </summary>
    public EquipForceCostConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceCostConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceCostConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
