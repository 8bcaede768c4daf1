using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads BeStrongerSubConfig records from a ByteBuf into an ordered list and into a dictionary
/// keyed by SubId. Lookups are by SubId only and return null when nothing matches. Resolve and
/// TranslateText pass each call on to every record in the order it was read.
/// </summary>
public class TbBeStrongerSubConfig
{
    private readonly Dictionary<int, BeStrongerSubConfig> _dataMap;
    private readonly List<BeStrongerSubConfig> _dataList;
    
    public TbBeStrongerSubConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, BeStrongerSubConfig>();
        _dataList = new List<BeStrongerSubConfig>();
        
        // ReadSize gives the number of records to read. If it is zero or negative, the body never
        // runs and both collections stay empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.BeStrongerSubConfig _v;
            _v = Other.BeStrongerSubConfig.DeserializeBeStrongerSubConfig(_buf);
            _dataList.Add(_v);
            // The dictionary key is SubId. A second record with the same SubId throws
            // ArgumentException and stops the load.
            _dataMap.Add(_v.SubId, _v);
        }
    }

    public Dictionary<int, BeStrongerSubConfig> DataMap => _dataMap;
    public List<BeStrongerSubConfig> DataList => _dataList;

    /// <summary>
    /// Each accessor uses TryGetValue, so asking for an absent SubId returns null instead of
    /// throwing KeyNotFoundException.
    /// </summary>
    public BeStrongerSubConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerSubConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerSubConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
