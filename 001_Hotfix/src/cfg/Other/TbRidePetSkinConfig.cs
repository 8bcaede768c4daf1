/*
 * Reads a complete config table from a ByteBuf. The constructor takes a leading row count,
 * deserializes that many rows in a row, and records each in both a list that keeps buffer order
 * and a dictionary keyed by Id. Lookups consult the dictionary and return null on a miss. Resolve
 * and TranslateText forward to every row through the list.
 */
namespace cfg.Other
{public class TbRidePetSkinConfig
{
    private readonly System.Collections.Generic.Dictionary<int, RidePetSkinConfig> _dataMap;
    private readonly System.Collections.Generic.List<RidePetSkinConfig> _dataList;
    
    public TbRidePetSkinConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RidePetSkinConfig>();
        _dataList = new System.Collections.Generic.List<RidePetSkinConfig>();
        
        // The count precedes all rows, and each row is read where the previous one ended. A count
        // of 0 produces an empty table.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RidePetSkinConfig _v;
            _v = RidePetSkinConfig.DeserializeRidePetSkinConfig(_buf);
            _dataList.Add(_v);
            // If two rows share an Id, Add throws and loading stops partway through.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Hands out the internal dictionary and list themselves rather than copies.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, RidePetSkinConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RidePetSkinConfig> DataList => _dataList;

    /// <summary>
    /// Identical behaviour for all three: present Id gives the row, absent Id gives null.
    /// </summary>
    public RidePetSkinConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RidePetSkinConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RidePetSkinConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
