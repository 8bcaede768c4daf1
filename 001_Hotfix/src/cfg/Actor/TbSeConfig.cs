/*
 * Loads sound effect rows into a list in file order and a dictionary keyed by sound Id, with three
 * equivalent lookups that return null on a miss.
 */
namespace cfg.Actor
{

/// <summary>
/// 音效表
/// </summary>
public class TbSeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Actor.SeConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Actor.SeConfig> _dataList;
    
    public TbSeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Actor.SeConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Actor.SeConfig>();
        
        // The loop counts down from the stored row count. Each row reads an int, a string and a
        // bool, and a repeated Id throws from _dataMap.Add.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Actor.SeConfig _v;
            _v = cfg.Actor.SeConfig.DeserializeSeConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Both collections are exposed directly, so edits made through DataList are not mirrored into
    /// DataMap.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, cfg.Actor.SeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Actor.SeConfig> DataList => _dataList;

    public cfg.Actor.SeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Actor.SeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Actor.SeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// SeConfig.TranslateText is empty, so running this leaves every Name unchanged.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
    
}

}
