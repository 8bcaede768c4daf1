/*
 * Decodes one race relationship row from a ByteBuf: an int Id, a SelfName string and four int
 * restraint values, read in fixed order. It has no collections or nested beans, so Resolve and
 * TranslateText change nothing.
 */
namespace cfg.Pet {
public sealed class RaceRelationshipConfig : Bright.Config.BeanBase {
    public RaceRelationshipConfig(Bright.Serialization.ByteBuf _buf)  {
        Id = _buf.ReadInt();
        SelfName = _buf.ReadString();
        // The four restraint ints are read in the order full, half, be-full, be-half. Each is just
        // the int from the stream, with no lookup or check against other rows.
        FullRestraint = _buf.ReadInt();
        HalfRestraint = _buf.ReadInt();
        BeFullRestraint = _buf.ReadInt();
        BeHalfRestraint = _buf.ReadInt();
    }

    public static RaceRelationshipConfig DeserializeRaceRelationshipConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.RaceRelationshipConfig(_buf);
    }

    public int Id { get; private set; }
    public string SelfName { get; private set; }
    /// <summary>
    /// 克制
    /// </summary>
    public int FullRestraint { get; private set; }
    /// <summary>
    /// 半克制
    /// </summary>
    public int HalfRestraint { get; private set; }
    /// <summary>
    /// 被克制
    /// </summary>
    public int BeFullRestraint { get; private set; }
    /// <summary>
    /// 被半克制
    /// </summary>
    public int BeHalfRestraint { get; private set; }
    
    public const int __ID__ = -2102854086;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// SelfName is not passed to the translator, so it keeps the text read from the buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Lists Id, SelfName and the four restraint values in read order, ending in ",}".
        return "{ "
        + "Id:" + Id + ","
        + "SelfName:" + SelfName + ","
        + "FullRestraint:" + FullRestraint + ","
        + "HalfRestraint:" + HalfRestraint + ","
        + "BeFullRestraint:" + BeFullRestraint + ","
        + "BeHalfRestraint:" + BeHalfRestraint + ","
        + "}";
    }
}
}
