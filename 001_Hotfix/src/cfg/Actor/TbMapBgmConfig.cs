/*
 * Loads map-to-music rows into a file-ordered list and a dictionary keyed by map Id, so a map's
 * music row is found with one lookup. Resolve and TranslateText loop over the list, but the rows
 * do nothing in either.
 */
namespace cfg.Actor
{

/// <summary>
/// 地图背景音乐表
/// </summary>
public class TbMapBgmConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Actor.MapBgmConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Actor.MapBgmConfig> _dataList;
    
    public TbMapBgmConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Actor.MapBgmConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Actor.MapBgmConfig>();
        
        // Each iteration reads one two-int row. A map Id listed twice makes _dataMap.Add throw,
        // while the list already holds the duplicate.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Actor.MapBgmConfig _v;
            _v = cfg.Actor.MapBgmConfig.DeserializeMapBgmConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Actor.MapBgmConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Actor.MapBgmConfig> DataList => _dataList;

    /// <summary>
    /// Returns null for a map with no row, so callers need to handle that case.
    /// </summary>
    public cfg.Actor.MapBgmConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Actor.MapBgmConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Actor.MapBgmConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
