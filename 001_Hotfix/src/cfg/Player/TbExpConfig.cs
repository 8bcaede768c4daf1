/*
 * Loads the whole level-up experience table from one ByteBuf and stores the rows twice: as a list
 * in read order and as a dictionary keyed by Level. Resolve and TranslateText pass their argument
 * to each row in list order.
 */
namespace cfg.Player
{

public class TbExpConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Player.ExpConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Player.ExpConfig> _dataList;
    
    public TbExpConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Player.ExpConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Player.ExpConfig>();
        
        // The leading size gives the number of rows that follow. A size of zero leaves both
        // collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Player.ExpConfig _v;
            _v = cfg.Player.ExpConfig.DeserializeExpConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException when two rows share a Level, so duplicate
            // levels stop the load.
            _dataMap.Add(_v.Level, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Player.ExpConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Player.ExpConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups behave the same way: they return the row for the level, or null when it is
    /// absent.
    /// </summary>
    public cfg.Player.ExpConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Player.ExpConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Player.ExpConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
