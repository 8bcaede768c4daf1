namespace cfg.Active
{
public sealed class DrawBoxWishDiffCostRedeemMartConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1726843796;
    public override int GetTypeId() => __ID__;

    public  DrawBoxWishDiffCostRedeemMartConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        RechargeID = _buf.ReadInt();
        Type = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Price = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;_e = Award_s.DeserializeAward_s(_buf); Price.Add(_e);}}
        // Goods is read only after every Price entry, because each Award_s consumes its own bytes
        // from the same buffer and any reordering would shift every later field.
        Goods = _buf.ReadInt();
        Reset = _buf.ReadString();
        Limit = _buf.ReadInt();
        Desc = _buf.ReadString();
        Tag = _buf.ReadInt();
    }

    public static DrawBoxWishDiffCostRedeemMartConfig DeserializeDrawBoxWishDiffCostRedeemMartConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostRedeemMartConfig(_buf);
    }

    public int Id {get; private set;}
    public int RechargeID {get; private set;}
    public int Type {get; private set;}
    public System.Collections.Generic.List<Award_s> Price {get; private set;}
    public int Goods {get; private set;}
    public string Reset {get; private set;}
    public int Limit {get; private set;}
    public string Desc {get; private set;}
    public int Tag {get; private set;}
 
   
   
    /// <summary>
    /// Price is never null here, because the constructor always builds the list, even when its
    /// length is zero.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e0 in Price) { _e0?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e0 in Price) { _e0?.TranslateText(translator); }
    }

    
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "RechargeID:" + RechargeID + ","
        + "Type:" + Type + ","
        + "Price:" + Bright.Common.StringUtil.CollectionToString(Price) + ","
        + "Goods:" + Goods + ","
        + "Reset:" + Reset + ","
        + "Limit:" + Limit + ","
        + "Desc:" + Desc + ","
        + "Tag:" + Tag + ","
        + "}";
    }
}
}
