/*
 * Finds routes between points that may lie on different maps, using a graph of map points loaded
 * from a binary file and solved with Dijkstra. Warp edges link a warp's source and destination,
 * and walking edges carry stored distances. For each query the graph is rebuilt, the start and end
 * are added as nodes, and buildConnect wires them in with A* distances on their own maps.
 * GeneratePath and CanReach share one lock because GeneratePathAsync runs GeneratePath off the
 * main thread and hands the result back on it.
 */
using Dijkstra.NET.Extensions;
using Dijkstra.NET.Graph;
using Dijkstra.NET.ShortestPath;
using System;
using System.Collections.Generic;
using System.IO;
using UniRx;
using UnityEngine;
using System.Linq;

public class PathFinder
{
    /// <summary>
    /// Fixed points that each cross-map query links to the start with weight 10 and, on the end
    /// map, to the end.
    /// </summary>
    public static MapPoint[] recordPoints { get; } = 
    {
        new MapPoint(1000,141,148),
        new MapPoint(1000,63,79),
        new MapPoint(1000,242,100),
        new MapPoint(1000,72,123),
        new MapPoint(1000,162,130),
        new MapPoint(1000,233,78)

    };

    public static int[] bigMapIndex = 
    {
        100,300,400,30001,30002,33298,33000,43000
    };

    /// <summary>
    /// Edge tags for a walking distance (from A* or the file) and for a warp hop; GeneratePath
    /// reads them when pruning the path.
    /// </summary>
    private const int AstarConnect = 1;
    private const int WarpConnect = 2;

    private Graph<MapPoint, int> m_Graph;

    /// <summary>
    /// Subscription of the pending async request, disposed and replaced by each new call.
    /// </summary>
    private IDisposable m_LastGenerateAction;

    private readonly object m_GraphLock = new object();

    private string m_GraphDataPath;
    /// <summary>
    /// Setting the path reloads the graph at once.
    /// </summary>
    public string graphDataPath
    {
        get { return m_GraphDataPath; }
        set
        {
            m_GraphDataPath = value;
            LoadGraph();
        }
    }

    /// <summary>
    /// Graph key of each loaded map point, used to attach query nodes to warp and record points.
    /// </summary>
    private Dictionary<MapPoint, UInt32> m_NodeIndexDic = new Dictionary<MapPoint, uint>();
    /// <summary>
    /// Warp edges (distance 1) and walking edges kept from the file so RestoreGraph can rebuild the
    /// graph without reading it again.
    /// </summary>
    private List<EdgeInfo> m_SingleEdges = new List<EdgeInfo>();
    private List<EdgeInfo> m_DoubleEdges = new List<EdgeInfo>();

    private List<UInt32> m_RecordPointIndexs = new List<UInt32>();

    /// <summary>
    /// Warp source and destination pairs from the last load; static so the static lookups can use
    /// them.
    /// </summary>
    private static List<MapWarpInfo> s_MapWarpInfos = new List<MapWarpInfo>();

    /// <summary>
    /// A* and map data for the destination map, loaded per cross-map query and kept apart from
    /// MapManager's own A*.
    /// </summary>
    private FastAStar m_EndPointMapAStar = new FastAStar();

    private MapData m_EndPointMapData = new MapData();

    private struct EdgeInfo
    {
        public uint from;
        public uint to;
        public int distance;
    }

    public PathFinder()
    {
    }

    /// <summary>
    /// File layout: an Int32 node count, then three UInt16 values per node (map index, x, y). Next
    /// comes an Int32 warp-edge count with two UInt16 node keys per edge, then an Int32
    /// walking-edge count with two keys plus a UInt16 distance per edge. Returns false and leaves
    /// the graph null when the file does not exist.
    /// </summary>
    bool LoadGraph()
    {
        m_Graph = null;

        if (!File.Exists(graphDataPath))
        {
            return false;
        }

        m_Graph = new Graph<MapPoint, int>();

        s_MapWarpInfos.Clear();

        using (BinaryReader binReader = new BinaryReader(File.OpenRead(m_GraphDataPath)))
        {
            int nodeCount = binReader.ReadInt32();
            for (ushort i = 0; i < nodeCount; i++)
            {
                MapPoint mapPoint = new MapPoint();
                mapPoint.mapIndex = binReader.ReadUInt16();
                mapPoint.x = binReader.ReadUInt16();
                mapPoint.y = binReader.ReadUInt16();

                UInt32 nodeIndex = m_Graph.AddNode(mapPoint);

                m_NodeIndexDic[mapPoint] = nodeIndex;
            }

            int singleEdgeCount = binReader.ReadInt32();
            for (ushort i = 0; i < singleEdgeCount; i++)
            {
                ushort from = binReader.ReadUInt16();
                ushort to = binReader.ReadUInt16();
                m_SingleEdges.Add(new EdgeInfo { from = from, to = to, distance = 1 });

                // A failed node lookup is only logged; the edge is still connected below.
                try
                {
                    var mapTileFrom = m_Graph[from].Item;
                    var mapTileTo = m_Graph[to].Item;

                    s_MapWarpInfos.Add(new MapWarpInfo { from = m_Graph[from].Item, to = m_Graph[to].Item });
                }
                catch
                {
                    Debug.LogError($"from {from}  to {to}");
                }

                m_Graph.Connect(from, to, 1, WarpConnect);
            }

            int doubleEdgeCount = binReader.ReadInt32();
            for (ushort i = 0; i < doubleEdgeCount; i++)
            {
                ushort from = binReader.ReadUInt16();
                ushort to = binReader.ReadUInt16();
                ushort distance = binReader.ReadUInt16();
                m_DoubleEdges.Add(new EdgeInfo { from = from, to = to, distance = distance });

                m_Graph.Connect(from, to, distance, AstarConnect);
            }
        }

        // Record points missing from the file get no graph key and are left out of query wiring.
        foreach (var item in recordPoints)
        {
            UInt32 recordPointIndex;
            if (m_NodeIndexDic.TryGetValue(item, out recordPointIndex))
            {
                m_RecordPointIndexs.Add(recordPointIndex);
            }
        }

        return true;
    }

    /// <summary>
    /// Builds a fresh graph from the cached nodes and edges, which drops the start and end nodes
    /// and the edges a previous query added.
    /// </summary>
    void RestoreGraph()
    {
        m_Graph = new Graph<MapPoint, int>();

        foreach (var item in m_NodeIndexDic.Keys)
        {
            m_Graph.AddNode(item);
        }

        foreach (var item in m_SingleEdges)
        {
            m_Graph.Connect(item.from, item.to, item.distance, WarpConnect);
        }

        foreach (var item in m_DoubleEdges)
        {
            m_Graph.Connect(item.from, item.to, item.distance, AstarConnect);
        }
    }

    /// <summary>
    /// Returns the points from sp to ep. The list is empty when either point is invalid, wiring
    /// fails, or Dijkstra finds no route.
    /// </summary>
    public List<MapPoint> GeneratePath(MapPoint sp, MapPoint ep)
    {
        lock (m_GraphLock)
        {
        List<MapPoint> retPath = new List<MapPoint>();

        if (!sp.IsValid() || !ep.IsValid())
        {
            return retPath;
        }

        RestoreGraph();

        if (m_Graph == null)
        {
            return retPath;
        }

        UInt32 startIndex = m_Graph.AddNode(sp);
        UInt32 endIndex = m_Graph.AddNode(ep);

        if (!buildConnect(sp, ep, startIndex, endIndex))
        {
            return retPath;
        }

        var result = m_Graph.Dijkstra(startIndex, endIndex);

        if (result.IsFounded)
        {
            var path = result.GetPath();

            Node<MapPoint, int> last = null;
            int lastConnect = -1;
            Edge<MapPoint,int> curEdge = default(Edge<MapPoint, int>);
            // Two warp edges in a row drop the middle point: for A-warp-B-warp-C, B is added and
            // then removed, giving [A, C]. A missing edge between consecutive nodes counts as a
            // warp.
            foreach (var item in path)
            {
                Node<MapPoint, int> cur = m_Graph[item] as Node<MapPoint, int>;
                if (last != null)
                {
                    if(last.TryGetEdge(cur, out curEdge))
                    {
                        //如果上次连线是一个传送点，然后走到了下一个传送点，而且连线也是传送点连线，则要移除上次添加的传送点，然后再添加这次传送点
                        if (lastConnect == WarpConnect && curEdge.Item == WarpConnect)
                        {
                            retPath.RemoveAt(retPath.Count - 1);
                        }

                        lastConnect = curEdge.Item;
                    }
                    else
                    {
                        lastConnect = WarpConnect;
                    }
                }
                last = cur;
                retPath.Add(cur.Item);
            }

            return retPath;
        }

        return retPath;
        }
    }

    /// <summary>
    /// Wires the query like GeneratePath but only reports whether Dijkstra finds a route; false
    /// when no graph was loaded.
    /// </summary>
    public bool CanReach(MapPoint sp, MapPoint ep)
    {
        lock (m_GraphLock)
        {
        if(!sp.IsValid() || !ep.IsValid() || m_Graph == null)
        {
            return false;
        }

        RestoreGraph();

        if (m_Graph == null)
        {
            return false;
        }

        UInt32 startIndex = m_Graph.AddNode(sp);
        UInt32 endIndex = m_Graph.AddNode(ep);

        if(!buildConnect(sp, ep, startIndex, endIndex))
        {
            return false;
        }

        var result = m_Graph.Dijkstra(startIndex, endIndex);

        return result.IsFounded;
        }
    }

    /// <summary>
    /// Links the query start (xKey) and end (yKey) into the graph. On the same map, a positive A*
    /// distance links them directly and ends there. Otherwise, including a same map with no A*
    /// route, it links the start to every record point and to the warp sources on its map, and
    /// links warp destinations and record points on the end map to the end. Returns false only when
    /// the end map's file is missing.
    /// </summary>
    public bool buildConnect(MapPoint startP, MapPoint endP, UInt32 xKey, UInt32 yKey)
    {
        bool isFindPath = false;

        //将传送点当作可行走处理，方便计算距离
        MonoSingleton<MapManager>.instance.SetCurrentWarpPointsWalkable(true);

        if (startP.mapIndex == endP.mapIndex)
        {
            var result = MonoSingleton<MapManager>.instance.AStar.FindPath(startP.x, startP.y, endP.x, endP.y);

            int distance = result.distance;
            if (distance > 0)
            {
                isFindPath = true;
                m_Graph.Connect(xKey, yKey, distance, AstarConnect);
            }
            else if (startP.Equals(endP))
            {
                m_Graph.Connect(xKey, yKey, 1, AstarConnect);
            }
        }

        if (!isFindPath)
        {
            // Map file for floor 0 of the end map on the player's server.
            string path = MapManager.GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, endP.mapIndex);
            if (!File.Exists(path))
            {
                return false;
            }

            foreach (var item in m_RecordPointIndexs)
            {
                m_Graph.Connect(xKey, item, 10, WarpConnect);
            }

            foreach (var item in GetWarpPointsByMapIndex_From(startP.mapIndex))
            {
                // Start-side distances use MapManager's own A*, whose walkable data includes warp
                // points after the call above.
                var result = MonoSingleton<MapManager>.instance.AStar.FindPath(startP.x, startP.y, item.x, item.y);
                int distance = result.distance;
                if (distance > 0)
                {
                    UInt32 nodeKey = m_NodeIndexDic[item];
                    m_Graph.Connect(xKey, nodeKey, distance, AstarConnect);
                }
                else if (startP.Equals(item))
                {
                    UInt32 nodeKey = m_NodeIndexDic[item];
                    m_Graph.Connect(xKey, nodeKey, 1, AstarConnect);
                }
            }

            // End-side distances use a separate A* over the end map's walkable data loaded from
            // file.
            m_EndPointMapData.LoadFromFile(false, path, 0, 0, 0L);
            m_EndPointMapData.LoadFullWalkableData();
            m_EndPointMapAStar.InitializePathfinder
                (
                    m_EndPointMapData.width,
                    m_EndPointMapData.height,
                    m_EndPointMapData.hitData,
                    m_EndPointMapData.eventData
                );

            var warpPointDic = GetWarpPointsByMapIndex_To(endP.mapIndex);
            foreach (var item in warpPointDic)
            {
                var result = m_EndPointMapAStar.FindPath(item.Key.x, item.Key.y, endP.x, endP.y);
                int distance = result.distance;
                if (distance > 0)
                {
                    UInt32 nodeKey = m_NodeIndexDic[item.Key];
                    m_Graph.Connect(nodeKey, yKey, distance, AstarConnect);
                }
                else if (endP.Equals(item.Key))
                {
                    UInt32 nodeKey = m_NodeIndexDic[item.Key];
                    m_Graph.Connect(nodeKey, yKey, 1, AstarConnect);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// 异步生成路径
    /// </summary>
    /// <param name="x">起点</param>
    /// <param name="y">目标点</param>
    /// <param name="onGenerated">callback</param>
    public void GeneratePathAsync(MapPoint x, MapPoint y, Action<List<MapPoint>> onGenerated)
    {
        // Disposing the earlier subscription stops its result from reaching its callback, so only
        // the latest request reports back.
        if (m_LastGenerateAction != null)
        {
            m_LastGenerateAction.Dispose();
        }

        // GeneratePath runs on a pool thread and the callback runs on the main thread. Errors are
        // swallowed, so onGenerated is not called when GeneratePath throws.
        m_LastGenerateAction = Observable.Start(() =>
        {
            var path = GeneratePath(x, y);
            return path;
        }).ObserveOnMainThread().Subscribe(path =>
        {
            if (onGenerated != null)
            {
                onGenerated(path);
            }
        }, ex =>
        {
        });
    }

    /// <summary>
    /// Warp sources on the given map; a source used by several warps appears once per warp.
    /// </summary>
    List<MapPoint> GetWarpPointsByMapIndex_From(int mapIndex)
    {
        List<MapPoint> retWarpPoints = new List<MapPoint>();
        foreach (var item in s_MapWarpInfos)
        {
            MapWarpInfo mapWarpInfo = item;
            if (mapWarpInfo.from.mapIndex == mapIndex)
            {
                retWarpPoints.Add(mapWarpInfo.from);
            }
        }
        return retWarpPoints;
    }

    /// <summary>
    /// Warp destinations and record points on the given map, each key once; record points get the
    /// value false and warp destinations true.
    /// </summary>
    Dictionary<MapPoint, bool> GetWarpPointsByMapIndex_To(int mapIndex)
    {
        Dictionary<MapPoint, bool> retWarpPoints = new Dictionary<MapPoint, bool>();
        foreach (var item in s_MapWarpInfos)
        {
            MapWarpInfo mapWarpInfo = item;
            if (mapWarpInfo.to.mapIndex == mapIndex)
            {
                retWarpPoints[mapWarpInfo.to] = true;
            }
        }

        foreach (var item in recordPoints)
        {
            if (item.mapIndex == mapIndex)
            {
                retWarpPoints[item] = false;
            }
        }

        return retWarpPoints;
    }

    /// <summary>
    /// Position in recordPoints, or -1 when the point is not one of them.
    /// </summary>
    public static int GetRecordPointIndex(MapPoint mapPoint)
    {
        for (int i = 0; i < recordPoints.Length; i++)
        {
            if (recordPoints[i].Equals(mapPoint))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// List.Find returns a default MapWarpInfo when nothing matches, so the answer relies on that
    /// default failing IsValid.
    /// </summary>
    public static bool CanWarpFromAToB(MapPoint A, MapPoint B)
    {
        if (s_MapWarpInfos.Find(info => info.from.Equals(A) && info.to.Equals(B)).IsValid())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when mapIndex appears in bigMapIndex.
    /// </summary>
    public bool isBigMap(int mapIndex)
    {
        for (int i = 0; i < bigMapIndex.Length; ++i)
        {
            if(bigMapIndex[i] == mapIndex)
            {
                return true;
            }
        }
        return false;
    }
}
