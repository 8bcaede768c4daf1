/*
 * Plain containers for battle reward results, covering experience, DP, items and skills in two
 * shapes: BattleResult with its info classes, and battleExpInfo with its obj and item records.
 */
using UnityEngine;
using cfg.Item;

public class BattleResult
{
    /// <summary>
    /// These counts size the BattleResult arrays. The arrays start with null elements that must be
    /// filled before use.
    /// </summary>
    public const int EXP_INFO_COUNT = 4;
    public const int ITEM_COUNT = 6;
    public const int SKILL_COUNT = 15;

    public short useFlag;
    public DpInfo dpInfo;
    public ExpInfo[] expInfos = new ExpInfo[EXP_INFO_COUNT];
    public string[] itemNames = new string[ITEM_COUNT];
    public ItemInfo[] itemInfo = new ItemInfo[ITEM_COUNT];
    public SkillInfo[] skillInfo = new SkillInfo[SKILL_COUNT];
}

public class ExpInfo
{
    public bool flg;// 获得经验对象
    public short petIndex;//人物负载index[0..1]
    public short levelUp; //等级上升
    public int exp;//经验
}

public class DpInfo
{
    public bool flg;//获得DP是否
    public int nowDP;//あくま得点
    public int dp;//获得DP
}
public class ItemInfo
{
    public bool flg;//获得物品是否
    public int graNo;//物品
    public string name;//名前
}
public class SkillInfo
{
    public bool flg;//获得技能是否
    public int skilllevelup;//等级上升
    public int exp;//经验
}

public class battleExpObjInfo
{
    public int useFlag;
    public int index;//index
    public string name;//名字
    public int num;//值多少
    public int flg;//获得对象是否
    public int status;//异常
}

public class battleExpItemInfo
{
    public int useFlag;
    public int pile;//叠加数量
    public int grano;//图片
    public string name;//名字
}

public class battleExpInfo
{
    public int useFlag;
    public int dp;//获得DP
    public int nowDP;//あくま得点
    /// <summary>
    /// Array sizes here are fixed at 4, 6 and 10 and do not use BattleResult's constants.
    /// </summary>
    public battleExpObjInfo[] playerList = new battleExpObjInfo[4];  //exp_party
    public battleExpItemInfo[] itemList = new battleExpItemInfo[6];
    public battleExpObjInfo[] skillList = new battleExpObjInfo[10];   //skillList
}
