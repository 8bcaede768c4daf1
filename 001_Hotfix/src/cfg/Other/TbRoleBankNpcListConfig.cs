/*
 * Loads every row of one config table from a ByteBuf. A leading count says how many rows to
 * deserialize; each row is appended to a list in buffer order and added to a dictionary under its
 * Id. The null-returning lookups read the dictionary, and Resolve and TranslateText walk the list,
 * forwarding to each row.
 */
namespace cfg.Other
{public class TbRoleBankNpcListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, RoleBankNpcListConfig> _dataMap;
    private readonly System.Collections.Generic.List<RoleBankNpcListConfig> _dataList;
    
    public TbRoleBankNpcListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RoleBankNpcListConfig>();
        _dataList = new System.Collections.Generic.List<RoleBankNpcListConfig>();
        
        // Rows follow the count with no separators, so each row's deserializer must consume
        // exactly its own bytes. A count of 0 skips the loop entirely.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RoleBankNpcListConfig _v;
            _v = RoleBankNpcListConfig.DeserializeRoleBankNpcListConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated Id. For example, two rows with
            // Id 3 abort the load on the second one.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// These expose the internal collections directly, so edits made by one caller are seen by
    /// everyone.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, RoleBankNpcListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RoleBankNpcListConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null when the Id is absent and never throw.
    /// </summary>
    public RoleBankNpcListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RoleBankNpcListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RoleBankNpcListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Runs each row's Resolve in list order.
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
