/*
 * Builds the Lua NPC table from a ByteBuf. After a row count, each LuaNpcConfig is deserialized,
 * appended to a list that keeps stream order and placed in a dictionary keyed by its Index.
 * Resolve and TranslateText forward to every row through the list, and Resolve then calls the
 * PostResolve hook.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Npc
{
public partial class TbLuaNpcConfig
{
    private readonly Dictionary<int, LuaNpcConfig> _dataMap;
    private readonly List<LuaNpcConfig> _dataList;
    
    public TbLuaNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, LuaNpcConfig>();
        _dataList = new List<LuaNpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LuaNpcConfig _v;
            _v = LuaNpcConfig.DeserializeLuaNpcConfig(_buf);
            _dataList.Add(_v);
            // Rows are keyed by Index. A duplicate Index makes Dictionary.Add throw, even though
            // the list already holds that row.
            _dataMap.Add(_v.Index, _v);
            
        }
        PostInit();
    }

    public Dictionary<int, LuaNpcConfig> DataMap => _dataMap;
    public List<LuaNpcConfig> DataList => _dataList;

    public LuaNpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LuaNpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LuaNpcConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
