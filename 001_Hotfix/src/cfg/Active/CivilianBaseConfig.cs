/*
 * Reads one settings record from a ByteBuf in a fixed order and exposes it as read-only
 * properties. The record holds ints, one long, strings and one int list. The constructor fills
 * every property, and DeserializeCivilianBaseConfig only wraps it. Resolve and TranslateText do
 * nothing because no property holds a nested record. The constructor's read order must match the
 * order the bytes were written, since each read starts where the previous one stopped.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
public sealed partial class CivilianBaseConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant type id that GetTypeId returns; being const, it can also be read without an
    /// instance as CivilianBaseConfig.__ID__.
    /// </summary>
    public const int __ID__ = 2124386622;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each property is read once, top to bottom, so inserting, removing or reordering a read
    /// shifts every later read onto the wrong bytes; for example, swapping the OpenLevel and
    /// OpenLevelTip reads would hand the string read the int's bytes.
    /// </summary>
    public  CivilianBaseConfig(ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Description = _buf.ReadString();
        SigBeginTalk = _buf.ReadString();
        SigEndTalk = _buf.ReadString();
        SigReadEndTalk = _buf.ReadString();
        // BeginTime is the only value in this record read with ReadLong, so its slot in the stream
        // has to be written as a long, not an int.
        BeginTime = _buf.ReadLong();
        CoinId = _buf.ReadInt();
        // After SeaWeek the stream holds the SigWday count and then that many ints; the count is
        // capped with Math.Min against _buf.Size, so a stored count of 1000 with a Size of 12
        // builds a list of at most 12 elements.
        SeaWeek = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);SigWday = new System.Collections.Generic.List<int>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { int _e5;  _e5 = _buf.ReadInt(); SigWday.Add(_e5);}}
        // The begin time parts (SigBHour, SigBMin, SigBSec) and end time parts (SigEHour, SigEMin,
        // SigESec) are six separate ints; nothing here checks that they form a valid time of day
        // or that the end follows the begin.
        SigBHour = _buf.ReadInt();
        SigBMin = _buf.ReadInt();
        SigBSec = _buf.ReadInt();
        SigEHour = _buf.ReadInt();
        SigEMin = _buf.ReadInt();
        SigESec = _buf.ReadInt();
        SigCost = _buf.ReadInt();
        SigLine = _buf.ReadInt();
        WarpMapid = _buf.ReadInt();
        WarpFloor = _buf.ReadInt();
        WarpX = _buf.ReadInt();
        WarpY = _buf.ReadInt();
        // NameMinLen and NameMaxLen are stored as given; nothing here keeps the minimum at or
        // below the maximum.
        NameMinLen = _buf.ReadInt();
        NameMaxLen = _buf.ReadInt();
        TeamCount = _buf.ReadInt();
        PartCount = _buf.ReadInt();
        ReadSec = _buf.ReadInt();
        BattleTimeout = _buf.ReadInt();
        BtWinScore = _buf.ReadInt();
        BtLoseScore = _buf.ReadInt();
        PkFirstScore = _buf.ReadInt();
        PkSecondScore = _buf.ReadInt();
        MatchEmptyTip = _buf.ReadString();
        PkWinTalk = _buf.ReadString();
        PkFirstTalk = _buf.ReadString();
    }

    /// <summary>
    /// Static factory that only calls the constructor; the constructor's reads consume the record's
    /// bytes, so the buffer is left positioned at whatever follows this record.
    /// </summary>
    public static CivilianBaseConfig DeserializeCivilianBaseConfig(ByteBuf _buf)
    {
        return new Active.CivilianBaseConfig(_buf);
    }

    /// <summary>
    /// Every property has a private setter, so code outside this class can read the values the
    /// constructor stored but cannot replace them.
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 开启等级提示
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Description { get; private set; }
    /// <summary>
    /// 开始喊话
    /// </summary>
    public string SigBeginTalk { get; private set; }
    /// <summary>
    /// 结束喊话
    /// </summary>
    public string SigEndTalk { get; private set; }
    public string SigReadEndTalk { get; private set; }
    public long BeginTime { get; private set; }
    /// <summary>
    /// 货币
    /// </summary>
    public int CoinId { get; private set; }
    /// <summary>
    /// 刷新周
    /// </summary>
    public int SeaWeek { get; private set; }
    /// <summary>
    /// 星期几
    /// </summary>
    public System.Collections.Generic.List<int> SigWday { get; private set; }
    /// <summary>
    /// 开始时间时
    /// </summary>
    public int SigBHour { get; private set; }
    public int SigBMin { get; private set; }
    public int SigBSec { get; private set; }
    public int SigEHour { get; private set; }
    public int SigEMin { get; private set; }
    public int SigESec { get; private set; }
    public int SigCost { get; private set; }
    public int SigLine { get; private set; }
    public int WarpMapid { get; private set; }
    public int WarpFloor { get; private set; }
    public int WarpX { get; private set; }
    public int WarpY { get; private set; }
    public int NameMinLen { get; private set; }
    public int NameMaxLen { get; private set; }
    public int TeamCount { get; private set; }
    public int PartCount { get; private set; }
    public int ReadSec { get; private set; }
    public int BattleTimeout { get; private set; }
    public int BtWinScore { get; private set; }
    public int BtLoseScore { get; private set; }
    public int PkFirstScore { get; private set; }
    public int PkSecondScore { get; private set; }
    public string MatchEmptyTip { get; private set; }
    public string PkWinTalk { get; private set; }
    public string PkFirstTalk { get; private set; }

    /// <summary>
    /// Left empty because no property holds a nested record with a Resolve of its own.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Also empty: OpenLevelTip, Description, the talk strings and the tips are not passed to the
    /// translator, so they stay as read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Emits "Name:value," for each property in constructor order between "{ " and "}", so the text
    /// always ends in ",}". SigWday is formatted by StringUtil.CollectionToString, and a null
    /// string concatenates as empty.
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
        + "SeaWeek:" + SeaWeek + ","
        + "SigWday:" + Bright.Common.StringUtil.CollectionToString(SigWday) + ","
        + "SigBHour:" + SigBHour + ","
        + "SigBMin:" + SigBMin + ","
        + "SigBSec:" + SigBSec + ","
        + "SigEHour:" + SigEHour + ","
        + "SigEMin:" + SigEMin + ","
        + "SigESec:" + SigESec + ","
        + "SigCost:" + SigCost + ","
        + "SigLine:" + SigLine + ","
        + "WarpMapid:" + WarpMapid + ","
        + "WarpFloor:" + WarpFloor + ","
        + "WarpX:" + WarpX + ","
        + "WarpY:" + WarpY + ","
        + "NameMinLen:" + NameMinLen + ","
        + "NameMaxLen:" + NameMaxLen + ","
        + "TeamCount:" + TeamCount + ","
        + "PartCount:" + PartCount + ","
        + "ReadSec:" + ReadSec + ","
        + "BattleTimeout:" + BattleTimeout + ","
        + "BtWinScore:" + BtWinScore + ","
        + "BtLoseScore:" + BtLoseScore + ","
        + "PkFirstScore:" + PkFirstScore + ","
        + "PkSecondScore:" + PkSecondScore + ","
        + "MatchEmptyTip:" + MatchEmptyTip + ","
        + "PkWinTalk:" + PkWinTalk + ","
        + "PkFirstTalk:" + PkFirstTalk + ","
        + "}";
    }
}
}
