/*
 * Reads the harbor table from a ByteBuf. A size prefix gives the row count, and each HarborConfig
 * is deserialized in turn, stored in a list in stream order and keyed by Id in a dictionary.
 * Lookups use the dictionary, while Resolve and TranslateText iterate the list, and Resolve then
 * fires the table's PostResolve hook.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Npc
{
public partial class TbHarborMapConfig
{
    private readonly Dictionary<int, HarborConfig> _dataMap;
    private readonly List<HarborConfig> _dataList;
    
    public TbHarborMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, HarborConfig>();
        _dataList = new List<HarborConfig>();
        
        // A count of zero or less skips the loop and leaves both collections empty, so every
        // lookup then returns null.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HarborConfig _v;
            _v = HarborConfig.DeserializeHarborConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id makes Dictionary.Add throw, even though the list already holds that
            // row.
            _dataMap.Add(_v.Id, _v);
            
        }
        PostInit();
    }

    public Dictionary<int, HarborConfig> DataMap => _dataMap;
    public List<HarborConfig> DataList => _dataList;

    public HarborConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HarborConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HarborConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
