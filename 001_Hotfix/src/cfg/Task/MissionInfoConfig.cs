/*
 * Builds one mission record by reading scalars, string lists, bool and int lists, and nested
 * TaskCondition and Award_s beans from a ByteBuf in a fixed order. Once the tables are loaded,
 * Resolve passes the shared tables dictionary down to each nested bean, and TranslateText passes
 * the translator the same way. The plain strings held directly here are left untouched by both.
 * ToString flattens every property, using StringUtil.CollectionToString for the lists.
 */
namespace cfg.Task
{

public sealed class MissionInfoConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 715605011;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each Read call advances the buffer, so the statement order must match the serialized layout
    /// exactly; moving or inserting a read shifts every field after it.
    /// </summary>
    public MissionInfoConfig(Bright.Serialization.ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
        Name = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);JobancestryNames = new System.Collections.Generic.List<string>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { string _e0;  _e0 = _buf.ReadString(); JobancestryNames.Add(_e0);}}
        Group = _buf.ReadInt();
        Type = _buf.ReadInt();
        Sort = _buf.ReadInt();
        Memo = _buf.ReadString();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);StartCondition = new System.Collections.Generic.List<cfg.TaskCondition>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { cfg.TaskCondition _e1;  _e1 = cfg.TaskCondition.DeserializeTaskCondition(_buf); StartCondition.Add(_e1);}}
        EndCondition = _buf.ReadString();
        RestartId = _buf.ReadInt();
        IsEndShow = _buf.ReadBool();
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);AwardID = new System.Collections.Generic.List<cfg.Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { cfg.Award_s _e2;  _e2 = cfg.Award_s.DeserializeAward_s(_buf); AwardID.Add(_e2);}}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);FirstAwardState = new System.Collections.Generic.List<bool>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { bool _e3;  _e3 = _buf.ReadBool(); FirstAwardState.Add(_e3);}}
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);StepId = new System.Collections.Generic.List<int>(n4);for(var i4 = 0 ; i4 < n4 ; i4++) { int _e4;  _e4 = _buf.ReadInt(); StepId.Add(_e4);}}
    }

    public static MissionInfoConfig DeserializeMissionInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Task.MissionInfoConfig(_buf);
    }

    public int ID { get; private set; }
    public string Name { get; private set; }
    public System.Collections.Generic.List<string> JobancestryNames { get; private set; }
    public int Group { get; private set; }
    public int Type { get; private set; }
    public int Sort { get; private set; }
    public string Memo { get; private set; }
    public System.Collections.Generic.List<cfg.TaskCondition> StartCondition { get; private set; }
    public string EndCondition { get; private set; }
    public int RestartId { get; private set; }
    public bool IsEndShow { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> AwardID { get; private set; }
    public System.Collections.Generic.List<bool> FirstAwardState { get; private set; }
    public System.Collections.Generic.List<int> StepId { get; private set; }

    /// <summary>
    /// The lists are never null after construction, but each element is null-checked before it is
    /// resolved against the tables dictionary.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in StartCondition) { _e?.Resolve(_tables); }
        foreach (var _e in AwardID) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only the nested beans receive the translator; Name, Memo and EndCondition keep their loaded
    /// text.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in StartCondition) { _e?.TranslateText(translator); }
        foreach (var _e in AwardID) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "Name:" + Name + ","
        + "JobancestryNames:" + Bright.Common.StringUtil.CollectionToString(JobancestryNames) + ","
        + "Group:" + Group + ","
        + "Type:" + Type + ","
        + "Sort:" + Sort + ","
        + "Memo:" + Memo + ","
        + "StartCondition:" + Bright.Common.StringUtil.CollectionToString(StartCondition) + ","
        + "EndCondition:" + EndCondition + ","
        + "RestartId:" + RestartId + ","
        + "IsEndShow:" + IsEndShow + ","
        + "AwardID:" + Bright.Common.StringUtil.CollectionToString(AwardID) + ","
        + "FirstAwardState:" + Bright.Common.StringUtil.CollectionToString(FirstAwardState) + ","
        + "StepId:" + Bright.Common.StringUtil.CollectionToString(StepId) + ","
        + "}";
    }
}

}
