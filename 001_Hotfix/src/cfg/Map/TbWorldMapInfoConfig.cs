/*
 * Loads a table of WorldMapInfoConfig rows from a ByteBuf, keeping them in a list in file order
 * and in a dictionary keyed by Id. Lookups return null on a missing key. Resolve and TranslateText
 * forward to each row, and those row methods are empty.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map { 
public class TbWorldMapInfoConfig
{
    private readonly Dictionary<int, WorldMapInfoConfig> _dataMap;
    private readonly List<WorldMapInfoConfig> _dataList;
    
    public TbWorldMapInfoConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, WorldMapInfoConfig>();
        _dataList = new List<WorldMapInfoConfig>();
        
        // The loop reads exactly the count taken first from the buffer. The list keeps rows in the
        // order read, and Resolve and TranslateText follow that order.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WorldMapInfoConfig _v;
             _v = WorldMapInfoConfig.DeserializeWorldMapInfoConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, WorldMapInfoConfig> DataMap => _dataMap;
    public List<WorldMapInfoConfig> DataList => _dataList;

    public WorldMapInfoConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WorldMapInfoConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WorldMapInfoConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
