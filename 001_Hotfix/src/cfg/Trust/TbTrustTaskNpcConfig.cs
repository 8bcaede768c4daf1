namespace cfg.Trust
{

/// <summary>
/// 委托任务NPC类产出
/// </summary>
public class TbTrustTaskNpcConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TrustTaskNpcConfig> _dataMap;
    private readonly System.Collections.Generic.List<TrustTaskNpcConfig> _dataList;
    
    /// <summary>
    /// Reads a row count, then that many rows. A count of zero gives empty collections.
    /// </summary>
    public TbTrustTaskNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TrustTaskNpcConfig>();
        _dataList = new System.Collections.Generic.List<TrustTaskNpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TrustTaskNpcConfig _v;
            _v = TrustTaskNpcConfig.DeserializeTrustTaskNpcConfig(_buf);
            _dataList.Add(_v);
            // Two rows with the same Id make Dictionary.Add throw ArgumentException and fail the
            // load. The list stays in file order.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TrustTaskNpcConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TrustTaskNpcConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null when the key is absent instead of throwing.
    /// </summary>
    public TrustTaskNpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustTaskNpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustTaskNpcConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Resolves each row once, in list order.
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
