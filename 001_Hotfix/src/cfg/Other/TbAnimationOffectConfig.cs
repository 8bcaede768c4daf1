using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads AnimationOffectConfig records from a ByteBuf and stores each one twice: in a list that
/// keeps read order, and in a dictionary keyed by the property ID. The lookup methods share one
/// rule, returning null for a missing key. The two pass-through methods walk the list.
/// </summary>
public class TbAnimationOffectConfig
{
    private readonly Dictionary<int, AnimationOffectConfig> _dataMap;
    private readonly List<AnimationOffectConfig> _dataList;
    
    public TbAnimationOffectConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, AnimationOffectConfig>();
        _dataList = new List<AnimationOffectConfig>();
        
        // The count comes first in the buffer, followed by that many records read one after
        // another. A count of 0 gives empty collections.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.AnimationOffectConfig _v;
            _v = Other.AnimationOffectConfig.DeserializeAnimationOffectConfig(_buf);
            _dataList.Add(_v);
            // The key property here is spelled ID. A second record with the same ID makes Add
            // throw and stops loading.
            _dataMap.Add(_v.ID, _v);
        }
    }

    public Dictionary<int, AnimationOffectConfig> DataMap => _dataMap;
    public List<AnimationOffectConfig> DataList => _dataList;

    /// <summary>
    /// The three lookups are interchangeable: each tries the dictionary and returns null when the
    /// key is absent, never an exception.
    /// </summary>
    public AnimationOffectConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimationOffectConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimationOffectConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
