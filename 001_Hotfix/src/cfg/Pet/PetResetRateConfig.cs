/*
 * Decodes one rate row from a ByteBuf: an int Id followed by a counted list of ints, Rate, kept in
 * stream order.
 */
namespace cfg.Pet {
public sealed class PetResetRateConfig : Bright.Config.BeanBase {
    public PetResetRateConfig(Bright.Serialization.ByteBuf _buf)  {
        // After Id, the constructor reads a count, caps it at _buf.Size and reads that many ints
        // into Rate. A count of zero leaves Rate empty but never null.
        Id = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rate = new System.Collections.Generic.List<int>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { int _e1;  _e1 = _buf.ReadInt(); Rate.Add(_e1);}}
    }

    public static PetResetRateConfig DeserializePetResetRateConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PetResetRateConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 1个配置对应5个等阶规则
    /// </summary>
    public System.Collections.Generic.List<int> Rate { get; private set; }
    
    public const int __ID__ = -1004807871;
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
        + "Rate:" + Bright.Common.StringUtil.CollectionToString(Rate) + ","
        + "}";
    }
}
}
