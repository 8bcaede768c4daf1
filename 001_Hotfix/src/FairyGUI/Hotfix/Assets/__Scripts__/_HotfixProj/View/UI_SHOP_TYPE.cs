/// <summary>
/// 商店页签（Proto_SC_Shop.TabIndex）：6 积分商店（分享活动打开），7 公会商店，8 乱斗商店（FlurryPKPanel 打开）
/// </summary>
public enum UI_SHOP_TYPE
{
    RIDE = 4,
    SKY = 5,
    INTEGRAL = 6,
    LOOT = 8,
}
