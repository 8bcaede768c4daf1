/*
 * Loads a table of WarpConfig rows from a ByteBuf, keeping them in a list in file order and in a
 * dictionary keyed by Id. WarpConfig's own Resolve and TranslateText are empty. This table's
 * Resolve and TranslateText therefore only loop over the rows without changing them.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Map { 
public class TbWarpConfig
{
    private readonly Dictionary<int, WarpConfig> _dataMap;
    private readonly List<WarpConfig> _dataList;
    
    public TbWarpConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, WarpConfig>();
        _dataList = new List<WarpConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WarpConfig _v;
             _v = WarpConfig.DeserializeWarpConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// DataMap and DataList return the table's own collections, not copies, so changes made through
    /// them are seen by later lookups.
    /// </summary>
    public Dictionary<int, WarpConfig> DataMap => _dataMap;
    public List<WarpConfig> DataList => _dataList;

    public WarpConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WarpConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WarpConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
