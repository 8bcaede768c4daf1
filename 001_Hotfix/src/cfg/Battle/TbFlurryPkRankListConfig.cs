/*
 * Loads the brawl PK reward rows into a list in buffer order and a dictionary keyed by Rank, so a
 * reward row can be found from a rank number. Resolve and TranslateText forward to each row, and
 * each row passes them on to its prizes.
 */
namespace cfg.Battle
{
/// <summary>
/// 乱斗pk奖励表
/// </summary>
public class TbFlurryPkRankListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.Battle.FlurryPkRankListConfig> _dataMap;
    private readonly System.Collections.Generic.List<cfg.Battle.FlurryPkRankListConfig> _dataList;
    
    public TbFlurryPkRankListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.Battle.FlurryPkRankListConfig>();
        _dataList = new System.Collections.Generic.List<cfg.Battle.FlurryPkRankListConfig>();
        
        // The row count comes first, then the rows themselves, back to back.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Battle.FlurryPkRankListConfig _v;
            _v = cfg.Battle.FlurryPkRankListConfig.DeserializeFlurryPkRankListConfig(_buf);
            _dataList.Add(_v);
            // Rank is the key, so each rank can appear in only one row; a repeat throws from
            // Dictionary.Add.
            _dataMap.Add(_v.Rank, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.Battle.FlurryPkRankListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.Battle.FlurryPkRankListConfig> DataList => _dataList;

    /// <summary>
    /// A rank with no row, for example one past the last listed rank, gives null from all three
    /// lookups.
    /// </summary>
    public cfg.Battle.FlurryPkRankListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.FlurryPkRankListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.Battle.FlurryPkRankListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
