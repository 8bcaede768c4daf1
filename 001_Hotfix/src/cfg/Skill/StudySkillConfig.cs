/*
 * Holds one immutable configuration row read from a Bright ByteBuf. The constructor pulls twelve
 * values in a fixed positional order, and the static Deserialize method is the entry point
 * TbStudySkillConfig calls once per row. Setters are private, so every value is fixed once the
 * constructor returns.
 */
using System;

namespace cfg.Skill
{
public sealed class StudySkillConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads are positional, so this order must match the buffer layout exactly. Inserting,
    /// removing or reordering one read mis-assigns every field read after it.
    /// </summary>
    public StudySkillConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
        Icon = _buf.ReadString();
        JobCorrdinate = _buf.ReadString();
        Message = _buf.ReadString();
        Fp = _buf.ReadInt();
        Coordinate = _buf.ReadString();
        Price = _buf.ReadInt();
        Floor = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
    }

    public static StudySkillConfig DeserializeStudySkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.StudySkillConfig(_buf);
    }

    /// <summary>
    /// 自定义列ID
    /// </summary>
    public int Id { get; private set; }
    public int Type { get; private set; }
    /// <summary>
    /// 技能召唤书名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 技能召唤书图标
    /// </summary>
    public string Icon { get; private set; }
    /// <summary>
    /// 职业榜显示图标坐标
    /// </summary>
    public string JobCorrdinate { get; private set; }
    /// <summary>
    /// 技能召唤书描述
    /// </summary>
    public string Message { get; private set; }
    public int Fp { get; private set; }
    /// <summary>
    /// 技能召唤书图标坐标
    /// </summary>
    public string Coordinate { get; private set; }
    /// <summary>
    /// 召唤书售价
    /// </summary>
    public int Price { get; private set; }
    /// <summary>
    /// 楼层
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// X坐标
    /// </summary>
    public int X { get; private set; }
    /// <summary>
    /// Y坐标
    /// </summary>
    public int Y { get; private set; }

    /// <summary>
    /// Fixed type identifier returned by GetTypeId; it does not vary from row to row.
    /// </summary>
    public const int __ID__ = -1031429721;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// No field refers to another table, so this has nothing to do; the owning table still calls it
    /// for every row.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty, so Name and Message keep the text read from the buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints each field as name:value followed by a comma, even the last one before the closing
    /// brace. A null string prints as empty text.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "Icon:" + Icon + ","
        + "JobCorrdinate:" + JobCorrdinate + ","
        + "Message:" + Message + ","
        + "Fp:" + Fp + ","
        + "Coordinate:" + Coordinate + ","
        + "Price:" + Price + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "}";
    }
}
}
