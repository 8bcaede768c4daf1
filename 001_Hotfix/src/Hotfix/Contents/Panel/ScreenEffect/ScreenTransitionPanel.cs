/*
 * Bottom-layer panel that shows a background and runs transition effects, plus static helpers that
 * render the main camera into cached textures. DoTransition creates effects lazily, one per type,
 * initialises each on the panel's RectTransform and keeps it in m_TransitionEffectDic. Repel hides
 * the background and every cached effect container, and cancelling repel shows them again. The
 * capture helpers share one screen-sized RenderTexture and two camera-sized Texture2D objects held
 * in static properties, rebuilt only when the size changes. Each capture points the camera at the
 * render texture, renders, copies pixels out and then resets camera.targetTexture and
 * RenderTexture.active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Hotfix;
using UnityEngine.Events;

/// <summary>
/// 转场界面
/// </summary>
public class ScreenTransitionPanel : UIPanel, IUIGeneral
{
    public const string RESPATH ="assets/res/prefabs/ui/panels/screentransitionpanel.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Bg;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) this.InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Obj_Bg = objs[0] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Obj_Bg = null;
    }

    /// <summary>
    /// Keyed by effect type, so each TransitionEffectBase subclass has at most one instance per
    /// panel.
    /// </summary>
    private Dictionary<Type, TransitionEffectBase> m_TransitionEffectDic = new Dictionary<Type, TransitionEffectBase>() ;

    public ScreenTransitionPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {
        IsPlayPanelAudioEffect = false;
    }

    /// <summary>
    /// 获取当前屏幕渲染图
    /// </summary>
    public static RenderTexture captureRenderTexture { get; private set; }

    public static Texture2D captureTexture { get; private set; }
    
    public static Texture2D captureTextureWhite { get; private set; }

    protected override void OnShow()
    {
        m_Obj_Bg.SetActive(true);
        // SHOW and HIDE events from EventCenter toggle the background while the panel is open.
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenTransiton.Add(OnEvent));
    }


    protected override void OnDestroy()
    {
    }
    
    void OnEvent(SCREEN_TYPE type)
    {
        switch (type)
        {
            case SCREEN_TYPE.SHOW:
                m_Obj_Bg.SetActive(true);
                break;
            case SCREEN_TYPE.HIDE:
                m_Obj_Bg.SetActive(false);
                break;
        }
    }
    
    protected override void OnCustomRepel()
    {
        m_Obj_Bg.SetActive(false);
        foreach (var effect in m_TransitionEffectDic.Values)
        {
            effect.container.gameObject.SetActive(false);
        }
    }

    protected override void OnCustomCancelRepel()
    {
        m_Obj_Bg.SetActive(true);
        foreach (var effect in m_TransitionEffectDic.Values)
        {
            effect.container.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each effect type T is built once and reused. A later DoTransition&lt;T&gt; with direction
    /// Out replays the instance made by an earlier In call. The coroutine ends when the effect's
    /// own DoTransition does, and complete is passed through to it.
    /// </summary>
    public IEnumerator DoTransition<T>(TransitionDirection direction = TransitionDirection.In, UnityAction complete = null) where T : TransitionEffectBase, new()
    {
        Type type = typeof(T);
        TransitionEffectBase effect;
        m_TransitionEffectDic.TryGetValue(type, out effect);
        if (effect == null)
        {
            effect = new T();
            effect.Init(collector.GetComponent<RectTransform>());
            m_TransitionEffectDic[type] = effect;
        }

        if (effect != null)
        {
            yield return effect.DoTransition(direction, null, complete);
        }
    }

    /// <summary>
    /// 直接截取当前屏幕内容.
    /// </summary>
    public static IEnumerator DrawCaptureTextureEffectless()
    {
        Camera renderCamera = MonoSingleton<CameraManager>.instance.MainCamera;

        // Builds or resizes captureTextureWhite before the frame wait. The render texture below is
        // sized from Screen, not from the camera.
        GenerateCaptureTextureWhite(renderCamera);

        GenerateRenderTexture();
        // Waits for the end of the frame before rendering, so the draw and ReadPixels run after
        // that frame's rendering.
        yield return new WaitForEndOfFrame();
        renderCamera.targetTexture = captureRenderTexture;
        RenderTexture.active = captureRenderTexture;
        renderCamera.Render();
        // ReadPixels copies from RenderTexture.active, starting at the camera rect's x and row 0,
        // for the texture's full width and height.
        captureTextureWhite.ReadPixels(new Rect(renderCamera.pixelRect.x, 0, captureTextureWhite.width, captureTextureWhite.height), 0, 0, false);
        captureTextureWhite.Apply();

        // Resetting both lets the camera draw to the screen again and leaves no render target
        // active for later reads.
        renderCamera.targetTexture = null;
        RenderTexture.active = null;
    }
    
    /// <summary>
    /// Shared by both Texture2D builders; whichever one creates a texture records the camera size
    /// it used. Zero means no texture has been built yet.
    /// </summary>
    public static Vector2Int s_LastCameraSize = Vector2Int.zero;
    /// <summary>
    /// Screen size used for the current captureRenderTexture; zero until the first build.
    /// </summary>
    public static Vector2Int s_LastScreenSize = Vector2Int.zero;
    
    
    
    /// <summary>
    /// 直接截取当前屏幕内容.
    /// </summary>
    public static void DrawCaptureTextureEffectImmedia()
    {
        // Same capture as DrawCaptureTextureEffectless, but done at once within the current frame,
        // with no end-of-frame wait.
        Camera renderCamera = MonoSingleton<CameraManager>.instance.MainCamera;

        GenerateCaptureTextureWhite(renderCamera);
        
        GenerateRenderTexture();
        renderCamera.targetTexture = captureRenderTexture;
        RenderTexture.active = captureRenderTexture;
        renderCamera.Render();
        captureTextureWhite.ReadPixels(new Rect(renderCamera.pixelRect.x, 0, captureTextureWhite.width, captureTextureWhite.height), 0, 0, false);
        captureTextureWhite.Apply();
        renderCamera.targetTexture = null;
        RenderTexture.active = null;
    }

    /// <summary>
    /// 直接截取当前屏幕内容.
    /// </summary>
    public static IEnumerator DrawCaptureTexture()
    {
        Camera renderCamera = MonoSingleton<CameraManager>.instance.MainCamera;

        // Unlike the two methods above, this one fills captureTexture instead of
        // captureTextureWhite.
        GenerateCaptureTexture(renderCamera);

        GenerateRenderTexture();

        yield return new WaitForEndOfFrame();
        renderCamera.targetTexture = captureRenderTexture;
        RenderTexture.active = captureRenderTexture;
        renderCamera.Render();
        captureTexture.ReadPixels(new Rect(renderCamera.pixelRect.x, 0, captureTexture.width, captureTexture.height), 0, 0, false);
        captureTexture.Apply();
        renderCamera.targetTexture = null;
        RenderTexture.active = null;
    }

    public static Texture2D CaptureScreenTexture(Rect validRect)
    {
        // Renders into the shared render texture and copies validRect into a new RGBA32 texture of
        // the same size. A new texture is made on every call and is not cached here.
        Camera renderCamera = MonoSingleton<CameraManager>.instance.MainCamera;

        GenerateRenderTexture();
        renderCamera.targetTexture = captureRenderTexture;
        RenderTexture.active = captureRenderTexture;
        renderCamera.Render();

        Texture2D tex = new Texture2D((int)validRect.width, (int)validRect.height, TextureFormat.RGBA32, false);
        // validRect is read in the render texture's pixel space. The fractional width and height
        // are truncated to int for the texture size.
        tex.ReadPixels(validRect, 0, 0);
        tex.Apply();

        renderCamera.targetTexture = null;
        RenderTexture.active = null;

        return tex;
    }

    /// <summary>
    /// 生成截屏图
    /// </summary>
    private static void GenerateCaptureTexture(Camera renderCamera)
    {
        Vector2Int newSize = new Vector2Int(renderCamera.pixelWidth, renderCamera.pixelHeight);
        // Rebuilds only on a size change after the first build. For example, if the last size was
        // 1920x1080 and the camera is now 1280x720, the old texture is destroyed and a 1280x720
        // one is created.
        if (s_LastCameraSize != Vector2Int.zero && s_LastCameraSize != newSize)
        {
            if (captureTexture != null)
            {
                UnityEngine.Object.Destroy(captureTexture);
                captureTexture = null;
                // After the destroy, UnloadUnusedAssets has Unity release assets that are no
                // longer referenced.
                Resources.UnloadUnusedAssets();
            }
        }

        if (captureTexture == null)
        {
            // RGB24 with no mipmaps, matching the alpha-free ReadPixels copy. Clamp stops edge
            // pixels from wrapping when the texture is sampled.
            captureTexture = new Texture2D(newSize.x, newSize.y, TextureFormat.RGB24, false);
            captureTexture.wrapMode = TextureWrapMode.Clamp;
            captureTexture.name = "CaptureTexture";
            s_LastCameraSize = newSize;
        }
    }
    
    /// <summary>
    /// 生成截屏图
    /// </summary>
    private static void GenerateCaptureTextureWhite(Camera renderCamera)
    {
        Vector2Int newSize = new Vector2Int(renderCamera.pixelWidth, renderCamera.pixelHeight);
        // Same size check as GenerateCaptureTexture, on the same static, but for the white
        // texture.
        if (s_LastCameraSize != Vector2Int.zero && s_LastCameraSize != newSize)
        {
            if (captureTextureWhite != null)
            {
                UnityEngine.Object.Destroy(captureTextureWhite);
                captureTextureWhite = null;
                Resources.UnloadUnusedAssets();
            }
        }

        if (captureTextureWhite == null)
        {
            captureTextureWhite = new Texture2D(newSize.x, newSize.y, TextureFormat.RGB24, false);
            captureTextureWhite.wrapMode = TextureWrapMode.Clamp;
            captureTextureWhite.name = "CaptureTextureWhite";
            s_LastCameraSize = newSize;
        }
    }

    /// <summary>
    /// 生成渲染图
    /// </summary>
    private static void GenerateRenderTexture()
    {
        int screenWidth = Screen.width;
        int screenHeight = Screen.height;
        // Tracks Screen.width and Screen.height in its own static, separate from the camera size
        // used by the Texture2D builders.
        if (s_LastScreenSize != Vector2Int.zero)
        {
            if (s_LastScreenSize.x != screenWidth || s_LastScreenSize.y != screenHeight)
            {
                if (captureRenderTexture != null)
                {
                    UnityEngine.Object.Destroy(captureRenderTexture);
                    captureRenderTexture = null;
                    Resources.UnloadUnusedAssets();
                }
            }
        }

        if (captureRenderTexture == null)
        {
            // Depth 0 creates the render texture without a depth buffer.
            captureRenderTexture = new RenderTexture(screenWidth, screenHeight, 0);
            captureRenderTexture.wrapMode = TextureWrapMode.Clamp;
            s_LastScreenSize = new Vector2Int(screenWidth, screenHeight);
        }
    }
}
