namespace cfg.Active
{
public sealed class EasterEggLayerConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 339642528;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each list length is capped at _buf.Size before the list is sized. Both lists are always
    /// created, so a zero length gives an empty list rather than null. ProtectCost must be read
    /// before Reward, because both consume the same buffer in sequence.
    /// </summary>
    public  EasterEggLayerConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);ProtectCost = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;_e = Award_s.DeserializeAward_s(_buf); ProtectCost.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;_e = Award_s.DeserializeAward_s(_buf); Reward.Add(_e);}}
    }

    public static EasterEggLayerConfig DeserializeEasterEggLayerConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.EasterEggLayerConfig(_buf);
    }

    public int Id {get; private set;}
    /// <summary>
    /// 保护费
    /// </summary>
    public System.Collections.Generic.List<Award_s> ProtectCost {get; private set;}
    /// <summary>
    /// 奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> Reward {get; private set;}
 
   
   
    /// <summary>
    /// Both lists are guaranteed non-null by the constructor, so only null elements need the ?.
    /// guard.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e0 in ProtectCost) { _e0?.Resolve(_tables); }
        foreach (var _e0 in Reward) { _e0?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e0 in ProtectCost) { _e0?.TranslateText(translator); }
        foreach (var _e0 in Reward) { _e0?.TranslateText(translator); }
    }

    
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ProtectCost:" + Bright.Common.StringUtil.CollectionToString(ProtectCost) + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "}";
    }
}
}
