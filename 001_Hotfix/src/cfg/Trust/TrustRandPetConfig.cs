/*
 * Deserializes one row of the pet pool for Trust tasks. After three ints it reads a single nested
 * PetCommit_s, five length-prefixed Award_s lists, and two strings, all in fixed buffer order.
 * TbTrustRandPetConfig keys these rows by Id. Resolve and TranslateText first handle CommitPet and
 * then each non-null Award_s in Award1 to Award5; the ints and strings are not involved. ToString
 * writes CommitPet through its own string form and the lists through
 * StringUtil.CollectionToString.
 */
namespace cfg.Trust
{
/// <summary>
/// 委托任务幻兽随机池
/// </summary>
public sealed class TrustRandPetConfig : Bright.Config.BeanBase
{
    public const int __ID__ = 2064342714;
    
    public TrustRandPetConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads follow the exact buffer layout: Id, Taskid and InitStart, then CommitPet, the
        // lists and the strings. Moving any statement misaligns everything after it.
        Id = _buf.ReadInt();
        Taskid = _buf.ReadInt();
        InitStart = _buf.ReadInt();
        // CommitPet is a single PetCommit_s read in place, not a list. The five Award lists that
        // follow each read a count, cap it at _buf.Size, and read that many Award_s; for example,
        // a count of 0 gives an empty list with no reads.
        CommitPet = cfg.PetCommit_s.DeserializePetCommit_s(_buf);
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award1 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award1.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award2 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award2.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award3 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award3.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award4 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award4.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award5 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award5.Add(_e0);}}
        // These strings come last, after Award5, so their position depends on every earlier field
        // decoding correctly.
        CommitName = _buf.ReadString();
        TipMsg = _buf.ReadString();
    }

    /// <summary>
    /// The table loader calls this for each row, and it simply runs the constructor.
    /// </summary>
    public static TrustRandPetConfig DeserializeTrustRandPetConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Trust.TrustRandPetConfig(_buf);
    }

    /// <summary>
    /// 唯一id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 任务id
    /// </summary>
    public int Taskid { get; private set; }
    /// <summary>
    /// 发布初始
    /// </summary>
    public int InitStart { get; private set; }
    /// <summary>
    /// 上缴物品
    /// </summary>
    public cfg.PetCommit_s CommitPet { get; private set; }
    /// <summary>
    /// Award1 to Award5 are five separate reward lists. They are treated the same way everywhere in
    /// this class and differ only by position.
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Award1 { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Award2 { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Award3 { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Award4 { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Award5 { get; private set; }
    /// <summary>
    /// 提交物品名
    /// </summary>
    public string CommitName { get; private set; }
    /// <summary>
    /// 提示语
    /// </summary>
    public string TipMsg { get; private set; }

    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // CommitPet is checked with a null-conditional call, so a null nested value is skipped
        // rather than throwing. The five lists are then walked in numeric order.
        CommitPet?.Resolve(_tables);
        foreach (var _e in Award1) { _e?.Resolve(_tables); }
        foreach (var _e in Award2) { _e?.Resolve(_tables); }
        foreach (var _e in Award3) { _e?.Resolve(_tables); }
        foreach (var _e in Award4) { _e?.Resolve(_tables); }
        foreach (var _e in Award5) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Translation follows the same order as Resolve: CommitPet first, then each non-null entry
        // of Award1 to Award5.
        CommitPet?.TranslateText(translator);
        foreach (var _e in Award1) { _e?.TranslateText(translator); }
        foreach (var _e in Award2) { _e?.TranslateText(translator); }
        foreach (var _e in Award3) { _e?.TranslateText(translator); }
        foreach (var _e in Award4) { _e?.TranslateText(translator); }
        foreach (var _e in Award5) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // CommitPet is concatenated directly, so its own ToString supplies that part, and a null
        // CommitPet shows as empty text between "CommitPet:" and the comma.
        return "{ "
        + "Id:" + Id + ","
        + "Taskid:" + Taskid + ","
        + "InitStart:" + InitStart + ","
        + "CommitPet:" + CommitPet + ","
        + "Award1:" + Bright.Common.StringUtil.CollectionToString(Award1) + ","
        + "Award2:" + Bright.Common.StringUtil.CollectionToString(Award2) + ","
        + "Award3:" + Bright.Common.StringUtil.CollectionToString(Award3) + ","
        + "Award4:" + Bright.Common.StringUtil.CollectionToString(Award4) + ","
        + "Award5:" + Bright.Common.StringUtil.CollectionToString(Award5) + ","
        + "CommitName:" + CommitName + ","
        + "TipMsg:" + TipMsg + ","
        + "}";
    }
}
}
