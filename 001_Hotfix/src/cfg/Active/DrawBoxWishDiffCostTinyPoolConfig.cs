namespace cfg.Active
{
public sealed class DrawBoxWishDiffCostTinyPoolConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1174291350;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads Id, Goods, then Store. Any change in this order shifts every field after it.
    /// </summary>
    public  DrawBoxWishDiffCostTinyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Goods = Award_s.DeserializeAward_s(_buf);
        Store = _buf.ReadInt();
    }

    public static DrawBoxWishDiffCostTinyPoolConfig DeserializeDrawBoxWishDiffCostTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostTinyPoolConfig(_buf);
    }

    public int Id {get; private set;}
    public Award_s Goods {get; private set;}
    public int Store {get; private set;}
 
   
   
    /// <summary>
    /// Goods may be null, and the null-conditional skips it instead of throwing.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        Goods?.Resolve(_tables);
    }

    /// <summary>
    /// Only Goods can carry translatable text. Id and Store are ints.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        Goods?.TranslateText(translator);
    }

    
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Goods:" + Goods + ","
        + "Store:" + Store + ","
        + "}";
    }
}
}
