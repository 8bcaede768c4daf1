/// <summary>
/// 有专门显示的道具类型（Proto_ItemData.Type；0-55见ItemCategory）
/// </summary>
public enum FixedItemType
{
    ItemTypeFurniture = 24,
    /// <summary>
    /// 自然掉落的采集资源（采集中）
    /// </summary>
    ItemTypeNaturalDropResourceCollection = 57,
    /// <summary>
    /// 精灵物品，图标显示精灵头像
    /// </summary>
    ItemTypePray = 58,
    /// <summary>
    /// 环锁的采集资源（开启中）
    /// </summary>
    ItemTypeRingLockResourceCollection = 59,
}

/// <summary>
/// 道具格子的品质底图（Com_Item.SetQualityBg）：Bag是空装备位
/// </summary>
public enum ItemQualityType
{
    Bag = -2,
    Normal = 0,
    Good = 1,
    Sup = 2,
    Unkown = 3,
}
