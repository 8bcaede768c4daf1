/*
 * Holds one skill record read from a ByteBuf: a name string followed by eighteen ints. The
 * constructor reads them in a fixed order, and DeserializeSkillCommConfig only wraps it. Every
 * value is a plain scalar, so Resolve and TranslateText have nothing to do. ToString prints each
 * field in the same order the constructor reads them.
 */
namespace cfg.Skill {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class SkillCommConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each read starts where the previous one ended, so the statement order must match the
    /// writer's field order. Adding a field means adding a read here in exactly the matching
    /// position, or every later property is misread.
    /// </summary>
    public SkillCommConfig(ByteBuf _buf) 
    {
        SKILLNAME = _buf.ReadString();
        SKILLID = _buf.ReadInt();
        SKILLCOMMENT = _buf.ReadInt();
        SKILLWHICHASSORT = _buf.ReadInt();
        SKILLDEFAULTMAXLEVEL = _buf.ReadInt();
        SKILLEXPTABLE = _buf.ReadInt();
        SKILLCOST = _buf.ReadInt();
        SKILLDIFFICULTY = _buf.ReadInt();
        SKILLNEEDEQUIP = _buf.ReadInt();
        SKILLSTABLE = _buf.ReadInt();
        SKILLREQUIRESLOT = _buf.ReadInt();
        SKILLOPERATION = _buf.ReadInt();
        SKILLRATIOPOPULATION = _buf.ReadInt();
        SKILLGETSTAMINA = _buf.ReadInt();
        SKILLGETDEX = _buf.ReadInt();
        SKILLGETINTELLIGENCE = _buf.ReadInt();
        SKILLEXPFLG = _buf.ReadInt();
        SKILLJOBS = _buf.ReadInt();
        SKILLRATE = _buf.ReadInt();
    }

    public static SkillCommConfig DeserializeSkillCommConfig(ByteBuf _buf)
    {
        return new Skill.SkillCommConfig(_buf);
    }

    /// <summary>
    /// 技能名称
    /// </summary>
    public string SKILLNAME { get; private set; }
    /// <summary>
    /// 技能ID,未来有多处用引用,建议永久固定技能的ID
    /// </summary>
    public int SKILLID { get; private set; }
    /// <summary>
    /// 特性技能()
    /// </summary>
    public int SKILLCOMMENT { get; private set; }
    public int SKILLWHICHASSORT { get; private set; }
    public int SKILLDEFAULTMAXLEVEL { get; private set; }
    /// <summary>
    /// Stored as a plain int. Nothing in this class looks it up, and Resolve leaves it untouched.
    /// </summary>
    public int SKILLEXPTABLE { get; private set; }
    public int SKILLCOST { get; private set; }
    public int SKILLDIFFICULTY { get; private set; }
    /// <summary>
    /// 需要让武器装备才能修的技能
    /// </summary>
    public int SKILLNEEDEQUIP { get; private set; }
    /// <summary>
    /// 技能不受体力影响的成功率
    /// </summary>
    public int SKILLSTABLE { get; private set; }
    /// <summary>
    /// 升级该技能需要的技能槽数量
    /// </summary>
    public int SKILLREQUIRESLOT { get; private set; }
    public int SKILLOPERATION { get; private set; }
    /// <summary>
    /// 技能成功率比例
    /// </summary>
    public int SKILLRATIOPOPULATION { get; private set; }
    public int SKILLGETSTAMINA { get; private set; }
    public int SKILLGETDEX { get; private set; }
    public int SKILLGETINTELLIGENCE { get; private set; }
    /// <summary>
    /// 经验使用制度(特殊技能不需要使用公式计算)
    /// </summary>
    public int SKILLEXPFLG { get; private set; }
    /// <summary>
    /// This is a single int rather than a list, so each skill record holds one value here.
    /// </summary>
    public int SKILLJOBS { get; private set; }
    /// <summary>
    /// 是否生产技能
    /// </summary>
    public int SKILLRATE { get; private set; }

   /// <summary>
   /// GetTypeId returns this value to identify this bean type among BeanBase instances.
   /// </summary>
   public const int __ID__ = -1644476222;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Fields appear in the same order the constructor reads them, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "SKILLNAME:" + SKILLNAME + ","
        + "SKILLID:" + SKILLID + ","
        + "SKILLCOMMENT:" + SKILLCOMMENT + ","
        + "SKILLWHICHASSORT:" + SKILLWHICHASSORT + ","
        + "SKILLDEFAULTMAXLEVEL:" + SKILLDEFAULTMAXLEVEL + ","
        + "SKILLEXPTABLE:" + SKILLEXPTABLE + ","
        + "SKILLCOST:" + SKILLCOST + ","
        + "SKILLDIFFICULTY:" + SKILLDIFFICULTY + ","
        + "SKILLNEEDEQUIP:" + SKILLNEEDEQUIP + ","
        + "SKILLSTABLE:" + SKILLSTABLE + ","
        + "SKILLREQUIRESLOT:" + SKILLREQUIRESLOT + ","
        + "SKILLOPERATION:" + SKILLOPERATION + ","
        + "SKILLRATIOPOPULATION:" + SKILLRATIOPOPULATION + ","
        + "SKILLGETSTAMINA:" + SKILLGETSTAMINA + ","
        + "SKILLGETDEX:" + SKILLGETDEX + ","
        + "SKILLGETINTELLIGENCE:" + SKILLGETINTELLIGENCE + ","
        + "SKILLEXPFLG:" + SKILLEXPFLG + ","
        + "SKILLJOBS:" + SKILLJOBS + ","
        + "SKILLRATE:" + SKILLRATE + ","
        + "}";
    }
}

}
