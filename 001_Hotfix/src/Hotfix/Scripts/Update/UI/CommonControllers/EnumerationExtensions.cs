/*
 * Extension that re-anchors a RectTransform without moving or resizing it on screen.
 */
using UnityEngine;

/// <summary>
/// 界面布局的扩展方法
/// </summary>
public static class EnumerationExtensions
{
    /// <summary>
    /// 改变锚点，节点的位置与大小保持不变
    /// </summary>
    public static void SetAnchorAndPreservePosition(this RectTransform rectTransform, Vector2 anchorMin, Vector2 anchorMax)
    {
        if (rectTransform == null)
        {
            return;
        }
        Vector3 position = rectTransform.position;
        // The size and world position are read before the anchors change, because new anchors
        // alone would shift and stretch the rect. Both values are reapplied afterwards.
        Vector2 size = rectTransform.rect.size;
        rectTransform.anchorMin = anchorMin;
        rectTransform.anchorMax = anchorMax;
        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
        rectTransform.position = position;
    }
}
