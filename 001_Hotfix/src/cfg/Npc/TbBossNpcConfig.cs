/*
 * Loads BossNpcConfig rows from a ByteBuf. A leading count says how many rows follow, and each row
 * is deserialized in turn, appended to a list in stream order and indexed in a dictionary by its
 * TOBOSSARGID. Resolve and TranslateText forward to every row in list order, and Resolve then runs
 * the table's PostResolve hook.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Npc
{
public partial class TbBossNpcConfig
{
    private readonly Dictionary<int, BossNpcConfig> _dataMap;
    private readonly List<BossNpcConfig> _dataList;
    
    public TbBossNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, BossNpcConfig>();
        _dataList = new List<BossNpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BossNpcConfig _v;
            _v = BossNpcConfig.DeserializeBossNpcConfig(_buf);
            _dataList.Add(_v);
            // The key is TOBOSSARGID rather than an Id field. A repeated value makes
            // Dictionary.Add throw and aborts the load.
            _dataMap.Add(_v.TOBOSSARGID, _v);
            
        }
        PostInit();
    }

    public Dictionary<int, BossNpcConfig> DataMap => _dataMap;
    public List<BossNpcConfig> DataList => _dataList;

    public BossNpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BossNpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BossNpcConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
