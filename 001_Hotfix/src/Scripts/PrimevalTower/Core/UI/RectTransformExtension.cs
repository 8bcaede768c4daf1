/*
 * Extension helpers for UI transforms: getting a component's RectTransform, changing a pivot
 * without moving the rectangle, and destroying all children.
 */
using UnityEngine;

public static class RectTransformExtension
{
    /// <summary>
    /// 组件所在节点的RectTransform
    /// </summary>
    public static RectTransform rectTransform(this Component component)
    {
        // Returns null for a component on a plain Transform, since the as-cast fails.
        return component.transform as RectTransform;
    }

    /// <summary>
    /// 改变轴心而不移动矩形（按轴心的变化补偿位置）
    /// </summary>
    public static void SetPivot(this RectTransform rectTransform, Vector2 pivot)
    {
        Vector2 size = rectTransform.rect.size;
        Vector2 delta = pivot - rectTransform.pivot;
        Vector3 scale = rectTransform.localScale;
        // Example: for a 100x50 rect at scale 1, moving the pivot from (0.5,0.5) to (0,0) gives an
        // offset of (-50,-25). localPosition shifts by that offset after it is rotated by
        // localRotation.
        Vector3 offset = new Vector3(delta.x * size.x * scale.x, delta.y * size.y * scale.y, 0f);
        rectTransform.pivot = pivot;
        rectTransform.localPosition += rectTransform.localRotation * offset;
    }

    /// <summary>
    /// 销毁所有子节点（重新填充列表前）
    /// </summary>
    public static void RemoveChildren(this Transform transform)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            var child = transform.GetChild(i);
            // Detaching first makes childCount drop at once, because Object.Destroy takes effect
            // only at the end of the frame.
            child.SetParent(null, false);
            Object.Destroy(child.gameObject);
        }
    }
}
