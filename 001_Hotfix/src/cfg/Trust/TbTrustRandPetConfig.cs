namespace cfg.Trust
{

/// <summary>
/// 委托任务幻兽随机池
/// </summary>
public class TbTrustRandPetConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TrustRandPetConfig> _dataMap;
    private readonly System.Collections.Generic.List<TrustRandPetConfig> _dataList;
    
    /// <summary>
    /// ReadSize gives the number of rows that follow. Zero leaves both collections empty.
    /// </summary>
    public TbTrustRandPetConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TrustRandPetConfig>();
        _dataList = new System.Collections.Generic.List<TrustRandPetConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TrustRandPetConfig _v;
            _v = TrustRandPetConfig.DeserializeTrustRandPetConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated Id, so ids must be unique. The
            // list holds rows in file order.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TrustRandPetConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TrustRandPetConfig> DataList => _dataList;

    /// <summary>
    /// The three lookups are interchangeable and return null for an unknown key.
    /// </summary>
    public TrustRandPetConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustRandPetConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustRandPetConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Every row is resolved once, in file order.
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
