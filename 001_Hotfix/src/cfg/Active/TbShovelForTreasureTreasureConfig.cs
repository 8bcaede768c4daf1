/*
 * Loads ShovelForTreasureTreasureConfig records from a ByteBuf into two views of the same objects:
 * a list in read order and a dictionary keyed by Id. Once the constructor has filled both, Resolve
 * and TranslateText can be forwarded to every record.
 */
namespace cfg.Active
{
public class TbShovelForTreasureTreasureConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ShovelForTreasureTreasureConfig> _dataMap;
    private readonly System.Collections.Generic.List<ShovelForTreasureTreasureConfig> _dataList;
    
    public TbShovelForTreasureTreasureConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ShovelForTreasureTreasureConfig>();
        _dataList = new System.Collections.Generic.List<ShovelForTreasureTreasureConfig>();
        
        // ReadSize yields the record count, and the loop reads that many records. With 3, three
        // records are read in sequence; with 0, both collections stay empty.
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShovelForTreasureTreasureConfig _v;
            _v = ShovelForTreasureTreasureConfig.DeserializeShovelForTreasureTreasureConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique, or Dictionary.Add throws ArgumentException and no table is
            // created.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ShovelForTreasureTreasureConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ShovelForTreasureTreasureConfig> DataList => _dataList;

    /// <summary>
    /// The three lookups are equivalent and return null for an Id that was not loaded.
    /// </summary>
    public ShovelForTreasureTreasureConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShovelForTreasureTreasureConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShovelForTreasureTreasureConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Records are translated in list order, each receiving the same delegate.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
