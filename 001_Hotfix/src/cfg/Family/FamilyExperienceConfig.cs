/*
 * Holds one row of family experience training data, rebuilt from a Bright ByteBuf by reading its
 * fields in a fixed order: Id, Group, AttrType, the AttrValue list, then NeedPoint.
 * DeserializeFamilyExperienceConfig only wraps the constructor. Resolve and TranslateText are
 * empty for this row.
 */
namespace cfg.Family
{

/// <summary>
/// 帮派经验值修炼
/// </summary>
public sealed class FamilyExperienceConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1889313434;
    public override int GetTypeId() => __ID__;

    public FamilyExperienceConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Group = _buf.ReadInt();
        AttrType = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);AttrValue = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); AttrValue.Add(_e0);}}
        NeedPoint = _buf.ReadInt();
    }

    public static FamilyExperienceConfig DeserializeFamilyExperienceConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyExperienceConfig(_buf);
    }

    /// <summary>
    /// 唯一id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 分组
    /// </summary>
    public int Group { get; private set; }
    /// <summary>
    /// 属性类型
    /// </summary>
    public string AttrType { get; private set; }
    /// <summary>
    /// 属性值
    /// </summary>
    public System.Collections.Generic.List<int> AttrValue { get; private set; }
    /// <summary>
    /// 当前所需帮贡
    /// </summary>
    public int NeedPoint { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Group:" + Group + ","
        + "AttrType:" + AttrType + ","
        + "AttrValue:" + Bright.Common.StringUtil.CollectionToString(AttrValue) + ","
        + "NeedPoint:" + NeedPoint + ","
        + "}";
    }
}

}
