/*
 * One row of per-skill cost and learning data, read from a ByteBuf as four strings followed by
 * fourteen ints. The values include the required character level, the spiritual-power, health and
 * vigour costs, and two required item IDs. Every property is set only by the constructor, so a row
 * cannot change after it is read.
 */
namespace cfg.Skill
{

/// <summary>
/// 不同技能消耗的灵力信息，用于提供不同技能升级的查询
/// </summary>
public sealed class TechCommConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// GetTypeId returns this constant, which identifies the type; it is a fixed value and is not
    /// computed from the data.
    /// </summary>
    public const int __ID__ = 631849505;
    public override int GetTypeId() => __ID__;

    public TechCommConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The eighteen reads must keep this exact order: the four strings first, then the fourteen
        // ints from TRUNCD to TECHREMEMBERLEVEL. Inserting, dropping or reordering one read shifts
        // every later field onto the wrong bytes.
        TECHNAME = _buf.ReadString();
        TECHBATTLEINITFUNCNAME = _buf.ReadString();
        TECHFUNCNAME = _buf.ReadString();
        TECHOPTION = _buf.ReadString();
        // From here on every field is read as a 32-bit int, including TECHCOMMENT.
        TRUNCD = _buf.ReadInt();
        TECHID = _buf.ReadInt();
        TECHCOMMENT = _buf.ReadInt();
        TECHSKILLID = _buf.ReadInt();
        TECHNECESSARYLV = _buf.ReadInt();
        TECHFIELD = _buf.ReadInt();
        TECHTARGET = _buf.ReadInt();
        TECHCOST = _buf.ReadInt();
        TECHDRESSAGE = _buf.ReadInt();
        TECHFORCEPOINT = _buf.ReadInt();
        TECHREMAIN = _buf.ReadInt();
        // The two item IDs are separate ints, not a list, so a skill names at most two items here.
        TECHREMEMBERRECIPE1 = _buf.ReadInt();
        TECHREMEMBERRECIPE2 = _buf.ReadInt();
        TECHREMEMBERLEVEL = _buf.ReadInt();
    }

    public static TechCommConfig DeserializeTechCommConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.TechCommConfig(_buf);
    }

    /// <summary>
    /// 技能名称
    /// </summary>
    public string TECHNAME { get; private set; }
    public string TECHBATTLEINITFUNCNAME { get; private set; }
    public string TECHFUNCNAME { get; private set; }
    public string TECHOPTION { get; private set; }
    public int TRUNCD { get; private set; }
    public int TECHID { get; private set; }
    /// <summary>
    /// 技能注释
    /// </summary>
    public int TECHCOMMENT { get; private set; }
    /// <summary>
    /// 技能ID
    /// </summary>
    public int TECHSKILLID { get; private set; }
    /// <summary>
    /// 人物要求等级
    /// </summary>
    public int TECHNECESSARYLV { get; private set; }
    /// <summary>
    /// 技能属性  
    /// </summary>
    public int TECHFIELD { get; private set; }
    /// <summary>
    /// 技能目标类型 
    /// </summary>
    public int TECHTARGET { get; private set; }
    /// <summary>
    /// 技能灵力消耗
    /// </summary>
    public int TECHCOST { get; private set; }
    /// <summary>
    /// 技能气血消耗
    /// </summary>
    public int TECHDRESSAGE { get; private set; }
    /// <summary>
    /// 技能消耗元气 
    /// </summary>
    public int TECHFORCEPOINT { get; private set; }
    public int TECHREMAIN { get; private set; }
    /// <summary>
    /// 技能领悟需要的道具ID
    /// </summary>
    public int TECHREMEMBERRECIPE1 { get; private set; }
    /// <summary>
    /// 还需要的道具
    /// </summary>
    public int TECHREMEMBERRECIPE2 { get; private set; }
    public int TECHREMEMBERLEVEL { get; private set; }

    /// <summary>
    /// Has nothing to link: every field is a plain string or int, so no other table is consulted.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The four string fields are not passed to the translator, so TECHNAME keeps the text as it
    /// was read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Lists all eighteen fields in read order, each followed by a comma, for example "{
        // TECHNAME:x,...,TECHREMEMBERLEVEL:0,}".
        return "{ "
        + "TECHNAME:" + TECHNAME + ","
        + "TECHBATTLEINITFUNCNAME:" + TECHBATTLEINITFUNCNAME + ","
        + "TECHFUNCNAME:" + TECHFUNCNAME + ","
        + "TECHOPTION:" + TECHOPTION + ","
        + "TRUNCD:" + TRUNCD + ","
        + "TECHID:" + TECHID + ","
        + "TECHCOMMENT:" + TECHCOMMENT + ","
        + "TECHSKILLID:" + TECHSKILLID + ","
        + "TECHNECESSARYLV:" + TECHNECESSARYLV + ","
        + "TECHFIELD:" + TECHFIELD + ","
        + "TECHTARGET:" + TECHTARGET + ","
        + "TECHCOST:" + TECHCOST + ","
        + "TECHDRESSAGE:" + TECHDRESSAGE + ","
        + "TECHFORCEPOINT:" + TECHFORCEPOINT + ","
        + "TECHREMAIN:" + TECHREMAIN + ","
        + "TECHREMEMBERRECIPE1:" + TECHREMEMBERRECIPE1 + ","
        + "TECHREMEMBERRECIPE2:" + TECHREMEMBERRECIPE2 + ","
        + "TECHREMEMBERLEVEL:" + TECHREMEMBERLEVEL + ","
        + "}";
    }
}

}
