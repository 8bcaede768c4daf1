/*
 * Loads all collection entries from a buffer, keeping them in read order in a list and in a map
 * keyed by Id. Lookups by key return null when the id is absent.
 */
namespace cfg.Collection
{
public class TbCollectionConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CollectionConfig> _dataMap;
    private readonly System.Collections.Generic.List<CollectionConfig> _dataList;
    
    public TbCollectionConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CollectionConfig>();
        _dataList = new System.Collections.Generic.List<CollectionConfig>();
        
        // Reads the record count once, then deserializes that many records back to back; a count
        // of 0 gives an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CollectionConfig _v;
            _v = Collection.CollectionConfig.DeserializeCollectionConfig(_buf);
            _dataList.Add(_v);
            // Add throws on a repeated Id, ending the load with the duplicate already in the list.
            _dataMap.Add(_v.Id, _v);
        }
    }
    
    public System.Collections.Generic.Dictionary<int, CollectionConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CollectionConfig> DataList => _dataList;
    
    public CollectionConfig GetOrDefault(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public CollectionConfig Get(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public CollectionConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
