/*
 * Decodes one pray cost row: Count, PrayCostPoint and a counted list of Award_s elements. Each
 * element is built by Award_s.DeserializeAward_s from the same buffer. Unlike the scalar-only
 * beans, Resolve and TranslateText here forward to every element of that list.
 */
namespace cfg.Pet {
public sealed class PrayCostConfig : Bright.Config.BeanBase {
    /// <summary>
    /// The PrayCost count is capped at _buf.Size, and each Award_s consumes its own bytes inline.
    /// The next element starts right where the previous one ended.
    /// </summary>
    public PrayCostConfig(Bright.Serialization.ByteBuf _buf)  {
        Count = _buf.ReadInt();
        PrayCostPoint = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);PrayCost = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); PrayCost.Add(_e1);}}
    }

    public static PrayCostConfig DeserializePrayCostConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PrayCostConfig(_buf);
    }

    /// <summary>
    /// 祈愿次数
    /// </summary>
    public int Count { get; private set; }
    public int PrayCostPoint { get; private set; }
    /// <summary>
    /// 消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> PrayCost { get; private set; }
    
    public const int __ID__ = 104078264;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The ?. operator skips a null element instead of throwing. The list itself is always
        // assigned by the constructor.
        foreach(var _e in PrayCost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Passes the same translator to each non-null Award_s in order. Count and PrayCostPoint
        // are not touched.
        foreach(var _e in PrayCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Count:" + Count + ","
        + "PrayCostPoint:" + PrayCostPoint + ","
        + "PrayCost:" + Bright.Common.StringUtil.CollectionToString(PrayCost) + ","
        + "}";
    }
}
}
