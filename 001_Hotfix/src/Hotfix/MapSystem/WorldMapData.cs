/*
 * Tracks one walk request as it moves through its stages: a route across map points is built
 * first, then a cell path to each point, with both searches run asynchronously by MapManager. Each
 * stage stores a continuation in onNextAction. The continuation runs when the search result
 * arrives, if Execute has already set isExecuting; otherwise Execute runs it later. Requests come
 * from a ClassPool and are reset by Exit, and WalkRequestInfo stores a request's identity and
 * target so that a new request can be built from it.
 */
using UnityEngine;
using System.Collections.Generic;
using Hotfix.Core;

public struct WalkRequestInfo
{
    /// <summary>
    /// Each access builds a new value with only isValid set.
    /// </summary>
    public static WalkRequestInfo Valid => new WalkRequestInfo { isValid = true };
    public bool isValid { readonly get => _isValid; private set => _isValid = value; }
    bool _isValid;

    public int requestId;
    public EWalkRequestType type;
    public System.Action<bool, EWalkError> reachCallBack;
    public int targetMapId;
    public Vector2Int targetLocation;
    public EWalkState state;
    public int saveMapId;
    public bool needOpenAutoPathFind;
    public bool needOpenMapNavigate;
    public bool ignoreHalfwayWarp;

    public void Destroy()
    {
        isValid = false;
        reachCallBack = null;
    }

    public static WalkRequestInfo InValid = new WalkRequestInfo { isValid = false };
}

public class WalkRequest
{
    /// <summary>
    /// Shared by all requests and raised once per Enter, so ids grow across the whole program.
    /// </summary>
    public static int hanleIdSpawner = 0;

    /// <summary>
    /// The constructor is private, so requests come only from here, reusing a pooled instance when
    /// one is available.
    /// </summary>
    public static WalkRequest Create()
    {
        var newRequest = SingletonExt<ClassPool>.Instance.Pop(typeof(WalkRequest)) as WalkRequest;
        if (newRequest == null)
            newRequest = new WalkRequest();
        return newRequest;
    }

    public EWalkRequestType type;
    public int requestId;
    public bool isExecuting;

    public Vector2Int targetLocation { get; private set; }
    public int targetMapId { get; private set; }

    public int nextTargetMapId { get; private set; }

    public System.Action<bool, EWalkError> reachCallBack { get; private set; }

    public List<Vector2Int> pathNodes;
    public int reachNodeIndex;

    public List<MapPoint> generalPoints;
    public int generalPointIndex { get; private set; }
    public MapPoint nextPoint { get; private set; }
    public bool waitStop;
    public bool ignoreHalfwayWarp;
    /// <summary>
    /// A new or reset request starts in Exit, so Execute does nothing until Enter has been called.
    /// </summary>
    public EWalkState state = EWalkState.Exit;

    WalkRequest()
    {

    }

    public void Enter(System.Action<bool, EWalkError> reachCallBack, System.Action<WalkRequest, EWalkError> onFailCallBack, EWalkRequestType type, bool ignoreHalfwayWarp)
    {
        state = EWalkState.Enter;
        this.type = type;
        this.reachCallBack = reachCallBack;
        this.onFailCallBack = onFailCallBack;
        this.ignoreHalfwayWarp = ignoreHalfwayWarp;
        // If the counter wraps around to 0, it is raised once more, because Exit uses 0 to mark a
        // request with no id.
        requestId = ++hanleIdSpawner;
        if (requestId == 0)
            requestId = ++hanleIdSpawner;
    }

    public void Execute()
    {
        if (state == EWalkState.Exit)
            return;

        isExecuting = true;

        // A pending action runs only after a result has arrived; in the Begin states the path
        // callbacks run it themselves once isExecuting is set. The field is cleared before the
        // call so that the action can store the next continuation.
        if (onNextAction != null && (state == EWalkState.OnGeneralPath || state == EWalkState.OnPathFind))
        {
            var temp = onNextAction;
            onNextAction = null;
            temp(this);
        }
    }

    public void GeneralPath(MapPoint beginPoint, MapPoint endPoint, System.Action<WalkRequest> onGeneralCallBack)
    {
        // A route can be requested only once, directly after Enter.
        if (state != EWalkState.Enter)
            return;

        targetMapId = endPoint.mapIndex;
        targetLocation = endPoint.GetLocation();
        pathFinder = MonoSingleton<MapManager>.instance.GeneralPath(beginPoint, endPoint, onPathGeneral);
        // When no search could be started, the failure is reported at once and the state stays
        // Enter.
        if (pathFinder == null)
        {
            onFailCallBack(this, EWalkError.CannotFindPath);
            return;
        }

        state = EWalkState.BeginGeneralPath;
        onNextAction = onGeneralCallBack;
    }

    public void FindNextPointPath(Vector2Int beginLocation, System.Action<WalkRequest> onPathFindCallBack)
    {
        nextTargetMapId = nextPoint.mapIndex;

        pathFinder = MonoSingleton<MapManager>.instance.FindPath(beginLocation, nextPoint.GetLocation(), onPathFind);
        if (pathFinder == null)
        {
            onFailCallBack(this, EWalkError.CannotFindPath);
            return;
        }

        state = EWalkState.BeginFindPath;
        onNextAction = onPathFindCallBack;
    }

    /// <summary>
    /// The last point is the destination, so with 3 points the check is true at index 0 and 1 and
    /// false at index 2.
    /// </summary>
    public bool HaveNextGeneralPoint()
    {
        return generalPoints != null && generalPointIndex < generalPoints.Count - 1;
    }

    /// <summary>
    /// Callers should first check HaveNextGeneralPoint; index 0 is never returned here, so the
    /// first call moves to index 1.
    /// </summary>
    public void NextGeneralPoint()
    {
        ++generalPointIndex;
        nextPoint = generalPoints[generalPointIndex];

        nextTargetMapId = nextPoint.mapIndex;
    }

    private void onPathGeneral(List<MapPoint> generalPath)
    {
        pathFinder?.Dispose();
        pathFinder = null;

        if (generalPath == null || generalPath.Count == 0)
        {
            onFailCallBack(this, EWalkError.TargetCannotReach);
            return;
        }

        // A route with a single point holds only the start, which means the request is already at
        // its target.
        if (generalPath.Count == 1)
        {
            onFailCallBack(this, EWalkError.HaveAtTarget);
            return;
        }

        state = EWalkState.OnGeneralPath;
        generalPoints = generalPath;
        generalPointIndex = 0;


        if (isExecuting)
        {
            var temp = onNextAction;
            onNextAction = null;
            temp(this);
        }
    }

    public void FindPath(Vector2Int beginLocation, Vector2Int targetLocation, System.Action<WalkRequest> onPathFindCallBack)
    {
        nextTargetMapId = targetMapId = MonoSingleton<MapManager>.instance.currentFloor;
        this.targetLocation = targetLocation;

        pathFinder = MonoSingleton<MapManager>.instance.FindPath(beginLocation, targetLocation, onPathFind);
        if (pathFinder == null)
        {
            onFailCallBack(this, EWalkError.CannotFindPath);
            return;
        }

        state = EWalkState.BeginFindPath;
        onNextAction = onPathFindCallBack;
    }

    /// <summary>
    /// Only server-driven moves accept nodes. While moving, the new cell is appended unless it
    /// repeats the last one; in any other state the path is replaced by this single cell and the
    /// callback runs now or waits for Execute.
    /// </summary>
    public void ServerSyncePathNode(Vector2Int targetLocation, System.Action<WalkRequest> callBack)
    {
        if (type != EWalkRequestType.ServerSyncMove)
            return;

        if (state == EWalkState.Moving)
        {
            if (pathNodes.Count == 0 || pathNodes[pathNodes.Count - 1] != targetLocation)
                pathNodes.Add(targetLocation);
        }
        else
        {
            if (pathNodes == null)
                pathNodes = new List<Vector2Int>() { targetLocation };
            else
            {
                pathNodes.Clear();
                pathNodes.Add(targetLocation);
            }
            state = EWalkState.OnPathFind;

            if (isExecuting)
            {
                callBack?.Invoke(this);
            }
            else
                onNextAction = callBack;
        }
    }

    /// <summary>
    /// The new info records whether this request is the player's current auto-path or
    /// map-navigation request, so those modes can be restored for the request built from it.
    /// </summary>
    public WalkRequestInfo SaveToNew()
    {
        var info = WalkRequestInfo.Valid;

        info.requestId = requestId;
        info.type = type;
        info.reachCallBack = reachCallBack;
        info.targetMapId = targetMapId;
        info.targetLocation = targetLocation;
        info.state = state;
        info.saveMapId = MonoSingleton<MapManager>.instance.currentFloor;
        info.needOpenMapNavigate = Manager<PlayerManager>.Instance.GetCurMapNavgateRequestId() == requestId;
        info.needOpenAutoPathFind = Manager<PlayerManager>.Instance.GetCurAutoPathRequestId() == requestId;
        info.ignoreHalfwayWarp = ignoreHalfwayWarp;
        
        return info;
    }

    private void onPathFind(List<Vector2Int> mapPath)
    {
        pathFinder?.Dispose();
        pathFinder = null;

        pathNodes = mapPath;
        reachNodeIndex = 0;

        state = EWalkState.OnPathFind;

        if (isExecuting)
        {
            var temp = onNextAction;
            onNextAction = null;
            temp(this);
        }
    }

    /// <summary>
    /// Resets every field so that a pooled instance can be reused, and calling it again after the
    /// first time does nothing. Any running search is disposed of here, so its result is never
    /// delivered to the next use.
    /// </summary>
    public void Exit()
    {
        if (state == EWalkState.Exit)
            return;

        state = EWalkState.Exit;
        if (pathFinder != null)
        {
            pathFinder.Dispose();
            pathFinder = null;
        }

        requestId = 0;
        isExecuting = false;

        pathNodes = null;
        reachNodeIndex = 0;

        targetMapId = 0;
        targetLocation = Vector2Int.zero;
        reachCallBack = null;

        generalPoints = null;
        generalPointIndex = 0;

        nextPoint = MapPoint.invalid;

        waitStop = false;
        onNextAction = null;
        onFailCallBack = null;

        ignoreHalfwayWarp = false;
    }

    System.Action<WalkRequest> onNextAction;
    System.IDisposable pathFinder;

    System.Action<WalkRequest, EWalkError> onFailCallBack;
}
