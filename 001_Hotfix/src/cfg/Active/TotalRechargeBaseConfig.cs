/*
 * Builds a record holding one int, Version, from a ByteBuf; DeserializeTotalRechargeBaseConfig
 * wraps the constructor. GetTypeId returns the fixed __ID__, Resolve and TranslateText are empty
 * since there is nothing to link or translate, and ToString prints the version.
 */
using Bright.Common;
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg.Acessory;


namespace cfg.Active
{

/// <summary>
/// 表名：p_total_recharge_base_config
/// </summary>
public sealed class TotalRechargeBaseConfig :  Bright.Config.BeanBase 
{
    public TotalRechargeBaseConfig(ByteBuf _buf) 
    {
    
        Version = _buf.ReadInt();
    }

    public static TotalRechargeBaseConfig DeserializeTotalRechargeBaseConfig(ByteBuf _buf)
    {
        return new Active.TotalRechargeBaseConfig(_buf);
    }
    /// <summary>
    /// 版本号
    /// </summary>
    public int Version { get; private set; }
 
 
    public const int __ID__ = 1289418486;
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
        + "Version:" + Version + ","
        + "}";
    }
}

}
