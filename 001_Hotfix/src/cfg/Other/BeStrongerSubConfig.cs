/*
 * Holds one record read from a Bright ByteBuf: two integers, then three strings, all set once in
 * the constructor and settable only inside the class. The static Deserialize method only forwards
 * to the constructor. Resolve and TranslateText have nothing to do because no field holds a nested
 * bean. ToString prints every field for debugging.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:item_byqh.xlsx
/// Source Page:变强引导采集目录
/// 
/// </summary>
public sealed class BeStrongerSubConfig : Bright.Config.BeanBase 
{
    public BeStrongerSubConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Fields are read strictly in the order int, int, string, string, string; moving any line
        // shifts every later read and misparses the rest of the record.
        SubId = _buf.ReadInt();
        BelongTo = _buf.ReadInt();
        SubName = _buf.ReadString();
        SubDescribe = _buf.ReadString();
        SubIcon = _buf.ReadString();
    }

    public static BeStrongerSubConfig DeserializeBeStrongerSubConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.BeStrongerSubConfig(_buf);
    }

    /// <summary>
    /// 子id
    /// </summary>
    public int SubId { get; private set; }
    /// <summary>
    /// 归属
    /// </summary>
    public int BelongTo { get; private set; }
    /// <summary>
    /// 子项名字
    /// </summary>
    public string SubName { get; private set; }
    /// <summary>
    /// 子项描述
    /// </summary>
    public string SubDescribe { get; private set; }
    /// <summary>
    /// 子项图标
    /// </summary>
    public string SubIcon { get; private set; }
   
    public const int __ID__ = -1311523235;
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
        + "SubId:" + SubId + ","
        + "BelongTo:" + BelongTo + ","
        + "SubName:" + SubName + ","
        + "SubDescribe:" + SubDescribe + ","
        + "SubIcon:" + SubIcon + ","
        + "}";
    }
}
}
