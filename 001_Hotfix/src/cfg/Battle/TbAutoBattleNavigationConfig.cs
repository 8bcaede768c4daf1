/*
 * Loads the auto-battle navigation table from a ByteBuf into both a list in buffer order and a
 * dictionary keyed by each row's Id, and serves lookups by that key. Resolve and TranslateText
 * walk the list and forward to every row in buffer order.
 */
namespace cfg.Battle
{
public class TbAutoBattleNavigationConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Battle.AutoBattleNavigation> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Battle.AutoBattleNavigation> _dataList;
    
    public TbAutoBattleNavigationConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Battle.AutoBattleNavigation>();
        _dataList = new System.Collections.Generic.List<cfg.Battle.AutoBattleNavigation>();
        
        // The leading size is the row count; each row is then read from the same buffer, so the
        // rows must lie back to back.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Battle.AutoBattleNavigation _v;
            _v = cfg.Battle.AutoBattleNavigation.DeserializeAutoBattleNavigation(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so two rows with the same Id fail the whole
            // table load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Battle.AutoBattleNavigation> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Battle.AutoBattleNavigation> DataList => _dataList;

    /// <summary>
    /// All three lookups behave the same way: a missing key yields null rather than throwing.
    /// </summary>
    public cfg.Battle.AutoBattleNavigation GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.AutoBattleNavigation Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.AutoBattleNavigation this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
