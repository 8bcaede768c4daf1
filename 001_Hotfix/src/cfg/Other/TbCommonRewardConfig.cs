using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads CommonRewardConfig records from a ByteBuf into a list that keeps read order and a
/// dictionary indexed by Id. Both collections hold the same objects. The list drives the
/// pass-through methods, and the dictionary answers lookups, returning null on a miss.
/// </summary>
public class TbCommonRewardConfig
{
    private readonly Dictionary<int, CommonRewardConfig> _dataMap;
    private readonly List<CommonRewardConfig> _dataList;
    
    public TbCommonRewardConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, CommonRewardConfig>();
        _dataList = new List<CommonRewardConfig>();
        
        // The first value read is the count. That many records follow in the buffer and are
        // deserialized in turn.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.CommonRewardConfig _v;
            _v = Other.CommonRewardConfig.DeserializeCommonRewardConfig(_buf);
            _dataList.Add(_v);
            // Add throws ArgumentException if an Id is already present, so the data must not
            // repeat an Id.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Callers get the backing collections themselves. Anything added or removed through them
    /// changes what Get and the indexer return.
    /// </summary>
    public Dictionary<int, CommonRewardConfig> DataMap => _dataMap;
    public List<CommonRewardConfig> DataList => _dataList;

    public CommonRewardConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommonRewardConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommonRewardConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
