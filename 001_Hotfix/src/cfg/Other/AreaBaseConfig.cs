/*
 * Decodes the work-location settings record from a config buffer, in this fixed order: the unlock
 * level and its tip text, a map from job tier to work count, a maximum work time, a map from job
 * tier to a double deduction ratio, a list of skill ids and a work duration value. All reads
 * happen once in the constructor, and the properties are read-only afterwards. Resolve and
 * TranslateText are empty.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// 打工配置表
/// </summary>
public sealed class AreaBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each collection count is capped at _buf.Size. The maps reserve count*3/2 slots (10 entries
    /// give 15) and throw on a repeated key. The Skills list reserves exactly count slots and keeps
    /// duplicates in read order.
    /// </summary>
    public AreaBaseConfig(ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);JobMax = new System.Collections.Generic.Dictionary<int, int>(n4*3/2);for(var i4 = 0 ; i4 < n4 ; i4++) { int _k4;  _k4 = _buf.ReadInt();  int _v4;  _v4 = _buf.ReadInt();  JobMax.Add(_k4, _v4); }}
        WorkTimeMax = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);TakeMoney = new System.Collections.Generic.Dictionary<int, double>(n5*3/2);for(var i5 = 0 ; i5 < n5 ; i5++) { int _k5;  _k5 = _buf.ReadInt();  double _v5;  _v5 = _buf.ReadDouble();  TakeMoney.Add(_k5, _v5); }}
        {int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);Skills = new System.Collections.Generic.List<int>(n6);for(var i6 = 0 ; i6 < n6 ; i6++) { int _e6;  _e6 = _buf.ReadInt(); Skills.Add(_e6);}}
        // Hour1sec is read last, after Skills, so its value depends on every preceding count being
        // correct.
        Hour1sec = _buf.ReadInt();
    }

    public static AreaBaseConfig DeserializeAreaBaseConfig(ByteBuf _buf)
    {
        return new cfg.Other.AreaBaseConfig(_buf);
    }

    /// <summary>
    /// 打工地点解锁等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 打工地点禁用原因
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// {职业阶级 ： 打工次数}
    /// </summary>
    public System.Collections.Generic.Dictionary<int,int> JobMax { get; private set; }
    /// <summary>
    /// 最大工作上限
    /// </summary>
    public int WorkTimeMax { get; private set; }
    /// <summary>
    /// { 职业阶级 ： 扣除比例 }
    /// </summary>
    public System.Collections.Generic.Dictionary<int,double> TakeMoney { get; private set; }
    /// <summary>
    /// 打工增加技能
    /// </summary>
    public System.Collections.Generic.List<int> Skills { get; private set; }
    /// <summary>
    /// 打工时间
    /// </summary>
    public int Hour1sec { get; private set; }

    public const int __ID__ = 548736190;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Collections print through CollectionToString, while the other fields are concatenated
        // directly.
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "JobMax:" + Bright.Common.StringUtil.CollectionToString(JobMax) + ","
        + "WorkTimeMax:" + WorkTimeMax + ","
        + "TakeMoney:" + Bright.Common.StringUtil.CollectionToString(TakeMoney) + ","
        + "Skills:" + Bright.Common.StringUtil.CollectionToString(Skills) + ","
        + "Hour1sec:" + Hour1sec + ","
        + "}";
    }
}
}
