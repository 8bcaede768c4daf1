/*
 * Builds a plain list of TeamMapWhiteConfig records from a ByteBuf and forwards Resolve and
 * TranslateText to every record. Nothing is indexed, so callers search DataList to find a record.
 */
namespace cfg.Team { 
   
public class TbTeamMapWhiteConfig
{
    private readonly System.Collections.Generic.List<TeamMapWhiteConfig> _dataList;
    
    public TbTeamMapWhiteConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TeamMapWhiteConfig>();
        
        // One record is deserialized per count; a leading size of 0 or less leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TeamMapWhiteConfig _v;
            _v = TeamMapWhiteConfig.DeserializeTeamMapWhiteConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public System.Collections.Generic.List<TeamMapWhiteConfig> DataList => _dataList;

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
