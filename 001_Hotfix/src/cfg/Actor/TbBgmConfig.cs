/*
 * Loads BgmConfig rows from a ByteBuf into a list in file order and an Id-keyed dictionary, and
 * forwards Resolve and TranslateText to every row.
 */
namespace cfg.Actor
{

/// <summary>
/// BGM表
/// </summary>
public class TbBgmConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Actor.BgmConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Actor.BgmConfig> _dataList;
    
    public TbBgmConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Actor.BgmConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Actor.BgmConfig>();
        
        // The row count is read once. Zero rows leave both collections empty, and a repeated Id
        // throws from _dataMap.Add.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Actor.BgmConfig _v;
            _v = cfg.Actor.BgmConfig.DeserializeBgmConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// DataMap and DataList hand out the live collections, not copies.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, cfg.Actor.BgmConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Actor.BgmConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer share one body: a TryGetValue that yields null on a miss.
    /// </summary>
    public cfg.Actor.BgmConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Actor.BgmConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Actor.BgmConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
