/*
 * Reads configuration records out of a Bright ByteBuf. Each sealed class reads all of its fields
 * inside its constructor, and the read order there is the binary layout. List and map fields first
 * read a size prefix, limit it by the buffer's Size, and then read that many elements. A static
 * Deserialize method wraps each constructor, and GetTypeId reports the class's __ID__ constant.
 * Resolve and TranslateText run on an object that is already built; in classes with Award_s lists
 * they pass work on to the entries of one of those lists, and in the other classes they do
 * nothing.
 */
using Bright.Serialization;

namespace cfg.Other
{
/// <summary>
/// 幻光突现匹配赛
/// </summary>
public sealed class ModelFlurryPkConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant that GetTypeId returns for this bean type. Any caller that keys on the type id sees
    /// this exact number, so a changed value makes records of this type report a different id.
    /// </summary>
    public const int __ID__ = 183362066;

    /// <summary>
    /// Reads the fields one after another from the buffer's current position. Each ReadInt or
    /// ReadString consumes bytes and moves the position on, so adding, removing or reordering a
    /// read shifts every later field onto the wrong bytes. Any change here has to match how the
    /// data was written.
    /// </summary>
    public ModelFlurryPkConfig(ByteBuf _buf) 
    {
        SignUpWday = _buf.ReadInt();
        ActiveLine = _buf.ReadInt();
        WarpMapid = _buf.ReadInt();
        WarpFloor = _buf.ReadInt();
        WarpX = _buf.ReadInt();
        WarpY = _buf.ReadInt();
        WinScore = _buf.ReadInt();
        LosScore = _buf.ReadInt();
        NoMatchScire = _buf.ReadInt();
        TeamLimit = _buf.ReadInt();
        LevelLimit = _buf.ReadInt();
        TeamPlayerLimit = _buf.ReadInt();
        RewardTitle = _buf.ReadString();
        RewardMsg = _buf.ReadString();
        {
            // Size prefix of the outer list. System.Math.Min caps the loop count and the initial
            // capacity at the buffer's Size. If ReadSize returns 1,000,000 while Size is 40, for
            // example, only 40 inner lists are attempted and the capacity is 40. A count of zero
            // leaves an empty list, never null.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            RewardPrize = new System.Collections.Generic.List<System.Collections.Generic.List<cfg.Award_s>>(n);
            for(var i = 0 ; i < n ; i++)
            {
                // Each inner list has its own size prefix, read and capped on its own. For an
                // outer count of 2 with inner counts 3 and 1, the bytes are read as: size 2, size
                // 3, three awards, size 1, one award.
                int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);
                var _list = new System.Collections.Generic.List<cfg.Award_s>(n0);
                for(var i0 = 0 ; i0 < n0 ; i0++)
                {
                    // DeserializeAward_s consumes however many bytes one Award_s record occupies.
                    // The position where the next award or the next field starts therefore depends
                    // on that record's layout.
                    cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf);
                    _list.Add(_e);
                }
                // Each inner list is added whole, so RewardPrize keeps one list per group in the
                // order read. An inner count of zero still adds an empty list, which keeps the
                // group positions.
                RewardPrize.Add(_list);
            }
        }
        // RewardJoinTitle can only be read correctly after the whole nested RewardPrize list has
        // consumed exactly its own bytes.
        RewardJoinTitle = _buf.ReadString();
        RewardJoinMsg = _buf.ReadString();
        {
            // Flat list with one size prefix and then that many Award_s records. The same Min cap
            // limits how many records are attempted.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            RewardJoinPrize = new System.Collections.Generic.List<cfg.Award_s>(n);
            for(var i = 0 ; i < n ; i++)
            {
                cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf);
                RewardJoinPrize.Add(_e);
            }
        }
        // Here the message string is read before the two stage integers. For stage 2 and stage 3
        // the integers come first and the message last. The constructor order, not the order of
        // the property declarations, defines the byte layout.
        BroadCastStage1Msg = _buf.ReadString();
        BroadCastStage1 = _buf.ReadInt();
        BroadCastStage1IntelVal = _buf.ReadInt();
        BroadCastStage2 = _buf.ReadInt();
        BroadCastStage2IntelVal = _buf.ReadInt();
        BroadCastStage2Msg = _buf.ReadString();
        BroadCastStage3 = _buf.ReadInt();
        BroadCastStage3IntelVal = _buf.ReadInt();
        BroadCastStage3Msg = _buf.ReadString();
        // The start stage uses the same order as stages 2 and 3: the two integers, then its
        // message.
        BroadCastStageStart = _buf.ReadInt();
        BroadCastStageStartIntelVal = _buf.ReadInt();
        BroadCastStageStartMsg = _buf.ReadString();
        // The fight stage has only an interval value and a message. It has no stage integer like
        // the other stages.
        BroadCastStageFightIntelVal = _buf.ReadInt();
        BroadCastStageFightMsg = _buf.ReadString();
        BroadCastStageEndMsg = _buf.ReadString();
        // Both time values are plain integers taken as stored. Nothing here checks their range, so
        // zero or negative values pass through unchanged.
        FightMaxTime = _buf.ReadInt();
        FightRestTime = _buf.ReadInt();
        BroatCastFightReady = _buf.ReadString();
        BroadCastStageFightDrop = _buf.ReadString();
        FightTickMsg = _buf.ReadString();
        BroatCastFight = _buf.ReadString();
        // NpcId is the last read. Any bytes after it belong to whatever the caller reads next from
        // the same buffer.
        NpcId = _buf.ReadInt();
    }

    /// <summary>
    /// Factory used by table loaders. It builds the object through the constructor, so it consumes
    /// exactly the bytes the constructor reads.
    /// </summary>
    public static ModelFlurryPkConfig DeserializeModelFlurryPkConfig(ByteBuf _buf)
    {
        return new Other.ModelFlurryPkConfig(_buf);
    }

    /// <summary>
    /// 周几举办匹配赛
    /// </summary>
    public int SignUpWday { get; private set; }
    /// <summary>
    /// 活动线路
    /// </summary>
    public int ActiveLine { get; private set; }
    /// <summary>
    /// 传送点
    /// </summary>
    public int WarpMapid { get; private set; }
    /// <summary>
    /// Read straight after WarpMapid, in the order floor, X, Y. They are stored as raw integers
    /// with no conversion.
    /// </summary>
    public int WarpFloor { get; private set; }
    public int WarpX { get; private set; }
    public int WarpY { get; private set; }
    /// <summary>
    /// Taken as stored, with no range or sign checks. Negative scores reach callers unchanged.
    /// </summary>
    public int WinScore { get; private set; }
    public int LosScore { get; private set; }
    /// <summary>
    /// The property name is spelled as it appears in the data schema. ToString prints it under the
    /// same name.
    /// </summary>
    public int NoMatchScire { get; private set; }
    /// <summary>
    /// 上场队伍限制
    /// </summary>
    public int TeamLimit { get; private set; }
    /// <summary>
    /// 上场成员等级限制
    /// </summary>
    public int LevelLimit { get; private set; }
    /// <summary>
    /// 上场队伍成员限制
    /// </summary>
    public int TeamPlayerLimit { get; private set; }
    /// <summary>
    /// 结赛邮件标题
    /// </summary>
    public string RewardTitle { get; private set; }
    /// <summary>
    /// 结赛邮件文本
    /// </summary>
    public string RewardMsg { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.List<cfg.Award_s>> RewardPrize { get; private set; }
    /// <summary>
    /// 吸引邮件标题
    /// </summary>
    public string RewardJoinTitle { get; private set; }
    /// <summary>
    /// 吸引邮件文本
    /// </summary>
    public string RewardJoinMsg { get; private set; }
    /// <summary>
    /// 吸引奖励
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> RewardJoinPrize { get; private set; }
    /// <summary>
    /// 广播(单个队伍)
    /// </summary>
    public string BroadCastStage1Msg { get; private set; }
    /// <summary>
    /// Read just after BroadCastStage1Msg, together with its interval value, as two consecutive
    /// integers.
    /// </summary>
    public int BroadCastStage1 { get; private set; }
    public int BroadCastStage1IntelVal { get; private set; }
    /// <summary>
    /// 广播2(双队伍)
    /// </summary>
    public int BroadCastStage2 { get; private set; }
    /// <summary>
    /// In stage 2 this interval value is read before BroadCastStage2Msg, unlike stage 1.
    /// </summary>
    public int BroadCastStage2IntelVal { get; private set; }
    public string BroadCastStage2Msg { get; private set; }
    /// <summary>
    /// 广播3(三队)
    /// </summary>
    public int BroadCastStage3 { get; private set; }
    /// <summary>
    /// Stage 3 reads its two integers and then its message, in the same order as stage 2.
    /// </summary>
    public int BroadCastStage3IntelVal { get; private set; }
    public string BroadCastStage3Msg { get; private set; }
    /// <summary>
    /// 广播开始比赛
    /// </summary>
    public int BroadCastStageStart { get; private set; }
    public int BroadCastStageStartIntelVal { get; private set; }
    public string BroadCastStageStartMsg { get; private set; }
    public int BroadCastStageFightIntelVal { get; private set; }
    public string BroadCastStageFightMsg { get; private set; }
    /// <summary>
    /// Read as the last of the broadcast strings, before FightMaxTime.
    /// </summary>
    public string BroadCastStageEndMsg { get; private set; }
    /// <summary>
    /// 开始倒计时
    /// </summary>
    public int FightMaxTime { get; private set; }
    /// <summary>
    /// 间歇时间
    /// </summary>
    public int FightRestTime { get; private set; }
    /// <summary>
    /// Read after FightRestTime and before BroadCastStageFightDrop. FightTickMsg and BroatCastFight
    /// follow in that order.
    /// </summary>
    public string BroatCastFightReady { get; private set; }
    /// <summary>
    /// 倒1文本
    /// </summary>
    public string BroadCastStageFightDrop { get; private set; }
    public string FightTickMsg { get; private set; }
    public string BroatCastFight { get; private set; }
    public int NpcId { get; private set; }
   
    /// <summary>
    /// Returns the constant __ID__ above, which is the same for every instance of this class.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Passes the table dictionary to each entry of RewardJoinPrize. The null-conditional call
    /// skips null entries. The list itself is always assigned by the constructor, even when its
    /// count is zero, so the foreach does not meet a null list.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in RewardJoinPrize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Forwards the translator to each non-null RewardJoinPrize entry, the same way Resolve
    /// forwards the tables.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in RewardJoinPrize) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Builds a single line of Name:value pairs for logs. List fields go through
    /// CollectionToString. In C# string concatenation a null string adds nothing, so a null message
    /// prints as an empty value. The result ends with a comma before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "SignUpWday:" + SignUpWday + ","
        + "ActiveLine:" + ActiveLine + ","
        + "WarpMapid:" + WarpMapid + ","
        + "WarpFloor:" + WarpFloor + ","
        + "WarpX:" + WarpX + ","
        + "WarpY:" + WarpY + ","
        + "WinScore:" + WinScore + ","
        + "LosScore:" + LosScore + ","
        + "NoMatchScire:" + NoMatchScire + ","
        + "TeamLimit:" + TeamLimit + ","
        + "LevelLimit:" + LevelLimit + ","
        + "TeamPlayerLimit:" + TeamPlayerLimit + ","
        + "RewardTitle:" + RewardTitle + ","
        + "RewardMsg:" + RewardMsg + ","
        + "RewardPrize:" + Bright.Common.StringUtil.CollectionToString(RewardPrize) + ","
        + "RewardJoinTitle:" + RewardJoinTitle + ","
        + "RewardJoinMsg:" + RewardJoinMsg + ","
        + "RewardJoinPrize:" + Bright.Common.StringUtil.CollectionToString(RewardJoinPrize) + ","
        + "BroadCastStage1Msg:" + BroadCastStage1Msg + ","
        + "BroadCastStage1:" + BroadCastStage1 + ","
        + "BroadCastStage1IntelVal:" + BroadCastStage1IntelVal + ","
        + "BroadCastStage2:" + BroadCastStage2 + ","
        + "BroadCastStage2IntelVal:" + BroadCastStage2IntelVal + ","
        + "BroadCastStage2Msg:" + BroadCastStage2Msg + ","
        + "BroadCastStage3:" + BroadCastStage3 + ","
        + "BroadCastStage3IntelVal:" + BroadCastStage3IntelVal + ","
        + "BroadCastStage3Msg:" + BroadCastStage3Msg + ","
        + "BroadCastStageStart:" + BroadCastStageStart + ","
        + "BroadCastStageStartIntelVal:" + BroadCastStageStartIntelVal + ","
        + "BroadCastStageStartMsg:" + BroadCastStageStartMsg + ","
        + "BroadCastStageFightIntelVal:" + BroadCastStageFightIntelVal + ","
        + "BroadCastStageFightMsg:" + BroadCastStageFightMsg + ","
        + "BroadCastStageEndMsg:" + BroadCastStageEndMsg + ","
        + "FightMaxTime:" + FightMaxTime + ","
        + "FightRestTime:" + FightRestTime + ","
        + "BroatCastFightReady:" + BroatCastFightReady + ","
        + "BroadCastStageFightDrop:" + BroadCastStageFightDrop + ","
        + "FightTickMsg:" + FightTickMsg + ","
        + "BroatCastFight:" + BroatCastFight + ","
        + "NpcId:" + NpcId + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// 摆摊配置
/// </summary>
public sealed class OfflineTradeConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Type id returned by GetTypeId for this bean. It is separate from the ids of the other
    /// classes in this namespace.
    /// </summary>
    public const int __ID__ = -1742087231;

    /// <summary>
    /// Six integers read in a fixed order with no collections. The record always occupies six
    /// ReadInt calls.
    /// </summary>
    public OfflineTradeConfig(ByteBuf _buf) 
    {
        FeeMoneyType = _buf.ReadInt();
        // Stored as a raw integer. Nothing in this class converts it to a fraction or applies it
        // to an amount.
        FeeRatio = _buf.ReadInt();
        FeeLimit = _buf.ReadInt();
        LockSeconds = _buf.ReadInt();
        AutoFinishSeconds = _buf.ReadInt();
        MaxGrids = _buf.ReadInt();
    }

    public static OfflineTradeConfig DeserializeOfflineTradeConfig(ByteBuf _buf)
    {
        return new Other.OfflineTradeConfig(_buf);
    }

    /// <summary>
    /// 手续费货币类型
    /// </summary>
    public int FeeMoneyType { get; private set; }
    /// <summary>
    /// 手续费比例(万分比)
    /// </summary>
    public int FeeRatio { get; private set; }
    public int FeeLimit { get; private set; }
    /// <summary>
    /// 定单锁定时间
    /// </summary>
    public int LockSeconds { get; private set; }
    /// <summary>
    /// 自动完成时间
    /// </summary>
    public int AutoFinishSeconds { get; private set; }
    public int MaxGrids { get; private set; }
   
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because this class holds no nested beans that would need the tables.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty because no field here is passed on for translation.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints the six integers as Name:value pairs, with a trailing comma before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "FeeMoneyType:" + FeeMoneyType + ","
        + "FeeRatio:" + FeeRatio + ","
        + "FeeLimit:" + FeeLimit + ","
        + "LockSeconds:" + LockSeconds + ","
        + "AutoFinishSeconds:" + AutoFinishSeconds + ","
        + "MaxGrids:" + MaxGrids + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Pool entry with four fields: Id, Petid, Weight, Desc. PetJKPoolListConfig, PetPKPoolListConfig
/// and PetYKPoolListConfig have the same four-field layout and differ from this class only in their
/// __ID__.
/// </summary>
public sealed class PetDrowPoolListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1376526797;

    /// <summary>
    /// Three integers followed by one string. This order must match the stored bytes exactly.
    /// </summary>
    public PetDrowPoolListConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Petid = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetDrowPoolListConfig DeserializePetDrowPoolListConfig(ByteBuf _buf)
    {
        return new Other.PetDrowPoolListConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// petid
    /// </summary>
    public int Petid { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }
   
    /// <summary>
    /// The only thing that tells this class apart from the other pool entry classes with the same
    /// fields is this type id.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Petid:" + Petid + ","
        + "Weight:" + Weight + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Same four-field layout as the other pool entry classes. GetTypeId returns this class's own
/// __ID__.
/// </summary>
public sealed class PetJKPoolListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -326280866;

    /// <summary>
    /// Reads Id, Petid and Weight as integers, then Desc as a string.
    /// </summary>
    public PetJKPoolListConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Petid = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetJKPoolListConfig DeserializePetJKPoolListConfig(ByteBuf _buf)
    {
        return new Other.PetJKPoolListConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// petid
    /// </summary>
    public int Petid { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Petid:" + Petid + ","
        + "Weight:" + Weight + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Pool entry with the same fields as the other pool entry classes, identified by its own __ID__.
/// </summary>
public sealed class PetPKPoolListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 905481368;

    /// <summary>
    /// The read order is the same as in the other pool entry constructors: three integers, then one
    /// string.
    /// </summary>
    public PetPKPoolListConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Petid = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetPKPoolListConfig DeserializePetPKPoolListConfig(ByteBuf _buf)
    {
        return new Other.PetPKPoolListConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// petid
    /// </summary>
    public int Petid { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Petid:" + Petid + ","
        + "Weight:" + Weight + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// 幻兽献祭系统
/// </summary>
public sealed class PetSacrificeBaseConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Type id for the settings bean with two list fields.
    /// </summary>
    public const int __ID__ = 324584643;

    /// <summary>
    /// Two integers and a string around two size-prefixed lists. Notice is read only after both
    /// lists have consumed their bytes.
    /// </summary>
    public PetSacrificeBaseConfig(ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        PetSlotMax = _buf.ReadInt();
        {
            // Size prefix, then that many Award_s records, capped by the buffer's Size as in the
            // other lists.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            FlushSlotCost = new System.Collections.Generic.List<cfg.Award_s>(n);
            for(var i = 0 ; i < n ; i++)
            {
                cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf);
                FlushSlotCost.Add(_e);
            }
        }
        {
            // List of raw integers with its own size prefix. Its length is taken from the data and
            // is not checked against any expected count.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            FlushPoolWgt = new System.Collections.Generic.List<int>(n);
            for(var i = 0 ; i < n ; i++)
            {
                int _e;  _e = _buf.ReadInt();
                FlushPoolWgt.Add(_e);
            }
        }
        // Notice is the final field, so its position depends on the lengths of both lists before
        // it.
        Notice = _buf.ReadString();
    }

    public static PetSacrificeBaseConfig DeserializePetSacrificeBaseConfig(ByteBuf _buf)
    {
        return new Other.PetSacrificeBaseConfig(_buf);
    }

    /// <summary>
    /// 开放等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 开放的描述
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// 幻兽主栏位上限
    /// </summary>
    public int PetSlotMax { get; private set; }
    /// <summary>
    /// 刷新栏位花费
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> FlushSlotCost { get; private set; }
    /// <summary>
    /// 刷新池子内三个池子对应的权重 .例如 {10000,0,0} 则池子内是JK必定出JK 
    /// </summary>
    public System.Collections.Generic.List<int> FlushPoolWgt { get; private set; }
    /// <summary>
    /// 刷新时的公告
    /// </summary>
    public string Notice { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Forwards the tables only to FlushSlotCost entries, skipping null ones. FlushPoolWgt
        // holds plain integers, so there is nothing to resolve in it.
        foreach(var _e in FlushSlotCost) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        // The translator is also passed only to FlushSlotCost entries.
        foreach(var _e in FlushSlotCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "PetSlotMax:" + PetSlotMax + ","
        + "FlushSlotCost:" + Bright.Common.StringUtil.CollectionToString(FlushSlotCost) + ","
        + "FlushPoolWgt:" + Bright.Common.StringUtil.CollectionToString(FlushPoolWgt) + ","
        + "Notice:" + Notice + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Row with three type counts, a weight and a description. The class does not check the counts
/// against each other or against PetSlotMax.
/// </summary>
public sealed class PetSoltRandPoolConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1677821592;

    /// <summary>
    /// Five integers followed by one string, read in the same order as the properties are declared.
    /// </summary>
    public PetSoltRandPoolConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Jkcount = _buf.ReadInt();
        Ykcount = _buf.ReadInt();
        Pkcount = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetSoltRandPoolConfig DeserializePetSoltRandPoolConfig(ByteBuf _buf)
    {
        return new Other.PetSoltRandPoolConfig(_buf);
    }

    /// <summary>
    /// 主栏ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// JK类型数量
    /// </summary>
    public int Jkcount { get; private set; }
    /// <summary>
    /// YK类型数量
    /// </summary>
    public int Ykcount { get; private set; }
    /// <summary>
    /// PK类型数量
    /// </summary>
    public int Pkcount { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 描述_不显示
    /// </summary>
    public string Desc { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Jkcount:" + Jkcount + ","
        + "Ykcount:" + Ykcount + ","
        + "Pkcount:" + Pkcount + ","
        + "Weight:" + Weight + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Another pool entry class with the four-field layout. GetTypeId tells it apart.
/// </summary>
public sealed class PetYKPoolListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 605641071;

    /// <summary>
    /// Reads three integers and then Desc, matching the other pool entry constructors.
    /// </summary>
    public PetYKPoolListConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Petid = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetYKPoolListConfig DeserializePetYKPoolListConfig(ByteBuf _buf)
    {
        return new Other.PetYKPoolListConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// petid
    /// </summary>
    public int Petid { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Petid:" + Petid + ","
        + "Weight:" + Weight + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// 充值
/// </summary>
public sealed class RechargeBaseConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Type id for the bean that holds two string-keyed maps.
    /// </summary>
    public const int __ID__ = 1865401176;

    /// <summary>
    /// Reads an integer, two maps, and then another integer. MagicCoreMultiple's position depends
    /// on how many entries both maps hold.
    /// </summary>
    public RechargeBaseConfig(ByteBuf _buf) 
    {
        MagicCoreClustom = _buf.ReadInt();
        {
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            // The capacity is n * 3 / 2 in integer math: a count of 4 gives 6, a count of 1 gives
            // 1, and 0 gives 0. Each entry is a key string followed by a value string.
            MagicClustomPlats = new System.Collections.Generic.Dictionary<string, string>(n * 3 / 2);
            for(var i = 0 ; i < n ; i++)
            {
                string _k;  _k = _buf.ReadString();
                string _v;  _v = _buf.ReadString();
                // Dictionary.Add throws on a duplicate key. A repeated key in the data stops
                // construction with an exception instead of overwriting the earlier value.
                MagicClustomPlats.Add(_k, _v);
            }
        }
        {
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            // Same capacity rule as the map above. Here each entry is a key string followed by an
            // integer value.
            MagicCoreMaxClustom = new System.Collections.Generic.Dictionary<string, int>(n * 3 / 2);
            for(var i = 0 ; i < n ; i++)
            {
                string _k;  _k = _buf.ReadString();
                int _v;  _v = _buf.ReadInt();
                // A duplicate key here also makes Add throw and ends construction.
                MagicCoreMaxClustom.Add(_k, _v);
            }
        }
        // Read only after both maps have consumed all of their entries.
        MagicCoreMultiple = _buf.ReadInt();
    }

    /// <summary>
    /// Factory that builds the object through the constructor, consuming exactly the bytes the
    /// constructor reads.
    /// </summary>
    public static RechargeBaseConfig DeserializeRechargeBaseConfig(ByteBuf _buf)
    {
        return new Other.RechargeBaseConfig(_buf);
    }

    /// <summary>
    /// 日常充值魔晶
    /// </summary>
    public int MagicCoreClustom { get; private set; }
    /// <summary>
    /// 平台充值魔晶
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> MagicClustomPlats { get; private set; }
    /// <summary>
    /// 每日充值魔晶壕充值次数
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> MagicCoreMaxClustom { get; private set; }
    /// <summary>
    /// 超级壕充值倍数
    /// </summary>
    public int MagicCoreMultiple { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "MagicCoreClustom:" + MagicCoreClustom + ","
        + "MagicClustomPlats:" + Bright.Common.StringUtil.CollectionToString(MagicClustomPlats) + ","
        + "MagicCoreMaxClustom:" + Bright.Common.StringUtil.CollectionToString(MagicCoreMaxClustom) + ","
        + "MagicCoreMultiple:" + MagicCoreMultiple + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Type id for the recharge row bean.
/// </summary>
public sealed class RechargeConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1786270809;

    /// <summary>
    /// Seven integers, then Tag, then the Prize list. The byte layout follows this order.
    /// </summary>
    public RechargeConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadInt();
        MagicShard = _buf.ReadInt();
        TotalMagic = _buf.ReadInt();
        ShowMagicShard = _buf.ReadInt();
        // Stored as a raw integer. Nothing in this class applies it to another value.
        Uppro = _buf.ReadInt();
        Rmb = _buf.ReadInt();
        // Taken exactly as ReadString returns it. This class does not turn any particular value
        // into null.
        Tag = _buf.ReadString();
        {
            // Size prefix capped by the buffer's Size, followed by that many Award_s records.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            Prize = new System.Collections.Generic.List<cfg.Award_s>(n);
            for(var i = 0 ; i < n ; i++)
            {
                cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf);
                Prize.Add(_e);
            }
        }
    }

    public static RechargeConfig DeserializeRechargeConfig(ByteBuf _buf)
    {
        return new Other.RechargeConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 充值类型 0-10
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 价格
    /// </summary>
    public int MagicShard { get; private set; }
    /// <summary>
    /// 价值
    /// </summary>
    public int TotalMagic { get; private set; }
    /// <summary>
    /// 显示标记
    /// </summary>
    public int ShowMagicShard { get; private set; }
    /// <summary>
    /// 优惠比例
    /// </summary>
    public int Uppro { get; private set; }
    public int Rmb { get; private set; }
    /// <summary>
    /// 提示标识 null-无
    /// </summary>
    public string Tag { get; private set; }
    /// <summary>
    /// 奖励物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Prize { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Passes the tables to each non-null Prize entry. The constructor always assigns the list,
        // even when it is empty.
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        // Forwards the translator to each non-null Prize entry.
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "MagicShard:" + MagicShard + ","
        + "TotalMagic:" + TotalMagic + ","
        + "ShowMagicShard:" + ShowMagicShard + ","
        + "Uppro:" + Uppro + ","
        + "Rmb:" + Rmb + ","
        + "Tag:" + Tag + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// 充值_商店
/// </summary>
public sealed class RechargeShopConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Type id for the shop item bean.
    /// </summary>
    public const int __ID__ = 1548691389;

    /// <summary>
    /// Three integers, a string, the Prize list, then the Classify map. Classify's bytes begin
    /// right after the last Prize record.
    /// </summary>
    public RechargeShopConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Price = _buf.ReadInt();
        MagicShare = _buf.ReadInt();
        Tag = _buf.ReadString();
        {
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            Prize = new System.Collections.Generic.List<cfg.Award_s>(n);
            for(var i = 0 ; i < n ; i++)
            {
                cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf);
                Prize.Add(_e);
            }
        }
        {
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            // Map from string keys to booleans. The capacity uses n * 3 / 2, so for example 2
            // entries reserve 3 slots.
            Classify = new System.Collections.Generic.Dictionary<string, bool>(n * 3 / 2);
            for(var i = 0 ; i < n ; i++)
            {
                string _k;  _k = _buf.ReadString();
                bool _v;  _v = _buf.ReadBool();
                // A duplicate key makes Dictionary.Add throw, which ends construction of this row.
                Classify.Add(_k, _v);
            }
        }
    }

    public static RechargeShopConfig DeserializeRechargeShopConfig(ByteBuf _buf)
    {
        return new Other.RechargeShopConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 售价
    /// </summary>
    public int Price { get; private set; }
    /// <summary>
    /// 优惠标识 1-7折 2-8折 3-特惠 0-无
    /// </summary>
    public int MagicShare { get; private set; }
    /// <summary>
    /// 提示标识 null-无
    /// </summary>
    public string Tag { get; private set; }
    /// <summary>
    /// 商品奖励
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Prize { get; private set; }
    /// <summary>
    /// 类型
    /// </summary>
    public System.Collections.Generic.Dictionary<string, bool> Classify { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Only Prize entries receive the tables. Classify holds plain booleans and needs nothing
        // resolved.
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Price:" + Price + ","
        + "MagicShare:" + MagicShare + ","
        + "Tag:" + Tag + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Classify:" + Bright.Common.StringUtil.CollectionToString(Classify) + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Minimal bean with one integer and one string, and no nested data.
/// </summary>
public sealed class RecipeBestItemConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -260325691;

    /// <summary>
    /// Reads Id and then Desc.
    /// </summary>
    public RecipeBestItemConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static RecipeBestItemConfig DeserializeRecipeBestItemConfig(ByteBuf _buf)
    {
        return new Other.RecipeBestItemConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Type id for the bean that holds a Cost list.
/// </summary>
public sealed class RecipeInfoDescConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1535837709;

    /// <summary>
    /// Reads an integer, a string and three integers, then the Cost list, then TypeLv. TypeLv's
    /// position depends on how many Cost records come before it.
    /// </summary>
    public RecipeInfoDescConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        MakeId = _buf.ReadInt();
        Skillid = _buf.ReadInt();
        Exp = _buf.ReadInt();
        {
            // Size prefix capped by the buffer's Size. A count of zero gives an empty list, and
            // TypeLv is then read right after the prefix.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            Cost = new System.Collections.Generic.List<cfg.Award_s>(n);
            for(var i = 0 ; i < n ; i++)
            {
                cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf);
                Cost.Add(_e);
            }
        }
        TypeLv = _buf.ReadInt();
    }

    public static RecipeInfoDescConfig DeserializeRecipeInfoDescConfig(ByteBuf _buf)
    {
        return new Other.RecipeInfoDescConfig(_buf);
    }

    /// <summary>
    /// manualid
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 对应物品的id
    /// </summary>
    public int MakeId { get; private set; }
    /// <summary>
    /// skillid
    /// </summary>
    public int Skillid { get; private set; }
    /// <summary>
    /// 经验值
    /// </summary>
    public int Exp { get; private set; }
    /// <summary>
    /// 二维数组 没有[]里的二维
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Cost { get; private set; }
    /// <summary>
    /// 等级
    /// </summary>
    public int TypeLv { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Passes the tables to each non-null Cost entry.
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        // Forwards the translator to each non-null Cost entry.
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "MakeId:" + MakeId + ","
        + "Skillid:" + Skillid + ","
        + "Exp:" + Exp + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "TypeLv:" + TypeLv + ","
        + "}";
    }
}
}
namespace cfg.Other
{
/// <summary>
/// Type id for the bean that holds no collections.
/// </summary>
public sealed class RidePetSkinConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -647093272;

    /// <summary>
    /// Four integers, two strings, then one integer, in that exact byte order.
    /// </summary>
    public RidePetSkinConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Grano = _buf.ReadInt();
        Time = _buf.ReadInt();
        Icon = _buf.ReadInt();
        Name = _buf.ReadString();
        Memo = _buf.ReadString();
        GoRun = _buf.ReadInt();
    }

    public static RidePetSkinConfig DeserializeRidePetSkinConfig(ByteBuf _buf)
    {
        return new Other.RidePetSkinConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 坐骑阶数
    /// </summary>
    public int Grano { get; private set; }
    /// <summary>
    /// 系统时间（0则永久时间）
    /// </summary>
    public int Time { get; private set; }
    /// <summary>
    /// Raw integer read between Time and Name, with no lookup or check here.
    /// </summary>
    public int Icon { get; private set; }
    /// <summary>
    /// 名字
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 简介
    /// </summary>
    public string Memo { get; private set; }
    /// <summary>
    /// 移动速度百分比
    /// </summary>
    public int GoRun { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints the seven fields as Name:value pairs in constructor order, with a trailing comma
    /// before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Grano:" + Grano + ","
        + "Time:" + Time + ","
        + "Icon:" + Icon + ","
        + "Name:" + Name + ","
        + "Memo:" + Memo + ","
        + "GoRun:" + GoRun + ","
        + "}";
    }
}
}
