/*
 * Loads every MonsterTowerMonsterConfig row from one ByteBuf into a list that keeps buffer order
 * and a dictionary keyed by Id. Lookups use the dictionary and return null when the key is absent.
 * Resolve and TranslateText iterate the list and forward to each row.
 */
using System.Collections.Generic;
using Bright.Serialization;
using Newtonsoft.Json;

namespace cfg.Activity
{
/// <summary>
/// 怪物塔怪物配置表
/// </summary>
public class TbMonsterTowerMonsterConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MonsterTowerMonsterConfig> _dataMap;
    private readonly System.Collections.Generic.List<MonsterTowerMonsterConfig> _dataList;
    
    public TbMonsterTowerMonsterConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MonsterTowerMonsterConfig>();
        _dataList = new System.Collections.Generic.List<MonsterTowerMonsterConfig>();
        
        // Reads the count, then deserializes each row and stores it in the list before the map. A
        // count of zero or less leaves both empty. A duplicate Id makes Dictionary.Add throw,
        // stopping the load.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerMonsterConfig _v;
            _v = MonsterTowerMonsterConfig.DeserializeMonsterTowerMonsterConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Exposes the same collection instances the table uses, not separate copies.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, MonsterTowerMonsterConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MonsterTowerMonsterConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer are equivalent, and each returns null for an unknown key.
    /// </summary>
    public MonsterTowerMonsterConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerMonsterConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerMonsterConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Resolves each row in the order it was read.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
