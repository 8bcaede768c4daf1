/*
 * Menu button driven by a Unity Toggle that turns its value changes into onStateChanged or onClick
 * events and swaps sprites for press feedback. The one onValueChanged listener registered in Awake
 * is the hub: with canToggle it mirrors the value into m_IsPressed and raises onStateChanged,
 * otherwise it switches the toggle straight back off and raises onClick. Pointer handlers scale
 * through ClickMove and preview sprites, while Update polls the toggle's interactable flag each
 * frame to tint or reset the images. InitWithConfig reconfigures a button at runtime, and in
 * rotate mode the configured pressed sprite goes to AnimeImage instead of ToggleImage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class MenuButtonStateChangedEvent : UnityEvent<MenuButton, bool> { }
public class MenuButtonEvent : UnityEvent<MenuButton> { }

public class MenuButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, ILocalizationComponent
{
    public MenuButtonStateChangedEvent onStateChanged { get; } = new MenuButtonStateChangedEvent();
    public MenuButtonEvent onClick { get; } = new MenuButtonEvent();
    public bool isRotate;
    public bool isClickMove;
    [SerializeField]
    private string m_ButtonName;
    [Header("Normal Image"), SerializeField]
    private Sprite normalIcon_CN;
    [Header("Pressed Image"), SerializeField]
    private Sprite pressedIcon_CN;
    [Header("Rotate Image"), SerializeField]
    private Sprite rotateIcon;
    [Header("其他设置"), SerializeField]
    private Image ToggleImage;
    [SerializeField]
    public Image AnimeImage;
    [SerializeField]
    private string m_DisplayName;

    public bool canToggle = true;
    public bool iconUseNativeSize = true;

    private ClickMove clickMove;
    private ToggleRotate toggleRotate;

    public string buttonName
    {
        get { return m_ButtonName; }
    }

    public string displayName
    {
        get
        {
            return m_DisplayName;
        }
        set
        {
            m_DisplayName = value;
            if (nameLabel != null)
            {
                nameLabel.text = m_DisplayName;
            }
        }
    }

    private Text m_NameLabel;
    public Text nameLabel
    {
        get
        {
            if (m_NameLabel == null)
            {
                m_NameLabel = GetComponentInChildren<Text>();
            }

            return m_NameLabel;
        }
    }

    private Toggle m_Toggle;
    public Toggle toggle
    {
        get
        {
            if (m_Toggle == null)
            {
                m_Toggle = GetComponent<Toggle>();
            }

            return m_Toggle;
        }
    }

    /// <summary>
    /// Set while isPressed re-raises onValueChanged by hand, so the listener does not overwrite
    /// m_IsPressed.
    /// </summary>
    private bool m_IsSetToggle;
    private bool m_IsPressed;
    public bool isPressed
    {
        get
        {
            return m_IsPressed;
        }
        set
        {
            m_IsPressed = value;
            // Setting isOn to the value it already has raises no onValueChanged, so pressing a
            // button that is already on invokes the event directly to run the listener again.
            if (m_IsPressed && toggle.isOn)
            {
                m_IsSetToggle = true;
                toggle.onValueChanged?.Invoke(true);
                m_IsSetToggle = false;
                return;
            }

            toggle.isOn = m_IsPressed;
        }
    }

    private bool m_TempInteractable = true;


    private void Awake()
    {
        // Without a serialized name the GameObject name is used.
        if (string.IsNullOrEmpty(m_ButtonName))
        {
            m_ButtonName = name;
        }

        clickMove = gameObject.GetComponent<ClickMove>();
        toggleRotate = gameObject.GetComponent<ToggleRotate>();
        if(clickMove != null)
        {
            clickMove.Enable = isClickMove;
        }

        // Runs on every value change, including the ones this class makes itself through isPressed
        // and through the reset to off below.
        toggle.onValueChanged.AddListener(isOn =>
        {
            if (canToggle)
            {
                if (!m_IsSetToggle)
                {
                    m_IsPressed = isOn;
                }
                onStateChanged.Invoke(this, isOn);
                if (ToggleImage != null)
                {
                    ToggleImage.sprite = isOn ? GetPressedIcon() : GetNormalIcon();
                }
            }
            else
            {
                if (isOn)
                {
                    // Resetting to off re-enters this listener with false, which in this branch
                    // only reaches the rotate step, so a non-toggle button stays off and each
                    // click gives one onClick.
                    toggle.isOn = false;
                    if (ToggleImage != null)
                    {
                        ToggleImage.sprite = GetNormalIcon();
                    }
                    onClick.Invoke(this);
                }
            }
            if (isRotate)
            {
                toggleRotate?.Rotate(isPressed);
            }
        });

        // Baseline for Update, which reacts only when interactable differs from this value.
        m_TempInteractable = toggle.interactable;
    }

    private void Start()
    {
    }

    public void InitWithConfig(MenuButtonConfig config)
    {
        name = m_ButtonName = config.name;
        displayName = config.displayName;
        iconUseNativeSize = config.iconUseNativeSize;
        canToggle = config.canToggle;
        isRotate = config.isRotate;
        isClickMove = config.isClickMove;
        normalIcon_CN = config.normalIcon_CN;
        clickMove = gameObject.GetComponent<ClickMove>();
        toggleRotate = gameObject.GetComponent<ToggleRotate>();

        if (clickMove != null)
        {
            clickMove.Enable = isClickMove;
        }
        // In rotate mode ToggleImage shows the normal sprite in both states, and the config's
        // pressed sprite is shown on AnimeImage as the rotate image.
        if (isRotate)
        {
            pressedIcon_CN = normalIcon_CN;
            rotateIcon = config.pressedIcon_CN;
            if (AnimeImage != null)
            {
                AnimeImage.sprite = rotateIcon;
                if (iconUseNativeSize)
                {
                    AnimeImage.SetNativeSize();
                }
            }
        }
        else
        {
            pressedIcon_CN = config.pressedIcon_CN;
        }
        if (ToggleImage != null)
        {
            ToggleImage.sprite = GetNormalIcon();

            if (iconUseNativeSize)
            {
                ToggleImage.SetNativeSize();
            }
        }
    }

    private Sprite GetNormalIcon()
    {
        return GetNormalIcon(GameConfig.systemConfig.Language);
    }

    public Sprite GetNormalIcon(LanguageType type)
    {
        return normalIcon_CN;
    }

    private Sprite GetPressedIcon()
    {
        return GetPressedIcon(GameConfig.systemConfig.Language);
    }

    public Sprite GetPressedIcon(LanguageType type)
    {
        return pressedIcon_CN;
    }

    private void Update()
    {
        // Interactable is compared against the last seen value each frame, so the images change
        // only on a transition.
        if (toggle.interactable != m_TempInteractable)
        {
            m_TempInteractable = toggle.interactable;
            if (m_TempInteractable)
            {
                if (toggle.graphic != null)
                {
                    toggle.graphic.color = Color.white;
                }

                if (ToggleImage != null)
                {
                    ToggleImage.color = Color.white;
                }
            }
            else
            {
                if (toggle.graphic != null)
                {
                    toggle.graphic.color = Color.gray;
                }

                if (ToggleImage != null)
                {
                    // When disabled, the toggle graphic turns gray while ToggleImage only drops
                    // back to the normal sprite; re-enabling sets both colors to white.
                    ToggleImage.sprite = GetNormalIcon();
                }

            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!toggle.interactable)
        {
            return;
        }
        clickMove?.DoScale(false);
        if (isRotate)
        {
            return;
        }

        if (ToggleImage != null)
        {
            // On release the sprite again matches the current state; rotate buttons skip this.
            ToggleImage.sprite = isPressed ? GetPressedIcon() : GetNormalIcon();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!toggle.interactable)
        {
            return;
        }
        clickMove?.DoScale(true);
        if (isRotate)
        {
            // Rotate buttons hide AnimeImage on press instead of swapping sprites.
            AnimeImage?.gameObject.SetActive(false);
            return;
        }

        if (ToggleImage != null)
        {
            // On press the sprite previews the opposite state, the one a click would lead to.
            ToggleImage.sprite = isPressed ? GetNormalIcon() : GetPressedIcon();
        }
    }

    public void OnLanguageChanged(LanguageType type)
    {
        if (ToggleImage == null)
        {
            return;
        }
        if (isRotate)
        {
            return;
        }
        // Rotate buttons keep their sprites on a language change; others pick the sprite for the
        // current pressed state.
        if (isPressed)
        {
            ToggleImage.sprite = GetPressedIcon(type);
        }
        else
        {
            ToggleImage.sprite = GetNormalIcon(type);
        }
    }
}
