/*
 * Reads an int Id, one Award_s Goods and an int Store from a ByteBuf, in that order. Resolve and
 * TranslateText pass through to Goods when it is not null, then call their partial hooks.
 */
namespace cfg.Active
{
public sealed partial class FiveCharTinyPoolConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1408594738;
    public FiveCharTinyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Goods = cfg.Award_s.DeserializeAward_s(_buf);
        Store = _buf.ReadInt();
    }

    public static FiveCharTinyPoolConfig DeserializeFiveCharTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FiveCharTinyPoolConfig(_buf);
    }

    public int Id { get; private set; }
    public Award_s Goods { get; private set; }
    public int Store { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Goods is resolved before OnResolveFinished, so the hook sees the award already resolved
    /// against _tables.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        Goods?.Resolve(_tables);
        OnResolveFinished();
    }

    partial void OnResolveFinished();
    
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        Goods?.TranslateText(translator);
        OnTranslateText(translator);
    }

    partial void OnTranslateText(System.Func<string, string, string> translator);
    

    /// <summary>
    /// Output has the form "{ Id:1,Goods:...,Store:5,}", with Goods rendered by its own ToString.
    /// </summary>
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
