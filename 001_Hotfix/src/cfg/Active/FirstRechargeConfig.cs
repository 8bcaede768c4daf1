/*
 * Reads a record from a ByteBuf made of one Pet int, a SpecialItem list of ints and an Awards list
 * of Award_s. Resolve and TranslateText forward to each non-null award before calling their
 * partial hooks, so the nested award data is ready when a hook runs.
 */
namespace cfg.Active
{
public sealed partial class FirstRechargeConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1169549489;
    /// <summary>
    /// Reads Pet first, then each list as a count capped at _buf.Size followed by its entries. Each
    /// Award_s reads its own fields from the same buffer, so it must consume exactly its own bytes
    /// for the next entry to start in the right place.
    /// </summary>
    public FirstRechargeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Pet = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);SpecialItem = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); SpecialItem.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Awards = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Awards.Add(_e);}}
    }

    public static FirstRechargeConfig DeserializeFirstRechargeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FirstRechargeConfig(_buf);
    }

    public int Pet { get; private set; }
    public System.Collections.Generic.List<int> SpecialItem { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Awards { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Awards is never null after construction. For an empty list the loop runs zero times and only
    /// the hook is called.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in Awards) { _e?.Resolve(_tables); }
        OnResolveFinished();
    }

    partial void OnResolveFinished();
    
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in Awards) { _e?.TranslateText(translator); }
        OnTranslateText(translator);
    }

    partial void OnTranslateText(System.Func<string, string, string> translator);
    

    public override string ToString()
    {
        return "{ "
        + "Pet:" + Pet + ","
        + "SpecialItem:" + Bright.Common.StringUtil.CollectionToString(SpecialItem) + ","
        + "Awards:" + Bright.Common.StringUtil.CollectionToString(Awards) + ","
        + "}";
    }
}
}
