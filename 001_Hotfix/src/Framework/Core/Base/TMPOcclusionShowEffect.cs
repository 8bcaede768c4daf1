/*
 * Keeps, per text object, the camera, camera event, draw order and outline-only flag used to draw
 * name or title text when it is occluded, plus the TMP_Text to draw. Get attaches the component or
 * reuses the existing one, and re-reads the text component on every call. SetRenderState only
 * stores the settings.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// 被遮挡时显示文字(名字、称号)：挂在文字物体上，记下绘制用的摄像机、时机、顺序以及是否只画轮廓
/// </summary>
public class TMPOcclusionShowEffect : MonoBehaviour
{
    public Camera curCamera { get; private set; }
    public CameraEvent curCameraEvent { get; private set; }
    public int order { get; private set; }
    public bool outlineOnly { get; private set; }
    public TMP_Text text { get; private set; }

    public static TMPOcclusionShowEffect Get(GameObject go)
    {
        var effect = go.GetComponent<TMPOcclusionShowEffect>();
        if (effect == null)
        {
            effect = go.AddComponent<TMPOcclusionShowEffect>();
        }
        // Null when the object has no TMP_Text component.
        effect.text = go.GetComponent<TMP_Text>();
        return effect;
    }

    /// <summary>
    /// Unlike the renderer version, this does not refresh the text reference; RefreshRenderCmd does
    /// that separately.
    /// </summary>
    public void SetRenderState(Camera camera, CameraEvent cameraEvent, int order, bool outlineOnly)
    {
        curCamera = camera;
        curCameraEvent = cameraEvent;
        this.order = order;
        this.outlineOnly = outlineOnly;
    }

    /// <summary>
    /// 文字物体移动或变化后重新取要绘制的文字
    /// </summary>
    public void RefreshRenderCmd()
    {
        text = GetComponent<TMP_Text>();
    }

    private void OnDestroy()
    {
        curCamera = null;
        text = null;
    }
}
