/*
 * Decodes one row of per-map day/night settings from a ByteBuf: an int Floor, a string Name and a
 * bool OpenWeather, in that order. TbMapDayNightConfig keys rows by Floor, so Floor must be
 * unique.
 */
namespace cfg.Map
{

/// <summary>
/// ==== NewMapSet_DAYNIGHT ====
/// 部分界面地图昼夜
/// </summary>
public sealed class MapDayNightConfig :  Bright.Config.BeanBase 
{
    public MapDayNightConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Floor = _buf.ReadInt();
        Name = _buf.ReadString();
        // OpenWeather is read as a bool, so it takes one boolean from the stream rather than an
        // int.
        OpenWeather = _buf.ReadBool();
    }

    public static MapDayNightConfig DeserializeMapDayNightConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Map.MapDayNightConfig(_buf);
    }

    /// <summary>
    /// 地图id
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// 地图名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 是否开启天气
    /// </summary>
    public bool OpenWeather { get; private set; }
    public const int __ID__ = -1010891672;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The body is empty, so Name is not passed through translator and keeps the text read from the
    /// buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Floor:" + Floor + ","
        + "Name:" + Name + ","
        + "OpenWeather:" + OpenWeather + ","
        + "}";
    }
}

}
