/*
 * Loads a list-only table of TeamMapBlackConfig records from a ByteBuf and passes Resolve and
 * TranslateText on to each record. It keeps no key index, so any lookup means scanning DataList.
 */
namespace cfg.Team { 
   
public class TbTeamMapBlackConfig
{
    private readonly System.Collections.Generic.List<TeamMapBlackConfig> _dataList;
    
    public TbTeamMapBlackConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TeamMapBlackConfig>();
        
        // A size of zero or less skips the loop and leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TeamMapBlackConfig _v;
            _v = TeamMapBlackConfig.DeserializeTeamMapBlackConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public System.Collections.Generic.List<TeamMapBlackConfig> DataList => _dataList;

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
