/*
 * Keeps 256-colour tables read from files in the map folder, plus one shared current table. Load
 * starts every colour as opaque black and overwrites colours from the file. SetCurrent replaces
 * the shared table only when the number differs, and the first use of the type loads table 0.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 256色调色板：地图格子、物件在小地图上按色号取色；CurrentPalette是当前使用的调色板(服务器的调色板协议切换)
/// </summary>
public class Palette
{
    public const int ColorCount = 256;

    public readonly int number;
    public readonly Color32[] colors = new Color32[ColorCount];

    public static Palette CurrentPalette { get; private set; } = Load(0);

    private Palette(int number)
    {
        this.number = number;
        for (int i = 0; i < ColorCount; i++)
        {
            colors[i] = new Color32(0, 0, 0, 255);
        }
    }

    public static void SetCurrent(int number)
    {
        if (CurrentPalette == null || CurrentPalette.number != number)
        {
            CurrentPalette = Load(number);
        }
    }

    /// <summary>
    /// 读地图目录下的palet_{number:D2}.cgp：从色号0起每色依次为B、G、R三个字节；文件缺失或不足的色号为黑色
    /// </summary>
    public static Palette Load(int number)
    {
        var palette = new Palette(number);
        string path = Path.Combine(GlobalDefine.MAP_PATH, string.Format("palet_{0:D2}.cgp", number));
        if (File.Exists(path))
        {
            byte[] bytes = File.ReadAllBytes(path);
            // The bound stops at the last complete three-byte entry. For example, a 10-byte file
            // fills colours 0 to 2 and leaves colour 3 onward black.
            for (int i = 0; i < ColorCount && i * 3 + 2 < bytes.Length; i++)
            {
                // Bytes are stored B, G, R, so colour 1 takes red from byte 5, green from byte 4
                // and blue from byte 3.
                palette.colors[i] = new Color32(bytes[i * 3 + 2], bytes[i * 3 + 1], bytes[i * 3], 255);
            }
        }
        return palette;
    }
}
