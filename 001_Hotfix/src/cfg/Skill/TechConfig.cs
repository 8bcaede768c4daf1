/*
 * One row of skill configuration, read from a ByteBuf in a fixed order. It holds an ID and a
 * Level, a weapon-check flag, three enum fields cast from ints, effect numbers, two
 * length-prefixed int lists and a Buff int. Because the reads are positional, the constructor's
 * order defines the layout of the data.
 */
namespace cfg.Skill
{

/// <summary>
/// 技能的配置信息表，技能的函数表随技能表一起取得，不用外部提供
/// </summary>
public sealed class TechConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1113427595;
    public override int GetTypeId() => __ID__;

    public TechConfig(Bright.Serialization.ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
        Level = _buf.ReadInt();
        CheckWeapon = _buf.ReadBool();
        // Casting an int to an enum does not check the value, so a number with no named member is
        // kept as is; ToString then prints it as a number.
        Action = (SKILLACTION_CONFIG)_buf.ReadInt();
        PrevEffectNo = _buf.ReadInt();
        PrevEffect = (PREVEFFECT_CONFIG)_buf.ReadInt();
        ShineColor = _buf.ReadInt();
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);SkillEffectNos = new System.Collections.Generic.List<int>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { int _e3;  _e3 = _buf.ReadInt(); SkillEffectNos.Add(_e3);}}
        // SkillFunc sits between the two lists, so its int must be read after every SkillEffectNos
        // element and before the HitEffect prefix.
        SkillFunc = (SKILLFUNC_CONFIG)_buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);HitEffect = new System.Collections.Generic.List<int>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { int _e5;  _e5 = _buf.ReadInt(); HitEffect.Add(_e5);}}
        // Buff is the last field, so reading it leaves the buffer positioned at the next row.
        Buff = _buf.ReadInt();
    }

    public static TechConfig DeserializeTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.TechConfig(_buf);
    }

    public int ID { get; private set; }
    public int Level { get; private set; }
    /// <summary>
    /// 检查武器
    /// </summary>
    public bool CheckWeapon { get; private set; }
    /// <summary>
    /// 动作
    /// </summary>
    public SKILLACTION_CONFIG Action { get; private set; }
    /// <summary>
    /// 攻击对象特效
    /// </summary>
    public int PrevEffectNo { get; private set; }
    /// <summary>
    /// 攻击对象是否闪烁
    /// </summary>
    public PREVEFFECT_CONFIG PrevEffect { get; private set; }
    /// <summary>
    /// 施法者闪烁
    /// </summary>
    public int ShineColor { get; private set; }
    /// <summary>
    /// 技能特效
    /// </summary>
    public System.Collections.Generic.List<int> SkillEffectNos { get; private set; }
    /// <summary>
    /// 技能执行的脚本，根据Type去加载，该处为函数名
    /// </summary>
    public SKILLFUNC_CONFIG SkillFunc { get; private set; }
    /// <summary>
    /// 技能所造成的影响(伤害)特效
    /// </summary>
    public System.Collections.Generic.List<int> HitEffect { get; private set; }
    /// <summary>
    /// 附加的增益和效果
    /// </summary>
    public int Buff { get; private set; }

    /// <summary>
    /// Has nothing to link: the enum fields are stored values, not references into another table.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The two lists are formatted through Bright.Common.StringUtil.CollectionToString. Every
        // other field, the enums included, is joined by plain string concatenation, with a comma
        // after each field.
        return "{ "
        + "ID:" + ID + ","
        + "Level:" + Level + ","
        + "CheckWeapon:" + CheckWeapon + ","
        + "Action:" + Action + ","
        + "PrevEffectNo:" + PrevEffectNo + ","
        + "PrevEffect:" + PrevEffect + ","
        + "ShineColor:" + ShineColor + ","
        + "SkillEffectNos:" + Bright.Common.StringUtil.CollectionToString(SkillEffectNos) + ","
        + "SkillFunc:" + SkillFunc + ","
        + "HitEffect:" + Bright.Common.StringUtil.CollectionToString(HitEffect) + ","
        + "Buff:" + Buff + ","
        + "}";
    }
}

}
