/*
 * Reads a task type row of an int Id and two strings from a ByteBuf. With no nested records,
 * Resolve and TranslateText have nothing to forward and are empty.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
/// <summary>
/// 每日活跃度任务类型
/// </summary>
public sealed partial class DailyActivityTaskTypeBaseConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -2027683662;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The int is read first, then TypeName, then TypeDescribe.
    /// </summary>
    public  DailyActivityTaskTypeBaseConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        TypeName = _buf.ReadString();
        TypeDescribe = _buf.ReadString();
    }

    public static DailyActivityTaskTypeBaseConfig DeserializeDailyActivityTaskTypeBaseConfig(ByteBuf _buf)
    {
        return new Active.DailyActivityTaskTypeBaseConfig(_buf);
    }

    /// <summary>
    /// 任务类型
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 类型名
    /// </summary>
    public string TypeName { get; private set; }
    /// <summary>
    /// 类型描述
    /// </summary>
    public string TypeDescribe { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Id 2, TypeName "A" and TypeDescribe "B" give "{ Id:2,TypeName:A,TypeDescribe:B,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "TypeName:" + TypeName + ","
        + "TypeDescribe:" + TypeDescribe + ","
        + "}";
    }
}
}
