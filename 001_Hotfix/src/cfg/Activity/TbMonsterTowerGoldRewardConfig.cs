/*
 * Loads a whole table of MonsterTowerGoldRewardConfig rows from one ByteBuf and indexes them two
 * ways. A list keeps buffer order, and a dictionary is keyed by each row's Id. Lookups go through
 * the dictionary and return null for a missing key. Resolve and TranslateText walk the list and
 * hand the call to every row.
 */
using System.Collections.Generic;
using Bright.Serialization;
using Newtonsoft.Json;

namespace cfg.Activity
{
/// <summary>
/// 怪物塔领取金币配置表
/// </summary>
public class TbMonsterTowerGoldRewardConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MonsterTowerGoldRewardConfig> _dataMap;
    private readonly System.Collections.Generic.List<MonsterTowerGoldRewardConfig> _dataList;
    
    public TbMonsterTowerGoldRewardConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MonsterTowerGoldRewardConfig>();
        _dataList = new System.Collections.Generic.List<MonsterTowerGoldRewardConfig>();
        
        // The row count comes first. Each row is deserialized, appended to the list, then added to
        // the map. A count of zero or less yields an empty table. A repeated Id makes
        // Dictionary.Add throw after that row is already in the list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerGoldRewardConfig _v;
            _v = MonsterTowerGoldRewardConfig.DeserializeMonsterTowerGoldRewardConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Both properties return the internal collections themselves, so any change made through them
    /// alters this table.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, MonsterTowerGoldRewardConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MonsterTowerGoldRewardConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups behave the same way: they return the row for the key, or null when the key
    /// is absent, instead of throwing.
    /// </summary>
    public MonsterTowerGoldRewardConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerGoldRewardConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerGoldRewardConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Calls Resolve on every row in list order.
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
