using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads BeStrongerMainConfig records from a ByteBuf into a list and a dictionary keyed by MainId
/// instead of Id. The list keeps the order of the buffer and drives Resolve and TranslateText,
/// while the dictionary serves the lookups, which return null on a miss.
/// </summary>
public class TbBeStrongerMainConfig
{
    private readonly Dictionary<int, BeStrongerMainConfig> _dataMap;
    private readonly List<BeStrongerMainConfig> _dataList;
    
    public TbBeStrongerMainConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, BeStrongerMainConfig>();
        _dataList = new List<BeStrongerMainConfig>();
        
        // Records are read one after another. The count from ReadSize must match the number of
        // records that follow, or later reads run past them.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.BeStrongerMainConfig _v;
            _v = Other.BeStrongerMainConfig.DeserializeBeStrongerMainConfig(_buf);
            _dataList.Add(_v);
            // Keys come from MainId. A repeated MainId makes Add throw, so every MainId in the
            // data must be distinct.
            _dataMap.Add(_v.MainId, _v);
        }
    }

    public Dictionary<int, BeStrongerMainConfig> DataMap => _dataMap;
    public List<BeStrongerMainConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer give the same answer: the record for that MainId, or null
    /// when there is none.
    /// </summary>
    public BeStrongerMainConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerMainConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerMainConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
