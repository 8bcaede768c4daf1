/*
 * Grid A* over one map's walkability (hitData) and event (eventData) arrays, both indexed [x, y]
 * and held by reference. InitializePathfinder must run first and resets both warp options.
 * IsWalkable combines bounds, warp rules and hitData, and FindPath expands eight neighbours at
 * cost 10 or 14, guided by an octile heuristic. The open set is a SortedSet of (f, h, x, y)
 * tuples. Improved routes add new entries without removing old ones, and the closed set discards
 * the stale entries when they surface.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 单张地图内的A*寻路：格子8方向可走，hitData非0为可走；传送点(eventData)默认不可走，
/// warpWalkable为真时当作可走(PathFinder借此计算到传送点的距离)
/// </summary>
public class FastAStar
{
    public struct Result
    {
        /// <summary>
        /// 路径步数；起点即终点为0，无路径为-1
        /// </summary>
        public int distance;

        /// <summary>
        /// 含起点与终点的格子路径，无路径时为null
        /// </summary>
        public List<Vector2Int> path;

        public bool isFound
        {
            get { return path != null; }
        }
    }

    /// <summary>
    /// Integer costs for a straight step (10) and a diagonal step (14, roughly 10·√2), keeping all
    /// scores as ints.
    /// </summary>
    private const int STRAIGHT_COST = 10;
    private const int DIAGONAL_COST = 14;

    /// <summary>
    /// The first four are straight moves and the last four diagonal; FindPath picks the cost by i
    /// &lt; 4, so this order must hold. Diagonals are taken whenever the target cell is walkable,
    /// without checking the two orthogonal cells.
    /// </summary>
    private static readonly Vector2Int[] s_Neighbours =
    {
        new Vector2Int(1, 0), new Vector2Int(-1, 0), new Vector2Int(0, 1), new Vector2Int(0, -1),
        new Vector2Int(1, 1), new Vector2Int(1, -1), new Vector2Int(-1, 1), new Vector2Int(-1, -1),
    };

    public int width { get; private set; }
    public int height { get; private set; }

    private byte[,] m_HitData;
    private ushort[,] m_EventData;

    /// <summary>
    /// 传送点是否当作可走
    /// </summary>
    public bool warpWalkable { get; set; }

    /// <summary>
    /// 单独允许的传送点(寻路终点是传送点时)
    /// </summary>
    public Vector2Int? validWarpPoint { get; set; }

    public void InitializePathfinder(int width, int height, byte[,] hitData, ushort[,] eventData)
    {
        this.width = width;
        this.height = height;
        m_HitData = hitData;
        m_EventData = eventData;
        warpWalkable = false;
        validWarpPoint = null;
    }

    public bool IsInside(int x, int y)
    {
        return x >= 0 && y >= 0 && x < width && y < height;
    }

    public static bool IsWarpEvent(ushort eventValue)
    {
        // Only the low 12 bits are taken as the event type; higher bits are ignored here.
        switch ((MapEventType)(eventValue & 0xFFF))
        {
            case MapEventType.Warp:
            case MapEventType.WarpMorning:
            case MapEventType.WarpNoon:
            case MapEventType.WarpNight:
            case MapEventType.WarpHouse:
            case MapEventType.WarpObject:
                return true;
        }
        return false;
    }

    public bool IsWarp(int x, int y)
    {
        return m_EventData != null && IsInside(x, y) && IsWarpEvent(m_EventData[x, y]);
    }

    public bool IsWalkable(int x, int y)
    {
        if (m_HitData == null || !IsInside(x, y))
        {
            return false;
        }
        if (IsWarp(x, y))
        {
            // A warp cell ignores hitData. It is walkable only when all warps are allowed or it
            // equals the single allowed warp.
            return warpWalkable || (validWarpPoint.HasValue && validWarpPoint.Value == new Vector2Int(x, y));
        }
        return m_HitData[x, y] != 0;
    }

    public Result FindPath(int startX, int startY, int endX, int endY)
    {
        var result = new Result { distance = -1 };
        // An out-of-bounds start or end returns distance -1 and a null path.
        if (!IsInside(startX, startY) || !IsInside(endX, endY))
        {
            return result;
        }
        var start = new Vector2Int(startX, startY);
        var end = new Vector2Int(endX, endY);
        // Checked before the end's walkability, so start == end yields a one-cell path even on a
        // blocked cell. The start cell's own walkability is never checked.
        if (start == end)
        {
            result.distance = 0;
            result.path = new List<Vector2Int> { start };
            return result;
        }
        if (!IsWalkable(endX, endY))
        {
            return result;
        }

        var gScore = new Dictionary<Vector2Int, int> { [start] = 0 };
        var cameFrom = new Dictionary<Vector2Int, Vector2Int>();
        var closed = new HashSet<Vector2Int>();
        // Ties on f are broken by the smaller h, so nodes nearer the goal come first. x and y keep
        // distinct cells with equal scores as separate set elements.
        var open = new SortedSet<(int f, int h, int x, int y)>();
        open.Add((heuristic(start, end), heuristic(start, end), start.x, start.y));

        while (open.Count > 0)
        {
            var min = open.Min;
            open.Remove(min);
            var cur = new Vector2Int(min.x, min.y);
            // Add fails for a cell already expanded, which is how stale duplicate entries are
            // dropped.
            if (!closed.Add(cur))
            {
                continue;
            }
            if (cur == end)
            {
                var path = new List<Vector2Int> { cur };
                while (cameFrom.TryGetValue(cur, out var prev))
                {
                    cur = prev;
                    path.Add(cur);
                }
                path.Reverse();
                result.path = path;
                // distance counts steps, not cost. For example, a 3-cell path gives 2 even if one
                // step was diagonal.
                result.distance = path.Count - 1;
                return result;
            }
            int curG = gScore[cur];
            for (int i = 0; i < s_Neighbours.Length; i++)
            {
                var next = cur + s_Neighbours[i];
                if (closed.Contains(next) || !IsWalkable(next.x, next.y))
                {
                    continue;
                }
                int g = curG + (i < 4 ? STRAIGHT_COST : DIAGONAL_COST);
                // Only a strictly cheaper route replaces the recorded one and pushes a new open
                // entry.
                if (gScore.TryGetValue(next, out int oldG) && oldG <= g)
                {
                    continue;
                }
                gScore[next] = g;
                cameFrom[next] = cur;
                int h = heuristic(next, end);
                open.Add((g + h, h, next.x, next.y));
            }
        }
        // The open set ran out without reaching end, so distance stays -1 and the path null.
        return result;
    }

    private static int heuristic(Vector2Int a, Vector2Int b)
    {
        int dx = Mathf.Abs(a.x - b.x);
        int dy = Mathf.Abs(a.y - b.y);
        int diag = Mathf.Min(dx, dy);
        // Octile distance. For example, dx = 5 and dy = 2 gives 2 × 14 + 3 × 10 = 58, which never
        // overestimates the real cost.
        return diag * DIAGONAL_COST + (Mathf.Max(dx, dy) - diag) * STRAIGHT_COST;
    }
}
