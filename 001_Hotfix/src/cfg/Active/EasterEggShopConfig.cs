namespace cfg.Active
{
public sealed class EasterEggShopConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1789613173;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Limit comes after both lists in the stream, so it is read only once every Award_s in Items
    /// and Price has consumed its bytes. List lengths are capped at _buf.Size, and neither list is
    /// ever left null, even for a zero length.
    /// </summary>
    public  EasterEggShopConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Items = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;_e = Award_s.DeserializeAward_s(_buf); Items.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Price = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;_e = Award_s.DeserializeAward_s(_buf); Price.Add(_e);}}
        Limit = _buf.ReadInt();
    }

    public static EasterEggShopConfig DeserializeEasterEggShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.EasterEggShopConfig(_buf);
    }

    public int Id {get; private set;}
    public System.Collections.Generic.List<Award_s> Items {get; private set;}
    public System.Collections.Generic.List<Award_s> Price {get; private set;}
    public int Limit {get; private set;}
 
   
   
    /// <summary>
    /// Items is resolved before Price, but no entry depends on another, so the order only mirrors
    /// the read order.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e0 in Items) { _e0?.Resolve(_tables); }
        foreach (var _e0 in Price) { _e0?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e0 in Items) { _e0?.TranslateText(translator); }
        foreach (var _e0 in Price) { _e0?.TranslateText(translator); }
    }

    
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Items:" + Bright.Common.StringUtil.CollectionToString(Items) + ","
        + "Price:" + Bright.Common.StringUtil.CollectionToString(Price) + ","
        + "Limit:" + Limit + ","
        + "}";
    }
}
}
