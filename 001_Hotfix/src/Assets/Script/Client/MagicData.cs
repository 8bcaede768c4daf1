using cfg.Skill;

/// <summary>
/// 技能数据
/// </summary>
public class MagicData
{
    public int useFlag;
    public int index;

    public short field;

    public short target;

    public short deadTargetFlag;

    public int skillId;

    public string name;

    public string memo;

    public string Icon;

    /// <summary>
    /// 新表配置
    /// </summary>
    public SkillConfig entry;

    public int level;

    public int Exp;

    public int maxLevel;

    public int nextExp;

    public int requireSlot;

    public int operation;

    public int consumption;

    public bool forgetInBatlle;

    /// <summary> 是否CD中 猎魔者专属 色子 </summary>
    public bool isCD;

    /// <summary> 种族 猎头者专属 </summary>
    public int tribe;

    /// <summary> 受限制的技能 （服务端小黑屋系统，目前给技能和物品用） </summary>
    public bool limitedUse;

    /// <summary>
    /// Ten fixed slots that start null. Indexing at 10 or above throws.
    /// </summary>
    public Proto_TechData[] techs = new Proto_TechData[10]; // 10 是一个足够大的数量，以便覆盖所有可能的 techId
}
