/*
 * Drives one scrolling barrage item. InitBarrage styles it from a BarrageAsset by barrageID and
 * places it, invisible, at the screen's right edge at a random height. BarrageMove then fades it
 * in and slides it left in two linear tweens that keep the same speed, and deactivates the object
 * at the end.
 */
using System;
using DG.Tweening;
using Hotfix;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class BarrageAnim : MonoBehaviour
{
    public Image bgImage;
    public Text contentText;

    private HorizontalLayoutGroup m_LayoutGroup;
    private CanvasGroup m_CanvasGroup;
    private RectTransform m_Rect;
    private float m_MoveTime = 6f;
    private Vector2 m_CanvasSize;

    private void Awake()
    {
        m_LayoutGroup = GetComponent<HorizontalLayoutGroup>();
        m_CanvasGroup = GetComponent<CanvasGroup>();
        m_Rect = transform as RectTransform;
        // Screen size is read once here, so later resolution changes are not picked up.
        m_CanvasSize = new Vector2(AppManager.ScreenWidth, AppManager.ScreenHeight);
    }

    private void OnDestroy()
    {
        // Kills pending tweens so their callbacks don't run against a destroyed object.
        m_CanvasGroup.DOKill();
        m_Rect.DOKill();
    }

    public void InitBarrage(BarrageAsset barrageAsset, int barrageID)
    {
        // Only bgSprites is range-checked, so contentColors and padding must be at least as long.
        // An out-of-range ID leaves the item unchanged.
        if (barrageID < 0 || barrageID >= barrageAsset.bgSprites.Length)
        {
            return;
        }

        bgImage.sprite = barrageAsset.bgSprites[barrageID];
        // ID 0 picks a random tint from nomalBgColors; other IDs draw their sprite untinted.
        if (barrageID == 0)
        {
            bgImage.color = barrageAsset.nomalBgColors[UnityEngine.Random.Range(0, barrageAsset.nomalBgColors.Length)];
        }
        else
        {
            bgImage.color = Color.white;
        }

        contentText.color = barrageAsset.contentColors[barrageID];

        // The vector's x, y, z and w map to left, right, top and bottom padding, truncated to int.
        Vector4 tempPaddingVas = barrageAsset.padding[barrageID];
        m_LayoutGroup.padding.left = (int)tempPaddingVas.x;
        m_LayoutGroup.padding.right = (int)tempPaddingVas.y;
        m_LayoutGroup.padding.top = (int)tempPaddingVas.z;
        m_LayoutGroup.padding.bottom = (int)tempPaddingVas.w;


        // x starts at half the screen width; y is random between 0 and 40% of the screen height.
        m_Rect.anchoredPosition = new Vector2(m_CanvasSize.x / 2, UnityEngine.Random.Range(0, m_CanvasSize.y / 2 * 0.8f));
        m_CanvasGroup.alpha = 0;
    }

    public void BarrageMove()
    {
        m_CanvasGroup.DOFade(1, 1.5f).SetEase(Ease.Linear);
        // First leg runs from +W/2 to -W/2 in 6 seconds, so the speed is W/6 per second.
        // SetUpdate(true) runs it on unscaled time, unaffected by timeScale.
        m_Rect.DOAnchorPosX(-(m_CanvasSize.x / 2), m_MoveTime)
            .SetEase(Ease.Linear)
            .SetUpdate(true)
            .OnComplete(() =>
            {
                // Second leg keeps the same speed. For example, W=1920 gives 320 per second; a
                // 640-wide rect then takes 2 seconds to reach -(640+960) = -1600 while fading out.
                var moveSpeed = m_CanvasSize.x / m_MoveTime;
                var time = m_Rect.rect.width / moveSpeed;
                var posX = -(m_Rect.rect.width + m_CanvasSize.x / 2);

                m_CanvasGroup.DOFade(0, time).SetEase(Ease.Linear);
                m_Rect.DOAnchorPosX(posX, time)
                    .SetEase(Ease.Linear)
                    .SetUpdate(true)
                    .OnComplete(() =>
                    {
                        m_CanvasGroup.DOKill();
                        m_Rect.DOKill();
                        gameObject.SetActive(false);
                    });
            });
    }
}
