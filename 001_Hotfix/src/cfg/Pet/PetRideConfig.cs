/*
 * Decodes one ride row from a ByteBuf as five scalars in fixed order: Index, PetId, two bools and
 * Speed. It has no collections or nested beans, so Resolve and TranslateText change nothing.
 */
namespace cfg.Pet {
public sealed class PetRideConfig : Bright.Config.BeanBase {
    public PetRideConfig(Bright.Serialization.ByteBuf _buf)  {
        Index = _buf.ReadInt();
        PetId = _buf.ReadInt();
        // Permanent and FamilyBattle are read with ReadBool between the int reads, and their
        // position has to match the serialized row.
        Permanent = _buf.ReadBool();
        FamilyBattle = _buf.ReadBool();
        Speed = _buf.ReadInt();
    }

    public static PetRideConfig DeserializePetRideConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PetRideConfig(_buf);
    }

    public int Index { get; private set; }
    public int PetId { get; private set; }
    public bool Permanent { get; private set; }
    public bool FamilyBattle { get; private set; }
    public int Speed { get; private set; }
    
    public const int __ID__ = -2053592566;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The two bools print through string concatenation as True or False.
        return "{ "
        + "Index:" + Index + ","
        + "PetId:" + PetId + ","
        + "Permanent:" + Permanent + ","
        + "FamilyBattle:" + FamilyBattle + ","
        + "Speed:" + Speed + ","
        + "}";
    }
}
}
