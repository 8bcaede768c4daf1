/*
 * Loads the whole name-prefix table from one ByteBuf and stores the rows twice: as a list in read
 * order and as a dictionary keyed by ID. Resolve and TranslateText pass their argument to each row
 * in list order.
 */
namespace cfg.Player
{

public class TbNamePreConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Player.NamePreConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Player.NamePreConfig> _dataList;
    
    public TbNamePreConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Player.NamePreConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Player.NamePreConfig>();
        
        // The leading size gives the number of rows that follow. A size of zero leaves both
        // collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Player.NamePreConfig _v;
            _v = cfg.Player.NamePreConfig.DeserializeNamePreConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException when two rows share an ID, so duplicate IDs
            // stop the load.
            _dataMap.Add(_v.ID, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Player.NamePreConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Player.NamePreConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups behave the same way: they return the row for the ID, or null when it is
    /// absent, without throwing.
    /// </summary>
    public cfg.Player.NamePreConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Player.NamePreConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Player.NamePreConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
