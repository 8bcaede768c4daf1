/*
 * Reads one record from a ByteBuf: an Id int followed by a Material string. The static method
 * wraps the constructor. Resolve and TranslateText do nothing, and ToString prints both fields.
 */
namespace cfg.Pet
{

/// <summary>
/// 精灵形象材质表
/// </summary>
public sealed class PetMatConfig :  Bright.Config.BeanBase 
{
    public PetMatConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id must be read before Material to match the stored layout.
        Id = _buf.ReadInt();
        Material = _buf.ReadString();
    }

    public static PetMatConfig DeserializePetMatConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetMatConfig(_buf);
    }

    public int Id { get; private set; }
    public string Material { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 1645538066;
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
        + "}";
    }
}

}
