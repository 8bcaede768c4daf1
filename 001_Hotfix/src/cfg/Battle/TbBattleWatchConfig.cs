/*
 * Loads the battle watch table into a list in buffer order and a dictionary keyed by each row's
 * Type, and exposes both along with lookups that return null on a miss. Resolve and TranslateText
 * forward to every row through the list.
 */
namespace cfg.Battle
{
public class TbBattleWatchConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Battle.BattleWatchConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Battle.BattleWatchConfig> _dataList;
    
    public TbBattleWatchConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Battle.BattleWatchConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Battle.BattleWatchConfig>();
        
        // The rows are read back to back after the count, each starting where the previous one
        // ended.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Battle.BattleWatchConfig _v;
            _v = cfg.Battle.BattleWatchConfig.DeserializeBattleWatchConfig(_buf);
            _dataList.Add(_v);
            // Rows are keyed by Type, so there can be at most one row per Type value; a repeat
            // makes Dictionary.Add throw.
            _dataMap.Add(_v.Type, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Battle.BattleWatchConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Battle.BattleWatchConfig> DataList => _dataList;

    /// <summary>
    /// An unknown Type value yields null from each lookup.
    /// </summary>
    public cfg.Battle.BattleWatchConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.BattleWatchConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.BattleWatchConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
