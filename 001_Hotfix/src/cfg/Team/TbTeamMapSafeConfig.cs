/*
 * Reads TeamMapSafeConfig records from a ByteBuf into a list kept in read order, with no index by
 * key. Resolve and TranslateText are forwarded to each record in that order.
 */
namespace cfg.Team { 
   
public class TbTeamMapSafeConfig
{
    private readonly System.Collections.Generic.List<TeamMapSafeConfig> _dataList;
    
    public TbTeamMapSafeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TeamMapSafeConfig>();
        
        // The size comes first in the buffer; if it is zero, no record is read and DataList stays
        // empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TeamMapSafeConfig _v;
            _v = TeamMapSafeConfig.DeserializeTeamMapSafeConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public System.Collections.Generic.List<TeamMapSafeConfig> DataList => _dataList;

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
