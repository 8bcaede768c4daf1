/*
 * Deserializes the single base row for the brawl PK mode: ten int settings followed by four
 * string-keyed int maps, all read from a ByteBuf in a fixed order inside the constructor. The
 * properties are set only there, so an instance does not change after loading. Resolve and
 * TranslateText are empty, and ToString prints every field, using Bright's StringUtil for the
 * maps.
 */
namespace cfg.Battle
{
/// <summary>
/// 乱斗pk基础配置
/// </summary>
public sealed class FlurryPkBaseConfig :  Bright.Config.BeanBase 
{
    public FlurryPkBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The ten ints are read back to back with no tags, so their order here is the buffer
        // layout; inserting a field anywhere shifts everything after it.
        ActiveLine = _buf.ReadInt();
        EnterLine = _buf.ReadInt();
        WinScore = _buf.ReadInt();
        LosScore = _buf.ReadInt();
        NoMatchScire = _buf.ReadInt();
        TeamLimit = _buf.ReadInt();
        LevelLimit = _buf.ReadInt();
        FightMaxTime = _buf.ReadInt();
        FightRestTime = _buf.ReadInt();
        // Each of the four maps read after this one is a size followed by that many string-key and
        // int-value pairs. The size is capped at _buf.Size before use, and the dictionary is
        // presized to n*3/2, so 4 pairs give capacity 6. Dictionary.Add throws if a key appears
        // twice in one map, which aborts loading of the whole row.
        EnterNpc = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);EnterMap = new System.Collections.Generic.Dictionary<string, int>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); EnterMap.Add(_k0, _v0); }}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);SignTime = new System.Collections.Generic.Dictionary<string, int>(n1*3/2);for(var i1 = 0 ; i1 < n1 ; i1++) { string _k1;  _k1 = _buf.ReadString(); int _v1;  _v1 = _buf.ReadInt(); SignTime.Add(_k1, _v1); }}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);WaitTime = new System.Collections.Generic.Dictionary<string, int>(n2*3/2);for(var i2 = 0 ; i2 < n2 ; i2++) { string _k2;  _k2 = _buf.ReadString(); int _v2;  _v2 = _buf.ReadInt(); WaitTime.Add(_k2, _v2); }}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);MatchTime = new System.Collections.Generic.Dictionary<string, int>(n3*3/2);for(var i3 = 0 ; i3 < n3 ; i3++) { string _k3;  _k3 = _buf.ReadString(); int _v3;  _v3 = _buf.ReadInt(); MatchTime.Add(_k3, _v3); }}
    }

    public static FlurryPkBaseConfig DeserializeFlurryPkBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.FlurryPkBaseConfig(_buf);
    }

    /// <summary>
    /// 开服等级
    /// </summary>
    public int ActiveLine { get; private set; }
    /// <summary>
    /// 进入等级
    /// </summary>
    public int EnterLine { get; private set; }
    /// <summary>
    /// 胜利积分
    /// </summary>
    public int WinScore { get; private set; }
    /// <summary>
    /// 失败积分
    /// </summary>
    public int LosScore { get; private set; }
    public int NoMatchScire { get; private set; }
    /// <summary>
    /// 组队人数的限制
    /// </summary>
    public int TeamLimit { get; private set; }
    /// <summary>
    /// 参与等级的限制
    /// </summary>
    public int LevelLimit { get; private set; }
    /// <summary>
    /// 争分夺秒的最大时间
    /// </summary>
    public int FightMaxTime { get; private set; }
    /// <summary>
    /// 两场战斗的休息时间
    /// </summary>
    public int FightRestTime { get; private set; }
    public int EnterNpc { get; private set; }
    /// <summary>
    /// 进入地图参与者人数
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> EnterMap { get; private set; }
    /// <summary>
    /// 计时等待
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> SignTime { get; private set; }
    /// <summary>
    /// 等待比赛
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> WaitTime { get; private set; }
    /// <summary>
    /// 比赛时间
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> MatchTime { get; private set; }
   
    /// <summary>
    /// GetTypeId returns this constant to identify the bean type.
    /// </summary>
    public const int __ID__ = -850175154;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Lists every field in declaration order with a trailing comma; the maps go through
        // StringUtil.CollectionToString because a dictionary's own ToString would print only its
        // type name.
        return "{ "
        + "ActiveLine:" + ActiveLine + ","
        + "EnterLine:" + EnterLine + ","
        + "WinScore:" + WinScore + ","
        + "LosScore:" + LosScore + ","
        + "NoMatchScire:" + NoMatchScire + ","
        + "TeamLimit:" + TeamLimit + ","
        + "LevelLimit:" + LevelLimit + ","
        + "FightMaxTime:" + FightMaxTime + ","
        + "FightRestTime:" + FightRestTime + ","
        + "EnterNpc:" + EnterNpc + ","
        + "EnterMap:" + Bright.Common.StringUtil.CollectionToString(EnterMap) + ","
        + "SignTime:" + Bright.Common.StringUtil.CollectionToString(SignTime) + ","
        + "WaitTime:" + Bright.Common.StringUtil.CollectionToString(WaitTime) + ","
        + "MatchTime:" + Bright.Common.StringUtil.CollectionToString(MatchTime) + ","
        + "}";
    }
}
}
