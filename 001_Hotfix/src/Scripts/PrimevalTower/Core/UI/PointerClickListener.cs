/*
 * Forwards EventSystem pointer and drag events to optional delegate fields. Each callback receives
 * this GameObject, and the drag and enter callbacks also receive the event data. The press flag
 * set on pointer down makes Update report to onClickStay every frame until pointer up or disable.
 * SignInt and SignObject are only carried for callers and are not used here.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 指针监听：点击、双击、按下、按住（每帧）、抬起、拖拽、进入，回调参数为所在的GameObject；可附带一个整数/对象标记
/// </summary>
public class PointerClickListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler,
    IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerEnterHandler
{
    /// <summary>
    /// Measured in unscaled seconds; CustomToggle uses the same window.
    /// </summary>
    public const float DoubleClickTime = 0.3f;

    public Action<GameObject> onClick;
    public Action<GameObject> onDoubleClick;
    public Action<GameObject> onClickDown;
    public Action<GameObject> onClickStay;
    public Action<GameObject> onClickUp;
    public Action<GameObject, PointerEventData> onBeginDrag;
    public Action<GameObject, PointerEventData> onDrag;
    public Action<GameObject, PointerEventData> onEndDrag;
    public Action<GameObject, PointerEventData> onEnter;

    public int SignInt;
    public object SignObject;

    private bool pressing;
    private float lastClickTime = -1f;

    public void OnPointerClick(PointerEventData eventData)
    {
        float now = Time.unscaledTime;
        // Double-clicks are detected only when onDoubleClick is set. The second click then skips
        // onClick and clears the timer, so three quick clicks give a click, a double-click and
        // another single click.
        if (onDoubleClick != null && lastClickTime >= 0 && now - lastClickTime <= DoubleClickTime)
        {
            lastClickTime = -1f;
            onDoubleClick(gameObject);
            return;
        }
        lastClickTime = now;
        onClick?.Invoke(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        pressing = true;
        onClickDown?.Invoke(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressing = false;
        onClickUp?.Invoke(gameObject);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        onBeginDrag?.Invoke(gameObject, eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        onDrag?.Invoke(gameObject, eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        onEndDrag?.Invoke(gameObject, eventData);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        onEnter?.Invoke(gameObject, eventData);
    }

    void Update()
    {
        if (pressing)
        {
            onClickStay?.Invoke(gameObject);
        }
    }

    void OnDisable()
    {
        // Clears the press flag so that onClickStay does not resume after re-enabling if the
        // pointer was released while the object was disabled.
        pressing = false;
    }
}
