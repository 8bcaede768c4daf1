/*
 * Deserializes a whole config table from a ByteBuf. It reads a row count, then that many rows,
 * appending each one to a list and registering it in a dictionary by its Id. Lookups use the
 * dictionary, while Resolve and TranslateText iterate the list and forward to each row in load
 * order.
 */
namespace cfg.Other
{public class TbRechargeShopConfig
{
    private readonly System.Collections.Generic.Dictionary<int, RechargeShopConfig> _dataMap;
    private readonly System.Collections.Generic.List<RechargeShopConfig> _dataList;
    
    public TbRechargeShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RechargeShopConfig>();
        _dataList = new System.Collections.Generic.List<RechargeShopConfig>();
        
        // Rows sit back to back after the count, so a row that misreads its own bytes corrupts
        // every later row. If the count is 0, no rows are read.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RechargeShopConfig _v;
            _v = RechargeShopConfig.DeserializeRechargeShopConfig(_buf);
            _dataList.Add(_v);
            // Throws ArgumentException when two rows share an Id. The duplicate is still in the
            // list when the exception leaves the constructor.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the live internal dictionary, not a copy.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, RechargeShopConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RechargeShopConfig> DataList => _dataList;

    /// <summary>
    /// Every lookup form returns null for an absent Id, so callers must check for null. An absent
    /// Id never raises an exception.
    /// </summary>
    public RechargeShopConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RechargeShopConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RechargeShopConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Passes _tables to each row in list order.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
    
}
}
