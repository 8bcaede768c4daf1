/*
 * Loads a table of EnemyCommConfig rows from a ByteBuf into a read-order list and a dictionary
 * keyed by ENEMYID. Lookups use the dictionary, while Resolve and TranslateText iterate the list.
 */
using System.Collections.Generic;

namespace cfg.Pet {
public class TbCommEnemyConfig
{
    private readonly Dictionary<int, EnemyCommConfig> _dataMap;
    private readonly List<EnemyCommConfig> _dataList;
    
    public TbCommEnemyConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, EnemyCommConfig>();
        _dataList = new List<EnemyCommConfig>();
        
        // ReadSize gives the row count directly, with no cap. A count of zero or less skips the
        // loop and leaves both collections empty.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            var _v = Pet.EnemyCommConfig.DeserializeEnemyCommConfig(_buf);
            _dataList.Add(_v);
            // A repeated ENEMYID makes Dictionary.Add throw ArgumentException. The row is then in
            // the list but not in the map.
            _dataMap.Add(_v.ENEMYID, _v);
        }
    }

    public Dictionary<int, EnemyCommConfig> DataMap => _dataMap;
    public List<EnemyCommConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors use TryGetValue and return null for a missing ENEMYID, so callers must
    /// check for null.
    /// </summary>
    public EnemyCommConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyCommConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyCommConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
