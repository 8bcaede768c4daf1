using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads records of type cfg.AnimSeConfig.xlsx from a ByteBuf. It keeps them in read order in a
/// list and indexes them by Id in a dictionary. The lookups give null for an unknown Id, and
/// Resolve and TranslateText forward to each record in list order.
/// </summary>
public class TbAnimSeConfig
{
    private readonly Dictionary<int, cfg.AnimSeConfig.xlsx> _dataMap;
    private readonly List<cfg.AnimSeConfig.xlsx> _dataList;
    
    public TbAnimSeConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, cfg.AnimSeConfig.xlsx>();
        _dataList = new List<cfg.AnimSeConfig.xlsx>();
        
        // ReadSize supplies the record count. Each pass calls Deserializexlsx once, which reads
        // one record from the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.AnimSeConfig.xlsx _v;
            _v = cfg.AnimSeConfig.xlsx.Deserializexlsx(_buf);
            _dataList.Add(_v);
            // Each Id may appear only once, because Add throws ArgumentException on a repeat and
            // ends construction.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, cfg.AnimSeConfig.xlsx> DataMap => _dataMap;
    public List<cfg.AnimSeConfig.xlsx> DataList => _dataList;

    /// <summary>
    /// None of the three accessors throws on a missing key. For example, Get(0) returns null when
    /// no record has Id 0.
    /// </summary>
    public cfg.AnimSeConfig.xlsx GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.AnimSeConfig.xlsx Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.AnimSeConfig.xlsx this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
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
