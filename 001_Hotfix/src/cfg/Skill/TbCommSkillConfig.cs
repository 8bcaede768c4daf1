/*
 * Loads a count-prefixed run of SkillCommConfig rows from a ByteBuf into two collections: a list
 * that keeps read order and a dictionary keyed by SKILLID. Lookups return null when the key is
 * missing, and Resolve and TranslateText are forwarded to each row in list order.
 */
using System;
using System.Collections.Generic;


namespace cfg.Skill
{
public class TbCommSkillConfig
{
    private readonly System.Collections.Generic.Dictionary<int, SkillCommConfig> _dataMap;
    private readonly System.Collections.Generic.List<SkillCommConfig> _dataList;
    
    public TbCommSkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, SkillCommConfig>();
        _dataList = new System.Collections.Generic.List<SkillCommConfig>();
        
        // ReadSize supplies the row count; a count of zero skips the loop and leaves both
        // collections empty.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkillCommConfig _v;
            _v = SkillCommConfig.DeserializeSkillCommConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated SKILLID, so two rows with the same id abort
            // loading.
            _dataMap.Add(_v.SKILLID, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, SkillCommConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<SkillCommConfig> DataList => _dataList;

    public SkillCommConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkillCommConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkillCommConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
