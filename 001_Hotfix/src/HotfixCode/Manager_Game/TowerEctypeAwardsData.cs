/// <summary>
/// 爬塔奖励列表的一项：奖励与其标签类型
/// </summary>
public class TowerEctypeAwardsData
{
    public cfg.Award_s award;
    public int tagType;
}
