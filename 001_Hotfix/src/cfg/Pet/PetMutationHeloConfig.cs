/*
 * Reads one record from a ByteBuf: an Id int followed by a Helo int. The static method wraps the
 * constructor. Resolve and TranslateText are empty, and ToString prints both values.
 */
namespace cfg.Pet
{

public sealed class PetMutationHeloConfig :  Bright.Config.BeanBase 
{
    public PetMutationHeloConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The two ints are read in a fixed order. Swapping them would exchange the two values
        // without any error.
        Id = _buf.ReadInt();
        Helo = _buf.ReadInt();
    }

    public static PetMutationHeloConfig DeserializePetMutationHeloConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetMutationHeloConfig(_buf);
    }

    public int Id { get; private set; }
    public int Helo { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 897022427;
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
        + "Helo:" + Helo + ","
        + "}";
    }
}

}
