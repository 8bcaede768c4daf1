/*
 * Keeps, per object, the camera, camera event and draw order used to draw the object when it is
 * occluded, plus the renderers to draw. Get attaches the component or reuses the existing one.
 * SetRenderState stores the draw settings and recollects the renderers, and RefreshRenderCmd can
 * be called again after the children change.
 */
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// 被遮挡时显示轮廓：挂在渲染物体上，记下绘制用的摄像机、时机与顺序(命令缓冲在此时机绘制被遮挡的部分)
/// </summary>
public class RenderOcclusionShowEffect : MonoBehaviour
{
    public Camera curCamera { get; private set; }
    public CameraEvent curCameraEvent { get; private set; }
    public int order { get; private set; }
    public Renderer[] renderers { get; private set; }

    public static RenderOcclusionShowEffect Get(GameObject go)
    {
        var effect = go.GetComponent<RenderOcclusionShowEffect>();
        if (effect == null)
        {
            effect = go.AddComponent<RenderOcclusionShowEffect>();
        }
        return effect;
    }

    public void SetRenderState(Camera camera, CameraEvent cameraEvent, int order)
    {
        curCamera = camera;
        curCameraEvent = cameraEvent;
        this.order = order;
        RefreshRenderCmd();
    }

    /// <summary>
    /// 渲染物体变化后重新收集要绘制的渲染器
    /// </summary>
    public void RefreshRenderCmd()
    {
        // The true argument includes inactive children, so renderers that are hidden now are also
        // collected.
        renderers = GetComponentsInChildren<Renderer>(true);
    }

    private void OnDestroy()
    {
        curCamera = null;
        renderers = null;
    }
}
