/*
 * Loads the brawl PK dialogue rows into a list in buffer order and a dictionary keyed by each
 * row's string Id, and looks rows up by that string. Resolve and TranslateText forward to every
 * row, although the row type's own versions are empty.
 */
namespace cfg.Battle
{
/// <summary>
/// 乱斗pk对白表
/// </summary>
public class TbFlurryPkTalkMapConfig
{
    /// <summary>
    /// The keys use the default string comparer, so lookups are ordinal and case-sensitive.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, cfg.Battle.FlurryPkTalkMapConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Battle.FlurryPkTalkMapConfig> _dataList;
    
    public TbFlurryPkTalkMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<string, cfg.Battle.FlurryPkTalkMapConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Battle.FlurryPkTalkMapConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Battle.FlurryPkTalkMapConfig _v;
            _v = cfg.Battle.FlurryPkTalkMapConfig.DeserializeFlurryPkTalkMapConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id string throws from Dictionary.Add, and a null Id would throw there
            // too.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<string, cfg.Battle.FlurryPkTalkMapConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Battle.FlurryPkTalkMapConfig> DataList => _dataList;

    /// <summary>
    /// Passing a null key throws from TryGetValue rather than returning null; an unknown id returns
    /// null.
    /// </summary>
    public cfg.Battle.FlurryPkTalkMapConfig GetOrDefault(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.FlurryPkTalkMapConfig Get(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.FlurryPkTalkMapConfig this[string key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
