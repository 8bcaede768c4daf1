/*
 * Reads TotalRechargeConfig records from a ByteBuf into a list in read order and into an Id-keyed
 * dictionary that holds the same objects. Resolve and TranslateText are then forwarded to each
 * record.
 */
namespace cfg.Active
{
public class TbTotalRechargeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TotalRechargeConfig> _dataMap;
    private readonly System.Collections.Generic.List<TotalRechargeConfig> _dataList;
    
    public TbTotalRechargeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TotalRechargeConfig>();
        _dataList = new System.Collections.Generic.List<TotalRechargeConfig>();
        
        // The loop deserializes exactly the count reported by ReadSize. For example, 5 gives five
        // records, and 0 leaves the table empty.
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TotalRechargeConfig _v;
            _v = TotalRechargeConfig.DeserializeTotalRechargeConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Add throw ArgumentException, aborting the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// These return the live collections, so anything changed in one is not reflected in the other.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, TotalRechargeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TotalRechargeConfig> DataList => _dataList;

    /// <summary>
    /// Every lookup returns null for an unknown Id.
    /// </summary>
    public TotalRechargeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TotalRechargeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TotalRechargeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
