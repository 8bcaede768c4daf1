/*
 * Loads ItemConfig rows from one ByteBuf, each produced by ItemConfig.DeserializeItemConfig
 * reading from the same buffer. Rows go into a list in read order and a dictionary keyed by Id.
 * Missing ids return null, and the Resolve and TranslateText passes are handed to every row.
 */
using System.Collections.Generic;
using Bright.Serialization;



namespace cfg.Item
{
public class TbItemConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemConfig> _dataList;
    
    public TbItemConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemConfig>();
        _dataList = new System.Collections.Generic.List<ItemConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ItemConfig _v;
            _v = ItemConfig.DeserializeItemConfig(_buf);
            _dataList.Add(_v);
            // Each Id may appear once; a duplicate makes Add throw and the load fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ItemConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemConfig> DataList => _dataList;

    public ItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Passes the same _tables dictionary to every row, in list order.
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
