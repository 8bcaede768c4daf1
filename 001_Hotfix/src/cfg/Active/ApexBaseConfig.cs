/*
 * Holds one set of event settings read field by field from a ByteBuf. These cover an opening level
 * and its messages, a start timestamp, and a weekly sign-up window made of a day list plus
 * separate hour, minute and second values. They also include a sign-up cost and currency id, a map
 * warp point, name length bounds, team count and size limits, and score values for battle results.
 * Construction is the only step that does work. Resolve and TranslateText have empty bodies
 * because no field refers to another table or holds nested beans, and ToString renders every value
 * for debugging.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using Bright.Config;
using Newtonsoft.Json;

namespace cfg.Active
{
/// <summary>
/// 百强活动
/// </summary>
public sealed partial class ApexBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant type identifier; GetTypeId returns it unchanged for every instance.
    /// </summary>
    public const int __ID__ = -1691910115;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads every value in the buffer's stored order. A read moved or removed here shifts all
    /// later values into the wrong properties, for example the warp coordinates or the score
    /// fields.
    /// </summary>
    public ApexBaseConfig(ByteBuf _buf) 
    {
            OpenLevel = _buf.ReadInt();
            OpenLevelTip = _buf.ReadString();
            Description = _buf.ReadString();
            SigBeginTalk = _buf.ReadString();
            SigEndTalk = _buf.ReadString();
            SigReadEndTalk = _buf.ReadString();
            // BeginTime is the only value read with ReadLong rather than ReadInt. Changing that
            // call would misread it and misalign every read that follows.
            BeginTime = _buf.ReadLong();
            CoinId = _buf.ReadInt();
            SeaWeek = _buf.ReadInt();
            {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);SigWday = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); SigWday.Add(_e0);}}
            // The day list read just before this line is sized like other lists: its length is the
            // smaller of the stored count and _buf.Size. The sign-up start then follows as three
            // separate ints rather than one combined time value.
            SigBHour = _buf.ReadInt();
            SigBMin = _buf.ReadInt();
            SigBSec = _buf.ReadInt();
            // The end of the window is also split into hour, minute and second. Nothing here
            // checks that it falls after the start or that the values lie in clock ranges; an hour
            // of 25, for instance, is stored as read.
            SigEHour = _buf.ReadInt();
            SigEMin = _buf.ReadInt();
            SigESec = _buf.ReadInt();
            SigCost = _buf.ReadInt();
            SigLine = _buf.ReadInt();
            // Warp target is read as four independent ints: map, floor, then x and y.
            WarpMapid = _buf.ReadInt();
            WarpFloor = _buf.ReadInt();
            WarpX = _buf.ReadInt();
            WarpY = _buf.ReadInt();
            // Name length bounds are stored as given. No check ensures NameMinLen does not exceed
            // NameMaxLen.
            NameMinLen = _buf.ReadInt();
            NameMaxLen = _buf.ReadInt();
            // Team count and member count limits are plain ints with no range check, so zero or
            // negative values load unchanged.
            TeamCount = _buf.ReadInt();
            PartCount = _buf.ReadInt();
            ReadSec = _buf.ReadInt();
            BattleTimeout = _buf.ReadInt();
            // The four score values keep whatever sign the data holds. Whether a value is added or
            // subtracted is decided by the code that reads these properties, not here.
            BtWinScore = _buf.ReadInt();
            BtLoseScore = _buf.ReadInt();
            PkFirstScore = _buf.ReadInt();
            PkSecondScore = _buf.ReadInt();
            // The final three values are text read with ReadString. They stay untranslated because
            // TranslateText below has an empty body.
            MatchEmptyTip = _buf.ReadString();
            PkWinTalk = _buf.ReadString();
            PkFirstTalk = _buf.ReadString();
    }

    /// <summary>
    /// Static entry point that builds an instance by calling the constructor.
    /// </summary>
    public static ApexBaseConfig DeserializeApexBaseConfig(ByteBuf _buf)
    {
        return new Active.ApexBaseConfig(_buf);
    }

    /// <summary>
    /// 功能开放等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 等级不够提示文字
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// 活动描述 活动大厅录入
    /// </summary>
    public string Description { get; private set; }
    /// <summary>
    /// 时间未到请求报名对话
    /// </summary>
    public string SigBeginTalk { get; private set; }
    /// <summary>
    /// 时间已过请求报名对话
    /// </summary>
    public string SigEndTalk { get; private set; }
    /// <summary>
    /// 时间已过查看排名对话
    /// </summary>
    public string SigReadEndTalk { get; private set; }
    /// <summary>
    /// 活动开始时间
    /// </summary>
    public long BeginTime { get; private set; }
    /// <summary>
    /// 报名所需积分id
    /// </summary>
    public int CoinId { get; private set; }
    /// <summary>
    /// 百强赛第几届（每周递增当前结算+1）
    /// </summary>
    public int SeaWeek { get; private set; }
    /// <summary>
    /// 开放星期0为周日1为周1
    /// </summary>
    public System.Collections.Generic.List<int> SigWday { get; private set; }
    /// <summary>
    /// 每周开始时
    /// </summary>
    public int SigBHour { get; private set; }
    /// <summary>
    /// 每周开始分
    /// </summary>
    public int SigBMin { get; private set; }
    /// <summary>
    /// 每周开始秒
    /// </summary>
    public int SigBSec { get; private set; }
    /// <summary>
    /// 每周结束时
    /// </summary>
    public int SigEHour { get; private set; }
    /// <summary>
    /// 每周结束分
    /// </summary>
    public int SigEMin { get; private set; }
    /// <summary>
    /// 每周结束秒
    /// </summary>
    public int SigESec { get; private set; }
    /// <summary>
    /// 需要消耗银币
    /// </summary>
    public int SigCost { get; private set; }
    /// <summary>
    /// 报名需要满足n条线等级
    /// </summary>
    public int SigLine { get; private set; }
    /// <summary>
    /// 传送点地图id
    /// </summary>
    public int WarpMapid { get; private set; }
    /// <summary>
    /// 传送点楼层id
    /// </summary>
    public int WarpFloor { get; private set; }
    /// <summary>
    /// 传送点x
    /// </summary>
    public int WarpX { get; private set; }
    /// <summary>
    /// 传送点y
    /// </summary>
    public int WarpY { get; private set; }
    /// <summary>
    /// 战队名称最小长度
    /// </summary>
    public int NameMinLen { get; private set; }
    /// <summary>
    /// 战队名称最大长度
    /// </summary>
    public int NameMaxLen { get; private set; }
    /// <summary>
    /// 战队比赛最大队伍数量
    /// </summary>
    public int TeamCount { get; private set; }
    /// <summary>
    /// 战队比赛最大队伍人数
    /// </summary>
    public int PartCount { get; private set; }
    /// <summary>
    /// 比赛阅读榜单的阅读时间
    /// </summary>
    public int ReadSec { get; private set; }
    /// <summary>
    /// 单场战斗回合
    /// </summary>
    public int BattleTimeout { get; private set; }
    /// <summary>
    /// 战斗胜利加战的积分
    /// </summary>
    public int BtWinScore { get; private set; }
    /// <summary>
    /// 战斗失败减积分
    /// </summary>
    public int BtLoseScore { get; private set; }
    /// <summary>
    /// pk第一
    /// </summary>
    public int PkFirstScore { get; private set; }
    /// <summary>
    /// pk第二
    /// </summary>
    public int PkSecondScore { get; private set; }
    /// <summary>
    /// 未匹配到提示
    /// </summary>
    public string MatchEmptyTip { get; private set; }
    /// <summary>
    /// 队伍胜利对话
    /// </summary>
    public string PkWinTalk { get; private set; }
    /// <summary>
    /// 队伍败北对话
    /// </summary>
    public string PkFirstTalk { get; private set; }
   
    /// <summary>
    /// Has an empty body because no field holds a reference or nested bean that needs linking to
    /// other tables.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Has an empty body, so OpenLevelTip, Description, the talk strings and the tip strings are
    /// never passed to the translator by this method.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Lists every value as name:value pairs in field order. SigWday goes through
    /// CollectionToString, and a trailing comma is left before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "OpenLevel" + ":" + OpenLevel + ","
        + "OpenLevelTip" + ":" + OpenLevelTip + ","
        + "Description" + ":" + Description + ","
        + "SigBeginTalk" + ":" + SigBeginTalk + ","
        + "SigEndTalk" + ":" + SigEndTalk + ","
        + "SigReadEndTalk" + ":" + SigReadEndTalk + ","
        + "BeginTime" + ":" + BeginTime + ","
        + "CoinId" + ":" + CoinId + ","
        + "SeaWeek" + ":" + SeaWeek + ","
        + "SigWday" + ":" + Bright.Common.StringUtil.CollectionToString(SigWday) + ","
        + "SigBHour" + ":" + SigBHour + ","
        + "SigBMin" + ":" + SigBMin + ","
        + "SigBSec" + ":" + SigBSec + ","
        + "SigEHour" + ":" + SigEHour + ","
        + "SigEMin" + ":" + SigEMin + ","
        + "SigESec" + ":" + SigESec + ","
        + "SigCost" + ":" + SigCost + ","
        + "SigLine" + ":" + SigLine + ","
        + "WarpMapid" + ":" + WarpMapid + ","
        + "WarpFloor" + ":" + WarpFloor + ","
        + "WarpX" + ":" + WarpX + ","
        + "WarpY" + ":" + WarpY + ","
        + "NameMinLen" + ":" + NameMinLen + ","
        + "NameMaxLen" + ":" + NameMaxLen + ","
        + "TeamCount" + ":" + TeamCount + ","
        + "PartCount" + ":" + PartCount + ","
        + "ReadSec" + ":" + ReadSec + ","
        + "BattleTimeout" + ":" + BattleTimeout + ","
        + "BtWinScore" + ":" + BtWinScore + ","
        + "BtLoseScore" + ":" + BtLoseScore + ","
        + "PkFirstScore" + ":" + PkFirstScore + ","
        + "PkSecondScore" + ":" + PkSecondScore + ","
        + "MatchEmptyTip" + ":" + MatchEmptyTip + ","
        + "PkWinTalk" + ":" + PkWinTalk + ","
        + "PkFirstTalk" + ":" + PkFirstTalk + ","
        + "}";
    }
}

}
