/*
 * Builds one read-only record of family settings from a ByteBuf: the constructor reads scalars,
 * strings, five string-to-int maps, a list of Award_s and a list of strings in one fixed sequence.
 * Each value goes into a property with a private setter, so values change only during
 * construction. After construction, Resolve and TranslateText forward the given table map or
 * translator to the Award_s entries of ExperiencePointPrice, the only nested beans in the record.
 * GetTypeId reports the __ID__ constant, and ToString renders every value as one string.
 */
namespace cfg.Family
{
using Bright.Serialization;
using System.Collections.Generic;
using System;


/// <summary>
/// Sealed subclass of Bright.Config.BeanBase. Callers get instances either from the constructor or
/// from DeserializeFamilyBaseConfig, and both read from the buffer the caller supplies.
/// </summary>
public sealed class FamilyBaseConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId for every instance; its value is fixed here and is not read
    /// from the buffer.
    /// </summary>
    public const int __ID__ = 1322449217;
    /// <summary>
    /// Each read takes the next value from _buf, so the sequence of reads is the record layout.
    /// Adding, dropping or reordering one read, or changing its type, shifts every later field and
    /// leaves the buffer misaligned for whatever the caller reads next.
    /// </summary>
    public FamilyBaseConfig(ByteBuf _buf) 
    {
        Maxlevel = _buf.ReadInt();
        Minlevel = _buf.ReadInt();
        CreateLevelLimit = _buf.ReadInt();
        TrialLevel = _buf.ReadInt();
        CreateCost = _buf.ReadInt();
        // RedPackEndDate is the only field in this record read with ReadLong; every other number
        // uses ReadInt, and the property type must stay long to match.
        RedPackEndDate = _buf.ReadLong();
        RedPackRate = _buf.ReadInt();
        // Strings are read with ReadString and stored as returned; the constructor does not check
        // them for empty or null.
        RedPackTitle = _buf.ReadString();
        RedPackMsg = _buf.ReadString();
        Actity1Name = _buf.ReadString();
        Actity1Message = _buf.ReadString();
        Actity1Detial = _buf.ReadString();
        Actity2Name = _buf.ReadString();
        Actity2Message = _buf.ReadString();
        Actity2Detial = _buf.ReadString();
        MinJoinLevel = _buf.ReadInt();
        MaxJoinLevel = _buf.ReadInt();
        MapServer = _buf.ReadInt();
        MapNpc = _buf.ReadInt();
        MapEnterX = _buf.ReadInt();
        MapEnterY = _buf.ReadInt();
        // After ActiveNpc come five maps, each read as a size followed by that many string keys,
        // each paired with an int. The count is Math.Min of the size and _buf.Size, and each map
        // is pre-sized to n*3/2, so 4 entries give capacity 6. A key repeated within one map makes
        // Dictionary.Add throw ArgumentException, which ends construction.
        ActiveNpc = _buf.ReadInt();
        {int n9 = System.Math.Min(_buf.ReadSize(), _buf.Size);HallNpc = new System.Collections.Generic.Dictionary<string, int>(n9*3/2);for(var i9 = 0 ; i9 < n9 ; i9++) { string k9; k9 = _buf.ReadString(); int v9; v9 = _buf.ReadInt(); HallNpc.Add(k9, v9); }}
        {int n10 = System.Math.Min(_buf.ReadSize(), _buf.Size);BankNpc = new System.Collections.Generic.Dictionary<string, int>(n10*3/2);for(var i10 = 0 ; i10 < n10 ; i10++) { string k10; k10 = _buf.ReadString(); int v10; v10 = _buf.ReadInt(); BankNpc.Add(k10, v10); }}
        {int n11 = System.Math.Min(_buf.ReadSize(), _buf.Size);InstituteNpc = new System.Collections.Generic.Dictionary<string, int>(n11*3/2);for(var i11 = 0 ; i11 < n11 ; i11++) { string k11; k11 = _buf.ReadString(); int v11; v11 = _buf.ReadInt(); InstituteNpc.Add(k11, v11); }}
        {int n12 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaskNpc = new System.Collections.Generic.Dictionary<string, int>(n12*3/2);for(var i12 = 0 ; i12 < n12 ; i12++) { string k12; k12 = _buf.ReadString(); int v12; v12 = _buf.ReadInt(); TaskNpc.Add(k12, v12); }}
        {int n13 = System.Math.Min(_buf.ReadSize(), _buf.Size);BossNpc = new System.Collections.Generic.Dictionary<string, int>(n13*3/2);for(var i13 = 0 ; i13 < n13 ; i13++) { string k13; k13 = _buf.ReadString(); int v13; v13 = _buf.ReadInt(); BossNpc.Add(k13, v13); }}
        // These donation values are read only after the five maps have consumed all their pairs,
        // so a wrong map size in the data misreads them too.
        MaxDebtDay = _buf.ReadInt();
        CoinDonateCost = _buf.ReadInt();
        CrystalDonateCost = _buf.ReadInt();
        DonateTimes = _buf.ReadInt();
        CoinDonateExp = _buf.ReadInt();
        CrystalDonateExp = _buf.ReadInt();
        {int n18 = System.Math.Min(_buf.ReadSize(), _buf.Size);ExperiencePointPrice = new System.Collections.Generic.List<cfg.Award_s>(n18);for(var i18 = 0 ; i18 < n18 ; i18++) { cfg.Award_s _e18;  _e18 = cfg.Award_s.DeserializeAward_s(_buf);  ExperiencePointPrice.Add(_e18);}}
        // ExperiencePointPrice, read just above, is a size-prefixed list whose elements are parsed
        // one by one by Award_s.DeserializeAward_s, with the same Math.Min cap on the count. The
        // three page and price ints follow its last element.
        MaxExperiencePointPage = _buf.ReadInt();
        ExperiencePointPagePrice = _buf.ReadInt();
        ResetExperiencePointPrice = _buf.ReadInt();
        MaxTaskCntPerDay = _buf.ReadInt();
        {int n25 = System.Math.Min(_buf.ReadSize(), _buf.Size);ExplainList = new System.Collections.Generic.List<string>(n25);for(var i25 = 0 ; i25 < n25 ; i25++) { string _e25;  _e25 = _buf.ReadString(); ExplainList.Add(_e25);}}
        // ExplainList, read just above, holds size-prefixed strings in stored order and is
        // pre-sized to exactly n rather than n*3/2 as the maps are. A zero count gives an empty,
        // non-null list.
        TrialTimes = _buf.ReadInt();
        BossChallengeTimes = _buf.ReadInt();
        BossResetWeeks = _buf.ReadInt();
        ActiveItemPrice = _buf.ReadInt();
        ActiveItemId = _buf.ReadInt();
        // Last read of the record; after it, _buf is positioned at whatever follows this record.
        OccupyTaskAwardAdd = _buf.ReadInt();
    }

    /// <summary>
    /// Static entry point that forwards to the constructor, so it reads exactly the same layout and
    /// throws in the same cases.
    /// </summary>
    public static FamilyBaseConfig DeserializeFamilyBaseConfig(ByteBuf _buf)
    {
        return new cfg.Family.FamilyBaseConfig(_buf);
    }

    /// <summary>
    /// 战盟等级上限
    /// </summary>
    public int Maxlevel { get; private set; }
    /// <summary>
    /// 战盟等级下限
    /// </summary>
    public int Minlevel { get; private set; }
    /// <summary>
    /// 建立战盟等级限制
    /// </summary>
    public int CreateLevelLimit { get; private set; }
    /// <summary>
    /// 加入需要通过试炼
    /// </summary>
    public int TrialLevel { get; private set; }
    /// <summary>
    /// 创建战盟花费声望
    /// </summary>
    public int CreateCost { get; private set; }
    /// <summary>
    /// 战盟红包到期扣款时间
    /// </summary>
    public long RedPackEndDate { get; private set; }
    /// <summary>
    /// 红包收费百分比
    /// </summary>
    public int RedPackRate { get; private set; }
    /// <summary>
    /// 红包标题
    /// </summary>
    public string RedPackTitle { get; private set; }
    /// <summary>
    /// 红包发放成功公告
    /// </summary>
    public string RedPackMsg { get; private set; }
    /// <summary>
    /// 战盟一周公告活动
    /// </summary>
    public string Actity1Name { get; private set; }
    public string Actity1Message { get; private set; }
    /// <summary>
    /// 战盟活动简讯
    /// </summary>
    public string Actity1Detial { get; private set; }
    /// <summary>
    /// 战盟战公告活动
    /// </summary>
    public string Actity2Name { get; private set; }
    public string Actity2Message { get; private set; }
    /// <summary>
    /// 战盟活动详情
    /// </summary>
    public string Actity2Detial { get; private set; }
    /// <summary>
    /// 最小入盟等级
    /// </summary>
    public int MinJoinLevel { get; private set; }
    /// <summary>
    /// 最大入盟等级
    /// </summary>
    public int MaxJoinLevel { get; private set; }
    /// <summary>
    /// 战盟npc所在线id
    /// </summary>
    public int MapServer { get; private set; }
    /// <summary>
    /// 战盟npc触发id
    /// </summary>
    public int MapNpc { get; private set; }
    /// <summary>
    /// 战盟npc传出X
    /// </summary>
    public int MapEnterX { get; private set; }
    /// <summary>
    /// 战盟npc传出y
    /// </summary>
    public int MapEnterY { get; private set; }
    /// <summary>
    /// 活动场景负责人npc
    /// </summary>
    public int ActiveNpc { get; private set; }
    /// <summary>
    /// 大厅npc
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> HallNpc { get; private set; }
    /// <summary>
    /// 银行npc
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> BankNpc { get; private set; }
    /// <summary>
    /// 训练所npc
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> InstituteNpc { get; private set; }
    /// <summary>
    /// 后勤所npc
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> TaskNpc { get; private set; }
    /// <summary>
    /// boss场npc
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> BossNpc { get; private set; }
    /// <summary>
    /// 战盟银行最大负债天数
    /// </summary>
    public int MaxDebtDay { get; private set; }
    /// <summary>
    /// 战盟捐赠铜钱需要达到贡献
    /// </summary>
    public int CoinDonateCost { get; private set; }
    /// <summary>
    /// 战盟捐赠晶钻需要达到贡献
    /// </summary>
    public int CrystalDonateCost { get; private set; }
    /// <summary>
    /// 战盟捐赠次数
    /// </summary>
    public int DonateTimes { get; private set; }
    /// <summary>
    /// 战盟捐赠铜钱获得经验
    /// </summary>
    public int CoinDonateExp { get; private set; }
    /// <summary>
    /// 战盟捐赠晶钻获得经验
    /// </summary>
    public int CrystalDonateExp { get; private set; }
    /// <summary>
    /// 重置经验积分消耗
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> ExperiencePointPrice { get; private set; }
    /// <summary>
    /// 最大重置积分页数
    /// </summary>
    public int MaxExperiencePointPage { get; private set; }
    /// <summary>
    /// 一页价格
    /// </summary>
    public int ExperiencePointPagePrice { get; private set; }
    /// <summary>
    /// 重置价格
    /// </summary>
    public int ResetExperiencePointPrice { get; private set; }
    /// <summary>
    /// 一个战盟一天盟战生成任务上限
    /// </summary>
    public int MaxTaskCntPerDay { get; private set; }
    /// <summary>
    /// 游戏玩法说明
    /// </summary>
    public System.Collections.Generic.List<string> ExplainList { get; private set; }
    /// <summary>
    /// 战盟试炼挑战次数
    /// </summary>
    public int TrialTimes { get; private set; }
    /// <summary>
    /// 战盟臧魔谷挑战次数
    /// </summary>
    public int BossChallengeTimes { get; private set; }
    /// <summary>
    /// 战盟臧魔挑战次数重算时间
    /// </summary>
    public int BossResetWeeks { get; private set; }
    /// <summary>
    /// 战盟活跃价格
    /// </summary>
    public int ActiveItemPrice { get; private set; }
    /// <summary>
    /// 战盟活跃物品id
    /// </summary>
    public int ActiveItemId { get; private set; }
    /// <summary>
    /// 战盟占领任务奖励增加
    /// </summary>
    public int OccupyTaskAwardAdd { get; private set; }
   
    /// <summary>
    /// Returns __ID__ whatever the instance holds, so every FamilyBaseConfig reports the same id.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Passes the table map only to the Award_s entries of ExperiencePointPrice; the maps, strings
    /// and ints stay as read. The list cannot be null here because the constructor always assigns
    /// it, and the null-conditional call skips any element that is null.
    /// </summary>
    public  void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _e in ExperiencePointPrice) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Hands the translator only to the Award_s entries of ExperiencePointPrice; string properties
    /// such as RedPackTitle, RedPackMsg and the ExplainList entries are not passed through it here.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in ExperiencePointPrice) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Concatenates 'Name:value,' for each property in constructor order between '{ ' and '}', so
    /// the text ends with ',}'. Maps and lists go through StringUtil.CollectionToString. Plain
    /// strings are appended directly, so a null one shows as nothing: a null RedPackTitle yields
    /// 'RedPackTitle:,'.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Maxlevel:" + Maxlevel + ","
        + "Minlevel:" + Minlevel + ","
        + "CreateLevelLimit:" + CreateLevelLimit + ","
        + "TrialLevel:" + TrialLevel + ","
        + "CreateCost:" + CreateCost + ","
        + "RedPackEndDate:" + RedPackEndDate + ","
        + "RedPackRate:" + RedPackRate + ","
        + "RedPackTitle:" + RedPackTitle + ","
        + "RedPackMsg:" + RedPackMsg + ","
        + "Actity1Name:" + Actity1Name + ","
        + "Actity1Message:" + Actity1Message + ","
        + "Actity1Detial:" + Actity1Detial + ","
        + "Actity2Name:" + Actity2Name + ","
        + "Actity2Message:" + Actity2Message + ","
        + "Actity2Detial:" + Actity2Detial + ","
        + "MinJoinLevel:" + MinJoinLevel + ","
        + "MaxJoinLevel:" + MaxJoinLevel + ","
        + "MapServer:" + MapServer + ","
        + "MapNpc:" + MapNpc + ","
        + "MapEnterX:" + MapEnterX + ","
        + "MapEnterY:" + MapEnterY + ","
        + "ActiveNpc:" + ActiveNpc + ","
        + "HallNpc:" + Bright.Common.StringUtil.CollectionToString(HallNpc) + ","
        + "BankNpc:" + Bright.Common.StringUtil.CollectionToString(BankNpc) + ","
        + "InstituteNpc:" + Bright.Common.StringUtil.CollectionToString(InstituteNpc) + ","
        + "TaskNpc:" + Bright.Common.StringUtil.CollectionToString(TaskNpc) + ","
        + "BossNpc:" + Bright.Common.StringUtil.CollectionToString(BossNpc) + ","
        + "MaxDebtDay:" + MaxDebtDay + ","
        + "CoinDonateCost:" + CoinDonateCost + ","
        + "CrystalDonateCost:" + CrystalDonateCost + ","
        + "DonateTimes:" + DonateTimes + ","
        + "CoinDonateExp:" + CoinDonateExp + ","
        + "CrystalDonateExp:" + CrystalDonateExp + ","
        + "ExperiencePointPrice:" + Bright.Common.StringUtil.CollectionToString(ExperiencePointPrice) + ","
        + "MaxExperiencePointPage:" + MaxExperiencePointPage + ","
        + "ExperiencePointPagePrice:" + ExperiencePointPagePrice + ","
        + "ResetExperiencePointPrice:" + ResetExperiencePointPrice + ","
        + "MaxTaskCntPerDay:" + MaxTaskCntPerDay + ","
        + "ExplainList:" + Bright.Common.StringUtil.CollectionToString(ExplainList) + ","
        + "TrialTimes:" + TrialTimes + ","
        + "BossChallengeTimes:" + BossChallengeTimes + ","
        + "BossResetWeeks:" + BossResetWeeks + ","
        + "ActiveItemPrice:" + ActiveItemPrice + ","
        + "ActiveItemId:" + ActiveItemId + ","
        + "OccupyTaskAwardAdd:" + OccupyTaskAwardAdd + ","
        + "}";
    }
}
}
