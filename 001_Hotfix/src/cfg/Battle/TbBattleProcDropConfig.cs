/*
 * Loads the battle drop rule rows from a ByteBuf, keeping them in buffer order in a list and by
 * Batid in a dictionary. Lookups go through the dictionary, while Resolve and TranslateText walk
 * the list and forward to each row.
 */
namespace cfg.Battle
{
/// <summary>
/// 战斗掉落规则表
/// </summary>
public class TbBattleProcDropConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Battle.BattleProcDropConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Battle.BattleProcDropConfig> _dataList;
    
    public TbBattleProcDropConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Battle.BattleProcDropConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Battle.BattleProcDropConfig>();
        
        // The loop counts down from the size read first; a size of 0 leaves both collections
        // empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Battle.BattleProcDropConfig _v;
            _v = cfg.Battle.BattleProcDropConfig.DeserializeBattleProcDropConfig(_buf);
            _dataList.Add(_v);
            // Batid is the key, so each row needs a distinct Batid or Dictionary.Add throws.
            _dataMap.Add(_v.Batid, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Battle.BattleProcDropConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Battle.BattleProcDropConfig> DataList => _dataList;

    /// <summary>
    /// A missing Batid gives null from all three lookups; none of them throws.
    /// </summary>
    public cfg.Battle.BattleProcDropConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.BattleProcDropConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.BattleProcDropConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
