/*
 * Builds one accessory record from a ByteBuf by reading two ints, SprNo and then UseSprNo;
 * DeserializeAccessoryConfig only wraps the constructor. Resolve and TranslateText are empty
 * because the record holds no links or text, and ToString prints both fields.
 */
using Bright.Common;
using Bright.Serialization;
using System.Collections.Generic;
using System;


namespace cfg.Acessory
{

/// <summary>
/// 表名：p_accessory_config<br>
/// </summary>
public sealed class AccessoryConfig :  Bright.Config.BeanBase 
{
    public AccessoryConfig(ByteBuf _buf) 
    {
        // The read order must match the order in which the buffer was written, or the two values
        // come out swapped.
        SprNo = _buf.ReadInt();
        UseSprNo = _buf.ReadInt();
    }
    
    public static AccessoryConfig DeserializeAccessoryConfig(ByteBuf _buf)
    {
        return new Acessory.AccessoryConfig(_buf);
    }
    
    /// <summary>
    /// 饰品编号<br>
    /// </summary>
    public int SprNo { get; private set; }
    
    /// <summary>
    /// 使用物件编号
    /// </summary>
    public int UseSprNo { get; private set; }
    
    public const int __ID__ = -378141959;
    
    public override int GetTypeId() => __ID__;

    public void Resolve(Dictionary<string, object> _tables)
    {
        
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        
    }

    public override string ToString()
    {
        return "{ "
        + "SprNo:" + SprNo + ","
        + "UseSprNo:" + UseSprNo + ","
        + "}";
    }
}

}
