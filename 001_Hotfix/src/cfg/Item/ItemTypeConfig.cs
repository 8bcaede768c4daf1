/*
 * Reads a two-field row, an int Type and then a string Name, from a ByteBuf and prints it as text.
 * Swapping the two reads would misparse the buffer.
 */
using Bright.Serialization;

namespace cfg.Item
{
public sealed class ItemTypeConfig : Bright.Config.BeanBase 
{
    public ItemTypeConfig(ByteBuf _buf) 
    {
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static ItemTypeConfig DeserializeItemTypeConfig(ByteBuf _buf)
    {
        return new Item.ItemTypeConfig(_buf);
    }

    public int Type { get; private set; }
    public string Name { get; private set; }

    public const int __ID__ = -1413460278;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// A null Name prints as nothing after "Name:".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "}";
    }
}
}
