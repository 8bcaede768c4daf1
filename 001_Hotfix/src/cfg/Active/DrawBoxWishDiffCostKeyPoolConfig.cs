namespace cfg.Active
{
public sealed class DrawBoxWishDiffCostKeyPoolConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1700749637;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The map's length prefix is capped at _buf.Size before use, so a bad length cannot
    /// preallocate past the buffer size. Capacity is then n*3/2, so 4 entries reserve 6 slots. A
    /// repeated key makes Dictionary.Add throw, and a length of zero gives an empty map rather than
    /// null.
    /// </summary>
    public  DrawBoxWishDiffCostKeyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        GuaraCount = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);PoolList = new System.Collections.Generic.Dictionary<int, int>(n*3/2);for(var i = 0 ; i < n ; i++) { int _k;  _k = _buf.ReadInt(); int _v;  _v = _buf.ReadInt(); PoolList.Add(_k, _v); }}
    }

    public static DrawBoxWishDiffCostKeyPoolConfig DeserializeDrawBoxWishDiffCostKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostKeyPoolConfig(_buf);
    }

    public int Id {get; private set;}
    public int GuaraCount {get; private set;}
    public System.Collections.Generic.Dictionary<int, int> PoolList {get; private set;}
 
   
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    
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
