/*
 * Reads an int Id, an int GuaraCount and an int-to-int PoolList map from a ByteBuf. No field holds
 * nested beans, so Resolve and TranslateText only call their partial hooks.
 */
namespace cfg.Active
{
public sealed partial class FiveCharKeyPoolConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -460779251;
    /// <summary>
    /// PoolList is read as a count capped at _buf.Size, followed by that many pairs of key and
    /// value ints. A capacity of n * 3 / 2 is reserved, so 10 pairs reserve 15 slots.
    /// Dictionary.Add throws ArgumentException if a key repeats, which aborts the whole record.
    /// </summary>
    public FiveCharKeyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        GuaraCount = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);PoolList = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) { int _k; _k = _buf.ReadInt(); int _v; _v = _buf.ReadInt(); PoolList.Add(_k, _v);}}
    }

    public static FiveCharKeyPoolConfig DeserializeFiveCharKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FiveCharKeyPoolConfig(_buf);
    }

    public int Id { get; private set; }
    public int GuaraCount { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> PoolList { get; private set; }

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
    /// The map prints through CollectionToString, after Id and GuaraCount and in the same order
    /// they were read.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "GuaraCount:" + GuaraCount + ","
        + "PoolList:" + Bright.Common.StringUtil.CollectionToString(PoolList) + ","
        + "}";
    }
}
}
