/*
 * Loads a table of MapInfoConfig rows from a ByteBuf. It keeps the rows both in a list in file
 * order and in a dictionary keyed by Id. Lookups go through the dictionary, while Resolve and
 * TranslateText walk the list and pass the call to each row in turn.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map { 
public class TbMapInfoConfig
{
    private readonly Dictionary<int, MapInfoConfig> _dataMap;
    private readonly List<MapInfoConfig> _dataList;
    
    public TbMapInfoConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, MapInfoConfig>();
        _dataList = new List<MapInfoConfig>();
        
        // The row count is read first. A count of zero or less leaves both collections empty. A
        // repeated Id makes Dictionary.Add throw, which ends construction.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MapInfoConfig _v;
             _v = MapInfoConfig.DeserializeMapInfoConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, MapInfoConfig> DataMap => _dataMap;
    public List<MapInfoConfig> DataList => _dataList;

    public MapInfoConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MapInfoConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MapInfoConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
