/*
 * Reads a Rank int, a list of Award_s named Prize, and the strings Title and Msg from a ByteBuf,
 * in that order. Resolve and TranslateText pass the tables dictionary or the translator to each
 * non-null Prize entry. Neither method touches Rank, Title or Msg.
 */
namespace cfg.Active
{
public sealed class LegacyOfTheLostRankConfig : Bright.Config.BeanBase 
{
    public LegacyOfTheLostRankConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Rank = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Prize.Add(_e0);}}
        // Title is read only after every Prize element has consumed its bytes. The list length is
        // the size prefix capped at _buf.Size.
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static LegacyOfTheLostRankConfig DeserializeLegacyOfTheLostRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.LegacyOfTheLostRankConfig(_buf);
    }

    public int Rank { get; private set; }
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }

    public const int __ID__ = 391306011;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Rank:" + Rank + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
