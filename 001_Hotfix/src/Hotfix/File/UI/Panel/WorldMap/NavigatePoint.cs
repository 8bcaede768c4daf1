/*
 * Pairs a world-map path marker's UI object with its path node index.
 */
using UnityEngine;

/// <summary>
/// 世界地图上的一个寻路路径点(显示用)：对应的路径节点序号和它的界面对象
/// </summary>
public class NavigatePoint
{
    public GameObject gameObject;
    public RectTransform rectTransform;
    public int nodeIndex;

    public bool isActive { get; private set; }

    public void SetActive(bool active)
    {
        // isActive is updated even when no object is attached.
        isActive = active;
        if (gameObject != null)
        {
            gameObject.SetActive(active);
        }
    }
}
