/*
 * Reads one collectible entry from a binary buffer. The entry holds an id, a type, an item id, an
 * unlock level, and a location given both as a raw coordinate string and as a floor with separate
 * X and Y ints. It also holds requirement and description text. All eleven values are scalars read
 * in a fixed order, and the record is immutable after construction. TbCollectionConfig keys it by
 * Id.
 */
namespace cfg.Collection
{
public sealed class CollectionConfig : Bright.Config.BeanBase 
{
    public CollectionConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // These are eleven reads in stored order; a misplaced read shifts every later field.
        Id = _buf.ReadInt();
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
        ItemId = _buf.ReadInt();
        Level = _buf.ReadInt();
        // Coordinate is kept as an unparsed string alongside the numeric Floor, X and Y; nothing
        // here checks that the two forms agree.
        Coordinate = _buf.ReadString();
        Floor = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        NeedInfo = _buf.ReadString();
        Describe = _buf.ReadString();
    }

    public static CollectionConfig DeserializeCollectionConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Collection.CollectionConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 类型
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 收集名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 对应道具ID
    /// </summary>
    public int ItemId { get; private set; }
    /// <summary>
    /// 解锁等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 坐标
    /// </summary>
    public string Coordinate { get; private set; }
    /// <summary>
    /// 层数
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
    /// 需求信息
    /// </summary>
    public string NeedInfo { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Describe { get; private set; }
    
    public const int __ID__ = 1271259344;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Builds debug text of all eleven fields in read order.
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "ItemId:" + ItemId + ","
        + "Level:" + Level + ","
        + "Coordinate:" + Coordinate + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "NeedInfo:" + NeedInfo + ","
        + "Describe:" + Describe + ","
        + "}";
    }
}

}
