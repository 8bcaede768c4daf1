/*
 * Extension helpers for Direction values 0 to 7. Reverse and Rotate work by index arithmetic.
 * Other helpers convert between directions and grid offsets or float vectors, map a direction to a
 * letter, and tell which directions face right. The float conversion picks a direction from 22.5°
 * bands around each axis, while the grid conversion looks only at the signs of x and y. Both
 * vector-to-direction conversions return Down for a zero vector.
 */
using UnityEngine;

public static class DirectionExtension
{
    /// <summary>
    /// 0.383≈Mathf.Sin(22.5*Mathf.Deg2Rad)
    /// </summary>
    public const float sin22 = 0.383f;

    /// <summary>
    /// 方向反转
    /// </summary>
    /// <param name="dir"></param>
    /// <returns></returns>
    public static Direction Reverse(this Direction direction)
    {
        // Adding or subtracting 4 lands on the opposite index, e.g. 1 becomes 5 and 6 becomes 2.
        int dirValue = (int)direction;
        if (dirValue >= 4)
        {
            return (Direction)(System.Byte)(dirValue - 4);
        }
        else
        {
            return (Direction)(System.Byte)(dirValue + 4);
        }
    }
    /// <summary>
    /// 旋转45°，默认顺时针
    /// </summary>
    /// <param name="dir"></param>
    /// <returns></returns>
    public static Direction Rotate(this Direction direction, bool isClockwise = true)
    {
        int dirValue = (int)direction;
        if (isClockwise)
        {
            // Steps the index by one and wraps at the ends: 7 goes to 0 clockwise and 0 goes to 7
            // counterclockwise.
            if (++dirValue > 7)
            {
                dirValue = 0;
            }
        }
        else
        {
            if (--dirValue < 0)
            {
                dirValue = 7;
            }
        }
        return (Direction)(System.Byte)dirValue;
    }
    /// <summary>
    /// 向量转换为方向
    /// </summary>
    /// <param name="vec2Int"></param>
    /// <returns></returns>
    public static Direction DiamondVector2IntToDirection(this Vector2Int vec2Int)
    {
        // Only the signs of x and y matter, so (3, -2) maps like (1, -1) to Up. Each branch
        // inverts one GetFront case, and (0, 0) falls through to Down.
        if (vec2Int.x == 0 && vec2Int.y < 0)
        {
            return Direction.LeftUp;
        }
        else if (vec2Int.x > 0 && vec2Int.y < 0)
        {
            return Direction.Up;
        }
        else if (vec2Int.x > 0 && vec2Int.y == 0)
        {
            return Direction.RightUp;
        }
        else if (vec2Int.x > 0 && vec2Int.y > 0)
        {
            return Direction.Right;
        }
        else if (vec2Int.x == 0 && vec2Int.y > 0)
        {
            return Direction.RightDown;
        }
        else if (vec2Int.x < 0 && vec2Int.y > 0)
        {
            return Direction.Down;
        }
        else if (vec2Int.x < 0 && vec2Int.y == 0)
        {
            return Direction.LeftDown;
        }
        else if (vec2Int.x < 0 && vec2Int.y < 0)
        {
            return Direction.Left;
        }
        else
        {
            return Direction.Down;
        }
    }

    /// <summary>
    /// 一个单位格子前一个坐标的相对向量表示
    /// Vector2Int 和 Vector2
    /// </summary>
    /// <param name="dir"></param>
    /// <returns></returns>
    public static Vector2Int GetFront(Direction dir)
    {
        // Each direction maps to the unit offset of the neighbouring cell: Up is (1, -1) and Right
        // is (1, 1). Any value not listed, including Left, gives (-1, -1).
        switch (dir)
        {
            case Direction.LeftUp://左上
                return Vector2Int.down;
            case Direction.Up://上
                return Vector2Int.right + Vector2Int.down;
            case Direction.RightUp://右上
                return Vector2Int.right;
            case Direction.Right://右
                return Vector2Int.right + Vector2Int.up;
            case Direction.RightDown://右下
                return Vector2Int.up;
            case Direction.Down://下
                return Vector2Int.left + Vector2Int.up;
            case Direction.LeftDown://左下
                return Vector2Int.left;
            default://左
                return Vector2Int.left + Vector2Int.down;
        }
    }

    /// <summary>
    /// 二维向量转换为方向，转换为八个方向
    /// vec2——单位向量
    /// </summary>
    /// <param name="vec2"></param>
    /// <returns></returns>
    public static Direction Vector2ToDirection(this Vector2 vec2)
    {
        // For a unit vector, |x| < 0.383 means within 22.5° of the vertical axis. The next tests
        // apply the same band to y, and what is left is a diagonal quadrant. Input must be
        // normalized: (2, 0.5) is only 14° above the horizontal, yet y exceeds 0.383, so it
        // returns RightUp.
        if (vec2.x > -sin22 && vec2.x < sin22 && vec2.y > 0f)
        {
            return Direction.Up;
        }
        else if (vec2.x > -sin22 && vec2.x < sin22 && vec2.y < 0f)
        {
            return Direction.Down;
        }
        else if (vec2.x < 0f && vec2.y > -sin22 && vec2.y < sin22)
        {
            return Direction.Left;
        }
        else if (vec2.x > 0f && vec2.y > -sin22 && vec2.y < sin22)
        {
            return Direction.Right;
        }
        else if (vec2.x > 0f && vec2.y > 0f)
        {
            return Direction.RightUp;
        }
        else if (vec2.x > 0f && vec2.y < 0f)
        {
            return Direction.RightDown;
        }
        else if (vec2.x < 0f && vec2.y > 0f)
        {
            return Direction.LeftUp;
        }
        else if (vec2.x < 0f && vec2.y < 0f)
        {
            return Direction.LeftDown;
        }
        else
        {//默认朝下
            return Direction.Down;
        }
    }

    /// <summary>
    /// 三维向量按xy转换为方向
    /// </summary>
    public static Direction Vector2ToDirection(this Vector3 vec3)
    {
        // The z component is dropped before classifying.
        return Vector2ToDirection((Vector2)vec3);
    }

    /// <summary>
    /// 归一化的行动方向向量，例如 left 需要乘以速度系数
    /// </summary>
    /// <param name="direction"></param>
    /// <returns></returns>
    public static Vector2 ToNormalizedVector2(this Direction direction)
    {
        // Diagonals are normalized to about (±0.707, ±0.707), so multiplying by a speed gives the
        // same distance in every direction.
        switch (direction)
        {
            case Direction.Down:
                return Vector2.down;
            case Direction.LeftDown:
                return (Vector2.left + Vector2.down).normalized;
            case Direction.Left:
                return Vector2.left;
            case Direction.LeftUp:
                return (Vector2.left + Vector2.up).normalized;
            case Direction.Up:
                return Vector2.up;
            case Direction.RightUp:
                return (Vector2.right + Vector2.up).normalized;
            case Direction.Right:
                return Vector2.right;
            case Direction.RightDown:
                return (Vector2.right + Vector2.down).normalized;
            default:
                return Vector2.down;
        }
    }

    /* Vector2.left + Vector2.down ≈ (-0.7f, -0.7f)
    * Vector2.left + Vector2.up ≈ (-0.7f, 0.7f)
    * Vector2.right + Vector2.up   ≈ (0.7f, 0.7f)
    * Vector2.right + Vector2.down ≈ (0.7f, -0.7f)
    */

    public static char DirectionToChar(this Direction dir, int mode = 0)
    {
        // Offsets from 'a' when mode is 0, or from 'A' for any other mode, by the enum value;
        // value 2 gives 'c' or 'C'.
        int intDir = (int)dir;
        char chDir;
        if (mode == 0)
        {
            chDir = (char)(intDir + 'a');
        }
        else
        {
            chDir = (char)(intDir + 'A');
        }
        return chDir;
    }

    public static bool IsFlipX(this Direction direction)
    {
        // Only these three right-facing values return true.
        return direction == Direction.RightUp
            || direction == Direction.Right 
            || direction == Direction.RightDown;
    }
}
