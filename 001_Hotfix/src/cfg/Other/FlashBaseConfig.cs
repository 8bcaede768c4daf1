/*
 * Reads two integers, FlashSaleVersion and then FlashLimitVersion, from a ByteBuf and exposes them
 * as properties settable only inside the class.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:game_gmscs.xlsx
/// Source Page:抢购基础配置
/// 
/// </summary>
public sealed class FlashBaseConfig : Bright.Config.BeanBase 
{
    public FlashBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        FlashSaleVersion = _buf.ReadInt();
        FlashLimitVersion = _buf.ReadInt();
    }

    public static FlashBaseConfig DeserializeFlashBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.FlashBaseConfig(_buf);
    }

    /// <summary>
    /// 闪购版本号
    /// </summary>
    public int FlashSaleVersion { get; private set; }
    /// <summary>
    /// 闪购限购版本号
    /// </summary>
    public int FlashLimitVersion { get; private set; }
   
    public const int __ID__ = -1097647515;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because neither field refers to another table or carries translatable text, so the
    /// call does nothing.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Output has the form "{ FlashSaleVersion:1,FlashLimitVersion:2,}".
        return "{ "
        + "FlashSaleVersion:" + FlashSaleVersion + ","
        + "FlashLimitVersion:" + FlashLimitVersion + ","
        + "}";
    }
}
}
