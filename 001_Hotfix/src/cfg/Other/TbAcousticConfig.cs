using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads a keyed table of AcousticConfig records from a ByteBuf. It keeps the records in read order
/// in a list and also in a dictionary by Id. Lookups return null for an unknown key, and Resolve
/// and TranslateText visit the records in list order.
/// </summary>
public class TbAcousticConfig
{
    private readonly Dictionary<int, AcousticConfig> _dataMap;
    private readonly List<AcousticConfig> _dataList;
    
    public TbAcousticConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, AcousticConfig>();
        _dataList = new List<AcousticConfig>();
        
        // ReadSize gives the number of records. A count of zero or less skips the loop and leaves
        // both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.AcousticConfig _v;
            _v = Other.AcousticConfig.DeserializeAcousticConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated Id. The record is already in
            // the list by then, so loading stops with the two collections out of step.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, AcousticConfig> DataMap => _dataMap;
    public List<AcousticConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way: each returns null rather than
    /// throwing when the key is absent.
    /// </summary>
    public AcousticConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AcousticConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AcousticConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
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
