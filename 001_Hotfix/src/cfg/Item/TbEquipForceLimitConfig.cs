/*
 * Loads all EquipForceLimitConfig rows from a ByteBuf, keeping them both in stream order in a list
 * and by Id in a dictionary of the same objects. Key lookups use the dictionary, and Resolve and
 * TranslateText forward to each row in list order.
 */
using Bright.Serialization;

namespace cfg.Item
{
public class TbEquipForceLimitConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EquipForceLimitConfig> _dataMap;
    private readonly System.Collections.Generic.List<EquipForceLimitConfig> _dataList;
    
    public TbEquipForceLimitConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipForceLimitConfig>();
        _dataList = new System.Collections.Generic.List<EquipForceLimitConfig>();
        
        // The row count comes from ReadSize; a count of zero gives empty collections. A repeated
        // Id makes Dictionary.Add throw, ending construction.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipForceLimitConfig _v;
            _v = Item.EquipForceLimitConfig.DeserializeEquipForceLimitConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EquipForceLimitConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipForceLimitConfig> DataList => _dataList;

    /// <summary>
    /// The three lookups are identical and return null for an absent key.
    /// </summary>
    public EquipForceLimitConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceLimitConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceLimitConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
