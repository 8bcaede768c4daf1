/*
 * Builds the message table from a ByteBuf by reading a row count and then deserializing that many
 * MsgConfig records. Each record is kept in stream order in a list and also keyed by Id in a
 * dictionary. Lookups go through the dictionary, while Resolve and TranslateText walk the list and
 * forward to each record before the table's own hook runs.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Message
{
public partial class TbMsgConfig
{
    private readonly Dictionary<int, MsgConfig> _dataMap;
    private readonly List<MsgConfig> _dataList;
    
    public TbMsgConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, MsgConfig>();
        _dataList = new List<MsgConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MsgConfig _v;
            _v = MsgConfig.DeserializeMsgConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so a table in which two rows share a key
            // fails to load.
            _dataMap.Add(_v.Id, _v);
            
        }
        PostInit();
    }

    public Dictionary<int, MsgConfig> DataMap => _dataMap;
    public List<MsgConfig> DataList => _dataList;

    public MsgConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MsgConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MsgConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
