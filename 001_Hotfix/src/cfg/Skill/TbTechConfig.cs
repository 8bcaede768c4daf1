/*
 * Stores TechConfig rows read from a count-prefixed ByteBuf and looks them up by the pair of ID
 * and Level, so one ID can have one row per level.
 */
using System;
using System.Collections.Generic;


namespace cfg.Skill
{
public class TbTechConfig
{
    private readonly System.Collections.Generic.List<TechConfig> _dataList;
    private System.Collections.Generic.Dictionary<(int ID, int Level), TechConfig> _dataMapUnion;
    
    public TbTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int ID, int Level), TechConfig>();
        _dataList = new System.Collections.Generic.List<TechConfig>();
        
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TechConfig _v;
            _v = TechConfig.DeserializeTechConfig(_buf);
            _dataList.Add(_v);
        }
        // Indexing starts only after every row is read, so a repeated (ID, Level) pair throws only
        // once the whole buffer has been consumed. For example, (5, 1) and (5, 2) coexist, but a
        // second (5, 1) fails.
        foreach(var _v in _dataList) { _dataMapUnion.Add((_v.ID, _v.Level), _v); }
    }

    public System.Collections.Generic.List<TechConfig> DataList => _dataList;
    /// <summary>
    /// Returns null when the pair is absent.
    /// </summary>
    public TechConfig Get(int ID, int Level) => _dataMapUnion.TryGetValue((ID, Level), out var __v) ? __v : null;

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
