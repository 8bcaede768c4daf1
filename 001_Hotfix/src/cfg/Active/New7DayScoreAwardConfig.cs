/*
 * Reads an Id, a NeedScore int and a list of Award_s named GoAward from a ByteBuf. Resolve and
 * TranslateText go through GoAward and call each non-null entry. The two ints take no part in
 * either method.
 */
namespace cfg.Active
{
public sealed class New7DayScoreAwardConfig : Bright.Config.BeanBase 
{
    public New7DayScoreAwardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // GoAward, read right after this, is a size prefix followed by that many Award_s, with the
        // count capped at _buf.Size. A prefix of 0 gives an empty list, and Resolve and
        // TranslateText then do nothing.
        NeedScore = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);GoAward = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); GoAward.Add(_e0);}}
    }

    public static New7DayScoreAwardConfig DeserializeNew7DayScoreAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.New7DayScoreAwardConfig(_buf);
    }

    public int Id { get; private set; }
    public int NeedScore { get; private set; }
    public System.Collections.Generic.List<Award_s> GoAward { get; private set; }

    public const int __ID__ = -1719482678;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in GoAward) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in GoAward) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "NeedScore:" + NeedScore + ","
        + "GoAward:" + Bright.Common.StringUtil.CollectionToString(GoAward) + ","
        + "}";
    }
}
}
