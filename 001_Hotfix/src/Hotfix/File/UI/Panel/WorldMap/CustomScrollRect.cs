/*
 * Scroll view that asks a callback at drag start whether the current gesture may scroll. The
 * answer is stored and decides whether the following drag and end-drag calls reach the base scroll
 * view.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 可在开始拖动时询问的滚动视图：BeginDrag返回false时这次拖动不滚动
/// </summary>
public class CustomScrollRect : ScrollRect
{
    public Func<bool> BeginDrag;

    private bool m_DragEnabled = true;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        // With no callback set, every drag is allowed.
        m_DragEnabled = BeginDrag == null || BeginDrag();
        if (m_DragEnabled)
        {
            base.OnBeginDrag(eventData);
        }
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (m_DragEnabled)
        {
            base.OnDrag(eventData);
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (m_DragEnabled)
        {
            base.OnEndDrag(eventData);
        }
        // The flag resets after each gesture, so the next drag starts enabled.
        m_DragEnabled = true;
    }
}
