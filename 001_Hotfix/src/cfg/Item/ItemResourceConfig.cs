/*
 * Reads one resource row from a ByteBuf: three ints (Id, SourceId, TypeId), the ShowName string,
 * and then a length-prefixed int list WarpPoint, in that exact order.
 * DeserializeItemResourceConfig wraps the constructor, and ToString prints the same fields in the
 * same order.
 */
using Bright.Serialization;

namespace cfg.Item
{
public sealed class ItemResourceConfig : Bright.Config.BeanBase 
{
    public ItemResourceConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        SourceId = _buf.ReadInt();
        TypeId = _buf.ReadInt();
        // After ShowName, the block that follows fills WarpPoint with a count capped at _buf.Size.
        // The list is never null and may be empty.
        ShowName = _buf.ReadString();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);WarpPoint = new System.Collections.Generic.List<int>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { int _e1;  _e1 = _buf.ReadInt(); WarpPoint.Add(_e1);}}
    }

    public static ItemResourceConfig DeserializeItemResourceConfig(ByteBuf _buf)
    {
        return new Item.ItemResourceConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    public int SourceId { get; private set; }
    public int TypeId { get; private set; }
    /// <summary>
    /// 显示名称
    /// </summary>
    public string ShowName { get; private set; }
    /// <summary>
    /// 传送点列表
    /// </summary>
    public System.Collections.Generic.List<int> WarpPoint { get; private set; }

    /// <summary>
    /// GetTypeId returns this fixed constant for every instance.
    /// </summary>
    public const int __ID__ = 728894878;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Output ends with a comma after WarpPoint before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "SourceId:" + SourceId + ","
        + "TypeId:" + TypeId + ","
        + "ShowName:" + ShowName + ","
        + "WarpPoint:" + Bright.Common.StringUtil.CollectionToString(WarpPoint) + ","
        + "}";
    }
}
}
