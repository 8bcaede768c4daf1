using UnityEngine;

public static class RectTransformExtension
{
    /// <summary>
    /// 组件所在节点的RectTransform
    /// </summary>
    public static RectTransform rectTransform(this Component component)
    {
        return component.transform as RectTransform;
    }
}
