/*
 * Builds a lookup of TechCommConfig rows keyed by TECHID from a ByteBuf whose first value is the
 * row count. Rows are kept in read order in a list and also in a dictionary, and Resolve and
 * TranslateText visit them in list order.
 */
using System;
using System.Collections.Generic;


namespace cfg.Skill
{
public class TbCommTechConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TechCommConfig> _dataMap;
    private readonly System.Collections.Generic.List<TechCommConfig> _dataList;
    
    public TbCommTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TechCommConfig>();
        _dataList = new System.Collections.Generic.List<TechCommConfig>();
        
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TechCommConfig _v;
            _v = TechCommConfig.DeserializeTechCommConfig(_buf);
            _dataList.Add(_v);
            // A duplicate TECHID makes Add throw and stops construction midway.
            _dataMap.Add(_v.TECHID, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TechCommConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TechCommConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors share the same TryGetValue path and return null for an absent id instead
    /// of throwing KeyNotFoundException.
    /// </summary>
    public TechCommConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TechCommConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TechCommConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

}
