/*
 * Describes one reward tier read from a ByteBuf: an Id, a rank range, a minimum score, a list of
 * Award_s prizes, and a title and message pair. The constructor reads these in a fixed order, and
 * the static method wraps it. Resolve and TranslateText then walk the Prize list so each award can
 * link to other tables and translate its own text.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using Bright.Config;
using Newtonsoft.Json;

using cfg.Common;

namespace cfg.Active
{
/// <summary>
/// 百强活动赛季排行奖励
/// </summary>
public sealed partial class ApexSeadRankConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1413426189;
    public override int GetTypeId() => __ID__;

    public ApexSeadRankConfig(ByteBuf _buf) 
    {
            // Reads must follow the stored layout. The Prize count read after MinScore is capped
            // at _buf.Size before elements are deserialized, so a stored count of 2 yields two
            // awards.
            Id = _buf.ReadInt();
            MinRank = _buf.ReadInt();
            // MinRank and MaxRank are stored as read. Nothing here checks their order or that they
            // are positive.
            MaxRank = _buf.ReadInt();
            MinScore = _buf.ReadInt();
            {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Prize.Add(_e0);}}
            Title = _buf.ReadString();
            Msg = _buf.ReadString();
    }

    public static ApexSeadRankConfig DeserializeApexSeadRankConfig(ByteBuf _buf)
    {
        return new Active.ApexSeadRankConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 最低名次条件
    /// </summary>
    public int MinRank { get; private set; }
    /// <summary>
    /// 最高名次条件
    /// </summary>
    public int MaxRank { get; private set; }
    /// <summary>
    /// 最低积分条件
    /// </summary>
    public int MinScore { get; private set; }
    /// <summary>
    /// 排行奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    /// <summary>
    /// 邮件标题
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 邮件内容
    /// </summary>
    public string Msg { get; private set; }
   
    /// <summary>
    /// Only the Prize awards need resolving. Null elements are skipped, and an empty list makes
    /// this a no-op.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach (var _e in this.Prize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Hands the translator to each award only. Title and Msg are not passed to it here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in this.Prize) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Renders the fields as name:value pairs, with Prize shown through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id" + ":" + Id + ","
        + "MinRank" + ":" + MinRank + ","
        + "MaxRank" + ":" + MaxRank + ","
        + "MinScore" + ":" + MinScore + ","
        + "Prize" + ":" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title" + ":" + Title + ","
        + "Msg" + ":" + Msg + ","
        + "}";
    }
}

}
