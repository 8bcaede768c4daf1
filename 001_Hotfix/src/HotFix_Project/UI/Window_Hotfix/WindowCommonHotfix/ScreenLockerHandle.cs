/*
 * Drives a slide-to-unlock handle. Dragging right moves the handle up to targetOffset pixels from
 * its start, and the arrow hides once that end is reached. On release, the handle either closes
 * the ScreenLocker panel or tweens back. Awake wires the three drag events through UniRx, tied to
 * this GameObject's lifetime.
 */
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScreenLockerHandle : MonoBehaviour
{
    public Selectable lockSelectable;
    public RectTransform track;
    public GameObject arrow;

    private RectTransform m_RectTrans;
    private Vector2 m_InitAnchoredPos;
    private float m_DeltaX;
    private float targetOffset = 200f;

    private void Awake()
    {
        // The start position is captured once, so ResetHandle and the snap-back tween always
        // return here.
        m_RectTrans = lockSelectable.transform as RectTransform;
        m_InitAnchoredPos = m_RectTrans.anchoredPosition;

        lockSelectable.OnBeginDragAsObservable()
            .Subscribe(OnBeginDrag)
            .AddTo(gameObject);

        lockSelectable.OnDragAsObservable()
            .Subscribe(OnDrag)
            .AddTo(gameObject);

        lockSelectable.OnEndDragAsObservable()
            .Subscribe(OnEndDrag)
            .AddTo(gameObject);
    }

    /// <summary>  
    /// 重置滑鎖狀態  
    /// </summary>  
    public void ResetHandle()
    {
        m_RectTrans.anchoredPosition = m_InitAnchoredPos;
        arrow.SetActive(true);
        SetLockState(true);
    }

    /// <summary>  
    /// 設置滑鎖狀態  
    /// </summary>  
    public void SetLockState(bool isLock)
    {
        arrow.SetActive(isLock);
    }

    /// <summary>  
    /// 開始拖曳  
    /// </summary>  
    public void OnBeginDrag(PointerEventData eventData)
    {
        m_DeltaX = 0f;
    }

    /// <summary>  
    /// 拖曳中  
    /// </summary>  
    public void OnDrag(PointerEventData eventData)
    {
        // 累積拖曳偏移值  
        m_DeltaX += eventData.delta.x;
        // 進行數值鉗制  
        m_DeltaX = Mathf.Clamp(m_DeltaX, 0f, targetOffset);
        // 改變滑鎖位置  
        m_RectTrans.anchoredPosition = m_InitAnchoredPos + Vector2.right * m_DeltaX;

        // 檢查剩餘偏移值是否大於 0，若大於則表示可拖曳，需上鎖  
        bool isContinue = m_DeltaX < targetOffset;
        // Example: drags of +120 then +150 sum to 270, clamped to 200, which hides the arrow.
        // Dragging back 50 gives 150 and shows the arrow again.
        SetLockState(isContinue);
    }

    /// <summary>  
    /// 結束拖曳  
    /// </summary>  
    public void OnEndDrag(PointerEventData eventData)
    {
        // 若拖曳偏移值已達到，則關閉 ScreenLocker UI  
        if (m_DeltaX >= targetOffset)
        {
            UIManager.GetUIPanel<ScreenLocker>().Close();
        }
        // 否則滑鎖回原位  
        else
        {
            // SetUpdate(true) runs the 0.25 s tween on unscaled time, so it still moves when
            // Time.timeScale is 0. m_DeltaX keeps its value until the next drag begins.
            m_RectTrans.DOAnchorPosX(m_InitAnchoredPos.x, 0.25f).SetUpdate(true);
        }
    }
}
