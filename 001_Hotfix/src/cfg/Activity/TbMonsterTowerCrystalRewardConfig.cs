/*
 * Loads the crystal reward rows from a ByteBuf into a list in file order and a dictionary keyed by
 * Id. Resolve and TranslateText visit the rows in list order and forward to each one, which in
 * turn reaches its Award_s entries.
 */
namespace cfg.Activity
{

/// <summary>
/// 魔塔传送魔晶奖励表
/// </summary>
public class TbMonsterTowerCrystalRewardConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Activity.MonsterTowerCrystalRewardConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Activity.MonsterTowerCrystalRewardConfig> _dataList;
    
    public TbMonsterTowerCrystalRewardConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Activity.MonsterTowerCrystalRewardConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Activity.MonsterTowerCrystalRewardConfig>();
        
        // Rows are read one after another, each consuming its own variable-length Reward list. A
        // repeated Id throws from _dataMap.Add, with that row already added to _dataList.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Activity.MonsterTowerCrystalRewardConfig _v;
            _v = cfg.Activity.MonsterTowerCrystalRewardConfig.DeserializeMonsterTowerCrystalRewardConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Activity.MonsterTowerCrystalRewardConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Activity.MonsterTowerCrystalRewardConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null for an unknown Id rather than throwing.
    /// </summary>
    public cfg.Activity.MonsterTowerCrystalRewardConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Activity.MonsterTowerCrystalRewardConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Activity.MonsterTowerCrystalRewardConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
