/*
 * Loads every MonsterTowerAttrCycleConfig row from a ByteBuf into a list that keeps file order and
 * a dictionary keyed by Id. It exposes both collections plus three lookups. Resolve and
 * TranslateText walk the list and forward to each row.
 */
namespace cfg.Activity
{

/// <summary>
/// 魔塔周期属性加成
/// </summary>
public class TbMonsterTowerAttrCycleConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Activity.MonsterTowerAttrCycleConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Activity.MonsterTowerAttrCycleConfig> _dataList;
    
    public TbMonsterTowerAttrCycleConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Activity.MonsterTowerAttrCycleConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Activity.MonsterTowerAttrCycleConfig>();
        
        // The leading count drives the loop, and a count of zero leaves both collections empty.
        // Two rows with the same Id make _dataMap.Add throw, with the second row already added to
        // _dataList.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Activity.MonsterTowerAttrCycleConfig _v;
            _v = cfg.Activity.MonsterTowerAttrCycleConfig.DeserializeMonsterTowerAttrCycleConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Activity.MonsterTowerAttrCycleConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Activity.MonsterTowerAttrCycleConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way: they return null for a missing key
    /// and never throw.
    /// </summary>
    public cfg.Activity.MonsterTowerAttrCycleConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Activity.MonsterTowerAttrCycleConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Activity.MonsterTowerAttrCycleConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
