/*
 * Identifies one grid cell on a numbered map, with value equality over map number and coordinates,
 * where map number 0 means no point.
 */
using System;
using UnityEngine;

/// <summary>
/// 地图上的一点：地图(楼层)编号与格子坐标
/// </summary>
public struct MapPoint : IEquatable<MapPoint>
{
    public ushort mapIndex;
    public ushort x;
    public ushort y;

    /// <summary>
    /// Default value with all fields 0, so IsValid returns false for it.
    /// </summary>
    public static readonly MapPoint invalid = new MapPoint();

    public MapPoint(ushort mapIndex, ushort x, ushort y)
    {
        this.mapIndex = mapIndex;
        this.x = x;
        this.y = y;
    }

    /// <summary>
    /// 格子坐标
    /// </summary>
    public Vector2Int GetLocation()
    {
        return new Vector2Int(x, y);
    }

    public bool IsValid()
    {
        return mapIndex != 0;
    }

    public bool Equals(MapPoint other)
    {
        return mapIndex == other.mapIndex && x == other.x && y == other.y;
    }

    public override bool Equals(object obj)
    {
        return obj is MapPoint other && Equals(other);
    }

    public override int GetHashCode()
    {
        // Packs map number into the upper bits and x into the middle bits; for example (1, 2, 3)
        // hashes to 65536 ^ 512 ^ 3 = 66051.
        return (mapIndex << 16) ^ (x << 8) ^ y;
    }

    public override string ToString()
    {
        return $"{mapIndex}({x},{y})";
    }
}
