/*
 * Holds one row read from a ByteBuf as eleven ints: Id first, then SKILLEXPLV1 through
 * SKILLEXPLV10. DeserializeSkillExpConfig wraps the constructor for the table loader. The ten
 * values are separate properties rather than a list, so code that wants the value for level k has
 * to pick the property by name. Resolve and TranslateText do nothing, and ToString prints every
 * field.
 */
namespace cfg.Skill {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class SkillExpConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Exactly ten reads follow Id. Supporting an eleventh level needs a new property and a new
    /// read here in the matching position.
    /// </summary>
    public SkillExpConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        SKILLEXPLV1 = _buf.ReadInt();
        SKILLEXPLV2 = _buf.ReadInt();
        SKILLEXPLV3 = _buf.ReadInt();
        SKILLEXPLV4 = _buf.ReadInt();
        SKILLEXPLV5 = _buf.ReadInt();
        SKILLEXPLV6 = _buf.ReadInt();
        SKILLEXPLV7 = _buf.ReadInt();
        SKILLEXPLV8 = _buf.ReadInt();
        SKILLEXPLV9 = _buf.ReadInt();
        SKILLEXPLV10 = _buf.ReadInt();
    }

    public static SkillExpConfig DeserializeSkillExpConfig(ByteBuf _buf)
    {
        return new Skill.SkillExpConfig(_buf);
    }

    public int Id { get; private set; }
    public int SKILLEXPLV1 { get; private set; }
    public int SKILLEXPLV2 { get; private set; }
    public int SKILLEXPLV3 { get; private set; }
    public int SKILLEXPLV4 { get; private set; }
    public int SKILLEXPLV5 { get; private set; }
    public int SKILLEXPLV6 { get; private set; }
    public int SKILLEXPLV7 { get; private set; }
    public int SKILLEXPLV8 { get; private set; }
    public int SKILLEXPLV9 { get; private set; }
    public int SKILLEXPLV10 { get; private set; }

   public const int __ID__ = 1048760811;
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
        + "Id:" + Id + ","
        + "SKILLEXPLV1:" + SKILLEXPLV1 + ","
        + "SKILLEXPLV2:" + SKILLEXPLV2 + ","
        + "SKILLEXPLV3:" + SKILLEXPLV3 + ","
        + "SKILLEXPLV4:" + SKILLEXPLV4 + ","
        + "SKILLEXPLV5:" + SKILLEXPLV5 + ","
        + "SKILLEXPLV6:" + SKILLEXPLV6 + ","
        + "SKILLEXPLV7:" + SKILLEXPLV7 + ","
        + "SKILLEXPLV8:" + SKILLEXPLV8 + ","
        + "SKILLEXPLV9:" + SKILLEXPLV9 + ","
        + "SKILLEXPLV10:" + SKILLEXPLV10 + ","
        + "}";
    }
}

}
