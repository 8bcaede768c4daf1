/*
 * Shared constants for the hotfix code: the animation id range, colors, layer numbers, sorting
 * layer names and default values.
 */
using UnityEngine;

public static class HotfixDef
{
    public const uint DefaultReplaceAnimId = 100002;

    public const uint ANI_ID_START = 100000;
    public const uint ANI_ID_END = 180000;
    /// <summary>
    /// Both ends are inclusive: 100000 and 180000 pass, while 99999 and 180001 do not.
    /// </summary>
    public static bool CheckIsAnimator(uint no) { return no >= ANI_ID_START && no <= ANI_ID_END; } // 动态资源ID段

    public static Color ColorWhiteTransparent = new Color(1, 1, 1, 0);
    public static Color ColorWhite = Color.white;
    /// <summary>
    /// The components work out to about 0.969, 0.635, 1 and 1.
    /// </summary>
    public static Color ColorPurple = new Color(247f / 255, 162f / 255, 1, 1); // 定制光效颜色

    public static int DefaultLayer = 1;
    public static int BuildingLayer = 6;
    public const uint MAX_MAPPED_SPRITE_COUNT = 500000;     // 马赛克手帕合拼最大集合数
    public const int INVISIBLE_MAP_SPRITE_ID = 999;     // 隐藏马赛克集合
    public static string DefaultSortLayer = "Default";
    public static string TileSortLayer = "Tile";

    public const float DEFAULT_ANIMATION_SPEED = 1f;

    public const float DISTANCE_PIXEL_RATIO = 100f;
}
