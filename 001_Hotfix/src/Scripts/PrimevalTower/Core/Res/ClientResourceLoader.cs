/*
 * Holds a shared cache of color-change animation data keyed by animation ID, and stores
 * per-animation, per-frame point arrays in one binary file under the persistent data directory.
 * WriteCoordData and ReadCoordData share one layout: an animation count, then for each animation
 * its ID and frame count, then for each frame its number, point count and x/y float pairs. Reading
 * before any file has been written returns an empty dictionary.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 变色动画数据：目标动画使用的变色材质
/// </summary>
public class ChangeColorAnimData
{
    public uint changeColorAnimID;
    public string changeColorMat;
    public bool expandTexture;
}

/// <summary>
/// 客户端资源数据：变色动画表缓存，动画坐标数据的读写（保存在持久化目录）
/// </summary>
public static class ClientResourceLoader
{
    public static readonly Dictionary<uint, ChangeColorAnimData> ChangeColorAnimCache = new Dictionary<uint, ChangeColorAnimData>();

    private static string CoordDataPath
    {
        get { return Path.Combine(Application.persistentDataPath, "animcoord.bytes"); }
    }

    /// <summary>
    /// 读取动画坐标：动画ID -> (帧序号 -> 坐标)
    /// </summary>
    public static Dictionary<uint, Dictionary<int, Vector2[]>> ReadCoordData()
    {
        var result = new Dictionary<uint, Dictionary<int, Vector2[]>>();
        string file = CoordDataPath;
        if (!File.Exists(file))
        {
            return result;
        }
        // Fields must be read in exactly the order WriteCoordData writes them; a truncated file
        // makes the BinaryReader throw EndOfStreamException partway through.
        using (var reader = new BinaryReader(File.OpenRead(file)))
        {
            int animCount = reader.ReadInt32();
            for (int i = 0; i < animCount; i++)
            {
                uint animId = reader.ReadUInt32();
                int frameCount = reader.ReadInt32();
                // frameCount only sets the initial capacity; a repeated frame number overwrites
                // the earlier entry, as does a repeated animation ID below.
                var frames = new Dictionary<int, Vector2[]>(frameCount);
                for (int j = 0; j < frameCount; j++)
                {
                    int frame = reader.ReadInt32();
                    int pointCount = reader.ReadInt32();
                    var points = new Vector2[pointCount];
                    for (int k = 0; k < pointCount; k++)
                    {
                        points[k] = new Vector2(reader.ReadSingle(), reader.ReadSingle());
                    }
                    frames[frame] = points;
                }
                result[animId] = frames;
            }
        }
        return result;
    }

    public static void WriteCoordData(Dictionary<uint, Dictionary<int, Vector2[]>> data)
    {
        string file = CoordDataPath;
        // The parent directory is created if absent, and File.Create truncates an existing file,
        // so every write replaces the whole data set.
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (var writer = new BinaryWriter(File.Create(file)))
        {
            // Counts are written as int to match ReadInt32 on the read side, and animation IDs as
            // uint to match ReadUInt32.
            writer.Write(data.Count);
            foreach (var anim in data)
            {
                writer.Write(anim.Key);
                writer.Write(anim.Value.Count);
                foreach (var frame in anim.Value)
                {
                    writer.Write(frame.Key);
                    writer.Write(frame.Value.Length);
                    for (int k = 0; k < frame.Value.Length; k++)
                    {
                        writer.Write(frame.Value[k].x);
                        writer.Write(frame.Value[k].y);
                    }
                }
            }
        }
    }
}
