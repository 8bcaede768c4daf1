/*
 * Reads a count, then that many ItemResourceConfig rows from one ByteBuf via
 * DeserializeItemResourceConfig. Rows are kept in a list in read order and a dictionary keyed by
 * Id. Lookups never throw for a missing id; they return null.
 */
using System.Collections.Generic;
using Bright.Serialization;



namespace cfg.Item
{
public class TbItemResourceConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemResourceConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemResourceConfig> _dataList;
    
    public TbItemResourceConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemResourceConfig>();
        _dataList = new System.Collections.Generic.List<ItemResourceConfig>();
        
        // ReadSize consumes the count prefix, so the buffer must be positioned at the start of
        // this table's data.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ItemResourceConfig _v;
            _v = ItemResourceConfig.DeserializeItemResourceConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, so the constructor fails rather than
            // overwriting the earlier row.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ItemResourceConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemResourceConfig> DataList => _dataList;

    public ItemResourceConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemResourceConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemResourceConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Applies the translator to rows in list order.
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
