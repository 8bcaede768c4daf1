/*
 * Reads ShareRankConfig records from a ByteBuf, storing each one in a read-ordered list and under
 * its Id in a dictionary. Resolve and TranslateText later walk the list.
 */
namespace cfg.Active
{
public class TbShareRankConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ShareRankConfig> _dataMap;
    private readonly System.Collections.Generic.List<ShareRankConfig> _dataList;
    
    public TbShareRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ShareRankConfig>();
        _dataList = new System.Collections.Generic.List<ShareRankConfig>();
        
        // The size from ReadSize decides how many records are read. For example, 4 gives four
        // records, and 0 gives none.
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShareRankConfig _v;
            _v = ShareRankConfig.DeserializeShareRankConfig(_buf);
            _dataList.Add(_v);
            // Two records with the same Id make Dictionary.Add throw, so construction fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ShareRankConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ShareRankConfig> DataList => _dataList;

    /// <summary>
    /// A missing Id returns null from GetOrDefault, Get and the indexer alike.
    /// </summary>
    public ShareRankConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShareRankConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShareRankConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Every record receives the same table dictionary, one after another in list order.
    /// </summary>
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
