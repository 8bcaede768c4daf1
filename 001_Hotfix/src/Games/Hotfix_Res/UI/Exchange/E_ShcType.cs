/// <summary>
/// 商会（交易所）商品类型（CommodityInfo.Type）：1 物品，2 宠物
/// </summary>
public enum E_ShcType
{
    Item = 1,
    Pet = 2,
}
