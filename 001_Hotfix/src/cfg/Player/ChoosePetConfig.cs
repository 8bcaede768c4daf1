/*
 * One row of the selectable-pet table, read from a ByteBuf as two ints, Index then PetId.
 * TbChoosePetConfig keys these rows by Index.
 */
namespace cfg.Player
{

/// <summary>
/// 可选宠物表
/// </summary>
public sealed class ChoosePetConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1658395613;
    public override int GetTypeId() => __ID__;

    public ChoosePetConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads must stay in the order the data was written, because swapping them would
        // silently swap Index and PetId.
        Index = _buf.ReadInt();
        PetId = _buf.ReadInt();
    }

    public static ChoosePetConfig DeserializeChoosePetConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Player.ChoosePetConfig(_buf);
    }

    /// <summary>
    /// 编号
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    /// Pet编号
    /// </summary>
    public int PetId { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Gives text such as "{ Index:1,PetId:5,}", where a comma follows the last field as well.
        return "{ "
        + "Index:" + Index + ","
        + "PetId:" + PetId + ","
        + "}";
    }
}

}
