/*
 * Builds an in-memory table from a ByteBuf by reading a row count and then deserializing that many
 * rows in sequence. Each row goes into a list that keeps file order and into a dictionary keyed by
 * its Id. The list drives Resolve and TranslateText, which forward to every row, and the
 * dictionary serves the three null-returning lookups.
 */
namespace cfg.Other
{public class TbRecipeBestItemConfig
{
    private readonly System.Collections.Generic.Dictionary<int, RecipeBestItemConfig> _dataMap;
    private readonly System.Collections.Generic.List<RecipeBestItemConfig> _dataList;
    
    public TbRecipeBestItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RecipeBestItemConfig>();
        _dataList = new System.Collections.Generic.List<RecipeBestItemConfig>();
        
        // The loop counts down from the size read first. A size of 3 reads exactly three rows, one
        // after another, from the same buffer position onward.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RecipeBestItemConfig _v;
            _v = RecipeBestItemConfig.DeserializeRecipeBestItemConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, so Ids must be unique across the whole
            // table for loading to succeed.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Exposes the internal collections directly. Changes made through them affect all callers.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, RecipeBestItemConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RecipeBestItemConfig> DataList => _dataList;

    /// <summary>
    /// For a key that is not present, GetOrDefault, Get and the indexer all return null.
    /// </summary>
    public RecipeBestItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RecipeBestItemConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RecipeBestItemConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Visits rows in load order and hands the same translator to each.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
    
}
}
