/*
 * Animates a pooled UI Text that floats out from a start point, or from a 3D target projected onto
 * the UI, and then goes away. Callers chain setters to fill in the config and then call Show,
 * which starts DOTween tweens on a private offset rather than on the RectTransform. Each frame
 * Follow adds that offset to either the fixed start point or the target's current projected point.
 * When the last tween ends, the OnComplete listeners run once and are cleared. ResetConfig runs on
 * enable and on spawn, and restores defaults before the next use.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

//飘字的实现方案：方向，距离，字体
//程序部分暂时做的：文字颜色  位置和大小

[RequireComponent(typeof(Text))]
public class FloatingText : MonoBehaviour, IPool
{
    private Text m_Text;

    private RectTransform m_SelfRectTransform;
    private RectTransform m_RootRectTransform; //默认父节点

    private Vector2 m_StartAnchoredPosition;
    /// <summary>
    /// World-space offset added to the target's position before it is projected to the screen.
    /// </summary>
    private Vector3 m_3DOffset;

    private Transform m_Target;

    private Vector2 m_Direction; //方向
    private float m_Distance; //距离

    private FloatingAnimationType m_AnimationType;

    private Font m_Font;
    private Font m_OriginFont;

    private int m_FontSize;
    private Color m_TextColor;

    private float m_ShowDuration;
    private float m_HideDuration;

    private float m_StayDuration;

    private UnityEvent m_Callback;

    private Ease m_ShowEase;
    private Ease m_HideEase;

    private float m_Scale = 1f;

    private float m_DistanceNoise;//距离噪声 最大值
    private bool m_UseFollow;
    /// <summary>
    /// Set by Show: true only when a target exists and follow was requested, which makes Follow
    /// track the target every frame.
    /// </summary>
    private bool m_StartFollow;
    /// <summary>
    /// Offset moved by the tweens; Follow adds it to the base point every frame, so the tweens
    /// never move the RectTransform directly.
    /// </summary>
    private Vector2 m_TempAnchoredPosition;
    private UpdateType m_UpdateType;

    private void Awake()
    {
        m_Text = GetComponent<Text>();
        m_OriginFont = m_Text.font;
        // Raycasts are off so the text does not catch pointer events aimed at UI under it.
        m_Text.raycastTarget = false;

        m_SelfRectTransform = transform as RectTransform;

        // Must exist before OnEnable runs, because ResetConfig clears its listeners and OnEnable
        // comes after Awake.
        m_Callback = new UnityEvent();
    }

    private void OnEnable()
    {
        ResetConfig();
    }

    /// <summary>
    /// Exactly one of Update, FixedUpdate and LateUpdate calls Follow, chosen by the update type
    /// passed to SetTarget.
    /// </summary>
    private void Update()
    {
        if (m_UpdateType == UpdateType.Normal)
            Follow();
    }

    private void FixedUpdate()
    {
        if (m_UpdateType == UpdateType.Fixed)
            Follow();
    }

    void OnDestroy()
    {
        m_Text.DOKill(false);
        m_SelfRectTransform.DOKill(false);
        m_Callback.RemoveAllListeners();
    }

    private void LateUpdate()
    {
        if (m_UpdateType == UpdateType.Late)
            Follow();
    }

    private void Follow()
    {
        // When following, the position is the target's current local point plus the offset, and
        // the start point is not used. Otherwise it is the start point fixed in Show plus the
        // offset, and that start point already includes the target point if a target was set.
        if (m_StartFollow)
            m_SelfRectTransform.anchoredPosition = GetTargetLocalPoint() + m_TempAnchoredPosition;
        else
            m_SelfRectTransform.anchoredPosition = m_StartAnchoredPosition + m_TempAnchoredPosition;
    }

    public void Show(string content)
    {
        if (m_RootRectTransform == null)
            m_RootRectTransform = transform.parent as RectTransform;

        m_Text.text = content;

        // A null font falls back to the Text's original font, including the null that
        // SetFont(FontStyleColor) stores for an out-of-range style.
        if (m_Font == null)
            m_Font = m_OriginFont;
        m_Text.font = m_Font;

        m_Text.fontSize = m_FontSize;
        m_Text.color = m_TextColor;
        // Starts at half size; Default grows it to m_Scale during the rise, while Multiply sets
        // full size at once.
        m_SelfRectTransform.localScale = Vector3.one * m_Scale * .5f;

        switch (m_AnimationType)
        {
            case FloatingAnimationType.Default:
                if (m_Target != null)
                {
                    Vector2 offset = GetTargetLocalPoint();
                    // The target point is folded into the start point, so each Show needs a fresh
                    // ResetConfig or SetStartAnchoredPosition first, or the point is added again.
                    m_StartAnchoredPosition = m_StartAnchoredPosition + offset;
                    m_StartFollow = m_UseFollow;
                }
                else
                {
                    m_StartFollow = false;
                }
                m_SelfRectTransform.anchoredPosition = m_StartAnchoredPosition;
                // Rise target relative to the start point. Example: direction (0,1), distance 200
                // and noise 5 give (0,205).
                Vector2 TargetPos = m_Direction.normalized * (m_Distance + m_DistanceNoise); ;//UI方向和3D中反的
                m_TempAnchoredPosition = Vector2.zero;
                // The offset rises from zero over m_ShowDuration and the scale-up starts with it;
                // when the rise completes, the fade phase is scheduled.
                DOTween.To(() => m_TempAnchoredPosition, x => m_TempAnchoredPosition = x, TargetPos, m_ShowDuration)
                    .SetEase(m_ShowEase)
                    .OnStart(delegate ()
                    {
                        //形成缓动冲击
                        m_SelfRectTransform.DOScale(m_Scale, m_ShowDuration).SetEase(m_ShowEase);
                    })
                    .OnComplete(delegate ()
                    {
                        //隐藏
                        Tween tween = m_Text.DOFade(0, m_HideDuration).OnStart(delegate ()
                         {
                             //方向是一样的
                             Vector2 newDirection = new Vector2(m_Direction.x, -m_Direction.y).normalized;
                             // After m_StayDuration the text fades over m_HideDuration while
                             // moving by the direction mirrored across the x axis, at the same
                             // length, so it ends level with its start. Example: direction (1,1)
                             // and distance 100 rise to (70.7,70.7) and end at (141.4,0); straight
                             // up returns to (0,0).
                             TargetPos += newDirection * (m_Distance + m_DistanceNoise);
                             DOTween.To(() => m_TempAnchoredPosition, x => m_TempAnchoredPosition = x, TargetPos, m_HideDuration)
                                 .SetEase(m_HideEase);
                         })
                        .SetEase(m_HideEase)
                        .SetDelay(m_StayDuration)
                        .OnComplete(delegate ()
                        {
                            // Runs the listeners, including the pool despawn added by
                            // FloatingTextCreater, then clears them so a reused instance cannot
                            // fire them twice.
                            m_Callback.Invoke();
                            m_Callback.RemoveAllListeners();
                        });
                    });
                break;
            case FloatingAnimationType.Multiply:
                {
                    // Multiply starts at full scale, has no fade and no distance noise. Here
                    // m_StayDuration delays the rise itself, which FloatingTextCreater uses to
                    // stagger digits.
                    m_SelfRectTransform.localScale = Vector3.one * m_Scale;
                    if (m_Target != null)
                    {
                        Vector2 offset = GetTargetLocalPoint();
                        m_StartAnchoredPosition = m_StartAnchoredPosition + offset;
                        m_StartFollow = m_UseFollow;
                    }
                    else
                    {
                        m_StartFollow = false;
                    }
                    m_SelfRectTransform.anchoredPosition = m_StartAnchoredPosition;
                    Vector2 TargetPosM = m_Direction.normalized * m_Distance;
                    m_TempAnchoredPosition = Vector2.zero;
                    Tween tween1 = DOTween.To(() => m_TempAnchoredPosition, x => m_TempAnchoredPosition = x, TargetPosM, m_ShowDuration)
                        .SetEase(m_ShowEase)
                        .SetDelay(m_StayDuration).OnComplete(delegate ()
                        {
                            Vector2 newDirection = new Vector2(m_Direction.x, -m_Direction.y).normalized;
                            // Same mirrored fall as Default; with an upward direction the text
                            // drops back to its start point.
                            TargetPosM += newDirection * m_Distance;
                            DOTween.To(() => m_TempAnchoredPosition, x => m_TempAnchoredPosition = x, TargetPosM, m_HideDuration)
                                .SetEase(m_HideEase)
                                .SetEase(m_HideEase)
                                .OnComplete(delegate ()
                                {
                                    // Listeners run 0.7 seconds after the fall ends, through
                                    // CommonUtils.DelaySecondDoAction, and the text keeps its
                                    // colour until then.
                                    CommonUtils.DelaySecondDoAction(0.7f, () =>
                                    {
                                        m_Callback.Invoke();
                                        m_Callback.RemoveAllListeners();
                                    }, true);
                                });

                        });
                }
                break;
        }
    }

    /// <summary>
    /// Projects the target position plus m_3DOffset to screen space through the main camera, then
    /// into the root rect's local space with the UI camera. Returns zero when the target or the
    /// root is missing.
    /// </summary>
    private Vector2 GetTargetLocalPoint()
    {
        Vector2 vec = Vector2.zero;

        if (m_Target == null || m_RootRectTransform == null)
            return vec;

        Camera uiCamera = UIManager.UICamera;

        //虽然没有动态计算 3D偏移量但是却能适应不同角度,死板还方便
        Vector3 pos = m_Target.position + m_3DOffset;
        Vector2 screenPoint = MonoSingleton<CameraManager>.instance.MainCamera.WorldToScreenPoint(pos);

        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_RootRectTransform, screenPoint, uiCamera, out vec);
        return vec;
    }

    /// <summary>
    /// Setters only store values and return this so calls chain; none of them take effect until
    /// Show.
    /// </summary>
    public FloatingText SetColor(Color color)
    {
        m_TextColor = color;
        return this;
    }

    public FloatingText SetFont(Font font)
    {
        m_Font = font;
        return this;
    }

    /// <summary>
    /// Stores null when the style is outside the creator's font array; Show then uses the original
    /// font.
    /// </summary>
    public FloatingText SetFont(FontStyleColor fontStyle)
    {
        m_Font = FloatingTextCreater.GetFontWithStyle(fontStyle);
        return this;
    }

    public FloatingText SetFontSize(int size)
    {
        m_FontSize = size;
        return this;
    }

    /// <summary>
    /// useFollow matters only if a target is set when Show runs. updateType picks the loop that
    /// calls Follow and is not restored by ResetConfig.
    /// </summary>
    public FloatingText SetTarget(Transform target, bool useFollow = true, UpdateType updateType = UpdateType.Normal)
    {
        m_Target = target;
        m_UseFollow = useFollow;
        m_UpdateType = updateType;
        return this;
    }

    public FloatingText SetAnimationType(FloatingAnimationType type)
    {
        m_AnimationType = type;
        return this;
    }

    public FloatingText SetShowHideDuration(float show, float hide)
    {
        m_ShowDuration = show;
        m_HideDuration = hide;
        return this;
    }

    public FloatingText SetShowHideEaseType(Ease show, Ease hide)
    {
        m_ShowEase = show;
        m_HideEase = hide;
        return this;
    }

    public FloatingText SetStayDuration(float stay)
    {
        m_StayDuration = stay;
        return this;
    }

    public FloatingText SetRootRectTransform(RectTransform parent)
    {
        m_RootRectTransform = parent;
        return this;
    }

    public FloatingText SetStartAnchoredPosition(Vector2 position)
    {
        m_StartAnchoredPosition = position;
        return this;
    }

    public FloatingText Set3DOffset(Vector3 position)
    {
        m_3DOffset = position;
        return this;
    }

    public FloatingText SetDirection(Vector2 direction)
    {
        m_Direction = direction;
        return this;
    }

    public FloatingText SetDistance(float distance)
    {
        m_Distance = distance;
        return this;
    }

    /// <summary>
    /// Added to the distance only in the Default animation, in both the rise and the fall.
    /// </summary>
    public FloatingText SetDistanceNoise(float noise)
    {
        m_DistanceNoise = noise;
        return this;
    }

    public FloatingText SetScale(float scale)
    {
        m_Scale = scale;
        return this;
    }

    /// <summary>
    /// Listeners run once when the animation finishes. ResetConfig removes any pending ones, so add
    /// them after the object is enabled or spawned.
    /// </summary>
    public FloatingText OnComplete(UnityAction callback)
    {
        m_Callback.AddListener(callback);
        return this;
    }

    /// <summary>
    /// Restores the default config and drops pending listeners. m_UpdateType and the tween offset
    /// keep their last values, and Show sets the offset back to zero.
    /// </summary>
    public FloatingText ResetConfig()
    {
        m_RootRectTransform = transform.parent as RectTransform;

        m_Target = null;
        m_StartAnchoredPosition = Vector2.zero;
        m_Direction = Vector2.up;
        m_Distance = 200;
        m_AnimationType = FloatingAnimationType.Default;
        m_FontSize = 50;
        m_TextColor = Color.white;

        m_ShowDuration = 0.4f;
        m_HideDuration = 0.3f;
        m_StayDuration = 0;

        m_Callback.RemoveAllListeners();

        m_ShowEase = Ease.OutBack;
        m_HideEase = Ease.Linear;

        m_DistanceNoise = 0;

        m_UseFollow = false;

        m_3DOffset = Vector3.zero;

        // Zeroed so a reused instance does not appear at its old place before Show positions it.
        m_SelfRectTransform.localPosition = Vector3.zero;
        m_Font = m_OriginFont;

        m_Scale = 1f;

        return this;
    }

    /// <summary>
    /// Pool spawn hook; resets the same way as OnEnable.
    /// </summary>
    public void OnSpawned()
    {
        ResetConfig();
    }

    public void OnDespawned()
    {

    }
}
