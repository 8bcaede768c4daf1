/*
 * Loads a table of cfg.Task.MissionStepInfoConfig records from a ByteBuf and keeps them both in
 * read order and in a dictionary keyed by each record's ID. Lookups go through the dictionary.
 * Resolve and TranslateText iterate the list and forward to every record.
 */
namespace cfg.Task {
using Bright.Serialization;
using System.Collections.Generic;

public class TbMissionStepInfoConfig 
{
    private readonly Dictionary<int, cfg.Task.MissionStepInfoConfig> _dataMap;
    private readonly List<cfg.Task.MissionStepInfoConfig> _dataList;
    
    public TbMissionStepInfoConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, cfg.Task.MissionStepInfoConfig>();
        _dataList = new List<cfg.Task.MissionStepInfoConfig>();
        
        // Reads exactly the prefixed number of records. A record whose ID is already in _dataMap
        // makes Dictionary.Add throw, which aborts the load.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Task.MissionStepInfoConfig _v;
            _v = cfg.Task.MissionStepInfoConfig.DeserializeMissionStepInfoConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.ID, _v);
        }
    }

    public Dictionary<int, cfg.Task.MissionStepInfoConfig> DataMap => _dataMap;
    public List<cfg.Task.MissionStepInfoConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer are identical: each returns null for an absent key.
    /// </summary>
    public cfg.Task.MissionStepInfoConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Task.MissionStepInfoConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Task.MissionStepInfoConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Iterates the list, so records are resolved in the order they were read.
    /// </summary>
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
