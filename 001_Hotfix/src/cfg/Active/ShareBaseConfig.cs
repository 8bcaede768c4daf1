/*
 * Reads OneShare, a list of Award_s named DayGot, a string-to-int dictionary named
 * ShareRankEndDate, and ShareRankCalcLine from a ByteBuf. Resolve and TranslateText reach only
 * DayGot. The dictionary's string keys are not passed to the translator.
 */
namespace cfg.Active
{
public sealed class ShareBaseConfig : Bright.Config.BeanBase 
{
    public ShareBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Each of the two collections that follow is a size prefix capped at _buf.Size. DayGot
        // holds Award_s records. ShareRankEndDate holds string-key/int-value pairs with capacity
        // n1 * 3 / 2, so 2 entries reserve 3 slots.
        OneShare = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DayGot = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); DayGot.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);ShareRankEndDate = new System.Collections.Generic.Dictionary<string, int>(n1 * 3 / 2);for(var i1 = 0 ; i1 < n1 ; i1++) { string _k1; int _v1;  _k1 = _buf.ReadString(); _v1 = _buf.ReadInt(); ShareRankEndDate.Add(_k1, _v1); }}
        // If a key appears twice in the map, Dictionary.Add throws ArgumentException before this
        // line is reached.
        ShareRankCalcLine = _buf.ReadInt();
    }

    public static ShareBaseConfig DeserializeShareBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.ShareBaseConfig(_buf);
    }

    public int OneShare { get; private set; }
    public System.Collections.Generic.List<Award_s> DayGot { get; private set; }
    public System.Collections.Generic.Dictionary<string, int> ShareRankEndDate { get; private set; }
    public int ShareRankCalcLine { get; private set; }

    public const int __ID__ = -410883126;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in DayGot) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in DayGot) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "OneShare:" + OneShare + ","
        + "DayGot:" + Bright.Common.StringUtil.CollectionToString(DayGot) + ","
        + "ShareRankEndDate:" + Bright.Common.StringUtil.CollectionToString(ShareRankEndDate) + ","
        + "ShareRankCalcLine:" + ShareRankCalcLine + ","
        + "}";
    }
}
}
