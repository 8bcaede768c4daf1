/*
 * Loads FamilyTechConfig rows from a ByteBuf into _dataList, then builds _dataMapUnion keyed by
 * the (Id, Level) pair, so one Id can appear at several levels. Get returns null when the pair is
 * absent. Resolve and TranslateText visit the rows in file order.
 */
namespace cfg.Family
{ 

public class TbFamilyTechConfig
{
    private readonly System.Collections.Generic.List<FamilyTechConfig> _dataList;
    private System.Collections.Generic.Dictionary<(int,int), FamilyTechConfig> _dataMapUnion;
    
    public TbFamilyTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyTechConfig>();
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTechConfig _v;
            _v = FamilyTechConfig.DeserializeFamilyTechConfig(_buf);
            _dataList.Add(_v);
        }
        // The map is built in a second pass after all rows are read. A repeated pair, such as two
        // rows with Id 3 and Level 2, makes Dictionary.Add throw.
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int,int), FamilyTechConfig>();
        foreach(var _v in _dataList)
        {
            _dataMapUnion.Add((_v.Id, _v.Level), _v);
        }
    }

    public System.Collections.Generic.List<FamilyTechConfig> DataList => _dataList;

    /// <summary>
    /// Both parts of the key must match; a known Id with an unlisted level still yields null.
    /// </summary>
    public FamilyTechConfig Get(int id,int level) => _dataMapUnion.TryGetValue((id,level), out var v) ? v : null;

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
