/*
 * Builds a lookup over LegacyOfTheLostPoolConfig records. The constructor reads a count and then
 * that many records from a ByteBuf, and adds each one both to a list in read order and to a
 * dictionary under its Id. Resolve and TranslateText later walk the list.
 */
namespace cfg.Active
{
public class TbLegacyOfTheLostPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LegacyOfTheLostPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<LegacyOfTheLostPoolConfig> _dataList;
    
    public TbLegacyOfTheLostPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LegacyOfTheLostPoolConfig>();
        _dataList = new System.Collections.Generic.List<LegacyOfTheLostPoolConfig>();
        
        // With a size of 4, four records are deserialized in sequence. The list then holds 4
        // entries, and the map holds 4 keys.
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LegacyOfTheLostPoolConfig _v;
            _v = LegacyOfTheLostPoolConfig.DeserializeLegacyOfTheLostPoolConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique; a second record with an Id already present makes Add throw
            // ArgumentException.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, LegacyOfTheLostPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<LegacyOfTheLostPoolConfig> DataList => _dataList;

    /// <summary>
    /// A missing Id yields null from all three lookups, so callers must check the result.
    /// </summary>
    public LegacyOfTheLostPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Records are visited in the order they were read. What each one does with the table
        // dictionary is left to its own Resolve.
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
