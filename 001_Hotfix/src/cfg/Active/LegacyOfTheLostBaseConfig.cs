/*
 * Deserializes one fixed-layout record from a Bright ByteBuf into read-only properties: three
 * ints, three lists of Award_s, one int and three strings, in that order. The constructor does all
 * the reading, and DeserializeLegacyOfTheLostBaseConfig only wraps it. Resolve and TranslateText
 * then walk the three lists and hand each non-null Award_s either the shared tables dictionary or
 * the translator. The scalar and string fields are never touched by them.
 */
namespace cfg.Active
{
public sealed class LegacyOfTheLostBaseConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Fields are read strictly in buffer order, so moving a line changes which bytes land in which
    /// property. Each list is a size prefix followed by that many Award_s. The count is Math.Min of
    /// the prefix and _buf.Size: a prefix of 3 with Size 40 reads 3 elements, and a prefix above
    /// Size is cut down to Size.
    /// </summary>
    public LegacyOfTheLostBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Version = _buf.ReadInt();
        RunDay = _buf.ReadInt();
        FreDay = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);OneCost = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); OneCost.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);TenCost = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); TenCost.Add(_e1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);NineCost = new System.Collections.Generic.List<Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { Award_s _e2;  _e2 = Award_s.DeserializeAward_s(_buf); NineCost.Add(_e2);}}
        // RankMin is read only after all three lists are consumed, so a list that reads more or
        // fewer bytes than were written shifts RankMin and every string after it.
        RankMin = _buf.ReadInt();
        DrawTitle = _buf.ReadString();
        DrawMsg = _buf.ReadString();
        DetialMsg = _buf.ReadString();
    }

    public static LegacyOfTheLostBaseConfig DeserializeLegacyOfTheLostBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.LegacyOfTheLostBaseConfig(_buf);
    }

    public int Version { get; private set; }
    public int RunDay { get; private set; }
    public int FreDay { get; private set; }
    public System.Collections.Generic.List<Award_s> OneCost { get; private set; }
    public System.Collections.Generic.List<Award_s> TenCost { get; private set; }
    public System.Collections.Generic.List<Award_s> NineCost { get; private set; }
    public int RankMin { get; private set; }
    public string DrawTitle { get; private set; }
    public string DrawMsg { get; private set; }
    public string DetialMsg { get; private set; }

    public const int __ID__ = -1665382912;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Visits OneCost, TenCost and NineCost in that order, and the ?. skips null elements. The
    /// lists themselves are always assigned by the constructor.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in OneCost) { _e?.Resolve(_tables); }
        foreach(var _e in TenCost) { _e?.Resolve(_tables); }
        foreach(var _e in NineCost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in OneCost) { _e?.TranslateText(translator); }
        foreach(var _e in TenCost) { _e?.TranslateText(translator); }
        foreach(var _e in NineCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Version:" + Version + ","
        + "RunDay:" + RunDay + ","
        + "FreDay:" + FreDay + ","
        + "OneCost:" + Bright.Common.StringUtil.CollectionToString(OneCost) + ","
        + "TenCost:" + Bright.Common.StringUtil.CollectionToString(TenCost) + ","
        + "NineCost:" + Bright.Common.StringUtil.CollectionToString(NineCost) + ","
        + "RankMin:" + RankMin + ","
        + "DrawTitle:" + DrawTitle + ","
        + "DrawMsg:" + DrawMsg + ","
        + "DetialMsg:" + DetialMsg + ","
        + "}";
    }
}
}
