/*
 * Decodes one pray bonus row from a ByteBuf: nine fields, four strings and five ints, read in a
 * fixed order that has to match the stored row. No field is a nested bean, so Resolve and
 * TranslateText leave every value as read.
 */
namespace cfg.Pet {
public sealed class PrayBonusConfig : Bright.Config.BeanBase {
    public PrayBonusConfig(Bright.Serialization.ByteBuf _buf)  {
        // Each read consumes the next value from the shared buffer, so the order Id, Name, Key,
        // Val, SkillId, EffectType, EffectValue, Desctibe, StarLevel is the layout itself.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        // Key and Val, and later EffectType and EffectValue, are each read as a string followed by
        // an int. Swapping a string read with an int read misaligns all later fields.
        Key = _buf.ReadString();
        Val = _buf.ReadInt();
        SkillId = _buf.ReadInt();
        EffectType = _buf.ReadString();
        EffectValue = _buf.ReadInt();
        Desctibe = _buf.ReadString();
        StarLevel = _buf.ReadInt();
    }

    public static PrayBonusConfig DeserializePrayBonusConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PrayBonusConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public string Key { get; private set; }
    public int Val { get; private set; }
    /// <summary>
    /// 技能id
    /// </summary>
    public int SkillId { get; private set; }
    public string EffectType { get; private set; }
    public int EffectValue { get; private set; }
    public string Desctibe { get; private set; }
    /// <summary>
    /// 技能星级
    /// </summary>
    public int StarLevel { get; private set; }
    
    public const int __ID__ = 1310538520;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The translator is never applied to Name, Desctibe or any other string field.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Key:" + Key + ","
        + "Val:" + Val + ","
        + "SkillId:" + SkillId + ","
        + "EffectType:" + EffectType + ","
        + "EffectValue:" + EffectValue + ","
        + "Desctibe:" + Desctibe + ","
        + "StarLevel:" + StarLevel + ","
        + "}";
    }
}
}
