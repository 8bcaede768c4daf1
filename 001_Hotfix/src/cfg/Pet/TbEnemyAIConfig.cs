/*
 * Loads a table of EnemyAIConfig rows from a ByteBuf into a list in read order and a dictionary
 * keyed by ENEMYAIID. Lookups use the dictionary, while Resolve and TranslateText visit every row
 * through the list.
 */
using System.Collections.Generic;

namespace cfg.Pet {
public class TbEnemyAIConfig
{
    private readonly Dictionary<int, EnemyAIConfig> _dataMap;
    private readonly List<EnemyAIConfig> _dataList;
    
    public TbEnemyAIConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, EnemyAIConfig>();
        _dataList = new List<EnemyAIConfig>();
        
        // The uncapped row count comes straight from ReadSize. Each pass deserializes one row from
        // the same buffer, so rows sit back to back in the stream.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            var _v = Pet.EnemyAIConfig.DeserializeEnemyAIConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a duplicate ENEMYAIID, stopping the load
            // partway.
            _dataMap.Add(_v.ENEMYAIID, _v);
        }
    }

    public Dictionary<int, EnemyAIConfig> DataMap => _dataMap;
    public List<EnemyAIConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors return null when the key is absent rather than throwing
    /// KeyNotFoundException.
    /// </summary>
    public EnemyAIConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyAIConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyAIConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
