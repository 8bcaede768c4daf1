/*
 * Loads a table of RaidFloorConfig rows from a ByteBuf. It keeps the rows in a list in file order
 * and in a dictionary keyed by each row's Index rather than an Id. Lookups use the dictionary,
 * while Resolve and TranslateText walk the list and forward to each row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map { 
public class TbRaidFloorConfig
{
    private readonly Dictionary<int, RaidFloorConfig> _dataMap;
    private readonly List<RaidFloorConfig> _dataList;
    
    public TbRaidFloorConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, RaidFloorConfig>();
        _dataList = new List<RaidFloorConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RaidFloorConfig _v;
             _v = RaidFloorConfig.DeserializeRaidFloorConfig(_buf);
            _dataList.Add(_v);
            // Every lookup key is an Index value. A repeated Index makes Dictionary.Add throw and
            // ends construction.
            _dataMap.Add(_v.Index, _v);
        }
    }

    public Dictionary<int, RaidFloorConfig> DataMap => _dataMap;
    public List<RaidFloorConfig> DataList => _dataList;

    public RaidFloorConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RaidFloorConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RaidFloorConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
