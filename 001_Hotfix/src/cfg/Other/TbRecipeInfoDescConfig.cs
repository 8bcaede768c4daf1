/*
 * Loads a config table that keeps rows only in a list, with no key index. The constructor reads a
 * count and then deserializes that many rows in order. Resolve and TranslateText forward to each
 * row.
 */
namespace cfg.Other
{public class TbRecipeInfoDescConfig
{
    private readonly System.Collections.Generic.List<RecipeInfoDescConfig> _dataList;
    
    public TbRecipeInfoDescConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<RecipeInfoDescConfig>();
        
        // No dictionary is built, so rows with equal fields are all kept. Finding a row means
        // scanning DataList.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RecipeInfoDescConfig _v;
            _v = RecipeInfoDescConfig.DeserializeRecipeInfoDescConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the live list; changes made through it are visible to all users.
    /// </summary>
    public System.Collections.Generic.List<RecipeInfoDescConfig> DataList => _dataList;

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
