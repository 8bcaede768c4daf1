/*
 * Loads LegacyOfTheLostRandConfig records from a ByteBuf into a read-ordered list and an Id-keyed
 * dictionary that share the same instances. Later Resolve and TranslateText calls are forwarded to
 * each record in list order.
 */
namespace cfg.Active
{
public class TbLegacyOfTheLostRandConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LegacyOfTheLostRandConfig> _dataMap;
    private readonly System.Collections.Generic.List<LegacyOfTheLostRandConfig> _dataList;
    
    public TbLegacyOfTheLostRandConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LegacyOfTheLostRandConfig>();
        _dataList = new System.Collections.Generic.List<LegacyOfTheLostRandConfig>();
        
        // The record count comes from ReadSize. A count of 2 reads two records one after the
        // other, and a count of 0 leaves the table empty.
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LegacyOfTheLostRandConfig _v;
            _v = LegacyOfTheLostRandConfig.DeserializeLegacyOfTheLostRandConfig(_buf);
            _dataList.Add(_v);
            // Adding an Id that is already in the map throws, so the load fails on duplicate Ids.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, LegacyOfTheLostRandConfig> DataMap => _dataMap;
    /// <summary>
    /// Both properties return the live collections rather than copies, so changing one does not
    /// change the other.
    /// </summary>
    public System.Collections.Generic.List<LegacyOfTheLostRandConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors fall back to null when the key is absent.
    /// </summary>
    public LegacyOfTheLostRandConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostRandConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostRandConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
