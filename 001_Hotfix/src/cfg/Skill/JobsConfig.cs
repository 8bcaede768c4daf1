/*
 * Holds one job record read from a ByteBuf: two name strings, an ID, a group, a cost and a fame
 * requirement, then a variable-length list of required skills, one int per equipment slot, a
 * second int list and a trailing flag string. The constructor reads these in stored order, and
 * DeserializeJobsConfig only wraps it for the table loader. Each list is stored as a size prefix
 * followed by that many ints. No field is a nested bean, so Resolve and TranslateText do nothing.
 * ToString renders both lists through StringUtil.CollectionToString.
 */
namespace cfg.Skill {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class JobsConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each ReadString and ReadInt consumes bytes, so the statement order is the record layout.
    /// Inserting or moving a field here without the writer doing the same shifts every later value.
    /// </summary>
    public JobsConfig(ByteBuf _buf) 
    {
        JOBSNAME = _buf.ReadString();
        JOBSSYSTEMNAME = _buf.ReadString();
        JOBSID = _buf.ReadInt();
        JOBSWHICHASSORT = _buf.ReadInt();
        JOBSCOST = _buf.ReadInt();
        JOBSREQUIREFAME = _buf.ReadInt();
        {
            // The size prefix is capped by _buf.Size before it is used as both the list capacity
            // and the loop count. For a prefix of 3 and a larger Size, n is 3 and three ints are
            // read. A prefix of 0 gives an empty list rather than null.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            JOBSREQUIRESKILL = new System.Collections.Generic.List<int>(n);
            for(var i = 0 ; i < n ; i++)
            {
                int _e;  _e = _buf.ReadInt();
                JOBSREQUIRESKILL.Add(_e);
            }
        }
        // The equipment-slot values are separate ints, one per slot, read straight after the skill
        // list ends, so where they sit in the buffer depends on how long that list was.
        ITEMSWORD = _buf.ReadInt();
        ITEMAXE = _buf.ReadInt();
        ITEMSPEAR = _buf.ReadInt();
        ITEMSTAFF = _buf.ReadInt();
        ITEMBOW = _buf.ReadInt();
        ITEMKNIFE = _buf.ReadInt();
        ITEMBOOMERANG = _buf.ReadInt();
        ITEMSHIELD = _buf.ReadInt();
        ITEMHELM = _buf.ReadInt();
        ITEMHAT = _buf.ReadInt();
        ITEMARMOUR = _buf.ReadInt();
        ITEMCLOTHES = _buf.ReadInt();
        ITEMROBE = _buf.ReadInt();
        ITEMBOOTS = _buf.ReadInt();
        ITEMSHOES = _buf.ReadInt();
        ITEMBRACELET = _buf.ReadInt();
        ITEMMUSIC = _buf.ReadInt();
        ITEMNECKLACE = _buf.ReadInt();
        ITEMRING = _buf.ReadInt();
        ITEMBELT = _buf.ReadInt();
        ITEMEARRING = _buf.ReadInt();
        ITEMAMULET = _buf.ReadInt();
        ITEMCRYSTAL = _buf.ReadInt();
        {
            // Uses the same size-prefixed int list layout as JOBSREQUIRESKILL and starts right
            // after ITEMCRYSTAL.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            JOBSEQUIPSKILLLEVEL = new System.Collections.Generic.List<int>(n);
            for(var i = 0 ; i < n ; i++)
            {
                int _e;  _e = _buf.ReadInt();
                JOBSEQUIPSKILLLEVEL.Add(_e);
            }
        }
        // Read last, after the second variable-length list, so its position in the buffer shifts
        // with that list's size.
        JOBFLG = _buf.ReadString();
    }

    public static JobsConfig DeserializeJobsConfig(ByteBuf _buf)
    {
        return new Skill.JobsConfig(_buf);
    }

    /// <summary>
    /// 职业名称
    /// </summary>
    public string JOBSNAME { get; private set; }
    /// <summary>
    /// 职业systemname
    /// </summary>
    public string JOBSSYSTEMNAME { get; private set; }
    /// <summary>
    /// 职业ID
    /// </summary>
    public int JOBSID { get; private set; }
    /// <summary>
    /// 职业属于哪个系的
    /// </summary>
    public int JOBSWHICHASSORT { get; private set; }
    /// <summary>
    /// 升级至该职业需要的旅费
    /// </summary>
    public int JOBSCOST { get; private set; }
    /// <summary>
    /// 升级至该职业需要的声望
    /// </summary>
    public int JOBSREQUIREFAME { get; private set; }
    /// <summary>
    /// 升级至该职业需要的特定技能（无技能则为0）
    /// </summary>
    public System.Collections.Generic.List<int> JOBSREQUIRESKILL { get; private set; }
    /// <summary>
    /// 职业剑
    /// </summary>
    public int ITEMSWORD { get; private set; }
    /// <summary>
    /// 职业斧
    /// </summary>
    public int ITEMAXE { get; private set; }
    /// <summary>
    /// 职业矛
    /// </summary>
    public int ITEMSPEAR { get; private set; }
    /// <summary>
    /// 职业杖
    /// </summary>
    public int ITEMSTAFF { get; private set; }
    /// <summary>
    /// 职业弓
    /// </summary>
    public int ITEMBOW { get; private set; }
    /// <summary>
    /// 职业小刀
    /// </summary>
    public int ITEMKNIFE { get; private set; }
    /// <summary>
    /// 职业飞镖
    /// </summary>
    public int ITEMBOOMERANG { get; private set; }
    /// <summary>
    /// 职业盾
    /// </summary>
    public int ITEMSHIELD { get; private set; }
    /// <summary>
    /// 职业头盔
    /// </summary>
    public int ITEMHELM { get; private set; }
    /// <summary>
    /// 职业帽子
    /// </summary>
    public int ITEMHAT { get; private set; }
    /// <summary>
    /// 职业铠甲
    /// </summary>
    public int ITEMARMOUR { get; private set; }
    /// <summary>
    /// 职业衣服
    /// </summary>
    public int ITEMCLOTHES { get; private set; }
    /// <summary>
    /// 职业长袍（只有男法拥有）
    /// </summary>
    public int ITEMROBE { get; private set; }
    /// <summary>
    /// 职业长靴（战士系拥有）
    /// </summary>
    public int ITEMBOOTS { get; private set; }
    /// <summary>
    /// 职业短靴（除战士系外）
    /// </summary>
    public int ITEMSHOES { get; private set; }
    /// <summary>
    /// 职业手镯
    /// </summary>
    public int ITEMBRACELET { get; private set; }
    /// <summary>
    /// 职业铃铛（只有女法拥有）
    /// </summary>
    public int ITEMMUSIC { get; private set; }
    /// <summary>
    /// 职业项链
    /// </summary>
    public int ITEMNECKLACE { get; private set; }
    /// <summary>
    /// 职业戒指
    /// </summary>
    public int ITEMRING { get; private set; }
    /// <summary>
    /// 职业腰带
    /// </summary>
    public int ITEMBELT { get; private set; }
    /// <summary>
    /// 职业耳环
    /// </summary>
    public int ITEMEARRING { get; private set; }
    /// <summary>
    /// 职业护身符
    /// </summary>
    public int ITEMAMULET { get; private set; }
    /// <summary>
    /// 职业魔法水晶
    /// </summary>
    public int ITEMCRYSTAL { get; private set; }
    /// <summary>
    /// The constructor always creates this list, so it is never null after construction; it is
    /// empty when its prefix is 0.
    /// </summary>
    public System.Collections.Generic.List<int> JOBSEQUIPSKILLLEVEL { get; private set; }
    /// <summary>
    /// 职业标识
    /// </summary>
    public string JOBFLG { get; private set; }

   public const int __ID__ = -613172427;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because JobsConfig has no bean-typed fields, so there is nothing to pass the table
    /// dictionary to.
    /// </summary>
    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Lists are expanded with CollectionToString rather than printed as their type name. Every
    /// field, including the last, is followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "JOBSNAME:" + JOBSNAME + ","
        + "JOBSSYSTEMNAME:" + JOBSSYSTEMNAME + ","
        + "JOBSID:" + JOBSID + ","
        + "JOBSWHICHASSORT:" + JOBSWHICHASSORT + ","
        + "JOBSCOST:" + JOBSCOST + ","
        + "JOBSREQUIREFAME:" + JOBSREQUIREFAME + ","
        + "JOBSREQUIRESKILL:" + Bright.Common.StringUtil.CollectionToString(JOBSREQUIRESKILL) + ","
        + "ITEMSWORD:" + ITEMSWORD + ","
        + "ITEMAXE:" + ITEMAXE + ","
        + "ITEMSPEAR:" + ITEMSPEAR + ","
        + "ITEMSTAFF:" + ITEMSTAFF + ","
        + "ITEMBOW:" + ITEMBOW + ","
        + "ITEMKNIFE:" + ITEMKNIFE + ","
        + "ITEMBOOMERANG:" + ITEMBOOMERANG + ","
        + "ITEMSHIELD:" + ITEMSHIELD + ","
        + "ITEMHELM:" + ITEMHELM + ","
        + "ITEMHAT:" + ITEMHAT + ","
        + "ITEMARMOUR:" + ITEMARMOUR + ","
        + "ITEMCLOTHES:" + ITEMCLOTHES + ","
        + "ITEMROBE:" + ITEMROBE + ","
        + "ITEMBOOTS:" + ITEMBOOTS + ","
        + "ITEMSHOES:" + ITEMSHOES + ","
        + "ITEMBRACELET:" + ITEMBRACELET + ","
        + "ITEMMUSIC:" + ITEMMUSIC + ","
        + "ITEMNECKLACE:" + ITEMNECKLACE + ","
        + "ITEMRING:" + ITEMRING + ","
        + "ITEMBELT:" + ITEMBELT + ","
        + "ITEMEARRING:" + ITEMEARRING + ","
        + "ITEMAMULET:" + ITEMAMULET + ","
        + "ITEMCRYSTAL:" + ITEMCRYSTAL + ","
        + "JOBSEQUIPSKILLLEVEL:" + Bright.Common.StringUtil.CollectionToString(JOBSEQUIPSKILLLEVEL) + ","
        + "JOBFLG:" + JOBFLG + ","
        + "}";
    }
}

}
