/*
 * Loads the GemCostConfig rows from a ByteBuf into a list, in stream order, and into a dictionary
 * keyed by each row's Lv rather than an Id. Lookups read the dictionary, while Resolve and
 * TranslateText walk the list.
 */
using Bright.Serialization;

namespace cfg.Item
{
public class TbGemCostConfig
{
    private readonly System.Collections.Generic.Dictionary<int, GemCostConfig> _dataMap;
    private readonly System.Collections.Generic.List<GemCostConfig> _dataList;
    
    public TbGemCostConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, GemCostConfig>();
        _dataList = new System.Collections.Generic.List<GemCostConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GemCostConfig _v;
            _v = Item.GemCostConfig.DeserializeGemCostConfig(_buf);
            _dataList.Add(_v);
            // The key is Lv, so every row must have a distinct Lv; a repeat makes Dictionary.Add
            // throw.
            _dataMap.Add(_v.Lv, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, GemCostConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<GemCostConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors take an Lv value and return null when no row has it.
    /// </summary>
    public GemCostConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemCostConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemCostConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

}
