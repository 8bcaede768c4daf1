/*
 * Holds one record of two integers and two strings, read from a ByteBuf. BelongTo is kept only as
 * a raw integer: Resolve does nothing, so no link to another record is filled in here. The static
 * factory builds the record, and ToString prints all four fields.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class StrategySubConfig :  Bright.Config.BeanBase 
{
    public StrategySubConfig(ByteBuf _buf) 
    {
            // The reads go SubId, BelongTo, SubName, SubDescribe, which is two ReadInt calls and
            // then two ReadString calls. Any change in this order breaks the match with the
            // serialized data.
            SubId = _buf.ReadInt();
            BelongTo = _buf.ReadInt();
            SubName = _buf.ReadString();
            SubDescribe = _buf.ReadString();
            
        
    }

    public static StrategySubConfig DeserializeStrategySubConfig(ByteBuf _buf)
    {
        return new Other.StrategySubConfig(_buf);
    }

    /// <summary>
    ///  编号 
    /// </summary>
    public int SubId { get; private set; }
    
    /// <summary>
    ///  属于 
    /// </summary>
    public int BelongTo { get; private set; }
    
    /// <summary>
    ///  名称 
    /// </summary>
    public string SubName { get; private set; }
    
    /// <summary>
    ///  描述 
    /// </summary>
    public string SubDescribe { get; private set; }
   
    public const int __ID__ = -118177839;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Each field is followed by a comma, e.g. { SubId:2,BelongTo:1,SubName:a,SubDescribe:b,}.
        return "{ "
        + "SubId:" + SubId + ","
        + "BelongTo:" + BelongTo + ","
        + "SubName:" + SubName + ","
        + "SubDescribe:" + SubDescribe + ","
        + "}";
    }
}
}
