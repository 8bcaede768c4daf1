/*
 * Reads itleGetsConfig rows from a ByteBuf into a list kept in read order, with no key index.
 * Resolve and TranslateText are forwarded to each row.
 */
namespace cfg.Title { 
   
public class TbTitleGetsConfig
{
    private readonly System.Collections.Generic.List<itleGetsConfig> _dataList;
    
    public TbTitleGetsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<itleGetsConfig>();
        
        // The row count is read first; a count of zero gives an empty list without reading any
        // row.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            itleGetsConfig _v;
            _v = itleGetsConfig.DeserializeitleGetsConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public System.Collections.Generic.List<itleGetsConfig> DataList => _dataList;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
