/*
 * Holds one pet reset price row decoded from a ByteBuf: an int Id, a bool flag, the Mojing and
 * Stone int-to-int maps, and five trailing ints. The constructor reads them in that fixed order,
 * and DeserializePetResetPriceConfig only forwards to it. Resolve and TranslateText are empty
 * because no field is a nested bean.
 */
namespace cfg.Pet {
public sealed class PetResetPriceConfig : Bright.Config.BeanBase {
    public PetResetPriceConfig(Bright.Serialization.ByteBuf _buf)  {
        Id = _buf.ReadInt();
        // Flg is read with ReadBool, not ReadInt. Changing the read type would misalign Mojing and
        // every later field.
        Flg = _buf.ReadBool();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Mojing = new System.Collections.Generic.Dictionary<int, int>(n1*3/2);for(var i1 = 0 ; i1 < n1 ; i1++) { int _k1;  _k1 = _buf.ReadInt();int _v1;  _v1 = _buf.ReadInt();Mojing.Add(_k1, _v1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Stone = new System.Collections.Generic.Dictionary<int, int>(n2*3/2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _k2;  _k2 = _buf.ReadInt();int _v2;  _v2 = _buf.ReadInt();Stone.Add(_k2, _v2);}}
        // ProtectBlackMin through ProtectFullMax are five plain ints read back to back after the
        // Stone map, with SkySonId between the two Min/Max pairs. No relation between a Min and
        // its Max is enforced while reading.
        ProtectBlackMin = _buf.ReadInt();
        ProtectBlackMax = _buf.ReadInt();
        SkySonId = _buf.ReadInt();
        ProtectFullMin = _buf.ReadInt();
        ProtectFullMax = _buf.ReadInt();
    }

    public static PetResetPriceConfig DeserializePetResetPriceConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PetResetPriceConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 用途表示后台生成(true)与非后台生成(false)
    /// </summary>
    public bool Flg { get; private set; }
    public System.Collections.Generic.Dictionary<int,int> Mojing { get; private set; }
    public System.Collections.Generic.Dictionary<int,int> Stone { get; private set; }
    /// <summary>
    /// 不保留技能保护gm
    /// </summary>
    public int ProtectBlackMin { get; private set; }
    public int ProtectBlackMax { get; private set; }
    public int SkySonId { get; private set; }
    /// <summary>
    /// 保留技能保护gm
    /// </summary>
    public int ProtectFullMin { get; private set; }
    public int ProtectFullMax { get; private set; }
    
    public const int __ID__ = 1532207308;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Bool values concatenate as True or False. The map contents go through
        // CollectionToString, and the text ends in ",}".
        return "{ "
        + "Id:" + Id + ","
        + "Flg:" + Flg + ","
        + "Mojing:" + Bright.Common.StringUtil.CollectionToString(Mojing) + ","
        + "Stone:" + Bright.Common.StringUtil.CollectionToString(Stone) + ","
        + "ProtectBlackMin:" + ProtectBlackMin + ","
        + "ProtectBlackMax:" + ProtectBlackMax + ","
        + "SkySonId:" + SkySonId + ","
        + "ProtectFullMin:" + ProtectFullMin + ","
        + "ProtectFullMax:" + ProtectFullMax + ","
        + "}";
    }
}
}
