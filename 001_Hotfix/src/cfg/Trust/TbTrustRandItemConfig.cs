namespace cfg.Trust
{

/// <summary>
/// 委托任务道具随机池
/// </summary>
public class TbTrustRandItemConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TrustRandItemConfig> _dataMap;
    private readonly System.Collections.Generic.List<TrustRandItemConfig> _dataList;
    
    /// <summary>
    /// Reads a row count from ReadSize, then that many rows. A count of zero yields empty
    /// collections.
    /// </summary>
    public TbTrustRandItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TrustRandItemConfig>();
        _dataList = new System.Collections.Generic.List<TrustRandItemConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TrustRandItemConfig _v;
            _v = TrustRandItemConfig.DeserializeTrustRandItemConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id makes Dictionary.Add throw ArgumentException, which stops the load.
            // The list keeps file order.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TrustRandItemConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TrustRandItemConfig> DataList => _dataList;

    /// <summary>
    /// Each of the three lookups returns null for a missing key and never throws.
    /// </summary>
    public TrustRandItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustRandItemConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustRandItemConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Resolves each row once, in file order.
    /// </summary>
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
