/*
 * Maps a map Id to a background music Id. The constructor reads the two ints from a ByteBuf in
 * that order, and ToString renders, for example, Id 3 and BgmId 7 as "{ Id:3,BgmId:7,}".
 */
namespace cfg.Actor
{

/// <summary>
/// 地图背景音乐表
/// </summary>
public sealed class MapBgmConfig :  Bright.Config.BeanBase 
{
    public MapBgmConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id is read before BgmId; reversing the reads would swap the two values without any
        // error.
        Id = _buf.ReadInt();
        BgmId = _buf.ReadInt();
    }

    public static MapBgmConfig DeserializeMapBgmConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Actor.MapBgmConfig(_buf);
    }

    /// <summary>
    /// 地图ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 背景音乐ID
    /// </summary>
    public int BgmId { get; private set; }

    public const int __ID__ = 1449598919;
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
        + "BgmId:" + BgmId + ","
        + "}";
    }
}

}
