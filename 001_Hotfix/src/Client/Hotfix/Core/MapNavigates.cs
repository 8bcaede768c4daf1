/*
 * Shows arrow markers along a walking path on the tile map, and gives objects only to markers
 * inside the camera view, reusing them from a pool. SetPathNatigate turns grid path nodes into a
 * world position and rotation per cell, keyed by location id, and shows the visible ones at once
 * when not in battle. As the view moves, callers run BeginUpdateNavigate, then UpdateNavigate for
 * each visible cell, then EndUpdateNavigate. Shown markers are parked in a scratch dictionary,
 * moved back if their cell is still visible, and recycled if left over. Hidden markers are moved
 * to a far-off position and queued, not destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapNavigates
{
    /// <summary>
    /// Far-off position used to hide pooled markers without deactivating them.
    /// </summary>
    private static readonly Vector3 invalidPosition = new Vector3(-999999, -999999, -999999);
    /// <summary>
    /// Maps a step key dx*100+dy to the marker's rotation about Z. For example, step (1,-1) gives
    /// key 99 and a 45° turn, and step (-1,0) gives -100 and 180°. Only the eight unit steps and
    /// the zero step have keys, so any other step throws KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<int, Quaternion> dicPathNodeQuaternion = new Dictionary<int, Quaternion>
            {
                {
                    0,
                    Quaternion.identity
                },
                {
                    100,
                    Quaternion.identity
                },
                {
                    99,
                    Quaternion.Euler(0,0,45)
                },
                {
                    -1,
                    Quaternion.Euler(0,0,90)
                },
                {
                    -101,
                    Quaternion.Euler(0,0,90+45)
                },
                {
                    -100,
                    Quaternion.Euler(0,0,90+90)
                },
                {
                    -99,
                    Quaternion.Euler(0,0,90+90+45)
                },
                {
                    1,
                    Quaternion.Euler(0,0,90+90+90)
                },
                {
                    101,
                    Quaternion.Euler(0,0,90+90+90+45)
                }
            };

    private MapManager mapMgr;

    private GameObject pathNodeTemplate;

    private Transform pathNodeParent;

    /// <summary>
    /// Rotation and world position for every recorded path cell, keyed by location id, including
    /// cells that are not on screen now.
    /// </summary>
    private Dictionary<int, NavigateData> dicNavigateDatas;

    private Queue<Transform> idleNavigateQueue;

    private Dictionary<int, Transform> dicDisplay;

    /// <summary>
    /// Scratch set. Between BeginUpdateNavigate and EndUpdateNavigate it holds last pass's markers
    /// that no call has claimed yet; EndUpdateNavigate empties it.
    /// </summary>
    private Dictionary<int, Transform> dicTmp;

    /// <summary>
    /// True once a path with at least one recorded cell is set; the update methods do nothing while
    /// it is false.
    /// </summary>
    public bool IsHaveNavigate { get; private set; }

    public MapNavigates(MapManager mapMgr, GameObject pathNodeTemplate, Transform pathNodeParent)
    {
        this.mapMgr = mapMgr;
        this.pathNodeTemplate = pathNodeTemplate;
        this.pathNodeParent = pathNodeParent;
        dicNavigateDatas = new Dictionary<int, NavigateData>();
        idleNavigateQueue = new Queue<Transform>();
        dicDisplay = new Dictionary<int, Transform>();
        dicTmp = new Dictionary<int, Transform>();
    }

    /// <summary>
    /// Replaces the current path; null clears everything instead. Every fourth node (index 3, 7,
    /// 11, ...) is skipped, so markers appear in runs of three.
    /// </summary>
    public void SetPathNatigate(List<Vector2Int> pathNodes)
    {
        if (pathNodes != null)
        {
            dicNavigateDatas.Clear();

            clearAllNavigateDisplay();

            // Starting direction, so a single-node path gets key 100 and the identity rotation.
            Vector2Int lastDeltaDir = Vector2Int.right;

            for (int i = 0, count = pathNodes.Count - 1; i <= count; i++)
            {
                if ((i + 1) % 4 != 0)
                {
                    Vector2Int curPathNode = pathNodes[i];

                    // The last node has no next node and keeps the direction of the step before
                    // it.
                    if (i < count)
                    {
                        Vector2Int nextPathNode = pathNodes[i + 1];
                        lastDeltaDir = nextPathNode - curPathNode;
                    }

                    NavigateData navigateData = new NavigateData();
                    navigateData.rotation = dicPathNodeQuaternion[lastDeltaDir.x * 100 + lastDeltaDir.y];

                    Vector2 pathPostion = MapManager.LocationToWorldPos(curPathNode.x, curPathNode.y);
                    navigateData.WorldPostion = new Vector3(pathPostion.x, pathPostion.y, -0.01f);

                    // GetLocId takes the row first, then the column.
                    int locId = mapMgr.GetLocId(curPathNode.y, curPathNode.x);
                    dicNavigateDatas[locId] = navigateData;

                    //战斗中不需要直接显示
                    if (!BattleDataHolder.IsInBattle)
                    {
                        // Only markers inside the current camera rectangle get an object here; the
                        // rest appear later through UpdateNavigate.
                        if (mapMgr.curCameraRect.Contains(navigateData.WorldPostion))
                        {
                            Transform navigate = getNavigate();
                            navigate.localPosition = navigateData.WorldPostion;
                            navigate.rotation = navigateData.rotation;

                            dicDisplay.Add(locId,navigate);
                        }
                    }
                }
            }

            IsHaveNavigate = dicNavigateDatas.Count > 0;
        }
        else
            ClearAllPathNavigate();
    }

    /// <summary>
    /// Starts a visibility pass by swapping the dictionaries, so every shown marker becomes
    /// unclaimed. Leftovers from a pass that was never ended are recycled first.
    /// </summary>
    public void BeginUpdateNavigate()
    {
        if (!IsHaveNavigate)
            return;

        if (dicTmp.Count > 0)
            EndUpdateNavigate();

        Dictionary<int, Transform> swap = dicDisplay;
        dicDisplay = dicTmp;
        dicTmp = swap;
    }

    public void UpdateNavigate(int locId,int col,int row)
    {
        if (!IsHaveNavigate)
            return;

        // A marker already shown for this cell is kept as it is; otherwise one is created only if
        // the cell lies on the path.
        if (dicTmp.TryGetValue(locId,out Transform navigate))
        {
            dicDisplay.Add(locId, navigate);

            dicTmp.Remove(locId);
        }
        else
        {
            if(dicNavigateDatas.TryGetValue(locId,out NavigateData navigateData))
            {
                navigate = getNavigate();
                navigate.localPosition = navigateData.WorldPostion;
                navigate.rotation = navigateData.rotation;

                dicDisplay.Add(locId, navigate);
            }
        }
    }

    /// <summary>
    /// Recycles the markers whose cells no UpdateNavigate call visited since BeginUpdateNavigate.
    /// </summary>
    public void EndUpdateNavigate()
    {
        if (!IsHaveNavigate)
            return;

        foreach (KeyValuePair<int,Transform> kv in dicTmp)
        {
            recyleNavigate(kv.Value);
        }
        dicTmp.Clear();
    }

    /// <summary>
    /// Drops the path data and the markers; does nothing when no path is set.
    /// </summary>
    public void ClearAllPathNavigate()
    {
        if (!IsHaveNavigate)
            return;

        IsHaveNavigate = false;
        dicNavigateDatas.Clear();
        clearAllNavigateDisplay();
    }

    /// <summary>
    /// Recycles the shown markers and any left in the scratch set, but keeps the path data.
    /// </summary>
    private void clearAllNavigateDisplay()
    {
        if (dicTmp.Count > 0)
            EndUpdateNavigate();

        foreach (KeyValuePair<int,Transform> kv in dicDisplay)
        {
            recyleNavigate(kv.Value);
        }
        dicDisplay.Clear();
    }

    /// <summary>
    /// Reuses a parked marker or clones a new one under the parent. A new marker's occlusion effect
    /// is set up against the main camera once, at creation.
    /// </summary>
    private Transform getNavigate()
    {
        Transform navigate;
        if (idleNavigateQueue.Count > 0)
        {
            navigate = idleNavigateQueue.Dequeue();
        }
        else
        {
            GameObject nodeContainer = Util.Clone(pathNodeTemplate, pathNodeParent);

            RenderOcclusionShowEffect renderOcclusion = nodeContainer.GetComponent<RenderOcclusionShowEffect>();
            renderOcclusion.SetRenderState(MonoSingleton<CameraManager>.instance.MainCamera, UnityEngine.Rendering.CameraEvent.AfterForwardAlpha,1);

            navigate = nodeContainer.transform;
        }
        return navigate;
    }

    /// <summary>
    /// Null markers are ignored so they never enter the pool.
    /// </summary>
    private void recyleNavigate(Transform navigate)
    {
        if (navigate == null)
            return;

        navigate.localPosition = invalidPosition;

        idleNavigateQueue.Enqueue(navigate);
    }
}
