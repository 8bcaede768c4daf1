/*
 * Rebuilds one record of settings from a binary ByteBuf by reading its fields in a fixed order and
 * exposes them as read-only properties. Nested Award_s entries in the two reward lists are read
 * through their own deserializer and later visited by Resolve and TranslateText. Both methods
 * forward to those entries and then call an optional partial hook. ToString prints every field for
 * debugging.
 */
namespace cfg.Active
{
public sealed partial class FamilyBattleNewBaseConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1838800495;
    /// <summary>
    /// Reads every field from the buffer in declaration order, and the writer must use the same
    /// order, because one field out of place shifts every later read. Each list or map first reads
    /// a count with ReadSize, caps it at _buf.Size and then reads that many entries. A count of 3
    /// with Size 40 gives n = 3. A corrupt count of 1000 with Size 40 gives n = 40, which bounds
    /// both the loop and the preallocated capacity.
    /// </summary>
    public FamilyBattleNewBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Description = _buf.ReadString();
        BaseLine = _buf.ReadInt();
        BattLine = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);DamageDown = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); DamageDown.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);DefenceDown = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); DefenceDown.Add(_e);}}
        AssistCount = _buf.ReadInt();
        BattleCd = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxRate = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); TaxRate.Add(_e);}}
        EmailTitle = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxReward = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) { int _k; _k = _buf.ReadInt(); int _v; _v = _buf.ReadInt(); TaxReward.Add(_k, _v);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);TitleList = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); TitleList.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);DefaultEnterTime = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); DefaultEnterTime.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);JoinRewardWinner = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); JoinRewardWinner.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);JoinRewardLoser = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); JoinRewardLoser.Add(_e);}}
        // These two ints are read after both reward lists, so each Award_s must consume exactly
        // its own bytes for these values to land in the right place.
        AssertWinner = _buf.ReadInt();
        AssertLoser = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that forwards to the constructor, giving callers a named entry point that
    /// takes only the buffer.
    /// </summary>
    public static FamilyBattleNewBaseConfig DeserializeFamilyBattleNewBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleNewBaseConfig(_buf);
    }

    /// <summary>
    /// Every property has a private setter and is assigned only in the constructor, so the record's
    /// references are fixed once read; the list and map objects themselves can still be changed
    /// through the getters.
    /// </summary>
    public string Description { get; private set; }
    public int BaseLine { get; private set; }
    public int BattLine { get; private set; }
    public System.Collections.Generic.List<int> DamageDown { get; private set; }
    public System.Collections.Generic.List<int> DefenceDown { get; private set; }
    public int AssistCount { get; private set; }
    public int BattleCd { get; private set; }
    public System.Collections.Generic.List<int> TaxRate { get; private set; }
    public string EmailTitle { get; private set; }
    /// <summary>
    /// Map built with capacity n * 3 / 2, so 4 pairs reserve 6 slots; Dictionary.Add throws
    /// ArgumentException if the buffer holds the same key twice, so each key must be unique.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> TaxReward { get; private set; }
    public System.Collections.Generic.List<int> TitleList { get; private set; }
    public System.Collections.Generic.List<int> DefaultEnterTime { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> JoinRewardWinner { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> JoinRewardLoser { get; private set; }
    public int AssertWinner { get; private set; }
    public int AssertLoser { get; private set; }

    /// <summary>
    /// Returns the __ID__ constant so code holding a BeanBase can tell this record type apart from
    /// others.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Lets each non-null Award_s in both reward lists resolve itself against _tables, and only
    /// then calls OnResolveFinished, so the hook sees resolved entries. The lists are never null
    /// here because the constructor always creates them, even with zero entries.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in JoinRewardWinner) { _e?.Resolve(_tables); }
        foreach (var _e in JoinRewardLoser) { _e?.Resolve(_tables); }
        OnResolveFinished();
    }

    /// <summary>
    /// Partial hook; if no part of the class gives it a body, the call in Resolve does nothing.
    /// </summary>
    partial void OnResolveFinished();
    
    /// <summary>
    /// Passes the translator to every non-null award in both lists and then to OnTranslateText;
    /// this method does not hand the class's own string fields, such as Description and EmailTitle,
    /// to the translator.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in JoinRewardWinner) { _e?.TranslateText(translator); }
        foreach (var _e in JoinRewardLoser) { _e?.TranslateText(translator); }
        OnTranslateText(translator);
    }

    partial void OnTranslateText(System.Func<string, string, string> translator);
    

    /// <summary>
    /// Builds a one-line dump with a comma after every field, including the last, so the text ends
    /// in ",}". Collections are rendered by StringUtil.CollectionToString, and a null string field
    /// prints as nothing.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Description:" + Description + ","
        + "BaseLine:" + BaseLine + ","
        + "BattLine:" + BattLine + ","
        + "DamageDown:" + Bright.Common.StringUtil.CollectionToString(DamageDown) + ","
        + "DefenceDown:" + Bright.Common.StringUtil.CollectionToString(DefenceDown) + ","
        + "AssistCount:" + AssistCount + ","
        + "BattleCd:" + BattleCd + ","
        + "TaxRate:" + Bright.Common.StringUtil.CollectionToString(TaxRate) + ","
        + "EmailTitle:" + EmailTitle + ","
        + "TaxReward:" + Bright.Common.StringUtil.CollectionToString(TaxReward) + ","
        + "TitleList:" + Bright.Common.StringUtil.CollectionToString(TitleList) + ","
        + "DefaultEnterTime:" + Bright.Common.StringUtil.CollectionToString(DefaultEnterTime) + ","
        + "JoinRewardWinner:" + Bright.Common.StringUtil.CollectionToString(JoinRewardWinner) + ","
        + "JoinRewardLoser:" + Bright.Common.StringUtil.CollectionToString(JoinRewardLoser) + ","
        + "AssertWinner:" + AssertWinner + ","
        + "AssertLoser:" + AssertLoser + ","
        + "}";
    }
}
}
