/*
 * Holds one family activity row: an id, two text fields, an integer type and an image name, read
 * from a ByteBuf in a fixed order. A table loader builds rows through
 * DeserializeFamilyActivityConfig. Resolve and TranslateText are later passes that only forward to
 * partial hooks, and ToString renders the fields as text.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Family
{
public sealed partial class FamilyActivityConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Fixed type identifier, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = -237000705;
    public override int GetTypeId() => __ID__;

    public FamilyActivityConfig(ByteBuf _buf) 
    {
            // Fields are read in the exact order they were written to the buffer. Moving or
            // dropping one read shifts every later field, so the rest of this row and all
            // following rows are misread.
            Id = _buf.ReadInt();
            ActivityName = _buf.ReadString();
            ActivityDetails = _buf.ReadString();
            NpcType = _buf.ReadInt();
            ImageName = _buf.ReadString();
    }

    public static FamilyActivityConfig DeserializeFamilyActivityConfig(ByteBuf _buf)
    {
        return new cfg.Family.FamilyActivityConfig(_buf);
    }

    /// <summary>
    /// 数据id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 活动名称
    /// </summary>
    public string ActivityName { get; private set; }
    /// <summary>
    /// 活动详情
    /// </summary>
    public string ActivityDetails { get; private set; }
    /// <summary>
    /// 活动类型
    /// </summary>
    public int NpcType { get; private set; }
    /// <summary>
    /// 图片名称
    /// </summary>
    public string ImageName { get; private set; }
   

    /// <summary>
    /// This pass only invokes the OnResolveRef hook. When that partial method has no body, the
    /// compiler removes the call and Resolve does nothing.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        OnResolveRef(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        OnTranslateText(translator);
    }

    partial void OnResolveRef(System.Collections.Generic.Dictionary<string, object> _tables);
    partial void OnTranslateText(System.Func<string, string, string> translator);

    /// <summary>
    /// Every field, the last one included, is followed by a comma, so Id 3 and NpcType 1 give
    /// output like "{ Id:3,ActivityName:...,NpcType:1,ImageName:...,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ActivityName:" + ActivityName + ","
        + "ActivityDetails:" + ActivityDetails + ","
        + "NpcType:" + NpcType + ","
        + "ImageName:" + ImageName + ","
        + "}";
    }
}

}
