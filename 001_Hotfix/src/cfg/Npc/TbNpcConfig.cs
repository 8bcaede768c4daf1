/*
 * Loads the NPC table from a ByteBuf. A leading size gives the number of NpcConfig rows, and each
 * row is deserialized, added to a list in stream order and keyed by Index in a dictionary. Lookups
 * read the dictionary, while Resolve and TranslateText pass over the list row by row, and Resolve
 * finishes with the PostResolve hook.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Npc
{
public partial class TbNpcConfig
{
    private readonly Dictionary<int, NpcConfig> _dataMap;
    private readonly List<NpcConfig> _dataList;
    
    public TbNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, NpcConfig>();
        _dataList = new List<NpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NpcConfig _v;
            _v = NpcConfig.DeserializeNpcConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Index, _v);
            
        }
        PostInit();
    }

    public Dictionary<int, NpcConfig> DataMap => _dataMap;
    public List<NpcConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer are identical: each returns null for an unknown Index
    /// instead of throwing.
    /// </summary>
    public NpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NpcConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
