/*
 * Reward config record read from a ByteBuf as three ints, stored as Type, Id and Count, exposed
 * read-only with a text dump.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg
{
/// <summary>
///奖励模板
/// </summary>
public sealed class Award_s :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1058142961;
    /// <summary>
    /// Read order must match the binary layout; reordering these lines would assign values to the
    /// wrong fields.
    /// </summary>
    public Award_s(ByteBuf _buf) 
    {
        Type = _buf.ReadInt();
        Id = _buf.ReadInt();
        Count = _buf.ReadInt();
    }

    public static Award_s DeserializeAward_s(ByteBuf _buf)
    {
        return new cfg.Award_s(_buf);
    }

    /// <summary>
    /// 类型
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 类型id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 数量
    /// </summary>
    public int Count { get; private set; }
   
    /// <summary>
    /// Returns the fixed __ID__ constant that identifies this record type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Both this and TranslateText have empty bodies, so the record is unchanged by them.
    /// </summary>
    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Type:" + Type + ","
        + "Id:" + Id + ","
        + "Count:" + Count + ","
        + "}";
    }
}

}
