/*
 * Reads a string Id and an Odds list of ints from a ByteBuf. Resolve and TranslateText have
 * nothing nested to visit and only call their partial hooks.
 */
namespace cfg.Active
{
public sealed partial class FruityBoxFruityConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1438868123;
    /// <summary>
    /// Odds is read as a count capped at _buf.Size, followed by that many ints, kept in buffer
    /// order. A zero count leaves an empty list rather than null.
    /// </summary>
    public FruityBoxFruityConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Odds = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); Odds.Add(_e);}}
    }

    public static FruityBoxFruityConfig DeserializeFruityBoxFruityConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FruityBoxFruityConfig(_buf);
    }

    public string Id { get; private set; }
    public System.Collections.Generic.List<int> Odds { get; private set; }

    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        OnResolveFinished();
    }

    partial void OnResolveFinished();
    
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        OnTranslateText(translator);
    }

    partial void OnTranslateText(System.Func<string, string, string> translator);
    

    /// <summary>
    /// Odds prints through CollectionToString, and the text ends in a trailing comma before the
    /// closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Odds:" + Bright.Common.StringUtil.CollectionToString(Odds) + ","
        + "}";
    }
}
}
