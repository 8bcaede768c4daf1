/*
 * Singleton that reloads the current map when the server's map-check message arrives. It builds
 * walkability through MapData and feeds it into the shared FastAStar used for walk checks and
 * click moves. Init registers two network handlers and the click handler; OnDestroy removes them.
 * Static helpers convert diamond-grid cells to world positions and depth. Same-map path requests
 * run on a worker thread with their own FastAStar, cross-map ones through PathFinder, and both
 * answer on the main thread. It also pools road lamps, routes tile sprite loading to atlases and
 * keeps a few battle-map flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Hotfix.Core;
using UniRx;
using UnityEngine;

/// <summary>
/// 地图管理：进入地图(服务器的地图校验/地图名消息)、地图数据与可行走数据、
/// 地图坐标与世界坐标换算、同图A*寻路与跨图(传送点)寻路、点击地图行走、导航路径显示
/// </summary>
public class MapManager : MonoSingleton<MapManager>
{
    /// <summary>
    /// 菱形格子的半宽/半高(世界单位，100像素=1单位：格子64x48像素)
    /// </summary>
    public const float TILE_HALF_WIDTH = 0.32f;
    public const float TILE_HALF_HEIGHT = 0.24f;

    /// <summary>
    /// 世界坐标y对应的深度
    /// </summary>
    private const float DEPTH_PER_UNIT = 0.01f;

    /// <summary>
    /// 正在加载地图
    /// </summary>
    public static bool MapLoading { get; private set; }

    /// <summary>
    /// 上次加载的地图(楼层)，-1表示需要重新加载
    /// </summary>
    public static int LastMapID = -1;

    /// <summary>
    /// Null until Preload runs. After that it stays non-null even if the asset is missing, so
    /// Preload never retries.
    /// </summary>
    private static Dictionary<ushort, uint> s_TileNoTbl;
    private const string tileNoTblPath = "assets/res/staticpicdata/tilenotbl.bytes";

    /// <summary>
    /// 地图加载完成(楼层与角色所在格子)
    /// </summary>
    public event Action<MapPoint> OnMapLoaded;

    public int currentFloor { get; private set; }
    public string currentFloorName { get; private set; } = string.Empty;
    /// <summary>
    /// 副本(迷宫)地图编号，普通地图为0
    /// </summary>
    public int currentMapID { get; private set; }
    public int currentMapBGMID { get; private set; }
    /// <summary>
    /// Replaced only after a successful load, so a failed load keeps the previous map's data.
    /// </summary>
    public MapData currentMapData { get; private set; } = new MapData();
    /// <summary>
    /// Shared pathfinder, reinitialised on each reload. Its warp flags, set through
    /// SetCurrentWarpPointsWalkable and SetValidWarpPoint, change IsWalkable for every caller.
    /// </summary>
    public FastAStar AStar { get; } = new FastAStar();

    public bool IsNpcLookFlag;
    /// <summary>
    /// When set, the next OnClickMap is swallowed and clears it. Any other blocking condition in
    /// that method clears it too.
    /// </summary>
    public bool m_ClickFromNpc;
    public bool isJoystickMoving;
    public bool backShining;

    public GameObject clickFlagGameObject { get; private set; }
    public Transform clickFlagTransform { get; private set; }

    private PathFinder m_PathFinder;
    private MapNavigates m_Navigates;
    /// <summary>
    /// Copy of the single allowed warp. It is cleared on every successful LoadMap, while AStar's
    /// own copy is reset only when the map data is reloaded.
    /// </summary>
    private Vector2Int? m_ValidWarpPoint;
    private int m_BattleAttr;
    private bool m_BattleAttrVisible;
    /// <summary>
    /// -1 means no battle map is selected.
    /// </summary>
    private int m_BattleMapIndex = -1;

    protected override void OnAwake()
    {
        base.OnAwake();
        clickFlagGameObject = new GameObject("ClickFlag");
        clickFlagTransform = clickFlagGameObject.transform;
        clickFlagTransform.SetParent(transform, false);
        clickFlagGameObject.SetActive(false);
        var navigateRoot = new GameObject("Navigates").transform;
        navigateRoot.SetParent(transform, false);
        // The path-node template stays inactive and is handed, with the navigation root, to
        // MapNavigates.
        var pathNodeTemplate = new GameObject("PathNode", typeof(RenderOcclusionShowEffect));  // 路径点预制体：遮挡时显示
        pathNodeTemplate.transform.SetParent(navigateRoot, false);
        pathNodeTemplate.SetActive(false);
        m_Navigates = new MapNavigates(this, pathNodeTemplate, navigateRoot);
        m_PathFinder = new PathFinder();
        m_PathFinder.graphDataPath = Path.Combine(GlobalDefine.MAP_PATH, "graph.dat");
    }

    /// <summary>
    /// 每次进入游戏(GameManagerHotfix的地图流程)：向这次登录的NetManager、InputManager注册地图消息与点击
    /// </summary>
    public void Init()
    {
        // Handlers are registered on each call, since a new login brings fresh NetManager
        // registrations.
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_MAP_CHECK_FUNC, OnMapCheckCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_MAP_NAME_FUNC, OnMapNameCallback);
        // Removing before adding keeps a repeated Init from subscribing OnClickMap twice.
        Manager<InputManager>.Instance.OnClick -= OnClickMap;
        Manager<InputManager>.Instance.OnClick += OnClickMap;
    }

    private void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_MAP_CHECK_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_MAP_NAME_FUNC);
        Manager<InputManager>.Instance.OnClick -= OnClickMap;
    }

    #region 静态：地图文件、坐标换算

    /// <summary>
    /// 载入地块编号表(地块编号 -> 静态图编号)
    /// </summary>
    public static void Preload()
    {
        if (s_TileNoTbl != null)
        {
            return;
        }
        s_TileNoTbl = new Dictionary<ushort, uint>();
        var textAsset = ResourceManager.Instance.LoadAsset(tileNoTblPath, typeof(TextAsset)) as TextAsset;
        if (textAsset == null)
        {
            return;
        }
        using (var br = new BinaryReader(new MemoryStream(textAsset.bytes)))
        {
            // Layout: an Int32 count, then count pairs of a UInt16 tile number and a UInt32 sprite
            // number. A later duplicate tile number overwrites an earlier one.
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                ushort tileNo = br.ReadUInt16();
                s_TileNoTbl[tileNo] = br.ReadUInt32();
            }
        }
        // Reached only after a successful read; the asset is released once its bytes are copied
        // into the table.
        ResourceManager.Instance.DisposeAsset(textAsset);
    }

    /// <summary>
    /// 地块编号对应的静态图编号，表中没有的就是本身
    /// </summary>
    public static uint GetTileNoTbl(ushort tileNo)
    {
        if (s_TileNoTbl != null && s_TileNoTbl.TryGetValue(tileNo, out uint spId))
        {
            return spId;
        }
        // Tile numbers missing from the table, or any number before Preload, map to themselves,
        // widened to uint.
        return tileNo;
    }

    /// <summary>
    /// 地图文件：普通地图 map/0/楼层.dat，副本地图 map/副本编号/服务器号/楼层.dat
    /// </summary>
    public static string GetMapFileNameByFloor(int mapid, int serverNumber, int floor)
    {
        // For example, mapid 0 and floor 100 give MAP_PATH/0/100.dat, while mapid 5, server 2 and
        // floor 100 give MAP_PATH/5/2/100.dat.
        string dir = Path.Combine(GlobalDefine.MAP_PATH, mapid.ToString());
        if (mapid != 0)
        {
            dir = Path.Combine(dir, serverNumber.ToString());
        }
        return Path.Combine(dir, floor + ".dat");
    }

    public static Vector2 LocationToWorldPos(Vector2Int location)
    {
        return LocationToWorldPos(location.x, location.y);
    }

    /// <summary>
    /// 地图坐标(菱形格子)转世界坐标：x轴朝右上，y轴朝右下
    /// </summary>
    public static Vector2 LocationToWorldPos(int col, int row)
    {
        // For example, cell (3, 1) gives ((3+1) × 0.32, (3−1) × 0.24) = (1.28, 0.48). One column
        // moves up-right and one row moves down-right.
        return new Vector2((col + row) * TILE_HALF_WIDTH, (col - row) * TILE_HALF_HEIGHT);
    }

    public static Vector2 FloatLocationToWorldPos(Vector2 location)
    {
        // Same formula without integer cells, so positions between cells interpolate smoothly
        // during movement.
        return new Vector2((location.x + location.y) * TILE_HALF_WIDTH, (location.x - location.y) * TILE_HALF_HEIGHT);
    }

    /// <summary>
    /// 世界坐标转地图坐标(最近的格子)
    /// </summary>
    public static Vector2Int WorldPosToLocation(Vector2 worldPos)
    {
        float sum = worldPos.x / TILE_HALF_WIDTH;
        float diff = worldPos.y / TILE_HALF_HEIGHT;
        // Inverts LocationToWorldPos: sum = col + row and diff = col − row, so col = (sum + diff)
        // / 2 and row = (sum − diff) / 2, each rounded. For example, (1.28, 0.48) gives sum 4 and
        // diff 2, which returns (3, 1).
        return new Vector2Int(Mathf.RoundToInt((sum + diff) * 0.5f), Mathf.RoundToInt((sum - diff) * 0.5f));
    }

    public static Vector3 FloatLocationToWorldPosWithDepth(Vector2 location, float depthOffset)
    {
        Vector3 pos = FloatLocationToWorldPos(location);
        // z is 0.01 of world y plus the offset; for example, y = 0.48 gives 0.0048 + depthOffset.
        pos.z = pos.y * DEPTH_PER_UNIT + depthOffset;
        return pos;
    }

    /// <summary>
    /// 格子的深度：越靠屏幕下方越近
    /// </summary>
    public static float GetLocationDepth(int col, int row)
    {
        return LocationToWorldPos(col, row).y * DEPTH_PER_UNIT;
    }

    public static Vector3 GetPositionWithDepth(Vector3 position)
    {
        position.z = position.y * DEPTH_PER_UNIT;
        return position;
    }

    #endregion

    #region 进入地图

    private void OnMapCheckCallback(byte[] data)
    {
        // The message's map id, floor, size, version and player cell all go straight to LoadMap.
        var msg = NetManager.ReadMsg<Proto_SC_MapCheck>(data);
        LoadMap(msg.Mapid, msg.Floor, msg.Maxx, msg.Maxy, msg.Ver, new Vector2Int(msg.X, msg.Y));
    }

    private void OnMapNameCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_MapName>(data);
        currentFloorName = msg.Mapname;
        // A name update only refreshes the mini map; nothing is reloaded.
        Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.UPDATE, currentFloor);
    }

    /// <summary>
    /// 加载地图：读地图文件(副本地图按尺寸创建)，算可行走数据，把角色放到格子上
    /// </summary>
    public bool LoadMap(int mapid, int floor, int maxx, int maxy, long ver, Vector2Int location)
    {
        // Reloads when the floor or map id changed or nothing is loaded yet. Otherwise the current
        // data is kept and only the position and bookkeeping below are updated.
        bool reload = LastMapID != floor || currentMapID != mapid || !currentMapData.isLoaded;
        MapLoading = true;
        // BeginLoadMap and EndLoadMap are always dispatched as a pair, even when loading fails.
        EventCenter.Instance.BeginLoadMap.Dispatch(floor);
        bool result = true;
        if (reload)
        {
            // Entities are cleared before the file is read, so they are gone even if the load
            // fails.
            EntityContainer.Clear();
            var mapData = new MapData();
            if (mapid > 0)
            {
                // Maze maps are sized from the server's maxx and maxy before the file is read into
                // them.
                mapData.InitMazeMapData(maxx, maxy);
            }
            string fileName = GetMapFileNameByFloor(mapid, PlayerDataHolder.serverNumber, floor);
            result = mapData.LoadFromFile(false, fileName, mapid, floor, ver);
            if (result)
            {
                mapData.LoadFullWalkableData();
                currentMapData = mapData;
                // AStar takes the new arrays by reference, and its warp options are reset here.
                AStar.InitializePathfinder(mapData.width, mapData.height, mapData.hitData, mapData.eventData);
            }
        }
        if (result)
        {
            currentFloor = floor;
            currentMapID = mapid;
            // LastMapID stores the floor, not the map id; setting it to -1 elsewhere forces the
            // next LoadMap to reload.
            LastMapID = floor;
            m_ValidWarpPoint = null;
            var bgm = Manager<cfg.ConfigManager>.Instance.GetTbMapBgmConfig().GetOrDefault(floor);
            currentMapBGMID = bgm != null ? bgm.BgmId : 0;
            // BGM starts only outside battle, and only when the floor has a configured id above 0.
            // A floor without config records 0.
            if (!BattleDataHolder.IsInBattle && currentMapBGMID > 0)
            {
                Singleton<AudioUtil>.Instance.PlayBGM(currentMapBGMID);
            }
            // Both the server and client positions are set to the same cell, so no correction is
            // pending after a load.
            PlayerDataHolder.serverLocation = location;
            PlayerDataHolder.location = location;
            var playerEntity = Manager<PlayerManager>.Instance.playerEntity;
            if (playerEntity != null)
            {
                playerEntity.SetLocation(location);
            }
        }
        MapLoading = false;
        EventCenter.Instance.EndLoadMap.Dispatch(floor);
        if (result)
        {
            // Listeners and the mini-map events are notified only on success and after EndLoadMap.
            OnMapLoaded?.Invoke(new MapPoint((ushort)floor, (ushort)location.x, (ushort)location.y));
            // 小地图事件：侧边栏地名、聊天栏的地图列表(Com_Maps)、任务栏
            foreach (var type in new[] { MINI_MAP_TYPE_EVENT.UPDATE, MINI_MAP_TYPE_EVENT.PANELINIT, MINI_MAP_TYPE_EVENT.MAP_CUR_FLOOR, MINI_MAP_TYPE_EVENT.MAP_CHANGE })
            {
                Manager<MiniMapManager>.Instance.OnEvent.Dispatch(type, floor);
            }
        }
        return result;
    }

    #endregion

    #region 可行走、传送点、寻路

    public bool IsWalkable(int x, int y)
    {
        return AStar.IsWalkable(x, y);
    }

    public bool IsWalkable(Vector2Int location)
    {
        return AStar.IsWalkable(location.x, location.y);
    }

    public bool IsWarpPoint(int x, int y)
    {
        return AStar.IsWarp(x, y);
    }

    public bool IsWarpPoint(Vector2Int location)
    {
        return AStar.IsWarp(location.x, location.y);
    }

    /// <summary>
    /// 寻路时把当前地图的传送点当作可走(算到传送点的距离)，或恢复
    /// </summary>
    public void SetCurrentWarpPointsWalkable(bool walkable)
    {
        // Affects the shared AStar, so every later walk check and click move sees the change until
        // it is reset.
        AStar.warpWalkable = walkable;
    }

    /// <summary>
    /// 行走的终点是传送点时，只有这个传送点可走(中途的传送点绕开)；忽略中途传送点时全部可走
    /// </summary>
    public void SetValidWarpPoint(bool ignoreHalfwayWarp, Vector2Int endLocation)
    {
        AStar.warpWalkable = ignoreHalfwayWarp;
        // For example, with ignoreHalfwayWarp false and endLocation on a warp, that warp is the
        // only walkable one. If endLocation is not a warp, none are.
        m_ValidWarpPoint = IsWarpPoint(endLocation) ? endLocation : (Vector2Int?)null;
        AStar.validWarpPoint = m_ValidWarpPoint;
    }

    /// <summary>
    /// 同一地图内异步寻路，回调含起点的格子路径(找不到为null)
    /// </summary>
    public IDisposable FindPath(Vector2Int begin, Vector2Int end, Action<List<Vector2Int>> onPathFind)
    {
        if (!currentMapData.isLoaded)
        {
            // Returns null without invoking the callback when no map is loaded, so callers must
            // handle a null handle.
            return null;
        }
        // Computed on the main thread before the worker starts.
        bool warpWalkable = IsWarpPoint(end);
        return Observable.Start(() =>
        {
            // A separate FastAStar per request keeps the worker away from the shared AStar's
            // flags. The map arrays are shared but only read by the search.
            var astar = new FastAStar();
            astar.InitializePathfinder(currentMapData.width, currentMapData.height, currentMapData.hitData, currentMapData.eventData);
            astar.warpWalkable = AStar.warpWalkable;
            // An end on a warp is always allowed as the target; otherwise the shared single
            // allowed warp is copied.
            astar.validWarpPoint = warpWalkable ? end : AStar.validWarpPoint;
            return astar.FindPath(begin.x, begin.y, end.x, end.y).path;
        }).ObserveOnMainThread().Subscribe(path => onPathFind?.Invoke(path), ex => onPathFind?.Invoke(null));
    }

    /// <summary>
    /// 跨地图寻路(经过传送点)，回调各段的地图点
    /// </summary>
    public IDisposable GeneralPath(MapPoint begin, MapPoint end, Action<List<MapPoint>> onPathGeneral)
    {
        if (!begin.IsValid() || !end.IsValid())
        {
            // Invalid endpoints return null and the callback is never called.
            return null;
        }
        return Observable.Start(() => m_PathFinder.GeneratePath(begin, end))
            .ObserveOnMainThread()
            .Subscribe(path => onPathGeneral?.Invoke(path), ex => onPathGeneral?.Invoke(null));
    }

    #endregion

    #region 点击与摇杆行走、导航显示

    /// <summary>
    /// 格子编号(行优先)
    /// </summary>
    public int GetLocId(int row, int col)
    {
        // Row-major: row 2, col 5 on a 100-wide map gives 205. Note that the parameter order is
        // row first.
        return row * currentMapData.width + col;
    }

    /// <summary>
    /// 主摄像机看到的世界范围
    /// </summary>
    public Rect curCameraRect
    {
        get
        {
            var camera = MonoSingleton<CameraManager>.instance.MainCamera;
            if (camera == null)
            {
                return Rect.zero;
            }
            // Treats the camera as orthographic, with orthographicSize as half the view height.
            // For example, size 5 at aspect 16/9 gives a rect about 17.8 by 10 centred on the
            // camera.
            float halfHeight = camera.orthographicSize;
            float halfWidth = halfHeight * camera.aspect;
            Vector3 center = camera.transform.position;
            return new Rect(center.x - halfWidth, center.y - halfHeight, halfWidth * 2, halfHeight * 2);
        }
    }

    /// <summary>
    /// 点击地图：走到点中的格子
    /// </summary>
    private void OnClickMap()
    {
        // Any blocking state also consumes the NPC-click flag, so the click that picked an NPC
        // does not also move the player.
        if (BattleDataHolder.IsInBattle || MapLoading || isJoystickMoving || m_ClickFromNpc)
        {
            m_ClickFromNpc = false;
            return;
        }
        var playerEntity = Manager<PlayerManager>.Instance.playerEntity;
        var camera = MonoSingleton<CameraManager>.instance.MainCamera;
        if (playerEntity == null || camera == null)
        {
            return;
        }
        // Assigning to Vector2 drops the z from the screen-to-world conversion.
        Vector2 worldPos = camera.ScreenToWorldPoint(Input.mousePosition);
        var target = WorldPosToLocation(worldPos);
        // Clicks on blocked cells, including warps while warps are not allowed, are ignored and no
        // flag is shown.
        if (!IsWalkable(target))
        {
            return;
        }
        SetClickFlagLocation(target);
        playerEntity.MoveTo(target);
    }

    /// <summary>
    /// 摇杆拖动：朝摇杆方向的格子走
    /// </summary>
    public void JoyStickUpdateMouse(Vector2 movePos)
    {
        var playerEntity = Manager<PlayerManager>.Instance.playerEntity;
        if (playerEntity == null)
        {
            return;
        }
        // movePos is treated as a world position and rounded to the nearest cell.
        var target = WorldPosToLocation(movePos);
        if (target == playerEntity.location || target == m_JoystickTarget || !IsWalkable(target))
        {
            return;
        }
        // 同一目标在其寻路/行走结束前不重发(每帧重发会中断尚在寻路的请求)
        if (playerEntity.MoveTo(target, (succ, error) => { if (m_JoystickTarget == target) m_JoystickTarget = null; }) != 0)
        {
            // A non-zero result from MoveTo is taken as an accepted request. The callback clears
            // the target only if no newer target has replaced it.
            m_JoystickTarget = target;
        }
    }
    /// <summary>
    /// Cell of the joystick move in flight, or null when none is pending.
    /// </summary>
    Vector2Int? m_JoystickTarget;

    public void SetClickFlagLocation(Vector2Int location)
    {
        // Local position under this object, with z from the cell's depth.
        clickFlagTransform.localPosition = FloatLocationToWorldPosWithDepth(location, 0);
        clickFlagGameObject.SetActive(true);
    }

    public void DestroyCursor()
    {
        if (clickFlagGameObject != null)
        {
            clickFlagGameObject.SetActive(false);
        }
        // Also resets the joystick and NPC-click flags, so the next map click is handled normally.
        isJoystickMoving = false;
        m_ClickFromNpc = false;
    }

    /// <summary>
    /// 角色创建后：放到当前地图的坐标上
    /// </summary>
    public void InitPlayerReference()
    {
        var playerEntity = Manager<PlayerManager>.Instance.playerEntity;
        if (playerEntity != null && currentMapData.isLoaded)
        {
            // Skipped until a map is loaded; LoadMap itself places the player when the entity
            // already exists.
            playerEntity.SetLocation(PlayerDataHolder.location);
        }
    }

    /// <summary>
    /// 以坐标为中心刷新周围：可行走数据未全部载入时载入这一片
    /// </summary>
    public void DrawMapAtLocation(Vector2Int location, bool force)
    {
        if (!currentMapData.isLoaded)
        {
            return;
        }
        if (force || !currentMapData.fullWalkableDataIsLoaded)
        {
            // Loads walkability for a 15 by 15 area around location. force reloads it even when
            // full data is present.
            currentMapData.LoadPartialWalkableData(location, new Vector2Int(15, 15));
        }
    }

    public void SetPathNavigate(List<Vector2Int> pathNodes)
    {
        m_Navigates.SetPathNatigate(pathNodes);
    }

    public void ClearAllPathNavigate()
    {
        m_Navigates.ClearAllPathNavigate();
    }

    #endregion

    #region 地图图块

    /// <summary>
    /// Recycled lamps are parked at this far-off point, so they stay in the scene but out of view.
    /// </summary>
    private static readonly Vector3 s_IdlePosition = new Vector3(-999999, -999999, -999999);
    private SquareMapSpriteAtlas m_SquareAtlas = new SquareMapSpriteAtlas();
    private DiamondTileSpriteAtlas m_DiamondAtlas;
    private Dictionary<uint, Queue<RoadLamp>> m_IdleRoadLamps = new Dictionary<uint, Queue<RoadLamp>>();

    /// <summary>
    /// 载入地块精灵：正方形地图按地图图集异步载入(返回句柄)，菱形地图从地块图集直接取(返回0)
    /// </summary>
    public int LoadTileSprite(uint spriteId, Action<Sprite> callBack)
    {
        if (currentMapData.type == EMapDatType.BMAP_FLAG)
        {
            // Square (BMAP_FLAG) maps use the square atlas, and Load(currentFloor) is called
            // before every request.
            m_SquareAtlas.Load(currentFloor);
            return m_SquareAtlas.LoadTileSprite(spriteId, callBack);
        }
        if (m_DiamondAtlas == null)
        {
            m_DiamondAtlas = new DiamondTileSpriteAtlas();
        }
        // Diamond sprites are delivered synchronously, before the method returns 0. 0 also signals
        // that there is no handle to remove.
        callBack?.Invoke(m_DiamondAtlas.GetTileSprite(spriteId));
        return 0;
    }

    public void RemoveTileLoadHandle(int handle)
    {
        // Handle 0 is ignored, matching the value returned for diamond tiles.
        if (handle != 0)
        {
            m_SquareAtlas.RemoveTileLoadHandle(handle);
        }
    }

    public int LoadSquareBuildingSprite(uint spriteId, Action<Sprite> callBack)
    {
        m_SquareAtlas.Load(currentFloor);
        return m_SquareAtlas.LoadBuildingSprite(spriteId, callBack);
    }

    public void RemoveSquareBuildingHandle(int handle)
    {
        if (handle != 0)
        {
            m_SquareAtlas.RemoveBuildingLoadHandle(handle);
        }
    }

    /// <summary>
    /// 取一个路灯(先用回收的)
    /// </summary>
    public RoadLamp GetRoadLamp(uint id)
    {
        // Lamps are pooled per id; a missing or empty queue creates a new lamp.
        if (m_IdleRoadLamps.TryGetValue(id, out var queue) && queue.Count > 0)
        {
            return queue.Dequeue();
        }
        return new RoadLamp(id);
    }

    public void RecyleRoadLamp(RoadLamp roadLamp)
    {
        if (roadLamp == null)
        {
            return;
        }
        // Recycled lamps are reparented here and moved to s_IdlePosition. The queue size has no
        // limit.
        roadLamp.SetParent(transform, s_IdlePosition);
        if (!m_IdleRoadLamps.TryGetValue(roadLamp.id, out var queue))
        {
            queue = new Queue<RoadLamp>();
            m_IdleRoadLamps.Add(roadLamp.id, queue);
        }
        queue.Enqueue(roadLamp);
    }

    #endregion

    #region 战斗地图

    public void LoadBattleMapByIndex(int battleMapIndex)
    {
        m_BattleMapIndex = battleMapIndex;
    }

    public void ClearBattleMap()
    {
        m_BattleMapIndex = -1;
        m_BattleAttrVisible = false;
    }

    public void SetBattleAttr(uint attr)
    {
        // The uint is cast to int, and setting it also makes the attribute visible.
        m_BattleAttr = (int)attr;
        m_BattleAttrVisible = true;
    }

    public void SetBattleAttrVisible(bool visible)
    {
        m_BattleAttrVisible = visible;
    }

    /// <summary>
    /// 背景闪烁：持续时间后结束
    /// </summary>
    public void ShineBack(Color color, float duration)
    {
        backShining = true;
        // Runs on the main thread after duration seconds. Overlapping calls each schedule their
        // own reset, so the earliest to expire clears the flag.
        Observable.Timer(TimeSpan.FromSeconds(duration), Scheduler.MainThread).Subscribe(_ => backShining = false);
    }

    #endregion
}
