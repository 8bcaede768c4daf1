/*
 * Builds the NPC mirror table from a ByteBuf. It reads a row count, deserializes that many
 * NpcMirrorConfig rows, keeps them in stream order in a list and keys them by GraNo in a
 * dictionary. Resolve and TranslateText forward to each row in list order, and Resolve then
 * triggers the table's PostResolve hook.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Npc
{
public partial class TbNpcMirrorConfig
{
    private readonly Dictionary<int, NpcMirrorConfig> _dataMap;
    private readonly List<NpcMirrorConfig> _dataList;
    
    public TbNpcMirrorConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, NpcMirrorConfig>();
        _dataList = new List<NpcMirrorConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NpcMirrorConfig _v;
            _v = NpcMirrorConfig.DeserializeNpcMirrorConfig(_buf);
            _dataList.Add(_v);
            // GraNo is both the only field of a row and its key, so two rows with the same GraNo
            // make Dictionary.Add throw.
            _dataMap.Add(_v.GraNo, _v);
            
        }
        PostInit();
    }

    public Dictionary<int, NpcMirrorConfig> DataMap => _dataMap;
    public List<NpcMirrorConfig> DataList => _dataList;

    public NpcMirrorConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NpcMirrorConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NpcMirrorConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
