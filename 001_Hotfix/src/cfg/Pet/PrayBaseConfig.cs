/*
 * Decodes one pray row from a ByteBuf as Id, PetId, an AttrName string and MaxLevel, read in that
 * order.
 */
namespace cfg.Pet {
public sealed class PrayBaseConfig : Bright.Config.BeanBase {
    public PrayBaseConfig(Bright.Serialization.ByteBuf _buf)  {
        Id = _buf.ReadInt();
        PetId = _buf.ReadInt();
        AttrName = _buf.ReadString();
        // MaxLevel is stored as read. Nothing here bounds it or checks it against other rows.
        MaxLevel = _buf.ReadInt();
    }

    public static PrayBaseConfig DeserializePrayBaseConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PrayBaseConfig(_buf);
    }

    public int Id { get; private set; }
    public int PetId { get; private set; }
    public string AttrName { get; private set; }
    public int MaxLevel { get; private set; }
    
    public const int __ID__ = -592502852;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// AttrName is not passed to the translator, so it keeps the buffer's text.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "PetId:" + PetId + ","
        + "AttrName:" + AttrName + ","
        + "MaxLevel:" + MaxLevel + ","
        + "}";
    }
}
}
