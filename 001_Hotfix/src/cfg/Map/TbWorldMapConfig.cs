/*
 * Loads a table of WorldMapConfig rows from a ByteBuf, keeping them in a list in file order and in
 * a dictionary keyed by MapId. WorldMapConfig's Resolve and TranslateText are empty, so this
 * table's Resolve and TranslateText leave the rows unchanged.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map { 
public class TbWorldMapConfig
{
    private readonly Dictionary<int, WorldMapConfig> _dataMap;
    private readonly List<WorldMapConfig> _dataList;
    
    public TbWorldMapConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, WorldMapConfig>();
        _dataList = new List<WorldMapConfig>();
        
        // Each row is decoded in full by DeserializeWorldMapConfig before the next one is read.
        // Its MapId becomes the key, and a repeated MapId makes Dictionary.Add throw.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WorldMapConfig _v;
             _v = WorldMapConfig.DeserializeWorldMapConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.MapId, _v);
        }
    }

    public Dictionary<int, WorldMapConfig> DataMap => _dataMap;
    public List<WorldMapConfig> DataList => _dataList;

    public WorldMapConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WorldMapConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WorldMapConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
