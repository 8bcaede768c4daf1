/*
 * Loads all currency type records from a buffer into a list in read order and into a map keyed by
 * each record's ID. It forwards Resolve and TranslateText to every record.
 */
namespace cfg.Currency
{
public class TbCurrencyTypeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CurrencyTypeConfig> _dataMap;
    private readonly System.Collections.Generic.List<CurrencyTypeConfig> _dataList;
    
    public TbCurrencyTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CurrencyTypeConfig>();
        _dataList = new System.Collections.Generic.List<CurrencyTypeConfig>();
        
        // A count prefix gives the number of records, and each record is deserialized through the
        // record type's static factory.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CurrencyTypeConfig _v;
            _v = CurrencyTypeConfig.DeserializeCurrencyTypeConfig(_buf);
            _dataList.Add(_v);
            // The map is keyed by ID, not Id as in the sibling tables; a repeated ID makes Add
            // throw.
            _dataMap.Add(_v.ID, _v);
        }
    }
    
    public System.Collections.Generic.Dictionary<int, CurrencyTypeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CurrencyTypeConfig> DataList => _dataList;
    
    /// <summary>
    /// All three lookups return null for an unknown key.
    /// </summary>
    public CurrencyTypeConfig GetOrDefault(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public CurrencyTypeConfig Get(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public CurrencyTypeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
