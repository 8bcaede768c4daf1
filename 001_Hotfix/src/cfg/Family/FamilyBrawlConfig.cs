/*
 * Builds one read-only record of brawl-event settings from a ByteBuf. The constructor reads
 * opening and sign-up settings, warp coordinates, scores, three broadcast groups, fight timing,
 * limits and five reward groups, each group being a title string, a message string and a
 * size-prefixed list of Award_s. Properties have private setters, so values are fixed once the
 * constructor returns. Resolve and TranslateText walk the five reward lists in the same order and
 * forward the table map or translator to each non-null Award_s. ToString renders every value in
 * read order.
 */
namespace cfg.Family
{
using Bright.Serialization;
using System.Collections.Generic;
using System;


/// <summary>
/// Sealed BeanBase subclass. Both the constructor and DeserializeFamilyBrawlConfig consume the
/// record from the caller's buffer, leaving it positioned just past the record.
/// </summary>
public sealed class FamilyBrawlConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Returned by GetTypeId for every instance; it is a const and is not part of the buffer data.
    /// </summary>
    public const int __ID__ = -749863558;
    /// <summary>
    /// Reads happen strictly in layout order, and each call advances _buf. Inserting, dropping or
    /// reordering a read, or reading an int where a string is stored, misaligns every field after
    /// it.
    /// </summary>
    public FamilyBrawlConfig(ByteBuf _buf) 
    {
        // OpenLevel is the first value of the record, so it is read from wherever the caller left
        // _buf.
        OpenLevel = _buf.ReadInt();
        // OpenLevelTip through SigReadEndTalk are five strings read in a row; their order here
        // decides which text lands in which property.
        OpenLevelTip = _buf.ReadString();
        Description = _buf.ReadString();
        SigBeginTalk = _buf.ReadString();
        SigEndTalk = _buf.ReadString();
        SigReadEndTalk = _buf.ReadString();
        // BeginTime is the only field in this record read with ReadLong; the int fields around it
        // must keep their ReadInt calls to stay aligned.
        BeginTime = _buf.ReadLong();
        // Sign-up settings: CoinId, SigWday, SigCost and SigLine are four consecutive ints, stored
        // exactly as read.
        CoinId = _buf.ReadInt();
        SigWday = _buf.ReadInt();
        SigCost = _buf.ReadInt();
        SigLine = _buf.ReadInt();
        // Warp target: map id, floor and the X and Y coordinates are four consecutive ints.
        WarpMapid = _buf.ReadInt();
        WarpFloor = _buf.ReadInt();
        WarpX = _buf.ReadInt();
        WarpY = _buf.ReadInt();
        // The win, loss and NoMatchScire scores are read as plain ints, so negative values pass
        // through unchanged.
        WinScore = _buf.ReadInt();
        LosScore = _buf.ReadInt();
        NoMatchScire = _buf.ReadInt();
        // Three broadcast groups follow, each read as an id int, an interval int and a message
        // string. Because the id and interval are both ints, swapping their reads would silently
        // exchange the values.
        BroadCastStage1 = _buf.ReadInt();
        BroadCastStage1IntelVal = _buf.ReadInt();
        BroadCastStage1Msg = _buf.ReadString();
        BroadCastStage2 = _buf.ReadInt();
        BroadCastStage2IntelVal = _buf.ReadInt();
        BroadCastStage2Msg = _buf.ReadString();
        // The sign-in group keeps the same id, interval, message pattern as the two stage groups
        // above.
        BroadCastStageSignIn = _buf.ReadInt();
        BroadCastStageSignInIntelVal = _buf.ReadInt();
        BroadCastStageSignInMsg = _buf.ReadString();
        // FigthStartTime is read as an int, unlike BeginTime, and is followed by two broadcast
        // strings for the ready and fight moments.
        FigthStartTime = _buf.ReadInt();
        BroatCastFigthReady = _buf.ReadString();
        BroatCastFigth = _buf.ReadString();
        // Five participation limits are read back to back: FamilyNumLimit, TeamLimit, PlayerLimit,
        // LevelLimit and TeamPlayerLimit.
        FamilyNumLimit = _buf.ReadInt();
        TeamLimit = _buf.ReadInt();
        PlayerLimit = _buf.ReadInt();
        LevelLimit = _buf.ReadInt();
        TeamPlayerLimit = _buf.ReadInt();
        // BroadCastStageFigthDrop and FigthTickMsg are two strings placed between the limits and
        // the fight timing ints.
        BroadCastStageFigthDrop = _buf.ReadString();
        FigthTickMsg = _buf.ReadString();
        // Fight timing: FigthMaxTime, FigthRestTime and FigthMaxRound are consecutive ints, then
        // BroadCastFightIntelVal comes before the two fight message strings.
        FigthMaxTime = _buf.ReadInt();
        FigthRestTime = _buf.ReadInt();
        FigthMaxRound = _buf.ReadInt();
        BroadCastFightIntelVal = _buf.ReadInt();
        BroadCastFightMsg = _buf.ReadString();
        BroadCastFightEndMsg = _buf.ReadString();
        // ActiveLine sits between the fight end message and the game over message in the layout.
        ActiveLine = _buf.ReadInt();
        BroadCastGameOverMsg = _buf.ReadString();
        // First of five reward groups, each read as title, message, then a size-prefixed list of
        // Award_s. The list count is capped with Math.Min against _buf.Size, and a zero count
        // yields an empty, non-null list.
        RewardFamily1Title = _buf.ReadString();
        RewardFamily1Msg = _buf.ReadString();
        {int n48 = System.Math.Min(_buf.ReadSize(), _buf.Size);RewardFamily1Prize = new System.Collections.Generic.List<cfg.Award_s>(n48);for(var i48 = 0 ; i48 < n48 ; i48++) { cfg.Award_s _e48;  _e48 = cfg.Award_s.DeserializeAward_s(_buf);  RewardFamily1Prize.Add(_e48);}}
        // Second reward group, with the same title, message and list layout.
        RewardFamily2Title = _buf.ReadString();
        RewardFamily2Msg = _buf.ReadString();
        {int n53 = System.Math.Min(_buf.ReadSize(), _buf.Size);RewardFamily2Prize = new System.Collections.Generic.List<cfg.Award_s>(n53);for(var i53 = 0 ; i53 < n53 ; i53++) { cfg.Award_s _e53;  _e53 = cfg.Award_s.DeserializeAward_s(_buf);  RewardFamily2Prize.Add(_e53);}}
        // Third reward group; its list is read right after RewardFamily3Msg.
        RewardFamily3Title = _buf.ReadString();
        RewardFamily3Msg = _buf.ReadString();
        {int n58 = System.Math.Min(_buf.ReadSize(), _buf.Size);RewardFamily3Prize = new System.Collections.Generic.List<cfg.Award_s>(n58);for(var i58 = 0 ; i58 < n58 ; i58++) { cfg.Award_s _e58;  _e58 = cfg.Award_s.DeserializeAward_s(_buf);  RewardFamily3Prize.Add(_e58);}}
        // Participation reward group, read after the three ranked groups.
        RewardFamilyJoinTitle = _buf.ReadString();
        RewardFamilyJoinMsg = _buf.ReadString();
        {int n63 = System.Math.Min(_buf.ReadSize(), _buf.Size);RewardFamilyJoinPrize = new System.Collections.Generic.List<cfg.Award_s>(n63);for(var i63 = 0 ; i63 < n63 ; i63++) { cfg.Award_s _e63;  _e63 = cfg.Award_s.DeserializeAward_s(_buf);  RewardFamilyJoinPrize.Add(_e63);}}
        // Team reward group. Its Award_s list is the record's final read, so after it _buf points
        // past this record.
        RewardTeamTitle = _buf.ReadString();
        RewardTeamMsg = _buf.ReadString();
        {int n68 = System.Math.Min(_buf.ReadSize(), _buf.Size);RewardTeamPrize = new System.Collections.Generic.List<cfg.Award_s>(n68);for(var i68 = 0 ; i68 < n68 ; i68++) { cfg.Award_s _e68;  _e68 = cfg.Award_s.DeserializeAward_s(_buf);  RewardTeamPrize.Add(_e68);}}
    }

    /// <summary>
    /// Static entry point that forwards to the constructor; it reads the same layout and fails in
    /// the same cases.
    /// </summary>
    public static FamilyBrawlConfig DeserializeFamilyBrawlConfig(ByteBuf _buf)
    {
        return new cfg.Family.FamilyBrawlConfig(_buf);
    }

    /// <summary>
    /// 开启的等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 战盟战报名开启等级提示
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// 战盟战玩法说明
    /// </summary>
    public string Description { get; private set; }
    /// <summary>
    /// 战盟战报名
    /// </summary>
    public string SigBeginTalk { get; private set; }
    /// <summary>
    /// 战盟战报名结束
    /// </summary>
    public string SigEndTalk { get; private set; }
    /// <summary>
    /// 报名阅读期间
    /// </summary>
    public string SigReadEndTalk { get; private set; }
    /// <summary>
    /// 战盟战开启时间
    /// </summary>
    public long BeginTime { get; private set; }
    /// <summary>
    /// 战盟战报名扣除货币类型
    /// </summary>
    public int CoinId { get; private set; }
    /// <summary>
    /// 战盟战报名周几
    /// </summary>
    public int SigWday { get; private set; }
    /// <summary>
    /// 战盟战报名花费
    /// </summary>
    public int SigCost { get; private set; }
    /// <summary>
    /// 战盟战报名线id
    /// </summary>
    public int SigLine { get; private set; }
    /// <summary>
    /// 战盟战传送地图id
    /// </summary>
    public int WarpMapid { get; private set; }
    /// <summary>
    /// 战盟战传送地图层id
    /// </summary>
    public int WarpFloor { get; private set; }
    /// <summary>
    /// 战盟战传送坐标x
    /// </summary>
    public int WarpX { get; private set; }
    /// <summary>
    /// 战盟战传送坐标y
    /// </summary>
    public int WarpY { get; private set; }
    /// <summary>
    /// 战盟胜场积分
    /// </summary>
    public int WinScore { get; private set; }
    /// <summary>
    /// 战盟负场积分
    /// </summary>
    public int LosScore { get; private set; }
    /// <summary>
    /// 战盟轮空积分
    /// </summary>
    public int NoMatchScire { get; private set; }
    /// <summary>
    /// 报名开始广播id
    /// </summary>
    public int BroadCastStage1 { get; private set; }
    /// <summary>
    /// 广播间隔
    /// </summary>
    public int BroadCastStage1IntelVal { get; private set; }
    /// <summary>
    /// 广播信息
    /// </summary>
    public string BroadCastStage1Msg { get; private set; }
    /// <summary>
    /// 报名结束广播id
    /// </summary>
    public int BroadCastStage2 { get; private set; }
    /// <summary>
    /// 广播间隔
    /// </summary>
    public int BroadCastStage2IntelVal { get; private set; }
    /// <summary>
    /// 广播信息
    /// </summary>
    public string BroadCastStage2Msg { get; private set; }
    /// <summary>
    /// 签约阶段广播id
    /// </summary>
    public int BroadCastStageSignIn { get; private set; }
    /// <summary>
    /// 广播间隔
    /// </summary>
    public int BroadCastStageSignInIntelVal { get; private set; }
    /// <summary>
    /// 广播信息
    /// </summary>
    public string BroadCastStageSignInMsg { get; private set; }
    /// <summary>
    /// 战斗阶段开始时间点
    /// </summary>
    public int FigthStartTime { get; private set; }
    /// <summary>
    /// 准备战斗广播
    /// </summary>
    public string BroatCastFigthReady { get; private set; }
    /// <summary>
    /// 开始战斗广播
    /// </summary>
    public string BroatCastFigth { get; private set; }
    /// <summary>
    /// 战盟入群名额
    /// </summary>
    public int FamilyNumLimit { get; private set; }
    /// <summary>
    /// 队伍入群名额
    /// </summary>
    public int TeamLimit { get; private set; }
    /// <summary>
    /// 战盟战竞技场报名人数上限
    /// </summary>
    public int PlayerLimit { get; private set; }
    /// <summary>
    /// 战盟战参与等级
    /// </summary>
    public int LevelLimit { get; private set; }
    /// <summary>
    /// 队伍人员限制数量
    /// </summary>
    public int TeamPlayerLimit { get; private set; }
    /// <summary>
    /// 战盟战实力对比
    /// </summary>
    public string BroadCastStageFigthDrop { get; private set; }
    /// <summary>
    /// 战盟战战斗系统提示
    /// </summary>
    public string FigthTickMsg { get; private set; }
    /// <summary>
    /// 战盟战战斗最大倒计时
    /// </summary>
    public int FigthMaxTime { get; private set; }
    /// <summary>
    /// 战盟战战斗间隔时间
    /// </summary>
    public int FigthRestTime { get; private set; }
    /// <summary>
    /// 战盟战战斗最大轮数
    /// </summary>
    public int FigthMaxRound { get; private set; }
    /// <summary>
    /// 本届战斗的第一个战报间隔时间
    /// </summary>
    public int BroadCastFightIntelVal { get; private set; }
    /// <summary>
    /// 战盟战战斗开始广播
    /// </summary>
    public string BroadCastFightMsg { get; private set; }
    /// <summary>
    /// 战盟战战斗结束广播
    /// </summary>
    public string BroadCastFightEndMsg { get; private set; }
    /// <summary>
    /// 战盟战活动配置的活动线路ID
    /// </summary>
    public int ActiveLine { get; private set; }
    /// <summary>
    /// 战盟战结束广播
    /// </summary>
    public string BroadCastGameOverMsg { get; private set; }
    /// <summary>
    /// 战盟战第一名奖励邮件标题
    /// </summary>
    public string RewardFamily1Title { get; private set; }
    /// <summary>
    /// 战盟战第一名奖励邮件信息
    /// </summary>
    public string RewardFamily1Msg { get; private set; }
    /// <summary>
    /// 战盟战第一名奖励物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> RewardFamily1Prize { get; private set; }
    /// <summary>
    /// 战盟战第二名奖励邮件标题
    /// </summary>
    public string RewardFamily2Title { get; private set; }
    /// <summary>
    /// 战盟战第二名奖励邮件信息
    /// </summary>
    public string RewardFamily2Msg { get; private set; }
    /// <summary>
    /// 战盟战第二名奖励物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> RewardFamily2Prize { get; private set; }
    /// <summary>
    /// 战盟战第三名奖励邮件标题
    /// </summary>
    public string RewardFamily3Title { get; private set; }
    /// <summary>
    /// 战盟战第三名奖励邮件信息
    /// </summary>
    public string RewardFamily3Msg { get; private set; }
    /// <summary>
    /// 战盟战第三名奖励物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> RewardFamily3Prize { get; private set; }
    /// <summary>
    /// 战盟战参战奖励邮件标题
    /// </summary>
    public string RewardFamilyJoinTitle { get; private set; }
    /// <summary>
    /// 战盟战参战奖励邮件信息
    /// </summary>
    public string RewardFamilyJoinMsg { get; private set; }
    /// <summary>
    /// 战盟战参战奖励物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> RewardFamilyJoinPrize { get; private set; }
    /// <summary>
    /// 战盟战个人积分奖励邮件标题
    /// </summary>
    public string RewardTeamTitle { get; private set; }
    /// <summary>
    /// 战盟战个人积分奖励邮件信息
    /// </summary>
    public string RewardTeamMsg { get; private set; }
    /// <summary>
    /// 战盟战个人积分奖励物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> RewardTeamPrize { get; private set; }
   
    /// <summary>
    /// Returns __ID__ regardless of the field values.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves the five reward lists in the order they were read. The lists are never null after
    /// construction because the constructor assigns each one, and null elements are skipped by the
    /// null-conditional call.
    /// </summary>
    public  void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _e in RewardFamily1Prize) { _e?.Resolve(_tables); }
        foreach(var _e in RewardFamily2Prize) { _e?.Resolve(_tables); }
        foreach(var _e in RewardFamily3Prize) { _e?.Resolve(_tables); }
        foreach(var _e in RewardFamilyJoinPrize) { _e?.Resolve(_tables); }
        foreach(var _e in RewardTeamPrize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Same traversal as Resolve but with the translator. Strings such as Description, the reward
    /// titles and BroadCastGameOverMsg are not given to the translator here.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in RewardFamily1Prize) { _e?.TranslateText(translator); }
        foreach(var _e in RewardFamily2Prize) { _e?.TranslateText(translator); }
        foreach(var _e in RewardFamily3Prize) { _e?.TranslateText(translator); }
        foreach(var _e in RewardFamilyJoinPrize) { _e?.TranslateText(translator); }
        foreach(var _e in RewardTeamPrize) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Lists every property as 'Name:value,' in constructor order between '{ ' and '}', so the
    /// result ends with ',}'. The reward lists go through StringUtil.CollectionToString, while
    /// strings are appended directly, so a null string appears as nothing, as in 'OpenLevelTip:,'.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Description:" + Description + ","
        + "SigBeginTalk:" + SigBeginTalk + ","
        + "SigEndTalk:" + SigEndTalk + ","
        + "SigReadEndTalk:" + SigReadEndTalk + ","
        + "BeginTime:" + BeginTime + ","
        + "CoinId:" + CoinId + ","
        + "SigWday:" + SigWday + ","
        + "SigCost:" + SigCost + ","
        + "SigLine:" + SigLine + ","
        + "WarpMapid:" + WarpMapid + ","
        + "WarpFloor:" + WarpFloor + ","
        + "WarpX:" + WarpX + ","
        + "WarpY:" + WarpY + ","
        + "WinScore:" + WinScore + ","
        + "LosScore:" + LosScore + ","
        + "NoMatchScire:" + NoMatchScire + ","
        + "BroadCastStage1:" + BroadCastStage1 + ","
        + "BroadCastStage1IntelVal:" + BroadCastStage1IntelVal + ","
        + "BroadCastStage1Msg:" + BroadCastStage1Msg + ","
        + "BroadCastStage2:" + BroadCastStage2 + ","
        + "BroadCastStage2IntelVal:" + BroadCastStage2IntelVal + ","
        + "BroadCastStage2Msg:" + BroadCastStage2Msg + ","
        + "BroadCastStageSignIn:" + BroadCastStageSignIn + ","
        + "BroadCastStageSignInIntelVal:" + BroadCastStageSignInIntelVal + ","
        + "BroadCastStageSignInMsg:" + BroadCastStageSignInMsg + ","
        + "FigthStartTime:" + FigthStartTime + ","
        + "BroatCastFigthReady:" + BroatCastFigthReady + ","
        + "BroatCastFigth:" + BroatCastFigth + ","
        + "FamilyNumLimit:" + FamilyNumLimit + ","
        + "TeamLimit:" + TeamLimit + ","
        + "PlayerLimit:" + PlayerLimit + ","
        + "LevelLimit:" + LevelLimit + ","
        + "TeamPlayerLimit:" + TeamPlayerLimit + ","
        + "BroadCastStageFigthDrop:" + BroadCastStageFigthDrop + ","
        + "FigthTickMsg:" + FigthTickMsg + ","
        + "FigthMaxTime:" + FigthMaxTime + ","
        + "FigthRestTime:" + FigthRestTime + ","
        + "FigthMaxRound:" + FigthMaxRound + ","
        + "BroadCastFightIntelVal:" + BroadCastFightIntelVal + ","
        + "BroadCastFightMsg:" + BroadCastFightMsg + ","
        + "BroadCastFightEndMsg:" + BroadCastFightEndMsg + ","
        + "ActiveLine:" + ActiveLine + ","
        + "BroadCastGameOverMsg:" + BroadCastGameOverMsg + ","
        + "RewardFamily1Title:" + RewardFamily1Title + ","
        + "RewardFamily1Msg:" + RewardFamily1Msg + ","
        + "RewardFamily1Prize:" + Bright.Common.StringUtil.CollectionToString(RewardFamily1Prize) + ","
        + "RewardFamily2Title:" + RewardFamily2Title + ","
        + "RewardFamily2Msg:" + RewardFamily2Msg + ","
        + "RewardFamily2Prize:" + Bright.Common.StringUtil.CollectionToString(RewardFamily2Prize) + ","
        + "RewardFamily3Title:" + RewardFamily3Title + ","
        + "RewardFamily3Msg:" + RewardFamily3Msg + ","
        + "RewardFamily3Prize:" + Bright.Common.StringUtil.CollectionToString(RewardFamily3Prize) + ","
        + "RewardFamilyJoinTitle:" + RewardFamilyJoinTitle + ","
        + "RewardFamilyJoinMsg:" + RewardFamilyJoinMsg + ","
        + "RewardFamilyJoinPrize:" + Bright.Common.StringUtil.CollectionToString(RewardFamilyJoinPrize) + ","
        + "RewardTeamTitle:" + RewardTeamTitle + ","
        + "RewardTeamMsg:" + RewardTeamMsg + ","
        + "RewardTeamPrize:" + Bright.Common.StringUtil.CollectionToString(RewardTeamPrize) + ","
        + "}";
    }
}
}
