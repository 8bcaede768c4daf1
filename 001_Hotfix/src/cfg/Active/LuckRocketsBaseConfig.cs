/*
 * Reads a record from a ByteBuf: the ints Version and RunDay, a list of plain ints OnceCost, the
 * ints OnePrice and ItemId, and three strings. The record has no Award_s or nested beans, so
 * Resolve and TranslateText are empty and the strings never pass through a translator.
 */
namespace cfg.Active
{
public sealed class LuckRocketsBaseConfig : Bright.Config.BeanBase 
{
    public LuckRocketsBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Version = _buf.ReadInt();
        RunDay = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);OnceCost = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); OnceCost.Add(_e0);}}
        // OnceCost, read just before this, is a size prefix followed by that many ReadInt values,
        // with the count capped at _buf.Size. A prefix of 5 therefore reads exactly five ints when
        // Size is at least 5.
        OnePrice = _buf.ReadInt();
        ItemId = _buf.ReadInt();
        DrawTitle = _buf.ReadString();
        DrawMsg = _buf.ReadString();
        DetialMsg = _buf.ReadString();
    }

    public static LuckRocketsBaseConfig DeserializeLuckRocketsBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.LuckRocketsBaseConfig(_buf);
    }

    public int Version { get; private set; }
    public int RunDay { get; private set; }
    public System.Collections.Generic.List<int> OnceCost { get; private set; }
    public int OnePrice { get; private set; }
    public int ItemId { get; private set; }
    public string DrawTitle { get; private set; }
    public string DrawMsg { get; private set; }
    public string DetialMsg { get; private set; }

    public const int __ID__ = -1276884391;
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
        + "Version:" + Version + ","
        + "RunDay:" + RunDay + ","
        + "OnceCost:" + Bright.Common.StringUtil.CollectionToString(OnceCost) + ","
        + "OnePrice:" + OnePrice + ","
        + "ItemId:" + ItemId + ","
        + "DrawTitle:" + DrawTitle + ","
        + "DrawMsg:" + DrawMsg + ","
        + "DetialMsg:" + DetialMsg + ","
        + "}";
    }
}
}
