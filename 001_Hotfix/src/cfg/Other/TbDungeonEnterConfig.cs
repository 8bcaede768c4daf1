using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads DungeonEnterConfig records from a ByteBuf. It stores them in read order in a list and maps
/// them by Id in a dictionary. Any lookup for an absent Id returns null, and Resolve and
/// TranslateText visit every record through the list.
/// </summary>
public class TbDungeonEnterConfig
{
    private readonly Dictionary<int, DungeonEnterConfig> _dataMap;
    private readonly List<DungeonEnterConfig> _dataList;
    
    public TbDungeonEnterConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, DungeonEnterConfig>();
        _dataList = new List<DungeonEnterConfig>();
        
        // ReadSize sets how many times the loop runs. A count of 0 leaves the table empty without
        // reading any records.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.DungeonEnterConfig _v;
            _v = Other.DungeonEnterConfig.DeserializeDungeonEnterConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Add throw ArgumentException. Loading ends there, with the
            // duplicate record already in the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, DungeonEnterConfig> DataMap => _dataMap;
    public List<DungeonEnterConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer are identical in behavior: each returns the matching
    /// record or null.
    /// </summary>
    public DungeonEnterConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DungeonEnterConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DungeonEnterConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
