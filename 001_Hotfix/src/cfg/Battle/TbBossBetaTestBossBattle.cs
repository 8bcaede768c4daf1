/*
 * Loads the boss ownership table into a list in buffer order and a dictionary keyed by each row's
 * Index. Lookups use the dictionary, and Resolve and TranslateText forward to every row through
 * the list.
 */
namespace cfg.Battle
{
/// <summary>
/// boss归属（重刷）
/// </summary>
public class TbBossBetaTestBossBattle
{
    /// <summary>
    /// Both collections are filled together with the same row objects, one entry each per row.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, cfg.Battle.BossBetaTestBossBattle> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Battle.BossBetaTestBossBattle> _dataList;
    
    public TbBossBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Battle.BossBetaTestBossBattle>();
        _dataList = new System.Collections.Generic.List<cfg.Battle.BossBetaTestBossBattle>();
        
        // The first size read is the row count; each row is then deserialized from the current
        // buffer position.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Battle.BossBetaTestBossBattle _v;
            _v = cfg.Battle.BossBetaTestBossBattle.DeserializeBossBetaTestBossBattle(_buf);
            _dataList.Add(_v);
            // A repeated Index throws from Dictionary.Add and aborts the table load.
            _dataMap.Add(_v.Index, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Battle.BossBetaTestBossBattle> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Battle.BossBetaTestBossBattle> DataList => _dataList;

    /// <summary>
    /// Each lookup returns null for a missing Index instead of throwing KeyNotFoundException.
    /// </summary>
    public cfg.Battle.BossBetaTestBossBattle GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.BossBetaTestBossBattle Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.BossBetaTestBossBattle this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
