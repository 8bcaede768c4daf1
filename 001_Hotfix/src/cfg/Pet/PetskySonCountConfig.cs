/*
 * Decodes one row from a ByteBuf: three ints (Id, FullAserver, TotalCore) followed by the SonReset
 * int-to-int map. No field is a nested bean, so Resolve and TranslateText leave it unchanged.
 */
namespace cfg.Pet {
public sealed class PetskySonCountConfig : Bright.Config.BeanBase {
    /// <summary>
    /// Reads the three ints first, then the SonReset count capped at _buf.Size, then that many
    /// key/value int pairs. Capacity uses integer division, so 3 pairs reserve 3*3/2 = 4 slots. A
    /// repeated key throws from Dictionary.Add and aborts the whole row.
    /// </summary>
    public PetskySonCountConfig(Bright.Serialization.ByteBuf _buf)  {
        Id = _buf.ReadInt();
        FullAserver = _buf.ReadInt();
        TotalCore = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);SonReset = new System.Collections.Generic.Dictionary<int, int>(n1*3/2);for(var i1 = 0 ; i1 < n1 ; i1++) { int _k1;  _k1 = _buf.ReadInt();int _v1;  _v1 = _buf.ReadInt();SonReset.Add(_k1, _v1);}}
    }

    public static PetskySonCountConfig DeserializePetskySonCountConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PetskySonCountConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 满魂器消耗
    /// </summary>
    public int FullAserver { get; private set; }
    /// <summary>
    /// 自身消耗所有天魂
    /// </summary>
    public int TotalCore { get; private set; }
    /// <summary>
    /// 回退道具
    /// </summary>
    public System.Collections.Generic.Dictionary<int,int> SonReset { get; private set; }
    
    public const int __ID__ = -2101092816;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Renders SonReset through CollectionToString, and the text ends in ",}".
        return "{ "
        + "Id:" + Id + ","
        + "FullAserver:" + FullAserver + ","
        + "TotalCore:" + TotalCore + ","
        + "SonReset:" + Bright.Common.StringUtil.CollectionToString(SonReset) + ","
        + "}";
    }
}
}
