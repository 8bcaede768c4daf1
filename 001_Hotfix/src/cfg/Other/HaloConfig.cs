/*
 * Reads an Id, an AttachType integer, an IsFront flag, and X and Y offsets from a ByteBuf, in that
 * order. There are no collections or nested beans, so Resolve and TranslateText do nothing.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:effect_gjlzc.xlsx
/// Source Page:光晕
/// 
/// </summary>
public sealed class HaloConfig : Bright.Config.BeanBase 
{
    public HaloConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        AttachType = _buf.ReadInt();
        // IsFront is read with ReadBool between two ints; changing its type or position would
        // throw off both offsets that follow it.
        IsFront = _buf.ReadBool();
        AttachOffsetX = _buf.ReadInt();
        AttachOffsetY = _buf.ReadInt();
    }

    public static HaloConfig DeserializeHaloConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.HaloConfig(_buf);
    }

    /// <summary>
    /// 光晕动画ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 绑定类型
    /// </summary>
    public int AttachType { get; private set; }
    /// <summary>
    /// 是否显示在主图前面
    /// </summary>
    public bool IsFront { get; private set; }
    /// <summary>
    /// 绑定点X偏移
    /// </summary>
    public int AttachOffsetX { get; private set; }
    /// <summary>
    /// 绑定点Y偏移
    /// </summary>
    public int AttachOffsetY { get; private set; }
   
    public const int __ID__ = 2071709820;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Booleans concatenate as True or False, giving, for example, "{
        // Id:5,AttachType:1,IsFront:True,AttachOffsetX:0,AttachOffsetY:-3,}".
        return "{ "
        + "Id:" + Id + ","
        + "AttachType:" + AttachType + ","
        + "IsFront:" + IsFront + ","
        + "AttachOffsetX:" + AttachOffsetX + ","
        + "AttachOffsetY:" + AttachOffsetY + ","
        + "}";
    }
}
}
