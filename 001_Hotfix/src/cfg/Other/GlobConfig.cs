/*
 * Reads a single record of assorted settings from a ByteBuf: plain integers, one long, two Award_s
 * lists, two int lists and one int-to-int dictionary, interleaved in a fixed order. Because every
 * read is sequential, the size of each collection decides where each later scalar starts. Resolve
 * and TranslateText visit only the two Award_s lists, ChangNameMoney before ChangNameItem, since
 * the int collections hold no beans. ToString renders all fifteen fields and uses
 * CollectionToString for the lists and the dictionary.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:other_qtsz.xlsx
/// Source Page:其他设置
/// 
/// </summary>
public sealed class GlobConfig : Bright.Config.BeanBase 
{
    public GlobConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // M2bRadio and RiskLevel come first, then the two Award_s lists, whose counts are clamped
        // to the buffer's Size like every collection in this constructor.
        M2bRadio = _buf.ReadInt();
        RiskLevel = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);ChangNameMoney = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); ChangNameMoney.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);ChangNameItem = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); ChangNameItem.Add(_e1);}}
        // PetExpPoolLimit is read with ReadLong, the only 64-bit value in the record; reading it
        // as an int would shift every later field.
        PetExpPoolLimit = _buf.ReadLong();
        PetExpPoolRate = _buf.ReadInt();
        GmsvLimitLogin = _buf.ReadInt();
        HealInjuryFreeLv = _buf.ReadInt();
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);HealinjuryCostLv = new System.Collections.Generic.List<int>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _e2;  _e2 = _buf.ReadInt(); HealinjuryCostLv.Add(_e2);}}
        // After SafeErrCount comes WildEmbrace: n key/value int pairs, with dictionary capacity
        // n*3/2 (4 pairs give a capacity of 6). Dictionary.Add throws ArgumentException on a
        // repeated key, so a duplicate key in the data aborts construction.
        SafeErrCount = _buf.ReadInt();
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);WildEmbrace = new System.Collections.Generic.Dictionary<int, int>(n3 * 3 / 2);for(var i3 = 0 ; i3 < n3 ; i3++) { int _k0; int _v0;  _k0 = _buf.ReadInt(); _v0 = _buf.ReadInt(); WildEmbrace.Add(_k0, _v0);}}
        // TradeItemLimit sits between the dictionary and the EncounterRandom int list, so it is
        // read correctly only if WildEmbrace consumed exactly two ints per pair.
        TradeItemLimit = _buf.ReadInt();
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);EncounterRandom = new System.Collections.Generic.List<int>(n4);for(var i4 = 0 ; i4 < n4 ; i4++) { int _e4;  _e4 = _buf.ReadInt(); EncounterRandom.Add(_e4);}}
        // EncounterFixsec and NotCaptuerJobFixes are the last two reads; any data after them is
        // left unread in the buffer.
        EncounterFixsec = _buf.ReadInt();
        NotCaptuerJobFixes = _buf.ReadInt();
    }

    public static GlobConfig DeserializeGlobConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.GlobConfig(_buf);
    }

    /// <summary>
    /// M币折换
    /// </summary>
    public int M2bRadio { get; private set; }
    /// <summary>
    /// 风险等级1-5
    /// </summary>
    public int RiskLevel { get; private set; }
    /// <summary>
    /// 改名消耗-金钱
    /// </summary>
    public System.Collections.Generic.List<Award_s> ChangNameMoney { get; private set; }
    /// <summary>
    /// 改名消耗-物品
    /// </summary>
    public System.Collections.Generic.List<Award_s> ChangNameItem { get; private set; }
    /// <summary>
    /// 宠物学习经验池上限
    /// </summary>
    public long PetExpPoolLimit { get; private set; }
    /// <summary>
    /// PetExpPoolRate and GmsvLimitLogin are plain integers read right after PetExpPoolLimit;
    /// neither is interpreted or range-checked here.
    /// </summary>
    public int PetExpPoolRate { get; private set; }
    public int GmsvLimitLogin { get; private set; }
    /// <summary>
    /// 免费疗伤等级配置
    /// </summary>
    public int HealInjuryFreeLv { get; private set; }
    /// <summary>
    /// 疗伤消耗等级
    /// </summary>
    public System.Collections.Generic.List<int> HealinjuryCostLv { get; private set; }
    /// <summary>
    /// 安全密码错误次数
    /// </summary>
    public int SafeErrCount { get; private set; }
    /// <summary>
    /// 野外拥抱消耗
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> WildEmbrace { get; private set; }
    /// <summary>
    /// 物品交易上限数量
    /// </summary>
    public int TradeItemLimit { get; private set; }
    /// <summary>
    /// 偶遇随机数值
    /// </summary>
    public System.Collections.Generic.List<int> EncounterRandom { get; private set; }
    /// <summary>
    /// 偶遇固定时间(分钟)
    /// </summary>
    public int EncounterFixsec { get; private set; }
    /// <summary>
    /// 不可捕捉职业/首领
    /// </summary>
    public int NotCaptuerJobFixes { get; private set; }
   
    public const int __ID__ = 1846911160;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// HealinjuryCostLv, WildEmbrace and EncounterRandom are skipped because they contain no beans
    /// to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in ChangNameMoney) { _e?.Resolve(_tables); }
        foreach(var _e in ChangNameItem) { _e?.Resolve(_tables); }
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in ChangNameMoney) { _e?.TranslateText(translator); }
        foreach(var _e in ChangNameItem) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "M2bRadio:" + M2bRadio + ","
        + "RiskLevel:" + RiskLevel + ","
        + "ChangNameMoney:" + Bright.Common.StringUtil.CollectionToString(ChangNameMoney) + ","
        + "ChangNameItem:" + Bright.Common.StringUtil.CollectionToString(ChangNameItem) + ","
        + "PetExpPoolLimit:" + PetExpPoolLimit + ","
        + "PetExpPoolRate:" + PetExpPoolRate + ","
        + "GmsvLimitLogin:" + GmsvLimitLogin + ","
        + "HealInjuryFreeLv:" + HealInjuryFreeLv + ","
        + "HealinjuryCostLv:" + Bright.Common.StringUtil.CollectionToString(HealinjuryCostLv) + ","
        + "SafeErrCount:" + SafeErrCount + ","
        + "WildEmbrace:" + Bright.Common.StringUtil.CollectionToString(WildEmbrace) + ","
        + "TradeItemLimit:" + TradeItemLimit + ","
        + "EncounterRandom:" + Bright.Common.StringUtil.CollectionToString(EncounterRandom) + ","
        + "EncounterFixsec:" + EncounterFixsec + ","
        + "NotCaptuerJobFixes:" + NotCaptuerJobFixes + ","
        + "}";
    }
}
}
