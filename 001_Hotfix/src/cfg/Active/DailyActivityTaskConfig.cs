/*
 * Reads one task row from a ByteBuf. The row holds ids and counters, a TaskInfo map from string to
 * int, several display strings, two booleans, an icon name, a TaskAwards list of Award_s and a
 * go-to target. The constructor fills everything in stream order. Only TaskAwards holds nested
 * records, so Resolve and TranslateText walk that list and skip null entries, while the strings
 * and TaskInfo are left as read.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
/// <summary>
/// 每日活跃度任务
/// </summary>
public sealed partial class DailyActivityTaskConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1678391463;
    public override int GetTypeId() => __ID__;

    public  DailyActivityTaskConfig(ByteBuf _buf) 
    {
        TaskId = _buf.ReadInt();
        // TaskType is followed by the TaskInfo map: a count capped by _buf.Size, then that many
        // string key and int value pairs. The map is sized at count*3/2, so 2 pairs give a
        // capacity of 3. Dictionary.Add throws on a repeated key.
        TaskType = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaskInfo = new System.Collections.Generic.Dictionary<string, int>(n1*3/2);for(var i1 = 0 ; i1 < n1 ; i1++) { string _k1;  _k1 = _buf.ReadString();  int _v1;  _v1 = _buf.ReadInt(); TaskInfo.Add(_k1, _v1);}}
        // ActivePointAward here is a plain int, unlike the Award_s of the same name in
        // DailyActivityAwardConfig.
        ActivePointAward = _buf.ReadInt();
        FinishCnt = _buf.ReadInt();
        ResetType = _buf.ReadInt();
        TaskName = _buf.ReadString();
        TaskDescribe = _buf.ReadString();
        TaskTimeDescribe = _buf.ReadString();
        TaskTypeDescribe = _buf.ReadString();
        TaskLevelDescribe = _buf.ReadString();
        // NeedReddot and ShowGoBtn are the two values read with ReadBool.
        NeedReddot = _buf.ReadBool();
        // Icon is followed by the TaskAwards list, whose count is capped like TaskInfo's and whose
        // elements each read their own bytes through DeserializeAward_s.
        Icon = _buf.ReadString();
        {int n19 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaskAwards = new System.Collections.Generic.List<Award_s>(n19);for(var i19 = 0 ; i19 < n19 ; i19++) { Award_s _e19;  _e19 = Award_s.DeserializeAward_s(_buf); TaskAwards.Add(_e19);}}
        Gototarget = _buf.ReadInt();
        // ShowGoBtn is the final read, so it only gets the right byte if every earlier field
        // consumed exactly its own bytes.
        ShowGoBtn = _buf.ReadBool();
    }

    public static DailyActivityTaskConfig DeserializeDailyActivityTaskConfig(ByteBuf _buf)
    {
        return new Active.DailyActivityTaskConfig(_buf);
    }

    /// <summary>
    /// 任务id
    /// </summary>
    public int TaskId { get; private set; }
    /// <summary>
    /// 任务类型
    /// </summary>
    public int TaskType { get; private set; }
    /// <summary>
    /// Keys and values are only stored; nothing in this class reads meaning into them.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> TaskInfo { get; private set; }
    /// <summary>
    /// 每次任务领取活跃度
    /// </summary>
    public int ActivePointAward { get; private set; }
    /// <summary>
    /// 结束次数
    /// </summary>
    public int FinishCnt { get; private set; }
    /// <summary>
    /// 领取奖励重置类型
    /// </summary>
    public int ResetType { get; private set; }
    /// <summary>
    /// 任务名
    /// </summary>
    public string TaskName { get; private set; }
    /// <summary>
    /// 任务描述
    /// </summary>
    public string TaskDescribe { get; private set; }
    /// <summary>
    /// 任务时间描述
    /// </summary>
    public string TaskTimeDescribe { get; private set; }
    /// <summary>
    /// 任务类型描述
    /// </summary>
    public string TaskTypeDescribe { get; private set; }
    /// <summary>
    /// 任务等级描述
    /// </summary>
    public string TaskLevelDescribe { get; private set; }
    /// <summary>
    /// 是否需要红点
    /// </summary>
    public bool NeedReddot { get; private set; }
    /// <summary>
    /// 任务Icon
    /// </summary>
    public string Icon { get; private set; }
    /// <summary>
    /// 任务奖励
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> TaskAwards { get; private set; }
    /// <summary>
    /// 前往目的地
    /// </summary>
    public int Gototarget { get; private set; }
    /// <summary>
    /// 是否显示前往按钮
    /// </summary>
    public bool ShowGoBtn { get; private set; }

    /// <summary>
    /// Walks TaskAwards only; TaskInfo and int fields such as Gototarget are not resolved here.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in TaskAwards) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// TaskName, TaskDescribe and the other text fields are not sent to the translator; only the
    /// awards are.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in TaskAwards) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// The booleans print as True or False, and TaskInfo and TaskAwards go through
    /// StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "TaskId:" + TaskId + ","
        + "TaskType:" + TaskType + ","
        + "TaskInfo:" + Bright.Common.StringUtil.CollectionToString(TaskInfo) + ","
        + "ActivePointAward:" + ActivePointAward + ","
        + "FinishCnt:" + FinishCnt + ","
        + "ResetType:" + ResetType + ","
        + "TaskName:" + TaskName + ","
        + "TaskDescribe:" + TaskDescribe + ","
        + "TaskTimeDescribe:" + TaskTimeDescribe + ","
        + "TaskTypeDescribe:" + TaskTypeDescribe + ","
        + "TaskLevelDescribe:" + TaskLevelDescribe + ","
        + "NeedReddot:" + NeedReddot + ","
        + "Icon:" + Icon + ","
        + "TaskAwards:" + Bright.Common.StringUtil.CollectionToString(TaskAwards) + ","
        + "Gototarget:" + Gototarget + ","
        + "ShowGoBtn:" + ShowGoBtn + ","
        + "}";
    }
}
}
