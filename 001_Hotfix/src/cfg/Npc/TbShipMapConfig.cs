/*
 * Reads the ship table from a ByteBuf. A leading count gives the number of ShipConfig rows, and
 * each row is deserialized, appended to a list in stream order and keyed by Id in a dictionary.
 * Resolve and TranslateText forward to every row through the list, and Resolve then runs the
 * PostResolve hook.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Npc
{
public partial class TbShipMapConfig
{
    private readonly Dictionary<int, ShipConfig> _dataMap;
    private readonly List<ShipConfig> _dataList;
    
    public TbShipMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, ShipConfig>();
        _dataList = new List<ShipConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShipConfig _v;
            // Each ShipConfig consumes a variable number of bytes because of its name and two
            // length-prefixed lists, so rows must be read back to back in this loop.
            _v = ShipConfig.DeserializeShipConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, which stops the table from loading.
            _dataMap.Add(_v.Id, _v);
            
        }
        PostInit();
    }

    public Dictionary<int, ShipConfig> DataMap => _dataMap;
    public List<ShipConfig> DataList => _dataList;

    public ShipConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShipConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShipConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
        PostResolve();
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
    
    
    partial void PostInit();
    partial void PostResolve();
}

}
