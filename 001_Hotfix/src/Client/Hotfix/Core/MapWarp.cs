/*
 * Shows warp-point effects on the visible map cells, taking objects from a spawn pool and keeping
 * hidden ones in a local queue. Callers run BeginUpdateWarp, then UpdateWarp for each visible
 * cell, then EndUpdateWarp. Effects still on screen carry over, new warp cells get one, and
 * leftovers are parked far away. MapWarpInfo links a warp's source and destination points. Destroy
 * returns every effect to the pool.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

public struct MapWarpInfo
{
    public MapPoint from;

    public MapPoint to;

    /// <summary>
    /// Valid only when both ends are valid.
    /// </summary>
    public bool IsValid()
    {
        return from.IsValid() && to.IsValid();
    }
}

public class MapWarps
{
    private static readonly Vector3 invalidPosition = new Vector3(-999999, -999999, -999999);

    private PathologicalGames.SpawnPool warpPool;

    private Transform warpDisplayParent;

    private MapManager mapMgr;

    private Queue<Transform> idleWarpQueue;

    private Dictionary<int, Transform> dicDisplay;

    private Dictionary<int, Transform> dicTmp;

    public MapWarps(MapManager mapMgr, PathologicalGames.SpawnPool warpPool, Transform warpDisplayParent)
    {
        this.mapMgr = mapMgr;
        this.warpPool = warpPool;
        this.warpDisplayParent = warpDisplayParent;
        idleWarpQueue = new Queue<Transform>();
        dicDisplay = new Dictionary<int, Transform>();
        dicTmp = new Dictionary<int, Transform>();
    }

    /// <summary>
    /// Swaps the shown set into the scratch set so the coming UpdateWarp calls can reclaim those
    /// effects. An unfinished earlier pass is flushed first.
    /// </summary>
    public void BeginUpdateWarp()
    {
        if (dicTmp.Count > 0)
            EndUpdateWarp();

        Dictionary<int, Transform> swap = dicDisplay;
        dicDisplay = dicTmp;
        dicTmp = swap;
    }

    public void UpdateWarp(int locId, int col, int row)
    {
        // An effect already shown on this cell carries over without a new warp check.
        if (dicTmp.TryGetValue(locId, out Transform warp))
        {
            dicDisplay.Add(locId, warp);

            dicTmp.Remove(locId);
        }
        else
        {
            if (mapMgr.IsWarpPoint(col, row))
            {
                warp = getWarp();

                //面块的特效层需要符合层级 根据篱笆特效设置 无法过滤篱笆的模型
                warp.gameObject.layer = HotfixDef.BuildingLayer;

                // The conversion to Vector3 gives z 0, which is replaced below by the cell's depth
                // at height 0 minus 0.0015.
                Vector3 warpWorldPos = MapManager.LocationToWorldPos(col, row);

                warpWorldPos.z = MapManager.FloatLocationToWorldPosWithDepth(new Vector2(col, row), 0).z - 0.0015f;

                warp.localPosition = warpWorldPos;
                dicDisplay.Add(locId, warp);
            }
        }
    }

    /// <summary>
    /// Effects not reclaimed during this pass are hidden and queued.
    /// </summary>
    public void EndUpdateWarp()
    {
        foreach (KeyValuePair<int, Transform> kv in dicTmp)
        {
            recyleWarp(kv.Value);
        }
        dicTmp.Clear();
    }

    /// <summary>
    /// Hides every effect but keeps them in the local queue rather than returning them to the pool.
    /// </summary>
    public void ClearAllWarp()
    {
        if (dicTmp.Count > 0)
            EndUpdateWarp();

        foreach (KeyValuePair<int, Transform> kv in dicDisplay)
        {
            recyleWarp(kv.Value);
        }
        dicDisplay.Clear();
    }

    private Transform getWarp()
    {
        Transform warp;
        if (idleWarpQueue.Count > 0)
        {
            warp = idleWarpQueue.Dequeue();
        }
        else
        {
            warp = warpPool.Spawn("Warp", warpDisplayParent);
        }
        return warp;
    }

    private void recyleWarp(Transform mapWarp)
    {
        mapWarp.localPosition = invalidPosition;

        idleWarpQueue.Enqueue(mapWarp);
    }

    /// <summary>
    /// Despawns shown, leftover and queued effects under the pool's transform, then nulls all
    /// collections, so no other method may be called afterwards.
    /// </summary>
    public void Destroy()
    {
        Transform despwanParent = warpPool.transform;
        if (dicDisplay.Count > 0)
        {
            foreach (KeyValuePair<int, Transform> kv in dicDisplay)
            {
                warpPool.Despawn(kv.Value, despwanParent);
            }
        }
        dicDisplay = null;
        if (dicTmp.Count > 0)
        {
            foreach (KeyValuePair<int, Transform> kv in dicTmp)
            {
                warpPool.Despawn(kv.Value, despwanParent);
            }
        }
        dicTmp = null;
        if (idleWarpQueue.Count > 0)
        {
            while (idleWarpQueue.Count > 0)
            {
                warpPool.Despawn(idleWarpQueue.Dequeue(), despwanParent);
            }
        }
        idleWarpQueue = null;
        warpPool = null;
        warpDisplayParent = null;
        mapMgr = null;
    }
}
