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
}
