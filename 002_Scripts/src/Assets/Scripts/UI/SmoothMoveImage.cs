/*
 * Pages a horizontal ScrollRect on the same object. Pages count from 1, and page p sits at
 * normalized position (p-1)/(pages-1), so with 5 pages, page 3 is at 0.5. OnButtonClick sets a
 * target that Update eases toward each frame, snapping to it and firing MoveComplateCallback once
 * the gap is under 0.001. refreshBtnOn jumps to the page and fires the callback at once. Call
 * SetPageNum first, because the count starts at 1 and every requested page is clamped to it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 分页滚动：挂在 ScrollRect 上，按页平滑滑动到目标页，滑动结束回调当前页
/// </summary>
public class SmoothMoveImage : MonoBehaviour
{
    /// <summary>
    /// Each frame covers deltaTime*smooting of the remaining gap, capped at the whole gap; at 60
    /// fps, 8 moves about 13% per frame.
    /// </summary>
    public float smooting = 8f;
    public Action<int> MoveComplateCallback;

    private ScrollRect m_ScrollRect;
    private int m_PageNum = 1;
    private int m_CurPage = 1;
    private float m_Target;
    private bool m_Moving;

    private ScrollRect Rect
    {
        get
        {
            if (m_ScrollRect == null)
            {
                m_ScrollRect = GetComponent<ScrollRect>();
            }
            return m_ScrollRect;
        }
    }

    public void SetPageNum(int num)
    {
        m_PageNum = Mathf.Max(1, num);
        m_CurPage = Mathf.Clamp(m_CurPage, 1, m_PageNum);
    }

    /// <summary>
    /// 滑动到第 page 页（从 1 开始）
    /// </summary>
    public void OnButtonClick(int page)
    {
        m_CurPage = Mathf.Clamp(page, 1, m_PageNum);
        m_Target = PagePos(m_CurPage);
        m_Moving = true;
    }

    /// <summary>
    /// 直接停在第 index 页（从 1 开始），不做滑动
    /// </summary>
    public void refreshBtnOn(int index)
    {
        m_CurPage = Mathf.Clamp(index, 1, m_PageNum);
        m_Target = PagePos(m_CurPage);
        m_Moving = false;
        if (Rect != null)
        {
            Rect.horizontalNormalizedPosition = m_Target;
        }
        MoveComplateCallback?.Invoke(m_CurPage);
    }

    private float PagePos(int page)
    {
        // A single page maps to 0, which avoids dividing by zero.
        return m_PageNum <= 1 ? 0f : (page - 1) / (float)(m_PageNum - 1);
    }

    private void Update()
    {
        if (!m_Moving)
        {
            return;
        }
        float pos = Rect != null ? Rect.horizontalNormalizedPosition : m_Target;
        pos = Mathf.Lerp(pos, m_Target, Mathf.Clamp01(Time.deltaTime * smooting));
        if (Mathf.Abs(pos - m_Target) < 0.001f)
        {
            pos = m_Target;
            m_Moving = false;
        }
        if (Rect != null)
        {
            Rect.horizontalNormalizedPosition = pos;
        }
        if (!m_Moving)
        {
            MoveComplateCallback?.Invoke(m_CurPage);
        }
    }
}
