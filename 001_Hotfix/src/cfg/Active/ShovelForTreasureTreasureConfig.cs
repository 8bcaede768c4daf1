/*
 * Reads an Id, a list of Award_s named Goods, the ints Nums and Odds, a bool Broad and a string
 * BroadMsg from a ByteBuf. Resolve and TranslateText walk only Goods and call each non-null entry.
 * BroadMsg is not translated.
 */
namespace cfg.Active
{
public sealed class ShovelForTreasureTreasureConfig : Bright.Config.BeanBase 
{
    public ShovelForTreasureTreasureConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Goods = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Goods.Add(_e0);}}
        // Nums is read after the whole Goods list, whose count is the size prefix capped at
        // _buf.Size. For example, a Goods prefix of 2 consumes two Award_s records before this
        // int.
        Nums = _buf.ReadInt();
        Odds = _buf.ReadInt();
        Broad = _buf.ReadBool();
        BroadMsg = _buf.ReadString();
    }

    public static ShovelForTreasureTreasureConfig DeserializeShovelForTreasureTreasureConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.ShovelForTreasureTreasureConfig(_buf);
    }

    public int Id { get; private set; }
    public System.Collections.Generic.List<Award_s> Goods { get; private set; }
    public int Nums { get; private set; }
    public int Odds { get; private set; }
    public bool Broad { get; private set; }
    public string BroadMsg { get; private set; }

    public const int __ID__ = 1242704190;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Goods) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Goods) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Broad prints as True or False, and Goods is rendered through
        // StringUtil.CollectionToString.
        return "{ "
        + "Id:" + Id + ","
        + "Goods:" + Bright.Common.StringUtil.CollectionToString(Goods) + ","
        + "Nums:" + Nums + ","
        + "Odds:" + Odds + ","
        + "Broad:" + Broad + ","
        + "BroadMsg:" + BroadMsg + ","
        + "}";
    }
}
}
