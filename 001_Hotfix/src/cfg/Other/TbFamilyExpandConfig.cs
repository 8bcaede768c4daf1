using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads FamilyExpandConfig records from a ByteBuf into a list in read order and a dictionary keyed
/// by Id. The lookups share one rule and return null for an unknown Id. Resolve and TranslateText
/// forward to each record in the order the list holds them.
/// </summary>
public class TbFamilyExpandConfig
{
    private readonly Dictionary<int, FamilyExpandConfig> _dataMap;
    private readonly List<FamilyExpandConfig> _dataList;
    
    public TbFamilyExpandConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, FamilyExpandConfig>();
        _dataList = new List<FamilyExpandConfig>();
        
        // The count that ReadSize returns controls the loop. Each step reads exactly one record
        // from the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.FamilyExpandConfig _v;
            _v = Other.FamilyExpandConfig.DeserializeFamilyExpandConfig(_buf);
            _dataList.Add(_v);
            // Ids must be distinct: Add throws on a second record with the same Id and stops
            // construction.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, FamilyExpandConfig> DataMap => _dataMap;
    public List<FamilyExpandConfig> DataList => _dataList;

    /// <summary>
    /// None of these accessors throws for a missing key. They all return null, so callers must
    /// check the result before using it.
    /// </summary>
    public FamilyExpandConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyExpandConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyExpandConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
