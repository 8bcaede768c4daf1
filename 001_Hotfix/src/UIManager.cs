/*
 * Builds the persistent UI root and its layer canvases, keeps the canvas size matched to the
 * screen, and caches one instance per panel and child-panel type. Init must run before any panel
 * lookup, because it creates both dictionaries and hooks up the per-frame update, the resolution
 * refresh and UIBaseConfiger's asset callbacks. refreshResolution decides whether the design width
 * or height is kept, and it sets CanvasWidth, CanvasHeight and CanvasRateWithScreen. The
 * coordinate helpers then use those values to map screen points onto the canvas. The capture
 * helpers read back a screen region at the end of a frame through a coroutine.
 */
using ElravexUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIManager
{
    private static GameObject uiRoot;
    public static bool ClickEnable = true;
    public static float UIDesignWidth { get; private set; } = 1334f;
    public static float UIDesignHeight { get; private set; } = 750f;
    /// <summary>
    /// Computed once from the initial design size (750/1334, about 0.562), so it does not follow
    /// any later change to the design properties.
    /// </summary>
    public static float UIDesignHWRate = (UIDesignHeight / UIDesignWidth);
    public static float PixelsPerUnit { get; private set; } = 100f;
    private static Hotfix.Core.MEventHandle updateHandle;

    /// <summary>
    /// Keyed by the concrete panel type, so each type has at most one cached instance at a time.
    /// </summary>
    private static Dictionary<Type, UIPanel> mDicAllUIPanel;
    private static Dictionary<Type, UIChild> mDicAllChildPanel;

    public static Camera UICamera { get; private set; }
    public static Canvas RootCanvas { get; private set; }
    public static float CanvasWidth { get; private set; }
    public static float CanvasHeight { get; private set; }
    public static float CanvasRateWithScreen { get; private set; }
    private static CanvasScaler canvasScaler;

    #region UIRoot
    public static event Action OnUIResolutionChanged;

    public static void Init()
    {
        // A second call is ignored, so the root, the event hooks and the dictionaries are created
        // only once.
        if (uiRoot != null)
        {
            return;
        }

        //Canvas
        GameObject uiRootPrefab = ResourceManager.Instance.LoadAsset("assets/res/prefabs/ui/uiroot.prefab", typeof(GameObject)) as GameObject;
        uiRoot = Util.Clone(uiRootPrefab);
        uiRoot.name = "UIRoot";
        // The clone survives scene loads, so the prefab asset is released straight after cloning.
        GameObject.DontDestroyOnLoad(uiRoot);
        ResourceManager.Instance.DisposeAsset(uiRootPrefab);
        uiRootPrefab = null;

        //Camera
        UICamera = uiRoot.GetComponentInChildren<Camera>();
        CameraManager.UICamera = UICamera;

        //Layer
        Canvas[] layers = uiRoot.gameObject.GetComponentsInChildren<Canvas>(true);
        for (int i = 0, imax = layers.Length; i < imax; ++i)
        {
            Canvas layer = layers[i];
            if (layer == null)
            {
                return;
            }

            bool parseSuccess = false;
            EUILayer uiLayer;
            if (layer.isRootCanvas)
            {
                //Root Canvas
                uiLayer = EUILayer.Default;
                parseSuccess = true;
                RootCanvas = layer;
                canvasScaler = RootCanvas.gameObject.GetComponent<CanvasScaler>();
                if (canvasScaler == null)
                {
                    canvasScaler = RootCanvas.gameObject.AddComponent<CanvasScaler>();
                }
                canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
                canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
                canvasScaler.referenceResolution = new Vector2(UIDesignWidth, UIDesignHeight);
                canvasScaler.referencePixelsPerUnit = PixelsPerUnit;
                // refreshResolution writes to canvasScaler, so it runs only after the scaler is
                // configured. The subscription keeps the canvas values current when the screen
                // size changes later.
                refreshResolution();
                AppManager.OnResolutionChanged += refreshResolution;
            }
            else
            {
                //Other Canvas
                parseSuccess = Enum.TryParse(layer.gameObject.name, out uiLayer);
            }

            if (parseSuccess)
            {
                UIBaseConfiger.CreateLayer(layer, uiLayer);
            }
            else
            {
                Debug.LogError("It's a invalid UILayer:" + layer.gameObject.name);
            }
        }





        mDicAllUIPanel = new Dictionary<Type, UIPanel>();
        mDicAllChildPanel = new Dictionary<Type, UIChild>();

        // update forwards each frame's Timer.deltaTime to UIBaseConfiger.UpdateBeat, so panels are
        // ticked through this manager.
        updateHandle = EventCenter.Instance.UpdateBeat.Add(update);

        // Panels load and release their assets through ResourceManager by way of these delegates.
        UIBaseConfiger.AssetLoader = ResourceManager.Instance.LoadAssetAsync;
        UIBaseConfiger.AssetDisposer = ResourceManager.Instance.DisposeAsset;
        UIBaseConfiger.AssetLoadHandleRemover = ResourceManager.Instance.RemoveAssetLoadHandle;
        UIBaseConfiger.UIPanelOnShowEvent += onUIPanelOnShow;
        UIBaseConfiger.UIPanelOnCloseEvent += onUIPanelOnClose;
    }

    /// <summary>
    /// Compares the screen's height-to-width ratio with the design ratio. A 1920x1080 screen gives
    /// 0.5625 ≥ 0.562, so width is matched: CanvasWidth is 1334, the rate is 1334/1920 ≈ 0.695 and
    /// CanvasHeight ≈ 750.4. A 2400x1080 screen gives 0.45, so height is matched: CanvasHeight is
    /// 750, the rate is 750/1080 ≈ 0.694 and CanvasWidth ≈ 1666.7. Listeners are notified only
    /// after the new values are stored.
    /// </summary>
    private static void refreshResolution()
    {
        float appWH = (float)AppManager.ScreenHeight / (float)AppManager.ScreenWidth;
        if (appWH >= UIDesignHeight / UIDesignWidth)
        {
            canvasScaler.matchWidthOrHeight = 0;
            CanvasWidth = UIDesignWidth;
            CanvasRateWithScreen = UIDesignWidth / AppManager.ScreenWidth;
            CanvasHeight = AppManager.ScreenHeight * CanvasRateWithScreen;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 1;
            CanvasHeight = UIDesignHeight;
            CanvasRateWithScreen = UIDesignHeight / AppManager.ScreenHeight;
            CanvasWidth = AppManager.ScreenWidth * CanvasRateWithScreen;
        }
        OnUIResolutionChanged?.Invoke();
    }

    private static void update()
    {
        UIBaseConfiger.UpdateBeat.Dispatch(Timer.deltaTime);
    }

    private static void onUIPanelOnShow(UIPanel panel)
    {

    }

    private static void onUIPanelOnClose(UIPanel panel)
    {

    }

    #endregion

    #region  UIPanel

    /// <summary>
    /// Creates the panel with new T() on the first request and caches it. Later calls return that
    /// same instance until CloseAllPanel empties the cache.
    /// </summary>
    public static T GetUIPanel<T>() where T : UIPanel, new()
    {
        Type type = typeof(T);
        UIPanel tempUIPanel = null;
        mDicAllUIPanel.TryGetValue(type, out tempUIPanel);

        if (tempUIPanel == null)
        {
            tempUIPanel = new T();
            mDicAllUIPanel.Add(type, tempUIPanel);
        }
        return tempUIPanel as T;
    }

    /// <summary>
    /// Linear scan over the cached panels; returns null when no panel has the given instanceID.
    /// </summary>
    public static UIPanel FindUIPanelByInstanceId(int instanceId)
    {
        foreach (var item in mDicAllUIPanel)
        {
            if (item.Value.instanceID == instanceId)
            {
                return item.Value;
            }
        }
        return null;
    }

    public static UIPanel FindUIPanelByType(Type type)
    {
        UIPanel retPanel;
        if (mDicAllUIPanel.TryGetValue(type, out retPanel))
        {
            return retPanel;
        }
        return null;
    }

    /// <summary>
    /// Returns null both when the type is not cached and when the cached panel cannot be cast to T.
    /// </summary>
    public static T FindUIPanelByType<T>() where T : class
    {
        Type type = typeof(T);
        UIPanel retPanel;
        if (mDicAllUIPanel.TryGetValue(type, out retPanel))
        {
            return retPanel as T;
        }
        return default(T);
    }

    /// <summary>
    /// True only when the panel is cached and its GameObject exists and is itself active; the
    /// activity of its parents is not checked.
    /// </summary>
    public static bool IsPanleOpen<T>()
    {
        UIPanel panel = FindUIPanelByType(typeof(T));
        if (panel == null)
            return false;
        if (panel.gameObject != null && panel.gameObject.activeSelf)
        {
            return true;
        }
        return false;
    }

    #endregion

    #region ChildPanel

    /// <summary>
    /// Same lazy, one-per-type caching as GetUIPanel, but for child panels.
    /// </summary>
    public static T GetChildPanel<T>() where T : UIChild, new()
    {
        Type type = typeof(T);
        UIChild retPanel;
        if (mDicAllChildPanel.TryGetValue(type, out retPanel))
        {
            return retPanel as T;
        }

        T panel = new T();
        mDicAllChildPanel.Add(type, panel);
        return panel;
    }

    public static UIChild FindChildPanelByInstanceId(int instanceId)
    {
        foreach (var item in mDicAllChildPanel)
        {
            if (item.Value.instanceID == instanceId)
            {
                return item.Value;
            }
        }
        return null;
    }

    public static UIChild FindChildPanelByType(Type type)
    {
        UIChild retPanel;
        if (mDicAllChildPanel.TryGetValue(type, out retPanel))
        {
            return retPanel;
        }
        return null;
    }

    public static T FindChildPanelByType<T>() where T : class
    {
        Type type = typeof(T);
        UIChild retPanel;
        if (mDicAllChildPanel.TryGetValue(type, out retPanel))
        {
            return retPanel as T;
        }
        return default(T);
    }

    #endregion

    public static void SetLayerHide(EUILayer layer, bool hide)
    {
        UIBaseConfiger.SetLayerHide(layer, hide);
    }

    /// <summary>
    /// Closes every cached panel and child panel, then clears both dictionaries, so the next Get
    /// call builds a fresh instance.
    /// </summary>
    public static void CloseAllPanel()
    {
        //all uipanel
        foreach (var item in mDicAllUIPanel)
        {
            item.Value?.Close();
        }
        mDicAllUIPanel.Clear();

        //all child panel
        foreach (var item in mDicAllChildPanel)
        {
            item.Value?.Close();
        }
        mDicAllChildPanel.Clear();
    }
    /// <summary>
    /// Closes the panels on the given layer but keeps them cached, unlike CloseAllPanel.
    /// </summary>
    public static void ClosePanelByLayer(EUILayer layer)
    {
        foreach (var item in mDicAllUIPanel)
        {
            if (item.Value?.eUILayer == layer)
                item.Value?.Close();
        }
    }

    #region uitls

    /// <summary>
    /// Frame number of the last check; -1 makes the first call always run a check.
    /// </summary>
    private static int uiclickCheckFrame = -1;
    private static bool isClickUI = false;
    private static List<RaycastResult> uiRayResults = new List<RaycastResult>();
    /// <summary>
    /// The result is cached per frame, so repeated calls in the same frame reuse the first answer.
    /// While touches are present, it raycasts at Input.mousePosition against every raycaster and
    /// reports any hit. Otherwise it asks the EventSystem whether the pointer is over a UI object.
    /// Without an EventSystem the answer is false.
    /// </summary>
    public static bool IsClickUI()
    {
        if (UnityEngine.Time.frameCount == uiclickCheckFrame)
        {
            return isClickUI;
        }
        uiclickCheckFrame = UnityEngine.Time.frameCount;

        isClickUI = false;
        if (UnityEngine.Input.touchCount > 0)
        {
            if (EventSystem.current != null)
            {
                PointerEventData eventData = new PointerEventData(EventSystem.current);
                eventData.position = UnityEngine.Input.mousePosition;
                uiRayResults.Clear();
                EventSystem.current.RaycastAll(eventData, uiRayResults);
                isClickUI = uiRayResults.Count > 0;
            }
        }
        else
        {
            isClickUI = EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
        }

        return isClickUI;
    }

    /// <summary>
    /// Scales screen pixels to canvas units, which in both refreshResolution branches amounts to
    /// multiplying by CanvasRateWithScreen. For example, x = 960 on a 1920-wide screen with a
    /// 1334-wide canvas gives 667.
    /// </summary>
    public static Vector3 ScreenToUIPostion(float x, float y)
    {
        return new Vector3(x * CanvasWidth / AppManager.ScreenWidth, y * CanvasHeight / AppManager.ScreenHeight, 0);
    }

    public static Vector3 ScreenToUIPostion(Vector2 screenPos)
    {
        return ScreenToUIPostion(screenPos.x, screenPos.y);
    }

    /// <summary>
    /// Projects through UICamera into screen pixels, then scales the result as ScreenToUIPostion
    /// does. Returns zero while no UI camera is set.
    /// </summary>
    public static Vector3 WorldToUIPostion(Vector3 worldPos)
    {
        if (UICamera == null)
            return Vector3.zero;
        Vector3 v = UICamera.WorldToScreenPoint(worldPos);
        v.x = v.x * CanvasWidth / AppManager.ScreenWidth;
        v.y = v.y * CanvasHeight / AppManager.ScreenHeight;
        v.z = 0;
        return v;
    }

    public static Vector3 WorldToUIPostion(float x, float y, float z)
    {
        return WorldToUIPostion(new Vector3(x, y, z));
    }

    /// <summary>
    /// 获取一个uiobject的屏幕坐标
    /// </summary>
    public static Vector2 UIObjectToScreenPos(RectTransform rectTran)
    {
        return UICamera.WorldToScreenPoint(rectTran.TransformPoint(Vector3.zero));
    }

    /// <summary>
    /// 获取一个ui的指定点的在屏幕上的坐标
    /// </summary>
    public static Vector2 UIObjectToScreenPos(RectTransform rectTran, Vector3 localPos)
    {
        return UICamera.WorldToScreenPoint(rectTran.TransformPoint(localPos));
    }

    /// <summary>
    /// ui在当前屏幕的坐标（600,300）转实际屏幕坐标(600/CanvasRateWithScreen,300/CanvasRateWithScreen)
    /// </summary>
    public static Vector2 CanvasToScreenPos(Vector2 uiScreenPos)
    {
        // Dividing by the rate undoes the screen-to-canvas scaling: with a rate of about 0.695,
        // (600,300) becomes roughly (863,432).
        return uiScreenPos / CanvasRateWithScreen;
    }

    /// <summary>
    /// 获取一个uiobject的屏幕坐标
    /// </summary>
    public static Vector2 UIObjectCenterToScreenPos(RectTransform rectTran)
    {
        // This is the local offset from the pivot to the rect's center. A pivot of (0,0) with size
        // (200,100) gives (100,50); a centered pivot gives zero.
        Vector2 siz = rectTran.sizeDelta;
        Vector2 pivot = rectTran.pivot;
        return UICamera.WorldToScreenPoint(rectTran.TransformPoint(new Vector3((0.5f - pivot.x) * siz.x, (0.5f - pivot.y) * siz.y, 0f)));
    }

    public static void CaptureScreenTexture(Action<Texture2D> callBack, RectTransform mask = null)
    {
        if (callBack == null)
            return;
        Rect validRect;
        // The lower-left and upper-right corners of the mask rect are projected to screen pixels,
        // and those two points form the capture rectangle.
        if (mask != null)
        {
            validRect = mask.rect;
            Vector3 min = new Vector3(validRect.x, validRect.y, 0);
            Vector3 max = new Vector3(validRect.x + validRect.width, validRect.y + validRect.height, 0);
            min = UIObjectToScreenPos(mask, min);
            max = UIObjectToScreenPos(mask, max);
            validRect = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }
        else
        {
            validRect = new Rect(0, 0, AppManager.ScreenWidth, AppManager.ScreenHeight);
        }
        CaptureScreenTexture(callBack, validRect);
    }

    /// <summary>
    /// A missing UICamera triggers the callback with null right away. Otherwise the capture is
    /// deferred to a coroutine started on GameManager.Launcher.
    /// </summary>
    public static void CaptureScreenTexture(Action<Texture2D> callBack, Rect validRect)
    {
        if (callBack == null)
            return;
        if (UICamera == null)
        {
            callBack(null);
            return;
        }
        GameManager.Launcher.StartCoroutine(captureScreenTexture(validRect, callBack));
    }

    public static IEnumerator captureScreenTexture(Rect validRect, Action<Texture2D> callBack)
    {
        int width = AppManager.ScreenWidth;
        int height = AppManager.ScreenHeight;

        int x = (int)validRect.x;
        int y = (int)validRect.y;
        int validWidth = (int)validRect.width;
        int validHeight = (int)validRect.height;

        // The origin is clamped into the screen, and the size is trimmed so the region stops at
        // the screen edge. For example, x = 1800 with width 300 on a 1920-wide screen gives width
        // 120.
        x = Mathf.Clamp(x, 0, width);
        y = Mathf.Clamp(y, 0, height);

        if (x + validWidth > width)
            validWidth = width - x;
        if (y + validHeight > height)
            validHeight = height - y;

        // ReadPixels copies from the current render target, so the read waits until rendering for
        // the frame has finished.
        yield return new WaitForEndOfFrame();

        Texture2D product = new Texture2D(validWidth, validHeight, TextureFormat.RGBA32, false);
        product.ReadPixels(new Rect(x, y, validWidth, validHeight), 0, 0);
        product.Apply();
        callBack(product);
    }

    #endregion
}
