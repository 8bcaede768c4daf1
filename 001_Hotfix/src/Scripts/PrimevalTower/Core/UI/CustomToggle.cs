/*
 * Extends Toggle with title texts and a red-dot node that are found or created lazily under its
 * own transform. It adds double-click detection in front of the base click handling and a static
 * click-effect event that every instance raises. When a double-click listener is attached, the
 * second click of a pair goes only to that listener.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 通用页签：选中/未选中两个标题、红点，点击时发出全局点击特效事件
/// </summary>
public class CustomToggle : Toggle
{
    /// <summary>
    /// 任意CustomToggle被点击（参数为页签的世界坐标）
    /// </summary>
    public static event Action<Vector3> OnClickEffect;

    /// <summary>
    /// 双击（两次点击间隔不超过PointerClickListener.DoubleClickTime；参数为当前是否选中），双击的第二下不再切换
    /// </summary>
    public event Action<bool> OnDoubleClick;

    /// <summary>
    /// -1 means there is no pending first click; it is reset after a double-click so a third click
    /// starts a new pair.
    /// </summary>
    private float lastClickTime = -1f;
    private TextMeshProUGUI txtName;
    private TextMeshProUGUI txtUnName;
    private GameObject redDot;

    /// <summary>
    /// 设置时总会通知onValueChanged：值未变也通知（页签重复选中时刷新当前页）
    /// </summary>
    public bool IsOn
    {
        get { return isOn; }
        set
        {
            // When the value is unchanged, the listeners are invoked directly, because Toggle does
            // not notify when assigned the same value; otherwise the base isOn setter does the
            // notifying.
            if (isOn == value) onValueChanged.Invoke(value);
            else isOn = value;
        }
    }

    /// <summary>
    /// 选中时的标题
    /// </summary>
    public TextMeshProUGUI Txt_Name
    {
        get { return txtName != null ? txtName : (txtName = findOrCreateText("Txt_Name")); }
    }

    /// <summary>
    /// 未选中时的标题
    /// </summary>
    public TextMeshProUGUI Txt_UnName
    {
        get { return txtUnName != null ? txtUnName : (txtUnName = findOrCreateText("Txt_UnName")); }
    }

    public void SetTitle(string title)
    {
        Txt_Name.text = title;
        Txt_UnName.text = title;
    }

    public void SetRedDot(bool show)
    {
        if (redDot == null)
        {
            var dot = transform.Find("RedDot");
            // When there is no 'RedDot' child, an empty RectTransform node with no graphic is
            // created and parented here.
            redDot = dot != null ? dot.gameObject : new GameObject("RedDot", typeof(RectTransform));
            redDot.transform.SetParent(transform, false);
        }
        redDot.SetActive(show);
    }

    public void SetIsOnWithoutInvoke(bool value)
    {
        SetIsOnWithoutNotify(value);
    }

    /// <summary>
    /// 移除onValueChanged上的所有监听（复用的页签重新绑定前）
    /// </summary>
    public void ResetListener()
    {
        // RemoveAllListeners drops only listeners added from code; listeners serialized in the
        // Inspector stay.
        onValueChanged.RemoveAllListeners();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (OnDoubleClick != null && IsActive() && IsInteractable())
        {
            float now = Time.unscaledTime;
            // Example: clicks at 1.00s and 1.25s form a double-click, so the toggle does not
            // switch and no effect event fires. Clicks at 1.00s and 1.40s are too far apart, so
            // the second click toggles normally and becomes the new first click.
            if (lastClickTime >= 0 && now - lastClickTime <= PointerClickListener.DoubleClickTime)
            {
                lastClickTime = -1f;
                OnDoubleClick(isOn);
                return;
            }
            lastClickTime = now;
        }
        base.OnPointerClick(eventData);
        // Checked again after the base handler, since onValueChanged listeners may have
        // deactivated the toggle or made it non-interactable.
        if (IsActive() && IsInteractable())
        {
            OnClickEffect?.Invoke(transform.position);
        }
    }

    /// <summary>
    /// Reuses the named child and its TextMeshProUGUI when present; otherwise it creates the child,
    /// the text component, or both.
    /// </summary>
    private TextMeshProUGUI findOrCreateText(string name)
    {
        var node = transform.Find(name);
        if (node == null)
        {
            node = new GameObject(name, typeof(RectTransform)).transform;
            node.SetParent(transform, false);
        }
        var text = node.GetComponent<TextMeshProUGUI>();
        return text != null ? text : node.gameObject.AddComponent<TextMeshProUGUI>();
    }
}
