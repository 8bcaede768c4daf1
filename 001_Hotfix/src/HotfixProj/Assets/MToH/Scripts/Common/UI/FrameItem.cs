/*
 * A pooled frame marker whose sprite shows a colour and size, with setters that return this for
 * chaining from FrameDrawer. It forwards mouse down, mouse up and long-press events from its
 * MEvent3DTrigger to public actions.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class FrameItem : MonoBehaviour
{
    public Action OnPointerDown;
    public Action OnPointerUp;
    public Action OnLongPress;
    public Action LongPressAnima;
    [HideInInspector]
    public RectTransform rectTransform;
    public SpriteRenderer m_Sprite;
    private Bounds m_TempBounds;
    private Tweener tweener;
    public bool isVisible { get; private set; }
    private MEvent3DTrigger m_3DTrigger;

    private void Awake()
    {
        rectTransform = transform as RectTransform;
        // Starts hidden. The trigger callbacks are wired only here, so a pooled item keeps them
        // across reuse.
        SetVisible(false);

        m_3DTrigger = GetComponent<MEvent3DTrigger>();
        m_3DTrigger.AddMouseDownCallBack(OnMouseDownCallback);
        m_3DTrigger.AddMouseUpCallBack(OnMouseUpCallback);
        // A long press fires after 0.5 seconds.
        m_3DTrigger.AddLongPressCallBack(OnLongPressCallBack, 0.5f, Time.deltaTime);
    }

    private void OnDestroy()
    {
        m_3DTrigger = null;
        OnPointerDown = null;
        OnPointerUp = null;
        rectTransform = null;
       
        if (tweener != null && tweener.IsActive()) tweener.Kill();
        tweener = null;
    }

    private void Update()
    {
    }

    public FrameItem SetDOScale()
    {
        // Sets a fixed sprite scale of 60; no tween is started.
        m_Sprite.transform.localScale = new Vector3(60, 60, 60);
        return this;
    }

    public FrameItem SetColor(Color color)
    {
        m_Sprite.color = color;
        return this;
    }

    public FrameItem Resert()
    {
        m_Sprite.color = Color.white;
        m_Sprite.transform.DORestart(true);
        return this;
    }

    public FrameItem SetPosition(Vector3 pos)
    {
        // Placed 0.3 units above the given point.
        rectTransform.position = pos + new Vector3(0, 0.3f, 0);
        return this;
    }

    public FrameItem SetBounds(Bounds bounds)
    {
        // Repeating the previous bounds changes nothing.
        if (m_TempBounds == bounds)
        {
            return this;
        }
        m_TempBounds = bounds;
        rectTransform.position = m_TempBounds.center;
        // The size is multiplied by 100 and z is dropped: bounds size (2,1,3) gives sizeDelta
        // (200,100).
        rectTransform.sizeDelta = m_TempBounds.size * 100;
        return this;
    }

    public FrameItem SetVisible(bool isVisible)
    {
        this.isVisible = isVisible;
        m_Sprite.enabled = isVisible;
        // Also resets the colour to white with an alpha byte of 1 out of 255; SetColor replaces
        // it.
        m_Sprite.color = new Color32(255, 255, 255, 1);
        return this;
    }

    private void OnMouseDownCallback(GameObject _obj)
    {
        // Events with no subscriber are ignored.
        OnPointerDown?.Invoke();
    }
    private void OnMouseUpCallback(GameObject _obj)
    {
        OnPointerUp?.Invoke();
    }
    private void OnLongPressCallBack(GameObject _obj)
    {
        OnLongPress?.Invoke();
    }
}
