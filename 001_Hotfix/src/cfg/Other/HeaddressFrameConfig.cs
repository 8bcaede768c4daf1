/*
 * Reads one record of eleven scalar fields from a ByteBuf: four integers, two strings, four more
 * integers for point type, attachment type and offsets, and a closing bool. The attachment fields
 * share names with HaloConfig's but are ordered differently, with IsFront read last instead of
 * right after AttachType, so the two byte layouts are not interchangeable. Resolve and
 * TranslateText are empty, and ToString prints all fields in read order.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:other_tx.xlsx
/// Source Page:头像框
/// 
/// </summary>
public sealed class HeaddressFrameConfig : Bright.Config.BeanBase 
{
    public HeaddressFrameConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Grano = _buf.ReadInt();
        // Time is kept as the raw integer read; this class gives no meaning to negative or zero
        // values.
        Time = _buf.ReadInt();
        Icon = _buf.ReadInt();
        // Name and Memo are the only strings and sit between Icon and PointType, so the four
        // integers after them are aligned only if both strings are read in full.
        Name = _buf.ReadString();
        Memo = _buf.ReadString();
        PointType = _buf.ReadInt();
        AttachType = _buf.ReadInt();
        AttachOffsetX = _buf.ReadInt();
        AttachOffsetY = _buf.ReadInt();
        // IsFront is the final read, so nothing after it depends on its position.
        IsFront = _buf.ReadBool();
    }

    public static HeaddressFrameConfig DeserializeHeaddressFrameConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.HeaddressFrameConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 画作id
    /// </summary>
    public int Grano { get; private set; }
    /// <summary>
    /// 持续时间（天数，-1表示永久）
    /// </summary>
    public int Time { get; private set; }
    /// <summary>
    /// 图标
    /// </summary>
    public int Icon { get; private set; }
    /// <summary>
    /// 名字
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Memo { get; private set; }
    /// <summary>
    /// 点类型（相对配置表中CS表点的类型）
    /// </summary>
    public int PointType { get; private set; }
    /// <summary>
    /// 绑定类型
    /// </summary>
    public int AttachType { get; private set; }
    /// <summary>
    /// 绑定点X偏移
    /// </summary>
    public int AttachOffsetX { get; private set; }
    /// <summary>
    /// 绑定点Y偏移
    /// </summary>
    public int AttachOffsetY { get; private set; }
    /// <summary>
    /// 是否显示在主图前面
    /// </summary>
    public bool IsFront { get; private set; }
   
    public const int __ID__ = -1494385002;
    public override int GetTypeId() => __ID__;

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
        + "Grano:" + Grano + ","
        + "Time:" + Time + ","
        + "Icon:" + Icon + ","
        + "Name:" + Name + ","
        + "Memo:" + Memo + ","
        + "PointType:" + PointType + ","
        + "AttachType:" + AttachType + ","
        + "AttachOffsetX:" + AttachOffsetX + ","
        + "AttachOffsetY:" + AttachOffsetY + ","
        + "IsFront:" + IsFront + ","
        + "}";
    }
}
}
