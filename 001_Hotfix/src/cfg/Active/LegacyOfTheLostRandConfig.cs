/*
 * Reads an Id, a Min, a Max and then an int-to-int dictionary Adds from a ByteBuf. The record
 * holds no Award_s or text, so Resolve and TranslateText do nothing.
 */
namespace cfg.Active
{
public sealed class LegacyOfTheLostRandConfig : Bright.Config.BeanBase 
{
    public LegacyOfTheLostRandConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Min = _buf.ReadInt();
        // Max is the last scalar. The Adds map that follows is a size prefix capped at _buf.Size,
        // then key/value int pairs, with capacity n0 * 3 / 2, so 4 entries reserve 6 slots. A key
        // repeated in the buffer makes Dictionary.Add throw ArgumentException.
        Max = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Adds = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { int _k0; int _v0;  _k0 = _buf.ReadInt(); _v0 = _buf.ReadInt(); Adds.Add(_k0, _v0); }}
    }

    public static LegacyOfTheLostRandConfig DeserializeLegacyOfTheLostRandConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.LegacyOfTheLostRandConfig(_buf);
    }

    public int Id { get; private set; }
    public int Min { get; private set; }
    public int Max { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> Adds { get; private set; }

    public const int __ID__ = -1526252460;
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
        + "Min:" + Min + ","
        + "Max:" + Max + ","
        + "Adds:" + Bright.Common.StringUtil.CollectionToString(Adds) + ","
        + "}";
    }
}
}
