/*
 * Turns a serialized config table into lookup structures. The constructor reads a row count, then
 * that many rows sequentially, placing each row in a list in buffer order and in a dictionary
 * under its Id. The lookup members query the dictionary; Resolve and TranslateText iterate the
 * list and call the same method on each row.
 */
namespace cfg.Other
{public class TbRoadLampConfig
{
    private readonly System.Collections.Generic.Dictionary<int, RoadLampConfig> _dataMap;
    private readonly System.Collections.Generic.List<RoadLampConfig> _dataList;
    
    public TbRoadLampConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RoadLampConfig>();
        _dataList = new System.Collections.Generic.List<RoadLampConfig>();
        
        // Every row is read immediately after the one before it, so the row count must match the
        // data that follows it in the buffer.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RoadLampConfig _v;
            _v = RoadLampConfig.DeserializeRoadLampConfig(_buf);
            _dataList.Add(_v);
            // Add rejects duplicate Ids by throwing, which ends construction with the list already
            // holding the repeated row.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Both properties return the live internal collections.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, RoadLampConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RoadLampConfig> DataList => _dataList;

    /// <summary>
    /// A missing Id returns null from any of the three forms; none of them throws.
    /// </summary>
    public RoadLampConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RoadLampConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RoadLampConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
