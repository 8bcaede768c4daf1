/*
 * Holds one record of four ints, read from a ByteBuf in the order SKILLLVID, SKILLLVSKILLID,
 * SKILLLVJOBSID, SKILLLVMAXLEVEL. DeserializeSkillLvConfig wraps the constructor, Resolve and
 * TranslateText do nothing, and ToString prints the four values.
 */
namespace cfg.Skill {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class SkillLvConfig :  Bright.Config.BeanBase 
{
    public SkillLvConfig(ByteBuf _buf) 
    {
        SKILLLVID = _buf.ReadInt();
        SKILLLVSKILLID = _buf.ReadInt();
        SKILLLVJOBSID = _buf.ReadInt();
        SKILLLVMAXLEVEL = _buf.ReadInt();
    }

    public static SkillLvConfig DeserializeSkillLvConfig(ByteBuf _buf)
    {
        return new Skill.SkillLvConfig(_buf);
    }

    /// <summary>
    /// All four properties are set once in the constructor and have private setters, so they do not
    /// change afterwards.
    /// </summary>
    public int SKILLLVID { get; private set; }
    public int SKILLLVSKILLID { get; private set; }
    public int SKILLLVJOBSID { get; private set; }
    public int SKILLLVMAXLEVEL { get; private set; }

   public const int __ID__ = 2144867776;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "SKILLLVID:" + SKILLLVID + ","
        + "SKILLLVSKILLID:" + SKILLLVSKILLID + ","
        + "SKILLLVJOBSID:" + SKILLLVJOBSID + ","
        + "SKILLLVMAXLEVEL:" + SKILLLVMAXLEVEL + ","
        + "}";
    }
}

}
