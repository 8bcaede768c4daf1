/*
 * Holds one floor definition of the tower: an Id, a list of monster ids, MaxRound, BossId, button
 * and floor names, a recommended-member string, a recommended level and a reward count. The
 * constructor reads these from a ByteBuf in that order, and the static Deserialize method wraps
 * it. Resolve and TranslateText are empty, so none of the ids or strings is linked or translated
 * here.
 */
namespace cfg.Activity
{

/// <summary>
/// 魔塔怪物配置
/// </summary>
public sealed class MonsterTowerMonsterConfig :  Bright.Config.BeanBase 
{
    public MonsterTowerMonsterConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Monsters = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e; _e = _buf.ReadInt(); Monsters.Add(_e);}}
        MaxRound = _buf.ReadInt();
        BossId = _buf.ReadInt();
        // Three strings are read back to back, so their order must match the export. Swapping them
        // would not fail, but it would show the wrong text.
        BtnName = _buf.ReadString();
        FloorName = _buf.ReadString();
        AdviceMenber = _buf.ReadString();
        AdviceLevel = _buf.ReadInt();
        RewardNums = _buf.ReadInt();
    }

    public static MonsterTowerMonsterConfig DeserializeMonsterTowerMonsterConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Activity.MonsterTowerMonsterConfig(_buf);
    }

    /// <summary>
    ///  ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 层面中的怪物ID
    /// </summary>
    public System.Collections.Generic.List<int> Monsters { get; private set; }
    /// <summary>
    /// 次数
    /// </summary>
    public int MaxRound { get; private set; }
    /// <summary>
    /// 最且Boss层级
    /// </summary>
    public int BossId { get; private set; }
    /// <summary>
    /// 按钮名称
    /// </summary>
    public string BtnName { get; private set; }
    /// <summary>
    /// 层面名称
    /// </summary>
    public string FloorName { get; private set; }
    /// <summary>
    /// 推荐成员
    /// </summary>
    public string AdviceMenber { get; private set; }
    /// <summary>
    /// 推荐等级
    /// </summary>
    public int AdviceLevel { get; private set; }
    /// <summary>
    /// 奖励数量
    /// </summary>
    public int RewardNums { get; private set; }

    public const int __ID__ = -1555814770;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Monsters:" + Bright.Common.StringUtil.CollectionToString(Monsters) + ","
        + "MaxRound:" + MaxRound + ","
        + "BossId:" + BossId + ","
        + "BtnName:" + BtnName + ","
        + "FloorName:" + FloorName + ","
        + "AdviceMenber:" + AdviceMenber + ","
        + "AdviceLevel:" + AdviceLevel + ","
        + "RewardNums:" + RewardNums + ","
        + "}";
    }
}

}
