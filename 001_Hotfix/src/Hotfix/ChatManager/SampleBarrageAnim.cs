/*
 * Lane-based barrage item that is reused across runs. Initialized caches the rect, layout group
 * and parent size, and InitBarrage styles the item and stores an unlock callback. StartMove places
 * it at the container's right edge on row Y and tweens it left past the left edge. Once its right
 * edge is inside the container, CheckRoad passes the lane index to the callback once per run. The
 * tween is built once with auto-kill off and is restarted on later runs.
 */
using System;
using DG.Tweening;
using Hotfix;
using UnityEngine;
using UnityEngine.UI;

public class SampleBarrageAnim : MonoBehaviour
{
    public Image bgImage;
    public Text contentText;

    private Tweener m_Tweener;
    private RectTransform m_Rect;
    private HorizontalLayoutGroup m_LayoutGroup;
    private Vector2 m_ContainerSize;
    private Action<int> m_UnLockAction;
    private int m_RoadIndex;

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
        if (m_Tweener != null)
        {
            // Kills by the string ID, which every instance's tween shares, so this stops all
            // tweens tagged BarrageMove, not only this one.
            DOTween.Kill("BarrageMove", false);
            m_Tweener = null;
        }

        m_UnLockAction = null;
    }

    /// <summary>
    /// Must run before StartMove, and the parent must be a RectTransform. The container size is
    /// cached here only.
    /// </summary>
    public void Initialized()
    {
        m_Rect = transform as RectTransform;
        m_LayoutGroup = transform.GetComponent<HorizontalLayoutGroup>();
        m_ContainerSize = (transform.parent as RectTransform).rect.size;
    }

    public void InitBarrage(BarrageAsset barrageAsset, int barrageID, Action<int> action)
    {
        // Only bgSprites is range-checked; contentColors and padding must be at least as long.
        if (barrageID < 0 || barrageID >= barrageAsset.bgSprites.Length)
        {
            return;
        }

        m_UnLockAction = action;

        bgImage.sprite = barrageAsset.bgSprites[barrageID];
        if (barrageID == 0)
        {
            bgImage.color = barrageAsset.nomalBgColors[UnityEngine.Random.Range(0, barrageAsset.nomalBgColors.Length)];
        }
        else
        {
            bgImage.color = Color.white;
        }

        contentText.color = barrageAsset.contentColors[barrageID];

        Vector4 tempPaddingVas = barrageAsset.padding[barrageID];
        m_LayoutGroup.padding.left = (int)tempPaddingVas.x;
        m_LayoutGroup.padding.right = (int)tempPaddingVas.y;
        m_LayoutGroup.padding.top = (int)tempPaddingVas.z;
        m_LayoutGroup.padding.bottom = (int)tempPaddingVas.w;
    }

    public void StartMove(int Y, int roadId)
    {
        m_RoadIndex = roadId;

        Vector2 startPos = new Vector2(m_ContainerSize.x / 2, Y);
        m_Rect.anchoredPosition = startPos;

        // Random start delay between 0.2 and 1 second.
        float delay = UnityEngine.Random.Range(0.2f, 1);
        if (m_Tweener != null)
        {
            // On reuse, snapping takes the position just set as the new start. The end is
            // recomputed from the current width, and CheckRoad is hooked again because it clears
            // onUpdate.
            m_Tweener
                .ChangeEndValue(new Vector2(m_ContainerSize.x * -0.5f - m_Rect.rect.width, Y), true)
                .SetDelay(delay)
                .OnUpdate(CheckRoad)
                .Restart();

            return;
        }

        // Example: container width 1000 and item width 300 give destX = -800. The move lasts 4
        // seconds, linear, on unscaled time.
        float destX = m_ContainerSize.x * -0.5f - m_Rect.rect.width;
        m_Tweener =
            m_Rect.DOAnchorPosX(destX, 4)
                .SetDelay(delay)
                .SetAutoKill(false)
                .SetEase(Ease.Linear)
                .SetUpdate(true)
                .SetId("BarrageMove")
                .OnUpdate(CheckRoad)
                .OnComplete(() =>
                {
                    // Completion only hides the object; with auto-kill off the tween survives for
                    // the next StartMove.
                    gameObject.SetActive(false);
                });
    }

    private void CheckRoad()
    {
        // Example: width 1000 and item width 300 fire this once x drops below 200, which is 300
        // units into the move. onUpdate is then cleared so the callback fires once per run.
        if (m_Rect.anchoredPosition.x + m_Rect.rect.width < m_ContainerSize.x / 2)
        {
            m_UnLockAction?.Invoke(m_RoadIndex);
            m_Tweener.onUpdate = null;
        }
    }
}
