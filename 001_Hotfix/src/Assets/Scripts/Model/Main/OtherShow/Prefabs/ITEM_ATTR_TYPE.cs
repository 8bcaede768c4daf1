/// <summary>
/// 商店物品详情里的属性行（Com_ItemInfoInStore.AttrDict 的键，按显示顺序），ITEM_ATTR_TYPE_MAX 为行数
/// </summary>
public enum ITEM_ATTR_TYPE
{
    /// <summary>
    /// Values are implicit and start at 0, so inserting or reordering entries shifts every later
    /// key and the display order.
    /// </summary>
    ITEM_ATTR_TYPE_ATK,
    ITEM_ATTR_TYPE_DEF,
    ITEM_ATTR_TYPE_AGI,
    ITEM_ATTR_TYPE_MAGIC,
    ITEM_ATTR_TYPE_REV,
    ITEM_ATTR_TYPE_POI,
    ITEM_ATTR_TYPE_SIL,
    ITEM_ATTR_TYPE_STN,
    ITEM_ATTR_TYPE_DRK,
    ITEM_ATTR_TYPE_CFS,
    ITEM_ATTR_TYPE_AMN,
    ITEM_ATTR_TYPE_CRT,
    ITEM_ATTR_TYPE_CNT,
    ITEM_ATTR_TYPE_HIT,
    ITEM_ATTR_TYPE_AVD,
    ITEM_ATTR_TYPE_HP,
    ITEM_ATTR_TYPE_MP,
    ITEM_ATTR_TYPE_LVL,
    ITEM_ATTR_TYPE_Adm,
    ITEM_ATTR_TYPE_Rss,
    ITEM_ATTR_TYPE_MAX_DURA,
    ITEM_ATTR_TYPE_LEVEL,
    /// <summary>
    /// Evaluates to 22, the number of entries before it, so it can size arrays or loops over the
    /// rows.
    /// </summary>
    ITEM_ATTR_TYPE_MAX,
}

/// <summary>
/// 商品价格/内容的类型（Proto_AwardData.Tp）：1 物品，3 货币
/// </summary>
public enum SHOP_ITEM_TP
{
    /// <summary>
    /// Explicit values match the numeric type codes; 2 has no entry here, so casting it yields an
    /// unnamed value.
    /// </summary>
    GUILD_SHOP = 1,
    GUILD_SHOP_CURR = 3,
}
