/*
 * Decodes one row of per-map client settings from a ByteBuf as 21 consecutive ints, from Id
 * through MAPOUTOFCONFUSION. The fields cover size and walkability, defence and damage on entry or
 * exit, battle-scene map numbers, and status flags applied on entry or cleared on exit. Every
 * value, the yes/no flags included, is kept as an int exactly as read. Resolve and TranslateText
 * have empty bodies.
 */
namespace cfg.Map
{

/// <summary>
/// ==== NewMapSet ====
/// 帮助客户端用的映射字段。
/// </summary>
public sealed class NewMapSetConfig :  Bright.Config.BeanBase 
{
    public NewMapSetConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Every later field depends on this exact order, and inserting one read shifts all
        // following values by one int.
        Id = _buf.ReadInt();
        Imagenumber = _buf.ReadInt();
        MAPWIDTH = _buf.ReadInt();
        MAPHEIGHT = _buf.ReadInt();
        MAPWALKABLE = _buf.ReadInt();
        MAPHAVEHEIGHT = _buf.ReadInt();
        MAPDEFENCE = _buf.ReadInt();
        MAPINTODAMAGE = _buf.ReadInt();
        MAPOUTOFDAMAGE = _buf.ReadInt();
        // MAPSETEDBATTLEMAP is an int as well. The three battle map numbers follow it in order 1,
        // 2, 3.
        MAPSETEDBATTLEMAP = _buf.ReadInt();
        MAPBATTLEMAP = _buf.ReadInt();
        MAPBATTLEMAP2 = _buf.ReadInt();
        MAPBATTLEMAP3 = _buf.ReadInt();
        // Only darkness and confusion have entry flags, while the exit flags cover six states. The
        // documented values are 1 and 0, but any int in the data is kept. A test for == 1 and a
        // test for != 0 therefore disagree on a value such as 2.
        MAPINTODARKNESS = _buf.ReadInt();
        MAPINTOCONFUSION = _buf.ReadInt();
        MAPOUTOFPOISON = _buf.ReadInt();
        MAPOUTOFPARALYSIS = _buf.ReadInt();
        MAPOUTOFSILENCE = _buf.ReadInt();
        MAPOUTOFSTONE = _buf.ReadInt();
        MAPOUTOFDARKNESS = _buf.ReadInt();
        MAPOUTOFCONFUSION = _buf.ReadInt();
    }

    public static NewMapSetConfig DeserializeNewMapSetConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Map.NewMapSetConfig(_buf);
    }

    /// <summary>
    /// 地图ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 地图编号
    /// </summary>
    public int Imagenumber { get; private set; }
    /// <summary>
    /// 地图宽度
    /// </summary>
    public int MAPWIDTH { get; private set; }
    /// <summary>
    /// 地图高度
    /// </summary>
    public int MAPHEIGHT { get; private set; }
    /// <summary>
    /// 地图可行走
    /// </summary>
    public int MAPWALKABLE { get; private set; }
    /// <summary>
    /// 地图高度差
    /// </summary>
    public int MAPHAVEHEIGHT { get; private set; }
    /// <summary>
    /// 地图防御修正
    /// </summary>
    public int MAPDEFENCE { get; private set; }
    /// <summary>
    /// 地图入场伤害
    /// </summary>
    public int MAPINTODAMAGE { get; private set; }
    /// <summary>
    /// 地图离场伤害
    /// </summary>
    public int MAPOUTOFDAMAGE { get; private set; }
    /// <summary>
    /// 地图是否是系统随机战斗
    /// </summary>
    public int MAPSETEDBATTLEMAP { get; private set; }
    /// <summary>
    /// 地图战斗场景地图编号
    /// </summary>
    public int MAPBATTLEMAP { get; private set; }
    /// <summary>
    /// 地图战斗场景地图编号2
    /// </summary>
    public int MAPBATTLEMAP2 { get; private set; }
    /// <summary>
    /// 地图战斗场景地图编号3
    /// </summary>
    public int MAPBATTLEMAP3 { get; private set; }
    /// <summary>
    /// 地图入场黑暗状态（1黑暗0不黑暗）
    /// </summary>
    public int MAPINTODARKNESS { get; private set; }
    /// <summary>
    /// 地图入场混乱状态（1混乱0不混乱）
    /// </summary>
    public int MAPINTOCONFUSION { get; private set; }
    /// <summary>
    /// 地图离场中毒清除（1清除0不清除）
    /// </summary>
    public int MAPOUTOFPOISON { get; private set; }
    /// <summary>
    /// 地图离场麻痹清除（1清除0不清除）
    /// </summary>
    public int MAPOUTOFPARALYSIS { get; private set; }
    /// <summary>
    /// 地图离场沉默清除（1清除0不清除）
    /// </summary>
    public int MAPOUTOFSILENCE { get; private set; }
    /// <summary>
    /// 地图离场石化清除（1清除0不清除）
    /// </summary>
    public int MAPOUTOFSTONE { get; private set; }
    /// <summary>
    /// 地图离场黑暗清除（1清除0不清除）
    /// </summary>
    public int MAPOUTOFDARKNESS { get; private set; }
    /// <summary>
    /// 地图离场混乱清除（1清除0不清除）
    /// </summary>
    public int MAPOUTOFCONFUSION { get; private set; }
    /// <summary>
    /// Compile-time constant returned by GetTypeId. It is not read from the row.
    /// </summary>
    public const int __ID__ = -1601833674;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Lists all 21 fields in read order, each followed by a comma, so the string always ends
    /// "MAPOUTOFCONFUSION:&lt;value&gt;,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Imagenumber:" + Imagenumber + ","
        + "MAPWIDTH:" + MAPWIDTH + ","
        + "MAPHEIGHT:" + MAPHEIGHT + ","
        + "MAPWALKABLE:" + MAPWALKABLE + ","
        + "MAPHAVEHEIGHT:" + MAPHAVEHEIGHT + ","
        + "MAPDEFENCE:" + MAPDEFENCE + ","
        + "MAPINTODAMAGE:" + MAPINTODAMAGE + ","
        + "MAPOUTOFDAMAGE:" + MAPOUTOFDAMAGE + ","
        + "MAPSETEDBATTLEMAP:" + MAPSETEDBATTLEMAP + ","
        + "MAPBATTLEMAP:" + MAPBATTLEMAP + ","
        + "MAPBATTLEMAP2:" + MAPBATTLEMAP2 + ","
        + "MAPBATTLEMAP3:" + MAPBATTLEMAP3 + ","
        + "MAPINTODARKNESS:" + MAPINTODARKNESS + ","
        + "MAPINTOCONFUSION:" + MAPINTOCONFUSION + ","
        + "MAPOUTOFPOISON:" + MAPOUTOFPOISON + ","
        + "MAPOUTOFPARALYSIS:" + MAPOUTOFPARALYSIS + ","
        + "MAPOUTOFSILENCE:" + MAPOUTOFSILENCE + ","
        + "MAPOUTOFSTONE:" + MAPOUTOFSTONE + ","
        + "MAPOUTOFDARKNESS:" + MAPOUTOFDARKNESS + ","
        + "MAPOUTOFCONFUSION:" + MAPOUTOFCONFUSION + ","
        + "}";
    }
}

}
