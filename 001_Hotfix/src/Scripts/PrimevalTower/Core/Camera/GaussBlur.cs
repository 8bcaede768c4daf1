using UnityEngine;

/// <summary>
/// 主相机上的高斯模糊后处理（在场景里挂到相机上）：截屏做转场前关闭，截完再打开。
/// 模糊本身是渲染的事，这里没有渲染器，组件只有开关(enabled)
/// </summary>
public class GaussBlur : MonoBehaviour
{
}
