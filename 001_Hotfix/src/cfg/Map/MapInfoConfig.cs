/*
 * Decodes a two-int row, Id then Hit, from a ByteBuf.
 */
namespace cfg.Map
{

/// <summary>
/// ==== MapInfo ====
/// </summary>
public sealed class MapInfoConfig :  Bright.Config.BeanBase 
{
    public MapInfoConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Hit = _buf.ReadInt();
    }

    public static MapInfoConfig DeserializeMapInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Map.MapInfoConfig(_buf);
    }

    public int Id { get; private set; }
    public int Hit { get; private set; }
    public const int __ID__ = -1752869190;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolve and TranslateText both have empty bodies, so calling either leaves the row
    /// unchanged.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// For Id 5 and Hit 2 the result is "{ Id:5,Hit:2,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Hit:" + Hit + ","
        + "}";
    }
}

}
