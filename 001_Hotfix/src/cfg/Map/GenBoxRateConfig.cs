/*
 * Decodes a three-int row of Index, Rate and WaitTimer from a ByteBuf. TbGenBoxRateConfig builds
 * one per row and keys it by Index.
 */
namespace cfg.Map
{

/// <summary>
/// ==== gen_box_rate ====
/// </summary>
public sealed class GenBoxRateConfig :  Bright.Config.BeanBase 
{
    public GenBoxRateConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        // Rate is out of 10000 per its comment, so 250 means 250/10000 = 2.5%.
        Rate = _buf.ReadInt();
        WaitTimer = _buf.ReadInt();
    }

    public static GenBoxRateConfig DeserializeGenBoxRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Map.GenBoxRateConfig(_buf);
    }

    /// <summary>
    /// index唯一键
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    /// 掉落概率n/10000
    /// </summary>
    public int Rate { get; private set; }
    /// <summary>
    /// 普通宝箱间隔时间，秒
    /// </summary>
    public int WaitTimer { get; private set; }
    public const int __ID__ = -1646261873;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// With Index 1, Rate 250 and WaitTimer 30 this yields "{ Index:1,Rate:250,WaitTimer:30,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "Rate:" + Rate + ","
        + "WaitTimer:" + WaitTimer + ","
        + "}";
    }
}

}
