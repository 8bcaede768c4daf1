/*
 * Loads a table of NewMapSetConfig rows from a ByteBuf. It keeps the rows both in a list in file
 * order and in a dictionary keyed by Id. Lookups use the dictionary, while Resolve and
 * TranslateText walk the list and forward to each row.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map { 
public class TbNewMapSetConfig
{
    private readonly Dictionary<int, NewMapSetConfig> _dataMap;
    private readonly List<NewMapSetConfig> _dataList;
    
    public TbNewMapSetConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, NewMapSetConfig>();
        _dataList = new List<NewMapSetConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NewMapSetConfig _v;
             _v = NewMapSetConfig.DeserializeNewMapSetConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, NewMapSetConfig> DataMap => _dataMap;
    public List<NewMapSetConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way. Each returns the row for the key, or
    /// null when the key is absent, and none of them throws on a miss.
    /// </summary>
    public NewMapSetConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NewMapSetConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NewMapSetConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

} 
