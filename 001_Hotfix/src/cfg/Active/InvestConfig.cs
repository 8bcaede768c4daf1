/*
 * Reads an int Id, an int NeedLevel and a Reward list of Award_s from a ByteBuf. Resolve and
 * TranslateText forward to each non-null reward, then call their partial hooks.
 */
namespace cfg.Active
{
public sealed partial class InvestConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 294511999;
    /// <summary>
    /// Reward is read last, as a count capped at _buf.Size followed by that many Award_s entries.
    /// Any bytes those entries leave unread stay in the buffer for whatever reads next.
    /// </summary>
    public InvestConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        NeedLevel = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Reward.Add(_e);}}
    }

    public static InvestConfig DeserializeInvestConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.InvestConfig(_buf);
    }

    public int Id { get; private set; }
    public int NeedLevel { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Reward { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Rewards are resolved in list order before OnResolveFinished, so the hook can rely on every
    /// non-null entry having been resolved against _tables.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in Reward) { _e?.Resolve(_tables); }
        OnResolveFinished();
    }

    partial void OnResolveFinished();
    
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in Reward) { _e?.TranslateText(translator); }
        OnTranslateText(translator);
    }

    partial void OnTranslateText(System.Func<string, string, string> translator);
    

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "NeedLevel:" + NeedLevel + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "}";
    }
}
}
