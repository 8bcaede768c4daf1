/*
 * Holds one skill display record: an int Id followed by three strings, read from a ByteBuf in that
 * order. DeserializeSkillConfig wraps the constructor. Resolve and TranslateText do nothing, and
 * ToString prints all four fields.
 */
namespace cfg.Skill {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class SkillConfig :  Bright.Config.BeanBase 
{
    public SkillConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        Icon = _buf.ReadString();
        Message = _buf.ReadString();
    }

    public static SkillConfig DeserializeSkillConfig(ByteBuf _buf)
    {
        return new Skill.SkillConfig(_buf);
    }

    /// <summary>
    /// 技能ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 技能名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 技能图标
    /// </summary>
    public string Icon { get; private set; }
    /// <summary>
    /// 技能描述
    /// </summary>
    public string Message { get; private set; }

   public const int __ID__ = 1652224150;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// A null string field prints as nothing, because C# string concatenation treats null as an
    /// empty string.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Icon:" + Icon + ","
        + "Message:" + Message + ","
        + "}";
    }
}

}
