/// <summary>
/// Holds the birthplace names shown in the interface, indexed by position.
/// </summary>
public static class MapDefine
{
    /// <summary>
    /// 出生地图名(显示在界面上的那种)
    /// </summary>
    public static string[] bornPlaceNames =
    {
        "法兰城",
        "法兰城",
        "法兰城",
        "法兰城",
    };
}
