/*
 * Loads every row of one config table from a ByteBuf. The constructor reads a row count, then
 * deserializes that many rows one after another, storing each both in a list in buffer order and
 * in a dictionary keyed by its Id. The three lookup members all read the dictionary. Resolve and
 * TranslateText walk the list and pass the call to each row.
 */
namespace cfg.Other
{public class TbRechargeConfig
{
    /// <summary>
    /// Holds the same row objects as _dataList, indexed by Id for lookup.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, RechargeConfig> _dataMap;
    /// <summary>
    /// Keeps buffer order, which the dictionary does not promise, and is what Resolve and
    /// TranslateText iterate.
    /// </summary>
    private readonly System.Collections.Generic.List<RechargeConfig> _dataList;
    
    public TbRechargeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RechargeConfig>();
        _dataList = new System.Collections.Generic.List<RechargeConfig>();
        
        // The count comes first, and rows follow back to back, so each row's deserializer must
        // consume exactly its own bytes. A count of 0 leaves both collections empty.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RechargeConfig _v;
            _v = RechargeConfig.DeserializeRechargeConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id. For example, a second row with Id 7 aborts
            // the load after that row has already been added to the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Both properties return the live collections, so any change a caller makes is seen by every
    /// other user of this table.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, RechargeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RechargeConfig> DataList => _dataList;

    /// <summary>
    /// The three members are identical: a missing key yields null instead of throwing. For example,
    /// Get(999) on a table with no Id 999 returns null.
    /// </summary>
    public RechargeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RechargeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RechargeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
