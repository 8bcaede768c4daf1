/*
 * Reads a shop entry from a ByteBuf: an int Id, a Tlimit string, the ints Limit and Score, a Goods
 * list of Award_s, then the Title and Msg strings. Resolve and TranslateText visit each non-null
 * Goods award before calling their partial hooks.
 */
namespace cfg.Active
{
public sealed partial class FruityBoxShopConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 652081206;
    /// <summary>
    /// The Goods list sits in the middle of the record, so each Award_s must read exactly its own
    /// bytes, or Title and Msg are read from the wrong offset. The list count is capped at
    /// _buf.Size before the loop.
    /// </summary>
    public FruityBoxShopConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Tlimit = _buf.ReadString();
        Limit = _buf.ReadInt();
        Score = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Goods = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Goods.Add(_e);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static FruityBoxShopConfig DeserializeFruityBoxShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FruityBoxShopConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// Tlimit is kept as a raw string, and this class does not parse it.
    /// </summary>
    public string Tlimit { get; private set; }
    public int Limit { get; private set; }
    public int Score { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Goods { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }

    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in Goods) { _e?.Resolve(_tables); }
        OnResolveFinished();
    }

    partial void OnResolveFinished();
    
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in Goods) { _e?.TranslateText(translator); }
        OnTranslateText(translator);
    }

    partial void OnTranslateText(System.Func<string, string, string> translator);
    

    /// <summary>
    /// Goods entries are rendered by CollectionToString, while Title and Msg are printed as they
    /// are.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Tlimit:" + Tlimit + ","
        + "Limit:" + Limit + ","
        + "Score:" + Score + ","
        + "Goods:" + Bright.Common.StringUtil.CollectionToString(Goods) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
