/*
 * Keeps a UI panel clear of the screen's notch area and sizes a full-screen background to cover
 * the canvas. Awake stretches the notch panel to fill its parent, records the background's
 * authored size, applies both adjustments, then subscribes to two events. Notch-area changes redo
 * only the notch insets, while UI resolution changes redo both adjustments. OnDestroy removes both
 * subscriptions.
 */
using UnityEngine;

/// <summary>
/// UI适配工具
/// </summary>
public class UIAdapt : MonoBehaviour
{
    [SerializeField]
    private bool isAdaptNotch = true;

    public bool IsAdaptNotch => isAdaptNotch;

    [SerializeField]
    private RectTransform adaptNotchRectTransform;

    [SerializeField]
    private bool isFullScreen;

    public bool IsFullScreen => isFullScreen;

    [SerializeField]
    private RectTransform fullScreenBackground;

    /// <summary>
    /// Awake overwrites this and the height from the background's sizeDelta, so the serialized
    /// values matter only when no background is assigned.
    /// </summary>
    [SerializeField]
    private float fullScreenBackgroundWidth;

    [SerializeField]
    private float fullScreenBackgroundHeight ;

    private void Awake()
    {
        if (isAdaptNotch && adaptNotchRectTransform != null)
        {
            //锚点设置为0-1
            adaptNotchRectTransform.anchorMin = Vector2.zero;
            adaptNotchRectTransform.anchorMax = Vector2.one;
            adaptNotchRectTransform.pivot = new Vector2(0.5f, 0.5f);
            //对齐方式为填充父物体
            adaptNotchRectTransform.offsetMin = Vector2.zero;
            adaptNotchRectTransform.offsetMax = Vector2.zero;
            //不进行缩放
            adaptNotchRectTransform.localScale = Vector3.one;
            //不进行旋转
            adaptNotchRectTransform.localRotation = Quaternion.identity;
        }
        if (fullScreenBackground != null)
        {
            // The authored size is the base for every later rescale, and adaptBackground never
            // sets the background smaller than it.
            fullScreenBackgroundWidth = fullScreenBackground.sizeDelta.x;
            fullScreenBackgroundHeight = fullScreenBackground.sizeDelta.y;
        }

        adaptNotch();
        adaptBackground();

        AppManager.OnNotchAreaChanged += adaptNotch;

        UIManager.OnUIResolutionChanged += refreshAdapt;
    }

    private void refreshAdapt()
    {
        adaptNotch();
        adaptBackground();
    }

    //屏幕方向改变计算刘海的offset
    void adaptNotch()
    {
        if (!isAdaptNotch || adaptNotchRectTransform == null)
        {
            return;
        }

        // Notch sizes are multiplied by CanvasRateWithScreen, so a rate of 0.5 and a notch size of
        // 88 give an inset of 44.
        float topSafeSize = UIManager.CanvasRateWithScreen * AppManager.TopNotchSize;
        float bottomSafeSize = UIManager.CanvasRateWithScreen * AppManager.BottomNotchSize;
        // In LandscapeLeft the top notch inset goes on the left edge, and LandscapeRight swaps the
        // sides. Portrait insets the bottom and top edges, and PortraitUpsideDown swaps them. Any
        // other orientation leaves the offsets unchanged.
        if (AppManager.CurOrientation == ScreenOrientation.LandscapeLeft)
        {
            adaptNotchRectTransform.offsetMin = new Vector2(topSafeSize, 0);
            adaptNotchRectTransform.offsetMax = new Vector2(-bottomSafeSize, 0);
        }
        else if (AppManager.CurOrientation == ScreenOrientation.LandscapeRight)
        {
            adaptNotchRectTransform.offsetMin = new Vector2(bottomSafeSize, 0);
            adaptNotchRectTransform.offsetMax = new Vector2(-topSafeSize, 0);
        }
        else if (AppManager.CurOrientation == ScreenOrientation.Portrait)
        {
            adaptNotchRectTransform.offsetMin = new Vector2(0, bottomSafeSize);
            adaptNotchRectTransform.offsetMax = new Vector2(0, -topSafeSize);
        }
        else if (AppManager.CurOrientation == ScreenOrientation.PortraitUpsideDown)
        {
            adaptNotchRectTransform.offsetMin = new Vector2(0, topSafeSize);
            adaptNotchRectTransform.offsetMax = new Vector2(0, -bottomSafeSize);
        }
    }

    void adaptBackground()
    {
        if (!isFullScreen || fullScreenBackground == null)
            return;

        float cw = UIManager.CanvasWidth;
        float ch = UIManager.CanvasHeight;
        // A canvas no larger than the authored size on both axes gets the authored size back.
        if (cw <= fullScreenBackgroundWidth && ch <= fullScreenBackgroundHeight)
        {
            fullScreenBackground.sizeDelta = new Vector2(fullScreenBackgroundWidth, fullScreenBackgroundHeight);
            return;
        }
        float newbgWidth;
        float newbgHeight;
        float originalbgWidthHeightRate = fullScreenBackgroundWidth / fullScreenBackgroundHeight;
        // Cover fit: the background matches the canvas on the side where the canvas is relatively
        // larger and scales the other side to keep its aspect. With an authored 1920×1080, a
        // 2400×1080 canvas gives 2400×1350 and a 1920×1440 canvas gives 2560×1440.
        if (cw / ch > originalbgWidthHeightRate)
        {
            newbgWidth = cw;
            newbgHeight = (cw * fullScreenBackgroundHeight) / fullScreenBackgroundWidth;
        }
        else
        {
            newbgHeight = ch;
            newbgWidth = ch * originalbgWidthHeightRate;
        }

        fullScreenBackground.sizeDelta = new Vector2(newbgWidth, newbgHeight);
    }

    private void OnDestroy()
    {
        adaptNotchRectTransform = null;
        fullScreenBackground = null;
        // These events are static, so without removal they would keep calling into a destroyed
        // component.
        AppManager.OnNotchAreaChanged -= adaptNotch;
        UIManager.OnUIResolutionChanged -= refreshAdapt;
    }
}
