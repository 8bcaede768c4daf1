/*
 * Reads six integers from a ByteBuf in a fixed order into an immutable bean with no nested beans
 * or text, so Resolve and TranslateText do nothing. ToString prints the values in the same order
 * they were read.
 */
namespace cfg.Team
{

public sealed class TeamMapSafeConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1524649725;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The ints are stored exactly as read, in the order Mapid, Floor, LeftX, LeftY, RightX,
    /// RightY; nothing orders LeftX against RightX or LeftY against RightY.
    /// </summary>
    public TeamMapSafeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        LeftX = _buf.ReadInt();
        LeftY = _buf.ReadInt();
        RightX = _buf.ReadInt();
        RightY = _buf.ReadInt();
    }

    public static TeamMapSafeConfig DeserializeTeamMapSafeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Team.TeamMapSafeConfig(_buf);
    }

    public int Mapid { get; private set; }
    public int Floor { get; private set; }
    public int LeftX { get; private set; }
    public int LeftY { get; private set; }
    public int RightX { get; private set; }
    public int RightY { get; private set; }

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
        + "LeftX:" + LeftX + ","
        + "LeftY:" + LeftY + ","
        + "RightX:" + RightX + ","
        + "RightY:" + RightY + ","
        + "}";
    }
}

}
