/*
 * Deserializes one mission step record from a ByteBuf. It reads a few scalars, then a long series
 * of length-prefixed int and string lists, two lists of nested MapPoint_s beans, and four
 * int-to-bool dictionaries, ending with Gold and BattleState. All reads share one buffer cursor,
 * so the constructor's statement order is the wire format. Resolve and TranslateText touch only
 * the MapPoint_s lists, forwarding the tables dictionary or the translator to each point. ToString
 * dumps every property, using StringUtil.CollectionToString for collections.
 */
namespace cfg.Task
{

public sealed class MissionStepInfoConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1213260161;
    /// <summary>
    /// GetTypeId returns the fixed __ID__ constant for this bean type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads must stay in this exact order; swapping two list reads would make each consume the
    /// other's bytes and misalign every field that follows, down to Gold and BattleState.
    /// </summary>
    public MissionStepInfoConfig(Bright.Serialization.ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
        TaskID = _buf.ReadInt();
        StepID = _buf.ReadInt();
        Describe = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Hints = new System.Collections.Generic.List<string>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { string _e0;  _e0 = _buf.ReadString(); Hints.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);HintTypes = new System.Collections.Generic.List<int>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { int _e1;  _e1 = _buf.ReadInt(); HintTypes.Add(_e1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);PathPoint = new System.Collections.Generic.List<cfg.MapPoint_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { cfg.MapPoint_s _e2;  _e2 = cfg.MapPoint_s.DeserializeMapPoint_s(_buf); PathPoint.Add(_e2);}}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);NpcId = new System.Collections.Generic.List<int>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { int _e3;  _e3 = _buf.ReadInt(); NpcId.Add(_e3);}}
        WarpId = _buf.ReadInt();
        Condition = _buf.ReadString();
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);Level = new System.Collections.Generic.List<int>(n4);for(var i4 = 0 ; i4 < n4 ; i4++) { int _e4;  _e4 = _buf.ReadInt(); Level.Add(_e4);}}
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);ItemList = new System.Collections.Generic.List<int>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { int _e5;  _e5 = _buf.ReadInt(); ItemList.Add(_e5);}}
        {int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);ItemMin = new System.Collections.Generic.List<int>(n6);for(var i6 = 0 ; i6 < n6 ; i6++) { int _e6;  _e6 = _buf.ReadInt(); ItemMin.Add(_e6);}}
        {int n7 = System.Math.Min(_buf.ReadSize(), _buf.Size);ItemMax = new System.Collections.Generic.List<int>(n7);for(var i7 = 0 ; i7 < n7 ; i7++) { int _e7;  _e7 = _buf.ReadInt(); ItemMax.Add(_e7);}}
        {int n8 = System.Math.Min(_buf.ReadSize(), _buf.Size);Timer = new System.Collections.Generic.List<int>(n8);for(var i8 = 0 ; i8 < n8 ; i8++) { int _e8;  _e8 = _buf.ReadInt(); Timer.Add(_e8);}}
        {int n9 = System.Math.Min(_buf.ReadSize(), _buf.Size);JobAncestry = new System.Collections.Generic.List<int>(n9);for(var i9 = 0 ; i9 < n9 ; i9++) { int _e9;  _e9 = _buf.ReadInt(); JobAncestry.Add(_e9);}}
        {int n10 = System.Math.Min(_buf.ReadSize(), _buf.Size);NoJobAncestry = new System.Collections.Generic.List<int>(n10);for(var i10 = 0 ; i10 < n10 ; i10++) { int _e10;  _e10 = _buf.ReadInt(); NoJobAncestry.Add(_e10);}}
        {int n11 = System.Math.Min(_buf.ReadSize(), _buf.Size);JobName = new System.Collections.Generic.List<string>(n11);for(var i11 = 0 ; i11 < n11 ; i11++) { string _e11;  _e11 = _buf.ReadString(); JobName.Add(_e11);}}
        {int n12 = System.Math.Min(_buf.ReadSize(), _buf.Size);NoJobName = new System.Collections.Generic.List<string>(n12);for(var i12 = 0 ; i12 < n12 ; i12++) { string _e12;  _e12 = _buf.ReadString(); NoJobName.Add(_e12);}}
        {int n13 = System.Math.Min(_buf.ReadSize(), _buf.Size);ItemNotAll = new System.Collections.Generic.List<int>(n13);for(var i13 = 0 ; i13 < n13 ; i13++) { int _e13;  _e13 = _buf.ReadInt(); ItemNotAll.Add(_e13);}}
        {int n14 = System.Math.Min(_buf.ReadSize(), _buf.Size);ItemHaveAll = new System.Collections.Generic.List<int>(n14);for(var i14 = 0 ; i14 < n14 ; i14++) { int _e14;  _e14 = _buf.ReadInt(); ItemHaveAll.Add(_e14);}}
        {int n15 = System.Math.Min(_buf.ReadSize(), _buf.Size);AnyItemHave = new System.Collections.Generic.List<int>(n15);for(var i15 = 0 ; i15 < n15 ; i15++) { int _e15;  _e15 = _buf.ReadInt(); AnyItemHave.Add(_e15);}}
        {int n16 = System.Math.Min(_buf.ReadSize(), _buf.Size);AnyEndEvent = new System.Collections.Generic.Dictionary<int, bool>(n16 * 3 / 2);for(var i16 = 0 ; i16 < n16 ; i16++) { int _k16;  _k16 = _buf.ReadInt(); bool _v16;  _v16 = _buf.ReadBool(); AnyEndEvent.Add(_k16, _v16);}}
        {int n17 = System.Math.Min(_buf.ReadSize(), _buf.Size);AnyNowEvent = new System.Collections.Generic.Dictionary<int, bool>(n17 * 3 / 2);for(var i17 = 0 ; i17 < n17 ; i17++) { int _k17;  _k17 = _buf.ReadInt(); bool _v17;  _v17 = _buf.ReadBool(); AnyNowEvent.Add(_k17, _v17);}}
        {int n18 = System.Math.Min(_buf.ReadSize(), _buf.Size);AllEndEvent = new System.Collections.Generic.Dictionary<int, bool>(n18 * 3 / 2);for(var i18 = 0 ; i18 < n18 ; i18++) { int _k18;  _k18 = _buf.ReadInt(); bool _v18;  _v18 = _buf.ReadBool(); AllEndEvent.Add(_k18, _v18);}}
        {int n19 = System.Math.Min(_buf.ReadSize(), _buf.Size);AllNowEvent = new System.Collections.Generic.Dictionary<int, bool>(n19 * 3 / 2);for(var i19 = 0 ; i19 < n19 ; i19++) { int _k19;  _k19 = _buf.ReadInt(); bool _v19;  _v19 = _buf.ReadBool(); AllNowEvent.Add(_k19, _v19);}}
        {int n20 = System.Math.Min(_buf.ReadSize(), _buf.Size);MapID = new System.Collections.Generic.List<int>(n20);for(var i20 = 0 ; i20 < n20 ; i20++) { int _e20;  _e20 = _buf.ReadInt(); MapID.Add(_e20);}}
        {int n21 = System.Math.Min(_buf.ReadSize(), _buf.Size);UnMapID = new System.Collections.Generic.List<int>(n21);for(var i21 = 0 ; i21 < n21 ; i21++) { int _e21;  _e21 = _buf.ReadInt(); UnMapID.Add(_e21);}}
        {int n22 = System.Math.Min(_buf.ReadSize(), _buf.Size);UnMapName = new System.Collections.Generic.List<string>(n22);for(var i22 = 0 ; i22 < n22 ; i22++) { string _e22;  _e22 = _buf.ReadString(); UnMapName.Add(_e22);}}
        {int n23 = System.Math.Min(_buf.ReadSize(), _buf.Size);MapIDXY = new System.Collections.Generic.List<cfg.MapPoint_s>(n23);for(var i23 = 0 ; i23 < n23 ; i23++) { cfg.MapPoint_s _e23;  _e23 = cfg.MapPoint_s.DeserializeMapPoint_s(_buf); MapIDXY.Add(_e23);}}
        {int n24 = System.Math.Min(_buf.ReadSize(), _buf.Size);MapName = new System.Collections.Generic.List<string>(n24);for(var i24 = 0 ; i24 < n24 ; i24++) { string _e24;  _e24 = _buf.ReadString(); MapName.Add(_e24);}}
        {int n25 = System.Math.Min(_buf.ReadSize(), _buf.Size);TeamNum = new System.Collections.Generic.List<int>(n25);for(var i25 = 0 ; i25 < n25 ; i25++) { int _e25;  _e25 = _buf.ReadInt(); TeamNum.Add(_e25);}}
        // Gold and BattleState are the last fields, so any misread earlier in the constructor
        // shows up first as wrong values here.
        Gold = _buf.ReadInt();
        // BattleState is a single bool read with ReadBool; the buffer cursor is left just after it
        // for whatever reads next.
        BattleState = _buf.ReadBool();
    }

    /// <summary>
    /// Static form of the constructor with the same buffer-advancing effect.
    /// </summary>
    public static MissionStepInfoConfig DeserializeMissionStepInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Task.MissionStepInfoConfig(_buf);
    }

    /// <summary>
    /// ID, TaskID and StepID are plain ints; nothing in this class checks that TaskID names a row
    /// in TbMissionInfoConfig or that StepID appears in its StepId list.
    /// </summary>
    public int ID { get; private set; }
    public int TaskID { get; private set; }
    public int StepID { get; private set; }
    public string Describe { get; private set; }
    public System.Collections.Generic.List<string> Hints { get; private set; }
    public System.Collections.Generic.List<int> HintTypes { get; private set; }
    /// <summary>
    /// PathPoint and MapIDXY are the only properties holding bean objects; every other collection
    /// holds ints, strings or bools.
    /// </summary>
    public System.Collections.Generic.List<cfg.MapPoint_s> PathPoint { get; private set; }
    public System.Collections.Generic.List<int> NpcId { get; private set; }
    public int WarpId { get; private set; }
    public string Condition { get; private set; }
    public System.Collections.Generic.List<int> Level { get; private set; }
    public System.Collections.Generic.List<int> ItemList { get; private set; }
    public System.Collections.Generic.List<int> ItemMin { get; private set; }
    public System.Collections.Generic.List<int> ItemMax { get; private set; }
    public System.Collections.Generic.List<int> Timer { get; private set; }
    public System.Collections.Generic.List<int> JobAncestry { get; private set; }
    public System.Collections.Generic.List<int> NoJobAncestry { get; private set; }
    public System.Collections.Generic.List<string> JobName { get; private set; }
    public System.Collections.Generic.List<string> NoJobName { get; private set; }
    public System.Collections.Generic.List<int> ItemNotAll { get; private set; }
    public System.Collections.Generic.List<int> ItemHaveAll { get; private set; }
    public System.Collections.Generic.List<int> AnyItemHave { get; private set; }
    /// <summary>
    /// The dictionaries map int keys to bool values exactly as stored; absent keys are not filled
    /// in, and indexing a missing key throws KeyNotFoundException.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, bool> AnyEndEvent { get; private set; }
    public System.Collections.Generic.Dictionary<int, bool> AnyNowEvent { get; private set; }
    public System.Collections.Generic.Dictionary<int, bool> AllEndEvent { get; private set; }
    public System.Collections.Generic.Dictionary<int, bool> AllNowEvent { get; private set; }
    public System.Collections.Generic.List<int> MapID { get; private set; }
    public System.Collections.Generic.List<int> UnMapID { get; private set; }
    public System.Collections.Generic.List<string> UnMapName { get; private set; }
    public System.Collections.Generic.List<cfg.MapPoint_s> MapIDXY { get; private set; }
    public System.Collections.Generic.List<string> MapName { get; private set; }
    public System.Collections.Generic.List<int> TeamNum { get; private set; }
    public int Gold { get; private set; }
    public bool BattleState { get; private set; }

    /// <summary>
    /// Only PathPoint and MapIDXY hold beans, so they are the only collections visited; the int and
    /// string lists have nothing to resolve. The lists are never null after construction, and null
    /// elements are skipped.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in PathPoint) { _e?.Resolve(_tables); }
        foreach (var _e in MapIDXY) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Describe, Hints, Condition and the name lists are not passed to the translator; only the
    /// nested MapPoint_s beans are.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in PathPoint) { _e?.TranslateText(translator); }
        foreach (var _e in MapIDXY) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Builds one long string field by field. Dictionaries go through CollectionToString just like
    /// the lists, and the output ends with a comma before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "TaskID:" + TaskID + ","
        + "StepID:" + StepID + ","
        + "Describe:" + Describe + ","
        + "Hints:" + Bright.Common.StringUtil.CollectionToString(Hints) + ","
        + "HintTypes:" + Bright.Common.StringUtil.CollectionToString(HintTypes) + ","
        + "PathPoint:" + Bright.Common.StringUtil.CollectionToString(PathPoint) + ","
        + "NpcId:" + Bright.Common.StringUtil.CollectionToString(NpcId) + ","
        + "WarpId:" + WarpId + ","
        + "Condition:" + Condition + ","
        + "Level:" + Bright.Common.StringUtil.CollectionToString(Level) + ","
        + "ItemList:" + Bright.Common.StringUtil.CollectionToString(ItemList) + ","
        + "ItemMin:" + Bright.Common.StringUtil.CollectionToString(ItemMin) + ","
        + "ItemMax:" + Bright.Common.StringUtil.CollectionToString(ItemMax) + ","
        + "Timer:" + Bright.Common.StringUtil.CollectionToString(Timer) + ","
        + "JobAncestry:" + Bright.Common.StringUtil.CollectionToString(JobAncestry) + ","
        + "NoJobAncestry:" + Bright.Common.StringUtil.CollectionToString(NoJobAncestry) + ","
        + "JobName:" + Bright.Common.StringUtil.CollectionToString(JobName) + ","
        + "NoJobName:" + Bright.Common.StringUtil.CollectionToString(NoJobName) + ","
        + "ItemNotAll:" + Bright.Common.StringUtil.CollectionToString(ItemNotAll) + ","
        + "ItemHaveAll:" + Bright.Common.StringUtil.CollectionToString(ItemHaveAll) + ","
        + "AnyItemHave:" + Bright.Common.StringUtil.CollectionToString(AnyItemHave) + ","
        + "AnyEndEvent:" + Bright.Common.StringUtil.CollectionToString(AnyEndEvent) + ","
        + "AnyNowEvent:" + Bright.Common.StringUtil.CollectionToString(AnyNowEvent) + ","
        + "AllEndEvent:" + Bright.Common.StringUtil.CollectionToString(AllEndEvent) + ","
        + "AllNowEvent:" + Bright.Common.StringUtil.CollectionToString(AllNowEvent) + ","
        + "MapID:" + Bright.Common.StringUtil.CollectionToString(MapID) + ","
        + "UnMapID:" + Bright.Common.StringUtil.CollectionToString(UnMapID) + ","
        + "UnMapName:" + Bright.Common.StringUtil.CollectionToString(UnMapName) + ","
        + "MapIDXY:" + Bright.Common.StringUtil.CollectionToString(MapIDXY) + ","
        + "MapName:" + Bright.Common.StringUtil.CollectionToString(MapName) + ","
        + "TeamNum:" + Bright.Common.StringUtil.CollectionToString(TeamNum) + ","
        + "Gold:" + Gold + ","
        + "BattleState:" + BattleState + ","
        + "}";
    }
}

}
