/*
 * Holds a single row of three integer limits, read from a ByteBuf in the order SHIPHARBORMAX,
 * SHIPFLOORMAX, SHIPCONFMaxtype. The one-row table wraps this row and exposes these values
 * directly as its own properties. Resolve only invokes the PostResolve hook.
 */
namespace cfg.Npc
{
/// <summary>
///  船舶基础配置
/// </summary>
public sealed partial class ShipHarborBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1185505960;
    public override int GetTypeId() => __ID__;

    public ShipHarborBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The three reads must stay in this order to match the stream, and no PostInit hook is
        // called afterwards.
        SHIPHARBORMAX = _buf.ReadInt();
        SHIPFLOORMAX = _buf.ReadInt();
        SHIPCONFMaxtype = _buf.ReadInt();
    }

    public static ShipHarborBaseConfig DeserializeShipHarborBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ShipHarborBaseConfig(_buf);
    }

    /// <summary>
    /// 场景内最大开放船位数量
    /// </summary>
    public int SHIPHARBORMAX { get; private set; }
    /// <summary>
    /// 场景最大层数
    /// </summary>
    public int SHIPFLOORMAX { get; private set; }
    /// <summary>
    /// 世界船Config的类型数目
    /// </summary>
    public int SHIPCONFMaxtype { get; private set; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
      this.PostResolve();
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }
    
    partial void PostResolve();

    
    
    /// <summary>
    /// Output looks like { SHIPHARBORMAX:5,SHIPFLOORMAX:3,SHIPCONFMaxtype:2,}, with a trailing
    /// comma after the last field.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "SHIPHARBORMAX:" + SHIPHARBORMAX + ","
        + "SHIPFLOORMAX:" + SHIPFLOORMAX + ","
        + "SHIPCONFMaxtype:" + SHIPCONFMaxtype + ","
        + "}";
    }
}

}
