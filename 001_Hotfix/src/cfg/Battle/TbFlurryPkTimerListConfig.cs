/*
 * Loads the brawl PK preparation steps into a list only, with no key map, so the steps are reached
 * by their position in DataList, in buffer order. Resolve and TranslateText forward to each step.
 */
namespace cfg.Battle
{
/// <summary>
/// 乱斗pk备战
/// </summary>
public class TbFlurryPkTimerListConfig
{
    private readonly System.Collections.Generic.List<cfg.Battle.FlurryPkTimerListConfig> _dataList;
    
    public TbFlurryPkTimerListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<cfg.Battle.FlurryPkTimerListConfig>();
        
        // The count comes first; a count of 0 leaves DataList empty rather than null.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Battle.FlurryPkTimerListConfig _v;
            _v = cfg.Battle.FlurryPkTimerListConfig.DeserializeFlurryPkTimerListConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the internal list itself, not a copy.
    /// </summary>
    public System.Collections.Generic.List<cfg.Battle.FlurryPkTimerListConfig> DataList => _dataList;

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
