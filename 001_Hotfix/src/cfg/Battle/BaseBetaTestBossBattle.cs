/*
 * Reads one flat settings record for a beta-test boss event from a binary buffer. The record holds
 * an active flag, a server selector, start and end dates and hours kept as raw strings, intervals
 * and a set of message strings. No field is a collection, so the constructor is a straight run of
 * scalar reads. The setters are private, so the record cannot change after construction. Resolve
 * and TranslateText are empty, so the message strings are used exactly as stored.
 */
namespace cfg.Battle
{
public sealed class BaseBetaTestBossBattle : Bright.Config.BeanBase 
{
    public BaseBetaTestBossBattle(Bright.Serialization.ByteBuf _buf) 
    {
        // These are nineteen reads, each taken once in the stored order; moving, adding or
        // dropping a read misaligns every value after it.
        Active = _buf.ReadBool();
        Gmsv = _buf.ReadInt();
        // Dates and hours stay as strings; no parsing or format check happens during loading, so a
        // malformed value only shows up in the code that later parses it.
        StartTime = _buf.ReadString();
        StartHour = _buf.ReadString();
        EndTime = _buf.ReadString();
        EndHour = _buf.ReadString();
        RefreshInterval = _buf.ReadInt();
        BeforeEveryHour = _buf.ReadString();
        BeforeEvery20mins = _buf.ReadString();
        BeforeStartSecs = _buf.ReadInt();
        BeforeStartMsg = _buf.ReadString();
        StartMsg = _buf.ReadString();
        EndMsg = _buf.ReadString();
        EveryBossGroupKilled = _buf.ReadString();
        // The property keeps the spelling Inerval, and ToString prints the same name, so a search
        // for the correctly spelled word will not find it.
        EveryBossGroupInerval = _buf.ReadInt();
        EveryBossGroupMsg = _buf.ReadString();
        EveryBossGroupAllKilled = _buf.ReadString();
        AllBossGroupAllKilled = _buf.ReadString();
        AllBossGroupNotAllKilled = _buf.ReadString();
    }

    /// <summary>
    /// A static factory that only calls the constructor, giving this type a Deserialize entry point
    /// of the same shape as the other beans.
    /// </summary>
    public static BaseBetaTestBossBattle DeserializeBaseBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BaseBetaTestBossBattle(_buf);
    }

    /// <summary>
    /// 是否激活基础内测boss战
    /// </summary>
    public bool Active { get; private set; }
    /// <summary>
    /// 哪个服务器开启的服务器间内测boss战，-1：全部服务器，0：不生效，其他指定服务器
    /// </summary>
    public int Gmsv { get; private set; }
    /// <summary>
    /// 开启时间1，格式：2024-12-12或12-12
    /// </summary>
    public string StartTime { get; private set; }
    /// <summary>
    /// 开启时间2，格式：23:59 23时59分开启
    /// </summary>
    public string StartHour { get; private set; }
    /// <summary>
    /// 关闭时间1，格式：2024-12-13或12-13
    /// </summary>
    public string EndTime { get; private set; }
    /// <summary>
    /// 关闭时间2，格式：18:30 18时30分关闭
    /// </summary>
    public string EndHour { get; private set; }
    /// <summary>
    /// boss刷新间隔，单位：秒
    /// </summary>
    public int RefreshInterval { get; private set; }
    /// <summary>
    /// 活动开启前hour小时通知
    /// </summary>
    public string BeforeEveryHour { get; private set; }
    /// <summary>
    /// 活动开启前每20min通知一次
    /// </summary>
    public string BeforeEvery20mins { get; private set; }
    /// <summary>
    /// 活动开始前x秒通知玩家前往
    /// </summary>
    public int BeforeStartSecs { get; private set; }
    /// <summary>
    /// 活动开始前msg
    /// </summary>
    public string BeforeStartMsg { get; private set; }
    /// <summary>
    /// 活动开始后msg
    /// </summary>
    public string StartMsg { get; private set; }
    /// <summary>
    /// 活动结束msg
    /// </summary>
    public string EndMsg { get; private set; }
    /// <summary>
    /// 第x组boss被击杀time刷新时间
    /// </summary>
    public string EveryBossGroupKilled { get; private set; }
    /// <summary>
    /// 每隔interval时间发送one hour msg
    /// </summary>
    public int EveryBossGroupInerval { get; private set; }
    /// <summary>
    /// 第x组boss被击杀time刷新时间提示
    /// </summary>
    public string EveryBossGroupMsg { get; private set; }
    /// <summary>
    /// 某一组boss全部击杀了x分钟后刷新msg
    /// </summary>
    public string EveryBossGroupAllKilled { get; private set; }
    /// <summary>
    /// 8组boss全部击杀了x分钟后刷新时间msg
    /// </summary>
    public string AllBossGroupAllKilled { get; private set; }
    /// <summary>
    /// 以2为倍率刷新msg，表示刷新2分钟内杀死该批次全部boss才会触发2分钟的刷新时间提示，key为刷新时间，value为等待秒数，该刷新时间仅为提示，实际并不改变刷新时间
    /// </summary>
    public string AllBossGroupNotAllKilled { get; private set; }
    
    public const int __ID__ = -278701714;
    /// <summary>
    /// Returns this type's fixed id constant.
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
        // Concatenates all nineteen fields in read order; a null string shows as empty text
        // because C# string concatenation treats null as empty.
        return "{ "
        + "Active:" + Active + ","
        + "Gmsv:" + Gmsv + ","
        + "StartTime:" + StartTime + ","
        + "StartHour:" + StartHour + ","
        + "EndTime:" + EndTime + ","
        + "EndHour:" + EndHour + ","
        + "RefreshInterval:" + RefreshInterval + ","
        + "BeforeEveryHour:" + BeforeEveryHour + ","
        + "BeforeEvery20mins:" + BeforeEvery20mins + ","
        + "BeforeStartSecs:" + BeforeStartSecs + ","
        + "BeforeStartMsg:" + BeforeStartMsg + ","
        + "StartMsg:" + StartMsg + ","
        + "EndMsg:" + EndMsg + ","
        + "EveryBossGroupKilled:" + EveryBossGroupKilled + ","
        + "EveryBossGroupInerval:" + EveryBossGroupInerval + ","
        + "EveryBossGroupMsg:" + EveryBossGroupMsg + ","
        + "EveryBossGroupAllKilled:" + EveryBossGroupAllKilled + ","
        + "AllBossGroupAllKilled:" + AllBossGroupAllKilled + ","
        + "AllBossGroupNotAllKilled:" + AllBossGroupNotAllKilled + ","
        + "}";
    }
}

}
