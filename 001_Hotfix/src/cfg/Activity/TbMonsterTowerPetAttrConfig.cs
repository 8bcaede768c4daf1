/*
 * Builds a table of MonsterTowerPetAttrConfig rows from one ByteBuf, keeping them both in read
 * order in a list and by Id in a dictionary. The three lookup members search the dictionary and
 * yield null on a miss. Resolve and TranslateText loop over the list and call the same method on
 * every row.
 */
using System.Collections.Generic;
using Bright.Serialization;
using Newtonsoft.Json;

namespace cfg.Activity
{
/// <summary>
/// 怪物塔初始精灵配置表
/// </summary>
public class TbMonsterTowerPetAttrConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MonsterTowerPetAttrConfig> _dataMap;
    private readonly System.Collections.Generic.List<MonsterTowerPetAttrConfig> _dataList;
    
    public TbMonsterTowerPetAttrConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MonsterTowerPetAttrConfig>();
        _dataList = new System.Collections.Generic.List<MonsterTowerPetAttrConfig>();
        
        // Reads the count first, then deserializes that many rows, adding each to the list and
        // then to the map. A non-positive count gives an empty table. A repeated Id throws from
        // Dictionary.Add.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerPetAttrConfig _v;
            _v = MonsterTowerPetAttrConfig.DeserializeMonsterTowerPetAttrConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the internal list and map directly, so edits through these properties change the
    /// table.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, MonsterTowerPetAttrConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MonsterTowerPetAttrConfig> DataList => _dataList;

    /// <summary>
    /// The three lookups share one behaviour: they return the matching row, or null when no row has
    /// that Id.
    /// </summary>
    public MonsterTowerPetAttrConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerPetAttrConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerPetAttrConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Forwards Resolve to each row in list order.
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
