/*
 * Decodes one row of map effect timing from a ByteBuf, keyed by Id in TbMapEffectConfig. Five ints
 * come first, then five strings for month, day, hour, minute and expiry. The time fields stay raw
 * strings, because nothing in this class parses or validates them.
 */
namespace cfg.Map
{

/// <summary>
/// ==== map_effect ====
/// 地图切换独立特效时间配置
/// </summary>
public sealed class MapEffectConfig :  Bright.Config.BeanBase 
{
    public MapEffectConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        Effect = _buf.ReadInt();
        // Level is stored as read. This class never compares rows, so any priority ordering has to
        // be applied by whoever reads it.
        Level = _buf.ReadInt();
        // All five strings follow the five ints, and swapping the two blocks would misread both.
        Month = _buf.ReadString();
        Day = _buf.ReadString();
        Hour = _buf.ReadString();
        Min = _buf.ReadString();
        Expire = _buf.ReadString();
    }

    public static MapEffectConfig DeserializeMapEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Map.MapEffectConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 地图id
    /// </summary>
    public int Mapid { get; private set; }
    /// <summary>
    /// 地图层数
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// 特效id
    /// </summary>
    public int Effect { get; private set; }
    /// <summary>
    /// 特效等级(优先级)
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 月
    /// </summary>
    public string Month { get; private set; }
    /// <summary>
    /// 日
    /// </summary>
    public string Day { get; private set; }
    /// <summary>
    /// 时
    /// </summary>
    public string Hour { get; private set; }
    /// <summary>
    /// 分
    /// </summary>
    public string Min { get; private set; }
    /// <summary>
    /// 有效期
    /// </summary>
    public string Expire { get; private set; }
    public const int __ID__ = -155741475;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// String fields are concatenated without quotes or escaping, so a value containing a comma
    /// blurs the field boundaries in the output.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "Effect:" + Effect + ","
        + "Level:" + Level + ","
        + "Month:" + Month + ","
        + "Day:" + Day + ","
        + "Hour:" + Hour + ","
        + "Min:" + Min + ","
        + "Expire:" + Expire + ","
        + "}";
    }
}

}
