using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Reads AnimChangeColor records from a ByteBuf into a list and a dictionary. Both collections hold
/// the same records, and the dictionary is keyed by TargetAnimID rather than by an Id. All three
/// lookups return null on a miss, and the pass-through methods visit the records in read order.
/// </summary>
public class TbAnimChangeColor
{
    private readonly Dictionary<int, AnimChangeColor> _dataMap;
    private readonly List<AnimChangeColor> _dataList;
    
    public TbAnimChangeColor(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, AnimChangeColor>();
        _dataList = new List<AnimChangeColor>();
        
        // The loop counts down from the size that ReadSize returns, reading one record for each
        // step. A size of 0 produces an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Other.AnimChangeColor _v;
            _v = Other.AnimChangeColor.DeserializeAnimChangeColor(_buf);
            _dataList.Add(_v);
            // The key here is TargetAnimID. Two records with the same TargetAnimID make Add throw,
            // so each target animation can have only one entry.
            _dataMap.Add(_v.TargetAnimID, _v);
        }
    }

    /// <summary>
    /// These return the live collections, not copies, so a change made through DataMap or DataList
    /// is seen by later lookups.
    /// </summary>
    public Dictionary<int, AnimChangeColor> DataMap => _dataMap;
    public List<AnimChangeColor> DataList => _dataList;

    public AnimChangeColor GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimChangeColor Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimChangeColor this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
