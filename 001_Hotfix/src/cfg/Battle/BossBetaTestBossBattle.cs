/*
 * Reads one boss group for the beta-test boss event: a group index, the npc inside the instance, a
 * list of boss ids and a list of Award_s rewards. The awards are the only field that needs later
 * work, so Resolve and TranslateText walk that list and leave the rest alone.
 */
namespace cfg.Battle
{
public sealed class BossBetaTestBossBattle : Bright.Config.BeanBase 
{
    public BossBetaTestBossBattle(Bright.Serialization.ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        NpcId = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);BossIds = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                int _e0; _e0 = _buf.ReadInt(); BossIds.Add(_e0);
            } }
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                cfg.Award_s _e0; _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award.Add(_e0);
            } }
    }

    public static BossBetaTestBossBattle DeserializeBossBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BossBetaTestBossBattle(_buf);
    }

    /// <summary>
    /// 分组信息
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    /// 副本内npcid
    /// </summary>
    public int NpcId { get; private set; }
    /// <summary>
    /// boss_boss_id编号
    /// </summary>
    public System.Collections.Generic.List<int> BossIds { get; private set; }
    /// <summary>
    /// 旧版服务器间内测boss战：通过奖励1次，后续每天发新版服务器间内测boss奖励。新版服务器间内测boss战需要在双倍时段在该活动门口右键领取
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Award { get; private set; }
    
    public const int __ID__ = -552460534;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Each non-null award resolves against the shared _tables map; null entries are skipped by
        // ?.
        foreach(var _e in Award) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Award) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "NpcId:" + NpcId + ","
        + "BossIds:" + Bright.Common.StringUtil.CollectionToString(BossIds) + ","
        + "Award:" + Bright.Common.StringUtil.CollectionToString(Award) + ","
        + "}";
    }
}

}
