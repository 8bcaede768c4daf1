/*
 * Loads a whole table of GameServerTypeConfig records from a ByteBuf and indexes them by
 * ServerType. The constructor fills a list in read order and a dictionary for lookup. Resolve and
 * TranslateText walk the list and forward to each record, which in turn forwards to its nested map
 * beans.
 */
namespace cfg.Sytem {
using Bright.Serialization;
using System.Collections.Generic;

public class TbGameServerTypeConfig 
{
    private readonly Dictionary<int, cfg.Sytem.GameServerTypeConfig> _dataMap;
    private readonly List<cfg.Sytem.GameServerTypeConfig> _dataList;
    
    public TbGameServerTypeConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, cfg.Sytem.GameServerTypeConfig>();
        _dataList = new List<cfg.Sytem.GameServerTypeConfig>();
        
        // The count prefix drives the loop, and a count of 0 or less gives an empty table.
        // Dictionary.Add throws on a repeated ServerType, so a duplicate key stops the load at
        // that record.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Sytem.GameServerTypeConfig _v;
            _v = cfg.Sytem.GameServerTypeConfig.DeserializeGameServerTypeConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.ServerType, _v);
        }
    }

    public Dictionary<int, cfg.Sytem.GameServerTypeConfig> DataMap => _dataMap;
    public List<cfg.Sytem.GameServerTypeConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way: a missing key gives null rather than
    /// throwing.
    /// </summary>
    public cfg.Sytem.GameServerTypeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Sytem.GameServerTypeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Sytem.GameServerTypeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
