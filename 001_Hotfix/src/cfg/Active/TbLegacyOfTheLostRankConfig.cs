/*
 * Reads LegacyOfTheLostRankConfig records from a ByteBuf into a list in read order and into a
 * dictionary keyed by each record's Rank, not by an Id. Resolve and TranslateText then pass
 * through the list.
 */
namespace cfg.Active
{
public class TbLegacyOfTheLostRankConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LegacyOfTheLostRankConfig> _dataMap;
    private readonly System.Collections.Generic.List<LegacyOfTheLostRankConfig> _dataList;
    
    public TbLegacyOfTheLostRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LegacyOfTheLostRankConfig>();
        _dataList = new System.Collections.Generic.List<LegacyOfTheLostRankConfig>();
        
        // The loop reads as many records as ReadSize reports. For example, 5 yields five records,
        // and 0 yields none.
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LegacyOfTheLostRankConfig _v;
            _v = LegacyOfTheLostRankConfig.DeserializeLegacyOfTheLostRankConfig(_buf);
            _dataList.Add(_v);
            // Ranks must be distinct: two records with the same Rank make Dictionary.Add throw
            // during construction.
            _dataMap.Add(_v.Rank, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, LegacyOfTheLostRankConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<LegacyOfTheLostRankConfig> DataList => _dataList;

    /// <summary>
    /// These lookups take a rank value, and all three return null for a rank that was not loaded.
    /// </summary>
    public LegacyOfTheLostRankConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostRankConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostRankConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
