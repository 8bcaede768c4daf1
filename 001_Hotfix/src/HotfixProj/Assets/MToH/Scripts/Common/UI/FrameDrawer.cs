/*
 * Spawns FrameItem markers from the singleton's pool, either sized to bounds or placed at a point.
 * A static list tracks them so Clear can despawn them all at once.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class FrameDrawer : MonoSingleton<FrameDrawer>
{
    public SpawnPool pool;
    private static List<FrameItem> frameItems = new List<FrameItem>();

    /// <summary>
    /// Despawns every tracked item without checking IsSpawned, then empties the list.
    /// </summary>
    public static void Clear()
    {
        for (int i = 0; i < frameItems.Count; i++)
        {
            MonoSingleton<FrameDrawer>.instance.pool.Despawn(frameItems[i].transform);
        }
        frameItems.Clear();
    }

    public static FrameItem Draw(Bounds bounds, Color color)
    {
        FrameItem frameItem = MonoSingleton<FrameDrawer>.instance.pool.Spawn("FrameItem").GetComponent<FrameItem>();
        frameItems.Add(frameItem);
        frameItem.SetBounds(bounds).SetColor(color).SetDOScale();
        return frameItem;
    }

    public static FrameItem Draw(Vector3 pos, Color color)
    {
        FrameItem frameItem = MonoSingleton<FrameDrawer>.instance.pool.Spawn("FrameItem").GetComponent<FrameItem>();
        frameItems.Add(frameItem);
        frameItem.SetPosition(pos).SetColor(color).SetDOScale();
        return frameItem;
    }

    public static void Despawn(FrameItem frameItem)
    {
        // Items the pool no longer holds are skipped, so a second call does nothing and the list
        // entry is removed only on a real despawn.
        if (MonoSingleton<FrameDrawer>.instance.pool.IsSpawned(frameItem.transform))
        {
            MonoSingleton<FrameDrawer>.instance.pool.Despawn(frameItem.transform);
            frameItems.Remove(frameItem);
        }
    }
}
