/*
 * Extends the UI Button so that a short press invokes the action passed to SetData, and holding
 * for half a second reveals the BtnInfo text, which is hidden again on release. Press state is set
 * on pointer down, checked each frame in Update, and cleared by release, pointer exit or the long
 * press itself.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Button加长按的处理
/// </summary>
public class SimpleButtonItem : Button
{
    [SerializeField]
    public Text BtnLabel;
    [SerializeField]
    public Text BtnInfo;

    private float m_longPressTime = 0.5f;
    private bool m_isStartPress = false;

    private float m_curPointDownTime;
    private Action m_onLongPress;
    private Action m_onClick;

    public override void OnPointerDown(PointerEventData eventData)
    {
        m_curPointDownTime = Time.time;
        m_isStartPress = true;
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        // The flag is false here if the long press already fired or the pointer left, so releasing
        // hides the info text instead of clicking.
        if (!m_isStartPress)
        {
            BtnInfo.gameObject.SetActive(false);
        }
        else
        {
            if (!eventData.dragging)
            {
                m_onClick?.Invoke();
            }
        }

        m_isStartPress = false;
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        m_isStartPress = false;
    }

    void Update()
    {
        // Fires at most once per press, because m_isStartPress is cleared before the callback
        // runs.
        if (Time.time >= m_curPointDownTime + m_longPressTime)
        {
            // 长按长时间触发 && 确保是在长按的时候触发
            if (m_isStartPress && (m_onLongPress != null))
            {
                m_isStartPress = false;
                m_onLongPress();
            }
        }
    }

    public void SetData(Action fun1, string str, string info)
    {
        m_onLongPress = () => {
            BtnInfo.gameObject.SetActive(true);
        };

        m_onClick = fun1;
        BtnLabel.text = str;
        BtnInfo.text = info;
    }
}
