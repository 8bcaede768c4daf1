using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads ChannelConfig records from a ByteBuf. It keeps them in a list in read order and in a
/// dictionary by Id. Lookups return null for a missing Id, and Resolve and TranslateText forward to
/// each record in list order.
/// </summary>
public class TbChannelConfig
{
    private readonly Dictionary<int, ChannelConfig> _dataMap;
    private readonly List<ChannelConfig> _dataList;
    
    public TbChannelConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, ChannelConfig>();
        _dataList = new List<ChannelConfig>();
        
        // The loop runs for the count that ReadSize returns and reads one record per step.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.ChannelConfig _v;
            _v = Other.ChannelConfig.DeserializeChannelConfig(_buf);
            _dataList.Add(_v);
            // Id must be unique, because Add throws on a duplicate after the record has already
            // been added to the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, ChannelConfig> DataMap => _dataMap;
    public List<ChannelConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors return null for an unknown key. For example, this[99] is null when no
    /// channel has Id 99.
    /// </summary>
    public ChannelConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ChannelConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ChannelConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
