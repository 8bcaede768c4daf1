/*
 * Polls the primary mouse button on each UpdateBeat tick and turns it into down, up, drag and
 * click callbacks. A press that starts over UI is ignored entirely. A click fires only for a short
 * press with no drag, and a drag begins once the pointer moves far enough from where it went down.
 */
using Hotfix.Core;
using System;
using UnityEngine;

public class InputManager : Manager<InputManager>
{
    public Action<Vector2> OnClickDown;
    public Action<Vector2> OnClickUp;
    public Action<Vector2, Vector2> OnDrage;
    public Action OnClick;

    /// <summary>
    /// Compared against squared distance, so a drag starts after 100 pixels of movement.
    /// </summary>
    readonly int dragedistance = 10000;

    private int m_FirstDownFingerId = -1;
    private MEventHandle m_handle;
    private bool m_ClickDown;
    private Vector2 m_DownPosition;
    private bool m_Draging = false;
    /// <summary>
    /// Time held so far; a release under 0.2 seconds without dragging counts as a click.
    /// </summary>
    private float m_DownTime;

    protected override void OnInit()
    {
        base.OnInit();
        m_handle = EventCenter.Instance.UpdateBeat.Add(update);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        EventCenter.Instance.UpdateBeat.Remove(m_handle);
        m_ClickDown = false;
        m_FirstDownFingerId = -1;
        m_Draging = false;
        OnClickDown = null;
        OnClickUp = null;
        OnDrage = null;
        OnClick = null;
    }

    private void update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (UIManager.IsClickUI())
            {
                return;
            }

            m_ClickDown = true;
            m_DownPosition = Input.mousePosition;
            OnClickDown?.Invoke(m_DownPosition);
            // The down frame also adds its delta, so a press covers both that frame and each frame
            // while held.
            m_DownTime += Time.deltaTime;
        }

        if (Input.GetMouseButtonUp(0) && m_ClickDown)
        {
            OnClickUp?.Invoke(Input.mousePosition);
            m_ClickDown = false;

            // Example: a 0.15-second press with no drag fires OnClick, while a 0.3-second press
            // does not.
            if (!m_Draging && m_DownTime < (1.0f / 5.0f))
            {
                OnClick?.Invoke();
            }

            m_Draging = false;
            m_DownTime = 0;
        }

        if (m_ClickDown && Input.GetMouseButton(0))
        {
            m_DownTime += Time.deltaTime;
            Vector2 pos = Input.mousePosition;
            // While the pointer is off screen, drag events pause; held time still accrues because
            // it is added above.
            if (pos.x < 0 || pos.y < 0 || pos.x > AppManager.ScreenWidth || pos.y > AppManager.ScreenHeight)
            {
                return;
            }

            // Once dragging, every held frame reports the original down position and the current
            // position.
            if (!m_Draging)
            {
                if ((pos - m_DownPosition).sqrMagnitude >= dragedistance)
                {
                    m_Draging = true;
                    OnDrage?.Invoke(m_DownPosition, pos);
                }
            }
            else
            {
                OnDrage?.Invoke(m_DownPosition, pos);
            }
        }
    }
}
