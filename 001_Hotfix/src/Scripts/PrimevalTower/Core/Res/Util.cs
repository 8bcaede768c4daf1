/*
 * Small shared helpers: cloning a GameObject under a parent, expressing a world position in
 * another transform's local space, and sampling a quadratic Bezier curve into a point list.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Util
{
    /// <summary>
    /// 复制一个GameObject（可指定父节点，保持本地坐标）
    /// </summary>
    public static GameObject Clone(GameObject template, Transform parent = null)
    {
        if (template == null)
        {
            return null;
        }
        return Object.Instantiate(template, parent, false);
    }

    /// <summary>
    /// trans的位置在target本地坐标系下的坐标
    /// </summary>
    public static Vector3 GetTransformToTargetPos(Transform trans, Transform target)
    {
        // With no target, the world position is returned unchanged.
        return target != null ? target.InverseTransformPoint(trans.position) : trans.position;
    }

    /// <summary>
    /// 二阶贝塞尔曲线（起点start、终点end、控制点control）上按t每次增加step取的点，含两端
    /// </summary>
    public static List<Vector3> GetBezierStep2(Vector3 start, Vector3 end, Vector3 control, float step)
    {
        var points = new List<Vector3>();
        // Example: step 0.3 gives count 4 and t values 0, 0.3, 0.6, 0.9, 1, where Min clamps the
        // last value. A step of 0 or less gives count 1 and t is set to i, so only start and end
        // are produced.
        int count = step > 0f ? Mathf.CeilToInt(1f / step) : 1;
        for (int i = 0; i <= count; i++)
        {
            float t = Mathf.Min(1f, i * step);
            if (step <= 0f) t = i;
            float u = 1f - t;
            points.Add(u * u * start + 2f * u * t * control + t * t * end);
        }
        return points;
    }
}
