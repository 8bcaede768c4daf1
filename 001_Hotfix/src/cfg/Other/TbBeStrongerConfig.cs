using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads BeStrongerConfig records from a ByteBuf. It keeps them in read order in a list and indexes
/// them by Id in a dictionary. All three accessors return null for an unknown Id, and Resolve and
/// TranslateText forward to each record in list order.
/// </summary>
public class TbBeStrongerConfig
{
    private readonly Dictionary<int, BeStrongerConfig> _dataMap;
    private readonly List<BeStrongerConfig> _dataList;
    
    public TbBeStrongerConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, BeStrongerConfig>();
        _dataList = new List<BeStrongerConfig>();
        
        // ReadSize gives how many records follow. The loop counts that number down to zero,
        // reading one record each time.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.BeStrongerConfig _v;
            _v = Other.BeStrongerConfig.DeserializeBeStrongerConfig(_buf);
            _dataList.Add(_v);
            // Add rejects a repeated Id with ArgumentException. For example, two records with Id 5
            // stop construction on the second one.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// The internal collections are returned directly rather than copied.
    /// </summary>
    public Dictionary<int, BeStrongerConfig> DataMap => _dataMap;
    public List<BeStrongerConfig> DataList => _dataList;

    public BeStrongerConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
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
