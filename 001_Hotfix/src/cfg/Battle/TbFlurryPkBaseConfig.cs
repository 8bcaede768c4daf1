namespace cfg.Battle
{
/// <summary>
/// 乱斗pk基础配置
/// </summary>
public class TbFlurryPkBaseConfig
{
    private readonly cfg.Battle.FlurryPkBaseConfig _data;

    public TbFlurryPkBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Exactly one row is expected; a count other than 1 throws SerializationException.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        // EnterMap, SignTime, WaitTime and MatchTime return the row's own dictionaries, not
        // copies. Each call yields the same instance, so changes made through them alter the
        // loaded config.
        _data = cfg.Battle.FlurryPkBaseConfig.DeserializeFlurryPkBaseConfig(_buf);
    }
    /// <summary>
    /// 开服等级
    /// </summary>
    public int ActiveLine => _data.ActiveLine;
    /// <summary>
    /// 进入等级
    /// </summary>
    public int EnterLine => _data.EnterLine;
    /// <summary>
    /// 胜利积分
    /// </summary>
    public int WinScore => _data.WinScore;
    /// <summary>
    /// 失败积分
    /// </summary>
    public int LosScore => _data.LosScore;
    public int NoMatchScire => _data.NoMatchScire;
    /// <summary>
    /// 组队人数的限制
    /// </summary>
    public int TeamLimit => _data.TeamLimit;
    /// <summary>
    /// 参与等级的限制
    /// </summary>
    public int LevelLimit => _data.LevelLimit;
    /// <summary>
    /// 争分夺秒的最大时间
    /// </summary>
    public int FightMaxTime => _data.FightMaxTime;
    /// <summary>
    /// 两场战斗的休息时间
    /// </summary>
    public int FightRestTime => _data.FightRestTime;
    public int EnterNpc => _data.EnterNpc;
    /// <summary>
    /// 进入地图参与者人数
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> EnterMap => _data.EnterMap;
    /// <summary>
    /// 计时等待
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> SignTime => _data.SignTime;
    /// <summary>
    /// 等待比赛
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> WaitTime => _data.WaitTime;
    /// <summary>
    /// 比赛时间
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> MatchTime => _data.MatchTime;

    /// <summary>
    /// Forwards to the single row.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
