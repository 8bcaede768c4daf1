/*
 * Holds app-wide constants: a UTF-8 encoding that writes no byte-order mark, the popup hide delay,
 * the pixel-perfect window sizes, and the map folder under persistent data, which is rebuilt on
 * each read.
 */
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 全局定义
/// </summary>
public static class GlobalDefine
{
    public static readonly Encoding UTF8 = new UTF8Encoding(false);

    /// <summary>
    /// 点击弹出菜单之外后，菜单延迟隐藏的时间(秒)，让这次点击先落到菜单的按钮上
    /// </summary>
    public const float HideTime = 0.1f;

    /// <summary>
    /// 像素完美的窗口分辨率(宽,高)：640*360的整数倍，设置界面的分辨率下拉框
    /// </summary>
    public static readonly int[][] PIXELS_PERFECT_RESOLUTIONS =
    {
        new[] { 1280, 720 },
        new[] { 1920, 1080 },
        new[] { 2560, 1440 },
        new[] { 3200, 1800 },
        new[] { 3840, 2160 },
    };

    /// <summary>
    /// 地图文件目录(楼层dat、跨图寻路图)
    /// </summary>
    public static string MAP_PATH => Path.Combine(Application.persistentDataPath, "map");
}
