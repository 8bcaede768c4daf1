/*
 * Reads one record from a ByteBuf: an Id int, a Key string, a Rate int, and then Name, Detial and
 * Icon strings. The static method wraps the constructor. Resolve and TranslateText are empty, so
 * Name and Detial stay as stored, and ToString prints all six fields.
 */
namespace cfg.Pet
{

/// <summary>
/// 潜能对应属性表
/// </summary>
public sealed class PetPotentialAttrConfig :  Bright.Config.BeanBase 
{
    public PetPotentialAttrConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Strings and ints alternate in this read sequence, so the order must match the stored
        // bytes.
        Id = _buf.ReadInt();
        Key = _buf.ReadString();
        Rate = _buf.ReadInt();
        Name = _buf.ReadString();
        Detial = _buf.ReadString();
        Icon = _buf.ReadString();
    }

    public static PetPotentialAttrConfig DeserializePetPotentialAttrConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetPotentialAttrConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// Key is a plain string and is not checked against any other table.
    /// </summary>
    public string Key { get; private set; }
    public int Rate { get; private set; }
    public string Name { get; private set; }
    public string Detial { get; private set; }
    public string Icon { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 373201313;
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
        + "Key:" + Key + ","
        + "Rate:" + Rate + ","
        + "Name:" + Name + ","
        + "Detial:" + Detial + ","
        + "Icon:" + Icon + ","
        + "}";
    }
}

}
