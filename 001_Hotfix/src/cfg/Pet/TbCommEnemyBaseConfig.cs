/*
 * Loads a whole table of EnemyCommBaseConfig rows from a ByteBuf, keeping them in read order in a
 * list and keyed by ETTEMPNO in a dictionary. Lookups go through the dictionary, while Resolve and
 * TranslateText walk the list.
 */
using System.Collections.Generic;

namespace cfg.Pet {
public class TbCommEnemyBaseConfig
{
    private readonly Dictionary<int, EnemyCommBaseConfig> _dataMap;
    private readonly List<EnemyCommBaseConfig> _dataList;
    
    public TbCommEnemyBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, EnemyCommBaseConfig>();
        _dataList = new List<EnemyCommBaseConfig>();
        
        // The row count is not capped at _buf.Size here, unlike the counts inside the beans. A
        // zero or negative count yields an empty table.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            var _v = Pet.EnemyCommBaseConfig.DeserializeEnemyCommBaseConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated ETTEMPNO and aborts the load.
            // By then the row has already been appended to the list.
            _dataMap.Add(_v.ETTEMPNO, _v);
        }
    }

    /// <summary>
    /// Return the internal collections themselves, so any change made through them alters this
    /// table's own state.
    /// </summary>
    public Dictionary<int, EnemyCommBaseConfig> DataMap => _dataMap;
    public List<EnemyCommBaseConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way: each returns null for an absent key
    /// instead of throwing.
    /// </summary>
    public EnemyCommBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyCommBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyCommBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
