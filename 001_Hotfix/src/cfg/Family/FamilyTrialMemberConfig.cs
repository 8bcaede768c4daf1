/*
 * Holds one trial title row: an id, a Need value, a list of Award_s prizes, then the Title and Msg
 * strings, read from a Bright ByteBuf in that order. The prize list is built by the Award_s
 * deserializer. Resolve and TranslateText walk that list so each prize is resolved and translated
 * with the row; the two strings are not passed to the translator here.
 */
namespace cfg.Family
{

/// <summary>
/// 宗族试炼称号配置
/// </summary>
public sealed class FamilyTrialMemberConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1958958812;
    public override int GetTypeId() => __ID__;

    public FamilyTrialMemberConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Need = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Prize.Add(_e0);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static FamilyTrialMemberConfig DeserializeFamilyTrialMemberConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyTrialMemberConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 开启条件
    /// </summary>
    public int Need { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    /// <summary>
    /// 头衔
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 系统频道信息
    /// </summary>
    public string Msg { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Null prize entries are skipped by the null-conditional call rather than throwing.
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Need:" + Need + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}

}
