/*
 * Reads two integers, Mapid then Floor, from a ByteBuf into an immutable bean. Resolve and
 * TranslateText are empty because there is nothing nested to link or translate, and ToString
 * prints both values.
 */
namespace cfg.Team
{

public sealed class TeamMapWhiteConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1857178435;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Swapping the two reads would silently exchange Mapid and Floor.
    /// </summary>
    public TeamMapWhiteConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
    }

    public static TeamMapWhiteConfig DeserializeTeamMapWhiteConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Team.TeamMapWhiteConfig(_buf);
    }

    public int Mapid { get; private set; }
    public int Floor { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "}";
    }
}

}
