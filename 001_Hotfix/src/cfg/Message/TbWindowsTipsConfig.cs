/*
 * Loads the window tip table from a ByteBuf. A leading count says how many WindowsTipsConfig rows
 * follow, and each row is deserialized in turn, appended to a list in stream order and indexed by
 * Id in a dictionary. Resolve and TranslateText visit every row in list order, and Resolve then
 * fires the table's PostResolve hook.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Message
{
public partial class TbWindowsTipsConfig
{
    private readonly Dictionary<int, WindowsTipsConfig> _dataMap;
    private readonly List<WindowsTipsConfig> _dataList;
    
    public TbWindowsTipsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, WindowsTipsConfig>();
        _dataList = new List<WindowsTipsConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WindowsTipsConfig _v;
            _v = WindowsTipsConfig.DeserializeWindowsTipsConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, which aborts construction of the table.
            _dataMap.Add(_v.Id, _v);
            
        }
        PostInit();
    }

    public Dictionary<int, WindowsTipsConfig> DataMap => _dataMap;
    public List<WindowsTipsConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups behave the same way: a missing key yields null rather than an exception.
    /// </summary>
    public WindowsTipsConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WindowsTipsConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WindowsTipsConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
