/*
 * Extends Unity's Button with its own click handling. OnPointerClick accepts only left-button
 * clicks on an active, interactable button. It turns a second click within
 * PointerClickListener.DoubleClickTime into a double-click; otherwise it runs the base click, the
 * one click listener and the global OnClickEffect. Pointer down and up start and stop a press,
 * which Update turns into repeated long-press callbacks on unscaled time. Each listener slot holds
 * a single callback, so setting it replaces the previous one.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 通用按钮：标题文字、置灰、带自身参数的点击回调、长按连发，点击时发出全局点击特效事件
/// </summary>
public class CustomButton : Button
{
    /// <summary>
    /// 任意CustomButton被点击（参数为按钮的世界坐标）
    /// </summary>
    public static event Action<Vector3> OnClickEffect;

    /// <summary>
    /// 调用方附带在按钮上的标记
    /// </summary>
    public int SignInt;
    public string SignString;
    public object SignObject;

    private TextMeshProUGUI title;
    private Action<CustomButton> clickListener;
    private Action<CustomButton> longPressListener;
    private Action<CustomButton> pointerUpListener;
    private Action<CustomButton> doubleClickListener;
    private float lastClickTime = -1f;
    private int longPressMaxTimes;
    private float longPressInterval;
    private float longPressDelay = 0.5f;
    private bool pressing;
    private float pressTime;
    private float nextPressTick;
    private int pressTimes;

    /// <summary>
    /// 按钮标题（子节点上的文字；没有时新建一个）
    /// </summary>
    public TextMeshProUGUI Title
    {
        get
        {
            if (title == null)
            {
                // Searches inactive children too, so a hidden label is reused rather than a second
                // one created.
                title = GetComponentInChildren<TextMeshProUGUI>(true);
                if (title == null)
                {
                    var titleObj = new GameObject("Title", typeof(RectTransform));
                    titleObj.transform.SetParent(transform, false);
                    title = titleObj.AddComponent<TextMeshProUGUI>();
                }
            }
            return title;
        }
    }

    public void SetGray()
    {
        setGraphicsColor(Color.gray);
    }

    public void SetNormal()
    {
        setGraphicsColor(Color.white);
    }

    private void setGraphicsColor(Color color)
    {
        var graphics = GetComponentsInChildren<Graphic>(true);
        for (int i = 0; i < graphics.Length; i++)
        {
            // Text is skipped so the title keeps its own color when the button turns gray.
            if (!(graphics[i] is TMP_Text))
            {
                graphics[i].color = color;
            }
        }
    }

    public void SetClickListener(Action<CustomButton> callback)
    {
        clickListener = callback;
    }

    public void RemoveClickListener()
    {
        clickListener = null;
    }

    /// <summary>
    /// 由代码触发一次点击（与指针点击相同）
    /// </summary>
    public void OnPointerClickEx(PointerEventData eventData)
    {
        OnPointerClick(eventData);
    }

    /// <summary>
    /// 长按：按住超过0.5秒后每隔longPressInterval秒回调一次，最多maxTimes次
    /// </summary>
    public void SetLongPressListener(Action<CustomButton> callback, int maxTimes = int.MaxValue, float longPressInterval = 0.1f)
    {
        longPressListener = callback;
        longPressMaxTimes = maxTimes;
        this.longPressInterval = longPressInterval;
    }

    /// <summary>
    /// 抬起（长按结束）
    /// </summary>
    public void SetPointerUpListener(Action<CustomButton> callback)
    {
        pointerUpListener = callback;
    }

    /// <summary>
    /// 双击：两次点击间隔不超过PointerClickListener.DoubleClickTime
    /// </summary>
    public void SetDoubleClickListener(Action<CustomButton> callback)
    {
        doubleClickListener = callback;
    }

    public void RemoveDoubleClickListener()
    {
        doubleClickListener = null;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }
        if (!IsActive() || !IsInteractable())
        {
            return;
        }
        float now = Time.unscaledTime;
        // The first click still fires the normal click. The second click fires only
        // doubleClickListener, and lastClickTime resets so a third click starts a new pair.
        // Without a double-click listener, every click is a normal click.
        if (doubleClickListener != null && lastClickTime >= 0 && now - lastClickTime <= PointerClickListener.DoubleClickTime)
        {
            lastClickTime = -1f;
            doubleClickListener(this);
            return;
        }
        lastClickTime = now;
        if (eventData != null)
        {
            base.OnPointerClick(eventData);
        }
        else
        {
            // A null eventData (a click raised from code) bypasses the base handler, which reads
            // eventData.button, and invokes onClick directly.
            onClick.Invoke();
        }
        clickListener?.Invoke(this);
        OnClickEffect?.Invoke(transform.position);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        pressing = true;
        pressTime = 0f;
        // The first long-press callback is due once the button has been held for longPressDelay
        // (0.5 s).
        nextPressTick = longPressDelay;
        pressTimes = 0;
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        pressing = false;
        pointerUpListener?.Invoke(this);
    }

    void Update()
    {
        // Becoming non-interactable pauses the repeat without ending the press, and pressTime does
        // not advance meanwhile.
        if (!pressing || longPressListener == null || !IsInteractable())
        {
            return;
        }
        pressTime += Time.unscaledDeltaTime;
        while (pressTime >= nextPressTick && pressTimes < longPressMaxTimes)
        {
            pressTimes++;
            // Example: delay 0.5 and interval 0.1 fire callbacks at about 0.5, 0.6 and 0.7 s held.
            // Stepping by at least the frame's delta keeps the while loop finite when the interval
            // is 0 or tiny.
            nextPressTick += Mathf.Max(longPressInterval, Time.unscaledDeltaTime);
            longPressListener(this);
        }
    }
}
