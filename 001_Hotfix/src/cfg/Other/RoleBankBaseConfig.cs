/*
 * Holds two integer storage limits for the role bank, read from a ByteBuf in a fixed order. The
 * static factory wraps the constructor, and Resolve and TranslateText do nothing for this record.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class RoleBankBaseConfig :  Bright.Config.BeanBase 
{
    public RoleBankBaseConfig(ByteBuf _buf) 
    {
            // ITEMPOOLMAX is read before PETPOOLMAX because the serialized layout has them in that
            // order. Both calls read the same buffer one after the other.
            ITEMPOOLMAX = _buf.ReadInt();
            PETPOOLMAX = _buf.ReadInt();
            
        
    }

    public static RoleBankBaseConfig DeserializeRoleBankBaseConfig(ByteBuf _buf)
    {
        return new Other.RoleBankBaseConfig(_buf);
    }

    /// <summary>
    ///  角色银行道具存储上限 
    /// </summary>
    public int ITEMPOOLMAX { get; private set; }
    
    /// <summary>
    ///  角色银行宠物存储上限 
    /// </summary>
    public int PETPOOLMAX { get; private set; }
   
    public const int __ID__ = -116794685;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Gives text such as { ITEMPOOLMAX:50,PETPOOLMAX:10,}, with a comma left before the
        // closing brace.
        return "{ "
        + "ITEMPOOLMAX:" + ITEMPOOLMAX + ","
        + "PETPOOLMAX:" + PETPOOLMAX + ","
        + "}";
    }
}
}
