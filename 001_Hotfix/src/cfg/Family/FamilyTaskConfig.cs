/*
 * Holds one daily-task row: an id, a weight, a string-to-int map, a list of Award_s rewards and
 * two more ints, read from a Bright ByteBuf in that order. Each Award_s entry is built by its own
 * deserializer, which consumes its part of the same buffer before FamilyMoney is read. Resolve and
 * TranslateText pass their arguments on to each award, so nested rewards are handled along with
 * the row.
 */
namespace cfg.Family
{

/// <summary>
/// 帮派每日任务
/// </summary>
public sealed class FamilyTaskConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1184739083;
    public override int GetTypeId() => __ID__;

    public FamilyTaskConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Weight = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaskInfo = new System.Collections.Generic.Dictionary<string, int>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); TaskInfo.Add(_k0, _v0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaskAwards = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); TaskAwards.Add(_e1);}}
        FamilyMoney = _buf.ReadInt();
        EventId = _buf.ReadInt();
    }

    public static FamilyTaskConfig DeserializeFamilyTaskConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyTaskConfig(_buf);
    }

    /// <summary>
    /// 任务Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 任务完成信息
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> TaskInfo { get; private set; }
    /// <summary>
    /// 任务奖励信息
    /// </summary>
    public System.Collections.Generic.List<Award_s> TaskAwards { get; private set; }
    /// <summary>
    /// 任务奖励安定度
    /// </summary>
    public int FamilyMoney { get; private set; }
    /// <summary>
    /// 对应事件id
    /// </summary>
    public int EventId { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The null-conditional call skips null award entries instead of throwing.
        foreach(var _e in TaskAwards) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in TaskAwards) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Weight:" + Weight + ","
        + "TaskInfo:" + Bright.Common.StringUtil.CollectionToString(TaskInfo) + ","
        + "TaskAwards:" + Bright.Common.StringUtil.CollectionToString(TaskAwards) + ","
        + "FamilyMoney:" + FamilyMoney + ","
        + "EventId:" + EventId + ","
        + "}";
    }
}

}
