/*
 * Reads a pair of strings from a ByteBuf, an Id followed by a Talk text, and keeps them as
 * read-only properties. Resolve and TranslateText have no nested data to visit, so each only calls
 * its partial hook.
 */
namespace cfg.Active
{
public sealed partial class FamilyBattleTalkListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 158513040;
    /// <summary>
    /// Reads Id before Talk, so the writer must emit them in that order; two strings swapped raise
    /// no error and only exchange the values.
    /// </summary>
    public FamilyBattleTalkListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadString();
        Talk = _buf.ReadString();
    }

    public static FamilyBattleTalkListConfig DeserializeFamilyBattleTalkListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleTalkListConfig(_buf);
    }

    public string Id { get; private set; }
    public string Talk { get; private set; }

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
    /// Prints both fields with a trailing comma: Id "a" and Talk "b" give "{ Id:a,Talk:b,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Talk:" + Talk + ","
        + "}";
    }
}
}
