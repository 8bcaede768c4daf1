/*
 * Reads one record from a ByteBuf in this order: an int Id, a Material string and an int Flag. The
 * static method only wraps the constructor. Resolve and TranslateText are empty, and ToString
 * prints the three fields.
 */
namespace cfg.Pet
{

/// <summary>
/// 完美精灵标记表
/// </summary>
public sealed class PefectPetMatConfig :  Bright.Config.BeanBase 
{
    public PefectPetMatConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The read order Id, Material, Flag must match the stored bytes.
        Id = _buf.ReadInt();
        Material = _buf.ReadString();
        Flag = _buf.ReadInt();
    }

    public static PefectPetMatConfig DeserializePefectPetMatConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PefectPetMatConfig(_buf);
    }

    public int Id { get; private set; }
    public string Material { get; private set; }
    public int Flag { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 694714711;
    public override int GetTypeId() => __ID__;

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
        + "Material:" + Material + ","
        + "Flag:" + Flag + ","
        + "}";
    }
}

}
