/*
 * Reads one rank-band reward row from a ByteBuf: an Id, MinRank and MaxRank bounds, a MinScore, a
 * Prize list of Award_s, then Title and Msg. The constructor fills everything in stream order, and
 * the static Deserialize method wraps it. The prizes are the only nested records, so Resolve and
 * TranslateText forward the tables or the translator to each prize.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
/// <summary>
/// 竞技场海盗所排行奖励
/// </summary>
public sealed partial class CivilianSeadRankConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1390951250;
    public override int GetTypeId() => __ID__;

    public  CivilianSeadRankConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        MinRank = _buf.ReadInt();
        MaxRank = _buf.ReadInt();
        // MinScore is followed by the prize count and the prizes. The count is capped by
        // _buf.Size, and each Award_s consumes its own bytes through DeserializeAward_s, so Title
        // is read only after the last prize.
        MinScore = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { Award_s _e5;  _e5 = Award_s.DeserializeAward_s(_buf); Prize.Add(_e5);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static CivilianSeadRankConfig DeserializeCivilianSeadRankConfig(ByteBuf _buf)
    {
        return new Active.CivilianSeadRankConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 最小排名
    /// </summary>
    public int MinRank { get; private set; }
    /// <summary>
    /// 大排名
    /// </summary>
    public int MaxRank { get; private set; }
    /// <summary>
    /// 最小需求分数
    /// </summary>
    public int MinScore { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    /// <summary>
    /// 标题
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 信息
    /// </summary>
    public string Msg { get; private set; }

    /// <summary>
    /// The constructor always assigns a list to Prize, and each element is called with ?., so a
    /// null entry is skipped instead of throwing.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Hands the translator to each non-null prize; Title and Msg are not passed to it here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// The band prints as written; for example, MinRank 1 and MaxRank 3 give
    /// "MinRank:1,MaxRank:3,". The prize list is formatted by StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "MinRank:" + MinRank + ","
        + "MaxRank:" + MaxRank + ","
        + "MinScore:" + MinScore + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
