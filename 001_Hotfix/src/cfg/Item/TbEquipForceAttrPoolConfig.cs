/*
 * Loads a whole table of EquipForceAttrPoolConfig rows from a ByteBuf. The rows are kept both in a
 * list, in stream order, and in a dictionary keyed by Id; both collections hold the same row
 * objects. Lookups go through the dictionary, while Resolve and TranslateText walk the list and
 * forward to each row.
 */
using Bright.Serialization;

namespace cfg.Item
{
public class TbEquipForceAttrPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EquipForceAttrPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<EquipForceAttrPoolConfig> _dataList;
    
    public TbEquipForceAttrPoolConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipForceAttrPoolConfig>();
        _dataList = new System.Collections.Generic.List<EquipForceAttrPoolConfig>();
        
        // ReadSize gives the row count, and a count of 0 or less leaves both collections empty. If
        // two rows share an Id, Dictionary.Add throws ArgumentException and construction stops.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipForceAttrPoolConfig _v;
            _v = Item.EquipForceAttrPoolConfig.DeserializeEquipForceAttrPoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EquipForceAttrPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipForceAttrPoolConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave identically: a missing key returns null rather than
    /// throwing.
    /// </summary>
    public EquipForceAttrPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceAttrPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceAttrPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
