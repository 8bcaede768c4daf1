/*
 * Holds a single int Id read from a ByteBuf; Resolve and TranslateText are empty, and ToString
 * prints an Id of 7 as "{ Id:7,}".
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
/// <summary>
/// 宠物上限
/// </summary>
public sealed partial class CivilianPetLimitConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1589477001;
    public override int GetTypeId() => __ID__;

    public  CivilianPetLimitConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static CivilianPetLimitConfig DeserializeCivilianPetLimitConfig(ByteBuf _buf)
    {
        return new Active.CivilianPetLimitConfig(_buf);
    }

    public int Id { get; private set; }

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
        + "}";
    }
}
}
