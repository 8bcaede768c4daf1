/// <summary>
/// Item constants: the actions an item info panel offers, where that panel is opened and how it
/// shows the item, item UI event ids, two equipment slot numbers, three gun types, the ItemCategory
/// kinds, the data for an item lying in the world, and the field an item is in.
/// </summary>
public enum ITEM_INFO_CLICK_TYPE
{
    USE = 0,
    DISCARD = 1,
    SPLIT = 2,
    REMOVE = 3,
    APPRAISAL = 4,
    REPAIR = 5,
    PUTIN = 6,
    TAKEOUT = 7,
    COMPOUND = 8,
    PET_EXP_POTION_USE = 9,
    PET_EXP_POTION_REMOVE = 10,
    GEM_BAG_USE = 11,
    GEM_MIX = 12,
}

public enum ITEM_INFO_PANEL_TYPE
{
    NONE = 0,
    BACKPACK = 1,
    WAREHOUSE_PUTIN = 2,
    WAREHOUSE_TAKEOUT = 3,
    BATTLE = 4,
    PET_EXP_POTION_REMOVE = 5,
}

public enum ITEM_INFO_SHOW_TYPE
{
    DEFAULT = 0,
    TEMPLATE = 1,
    TRADE_BUY = 2,
    TRADE_SELL = 3,
    MARKET_BUY = 4,
    MARKET_SELL = 5,
}

public enum ITEM_TYPE_EVENT
{
    BACKPACK_MESSAGE = 0,
    SHOW_ITEMINFO = 1,
    CHOSE_USE_ITEM_TARGET = 2,
    EXIT_ITEMINFO = 3,
    CHOSE_ITEM_USE = 4,
    PET_EXP_POTION = 5,
    FAST_EQUIP = 6,
}

/// <summary>
/// 装备栏位：手上的发射器（主武器栏）与弹药（副手栏）
/// </summary>
public enum ITEM_EQU
{
    EMIT = 2,
    BULLET = 3,
}

/// <summary>
/// 枪械类道具类型（接在 ItemCategory 之后）：装备时战斗中不能选中玩家
/// </summary>
public enum ITEM_TYPE
{
    /// <summary>
    /// Values 56–58 start right after ItemCategory's last member HEADGEAR = 55, so one integer item
    /// type can be compared against either enum without the ranges overlapping.
    /// </summary>
    AK47 = 56,
    UIZI = 57,
    PUMP = 58,
}

public enum ItemCategory
{
    SWORD = 0,
    AXE = 1,
    SPEAR = 2,
    STAFF = 3,
    BOW = 4,
    KNIFE = 5,
    BOOMERANG = 6,
    SHIELD = 7,
    HELM = 8,
    HAT = 9,
    ARMOUR = 10,
    CLOTHES = 11,
    ROBE = 12,
    BOOTS = 13,
    SHOES = 14,
    BRACELET = 15,
    MUSIC = 16,
    NECKLACE = 17,
    RING = 18,
    BELT = 19,
    EARRING = 20,
    AMULET = 21,
    CRYSTAL = 22,
    DISH = 23,
    FURNITURE = 24,
    MATERIAL = 25,
    OTHER = 26,
    BOX = 27,
    KEY = 28,
    ORE = 29,
    LUMBER = 30,
    CLOTH = 31,
    MEAT = 32,
    FISH = 33,
    VEGETABLE = 34,
    FOODINGREDIENT = 35,
    HERB = 36,
    MEDICINALPLANTS = 37,
    JEWEL = 38,
    MATERIAL_B = 39,
    SEALEDCARD = 40,
    ETC_CARD = 41,
    FOOD = 42,
    DRUG = 43,
    BOOK = 44,
    MAP = 45,
    PILOT = 46,
    LOTTERY = 47,
    STAMP = 48,
    REMAKEMATERIAL = 49,
    ALBUM = 50,
    BOMB = 51,
    FECES = 52,
    SNACK = 53,
    MISC = 54,
    HEADGEAR = 55,
}

public struct ItemEntityData
{
    public int objindex;
    public string name;
    public uint animationDataID;
    public int x;
    public int y;
    public int dir;
    public CHAROBJ_TYPE category;
    public int pile;
    public int itemType;
}

public enum ItemField
{
    NotUse = 0,
    Map = 1,
}
