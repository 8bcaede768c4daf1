using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Loads AnimatorMirrorConfig records from a ByteBuf into an ordered list and a dictionary keyed by
/// Id. Both collections refer to the same record objects, so Resolve and TranslateText only need to
/// walk the list. Lookups that miss return null.
/// </summary>
public class TbAnimatorMirrorConfig
{
    private readonly Dictionary<int, AnimatorMirrorConfig> _dataMap;
    private readonly List<AnimatorMirrorConfig> _dataList;
    
    public TbAnimatorMirrorConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, AnimatorMirrorConfig>();
        _dataList = new List<AnimatorMirrorConfig>();
        
        // The loop runs once for each record reported by ReadSize and reads each record in full
        // before the next one. Zero or a negative count means no records.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.AnimatorMirrorConfig _v;
            _v = Other.AnimatorMirrorConfig.DeserializeAnimatorMirrorConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id makes Add throw ArgumentException. The list has already taken that
            // record, so construction fails partway through.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// These hand out the stored collections themselves, so changes made by callers affect every
    /// later Get.
    /// </summary>
    public Dictionary<int, AnimatorMirrorConfig> DataMap => _dataMap;
    public List<AnimatorMirrorConfig> DataList => _dataList;

    public AnimatorMirrorConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimatorMirrorConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimatorMirrorConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
