/*
 * Holds ItemTypeConfig rows read from one ByteBuf in a list, in read order, and in a dictionary
 * keyed by Type rather than by an id. Get, GetOrDefault and the indexer return null for an unknown
 * Type. Resolve and TranslateText pass through to each row.
 */
using System.Collections.Generic;
using Bright.Serialization;



namespace cfg.Item
{
public class TbItemTypeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemTypeConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemTypeConfig> _dataList;
    
    public TbItemTypeConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemTypeConfig>();
        _dataList = new System.Collections.Generic.List<ItemTypeConfig>();
        
        // The loop runs exactly as many times as the count prefix says, reading one row per pass.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ItemTypeConfig _v;
            _v = ItemTypeConfig.DeserializeItemTypeConfig(_buf);
            _dataList.Add(_v);
            // Type is the key here, so each type value may occur only once; a repeat throws from
            // Add.
            _dataMap.Add(_v.Type, _v);
        }
    }

    /// <summary>
    /// Returns the live dictionary and list used by the lookups, not copies.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, ItemTypeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemTypeConfig> DataList => _dataList;

    public ItemTypeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemTypeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemTypeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
