/*
 * Builds a lookup table of AccessoryConfig records. The constructor reads a count and then that
 * many records, keeping them in a list in read order and in a dictionary keyed by SprNo. Get,
 * GetOrDefault and the indexer do the same lookup and return null for a missing key. Resolve and
 * TranslateText pass the call on to every record.
 */
using Bright.Common;
using Bright.Serialization;
using System.Collections.Generic;
using System;


namespace cfg.Acessory
{

public class TbAccessoryConfig 
{  
    /// <summary>
    /// 表名：p_accessory_config<br>
    /// </summary>
	private readonly Dictionary<int, AccessoryConfig> _dataMap;
	private readonly List<AccessoryConfig> _dataList;
	
	public TbAccessoryConfig(ByteBuf _buf)
	{
		_dataMap = new Dictionary<int, AccessoryConfig>();
		_dataList = new List<AccessoryConfig>();
		
		// The count comes first in the buffer; a count of 0 leaves both collections empty.
		for(int n = _buf.ReadSize() ; n > 0 ; --n)
		{
			AccessoryConfig _v;
			_v = AccessoryConfig.DeserializeAccessoryConfig(_buf);
			_dataList.Add(_v);
			// Dictionary.Add throws on a repeated SprNo, so a duplicate aborts loading after the
			// record has already gone into the list.
			_dataMap.Add(_v.SprNo, _v);
		}
	}

    public Dictionary<int, AccessoryConfig> DataMap => _dataMap;
    public List<AccessoryConfig> DataList => _dataList;

    /// <summary>
    /// 饰品编号<br>
    /// </summary>
    public AccessoryConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// 饰品编号<br>
    /// </summary>
    public AccessoryConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// 饰品编号<br>
    /// </summary>
    public AccessoryConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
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
