/*
 * Reads from a ByteBuf two cost lists of Award_s, SingleCost and TenCost, followed by an int
 * LastDay and a Message string. Resolve and TranslateText walk SingleCost and then TenCost,
 * skipping null entries, before calling their partial hooks.
 */
namespace cfg.Active
{
public sealed partial class LayerBoxBaseConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1369196469;
    /// <summary>
    /// Both lists are read first, each as a count capped at _buf.Size followed by its Award_s
    /// entries. TenCost starts where SingleCost ends, so one award that reads too few or too many
    /// bytes shifts TenCost, LastDay and Message.
    /// </summary>
    public LayerBoxBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);SingleCost = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); SingleCost.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);TenCost = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); TenCost.Add(_e);}}
        LastDay = _buf.ReadInt();
        Message = _buf.ReadString();
    }

    public static LayerBoxBaseConfig DeserializeLayerBoxBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.LayerBoxBaseConfig(_buf);
    }

    public System.Collections.Generic.List<cfg.Award_s> SingleCost { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> TenCost { get; private set; }
    public int LastDay { get; private set; }
    public string Message { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Both lists exist after construction, so each loop runs zero times when its list is empty.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in SingleCost) { _e?.Resolve(_tables); }
        foreach (var _e in TenCost) { _e?.Resolve(_tables); }
        OnResolveFinished();
    }

    partial void OnResolveFinished();
    
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in SingleCost) { _e?.TranslateText(translator); }
        foreach (var _e in TenCost) { _e?.TranslateText(translator); }
        OnTranslateText(translator);
    }

    partial void OnTranslateText(System.Func<string, string, string> translator);
    

    /// <summary>
    /// Prints both lists through CollectionToString, then LastDay and Message, ending in a trailing
    /// comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "SingleCost:" + Bright.Common.StringUtil.CollectionToString(SingleCost) + ","
        + "TenCost:" + Bright.Common.StringUtil.CollectionToString(TenCost) + ","
        + "LastDay:" + LastDay + ","
        + "Message:" + Message + ","
        + "}";
    }
}
}
