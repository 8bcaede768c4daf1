/*
 * Loads the whole selectable-pet table from one ByteBuf and stores the rows twice: as a list in
 * read order and as a dictionary keyed by Index. Resolve and TranslateText pass their argument to
 * each row in list order.
 */
namespace cfg.Player
{

public class TbChoosePetConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Player.ChoosePetConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Player.ChoosePetConfig> _dataList;
    
    public TbChoosePetConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Player.ChoosePetConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Player.ChoosePetConfig>();
        
        // The leading size gives the number of rows that follow. A size of zero leaves both
        // collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Player.ChoosePetConfig _v;
            _v = cfg.Player.ChoosePetConfig.DeserializeChoosePetConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException when two rows share an Index, so duplicate
            // keys stop the load.
            _dataMap.Add(_v.Index, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Player.ChoosePetConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Player.ChoosePetConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups behave the same way: they return the row for the key, or null when it is
    /// absent, without throwing.
    /// </summary>
    public cfg.Player.ChoosePetConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Player.ChoosePetConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Player.ChoosePetConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
