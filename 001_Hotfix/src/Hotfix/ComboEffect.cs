/*
 * Drives a combo banner: SetComboCount loads the digit sprite, and Play runs SyncShowCombo as a
 * UniRx coroutine. When that coroutine completes, the container is hidden, the effect stops and
 * the tweens are cleared. The coroutine slides each combo rect in from the left and adds a great
 * banner when the count is 10. It then bounces the count digit and waits until every rect has been
 * hidden after its delay. Each tween goes into m_Tweeners with BattleRoleContainer.GlobalTimeScale
 * applied, so SetGlobalTimeScale can retime them while they run and ClearTweener can force them to
 * finish.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UniRx;

public class ComboEffect : EffectEntityBase
{
    /// <summary>
    /// Set by SetComboCount; only the value 10 adds the great banner to the sequence.
    /// </summary>
    private int comboCount = 2;
    [SerializeField]
    private RectTransform[] comboRects;
    [SerializeField]
    private RectTransform greatRect;//great动画节点
    [SerializeField]
    private RectTransform countRect;
    [SerializeField]
    private Image countImage;
    [SerializeField]
    private GameObject animContainer;
    /// <summary>
    /// Target X for each combo rect by index, so comboRects needs no more than these eight entries.
    /// </summary>
    float[] showPos = new float[] { 40, 65, 85, 120, 145, 170, 195, 216 };
    /// <summary>
    /// Every tween started by SyncShowCombo lands here. The list is created in Start, so Play must
    /// come after Start.
    /// </summary>
    private System.Collections.Generic.List<Tweener> m_Tweeners;


    protected override void Start()
    {
        base.Start();
        m_Tweeners = new System.Collections.Generic.List<Tweener>();
    }

    public void SetComboCount(int count)
    {
        comboCount = count;
        // For example, a count of 3 loads sprite 23141 from the battle atlas folder.
        int spriteIndex = count + 23138;//默认数字图片从23138开始
        var loader = SpriteLoader.Get(countImage.gameObject);
        string name = string.Format("assets/res/art/ui/atlastex/elravex_battle/{0}.png", spriteIndex);
        loader.LoadSprite(name, null, true, true);
    }

    /// <summary>
    /// Puts the combo and great rects 400 units left of their anchors and the count rect at its
    /// anchor, so every play slides in from the same place.
    /// </summary>
    private void ResetPosition()
    {
        foreach (RectTransform rt in comboRects)
        {
            rt.anchoredPosition = new Vector2(-400, 0);
        }
        greatRect.anchoredPosition = new Vector2(-400, 0);
        countRect.anchoredPosition = Vector2.zero;
        animContainer.SetActive(true);
    }

    IEnumerator SyncShowCombo() //DOTween自带的缓动函数EaseType
    {
        ResetPosition();
        Tweener tweener = null;
        int finish = 0;
        int count = comboRects.Length;
        // Rect i slides in over 0.5 + 0.1·i seconds, so i = 3 takes 0.8 s. After each slide, a 2 s
        // delay in unscaled time hides that rect and bumps finish.
        for (int i = 0; i < comboRects.Length; i++)
        {
            RectTransform rt = comboRects[i];
            rt.gameObject.SetActive(true);
            tweener = rt.DOAnchorPosX(showPos[i], 0.5f + i * 0.1f).SetEase(Ease.Linear).OnComplete(() =>
            {
                if(BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    return;
                }
                CommonUtils.DelaySecondDoAction(2f, () =>
                {
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        return;
                    }
                    rt.gameObject.SetActive(false);
                    finish++;
                }, ignoreTimeScale: true);
            });
            m_Tweeners.Add(tweener);
            tweener.timeScale = BattleRoleContainer.GlobalTimeScale;
        }
        if (comboCount == 10)
        {
            // count is the number of delayed hides the final wait expects; three combo rects plus
            // the great banner give 4.
            count++;
            greatRect.gameObject.SetActive(true);
            tweener = greatRect.DOAnchorPosX(280, 1.4f).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    return;
                }
                CommonUtils.DelaySecondDoAction(2f, () =>
                {
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        return;
                    }
                    greatRect.gameObject.SetActive(false);
                    finish++;
                }, ignoreTimeScale: true);
            });
            m_Tweeners.Add(tweener);
            tweener.timeScale = BattleRoleContainer.GlobalTimeScale;
        }

        yield return new WaitForSeconds(1f);
        bool compelte = false;
        countRect.gameObject.SetActive(true);
        // Yoyo with two loops raises the count rect to y 50 in 0.1 s and brings it back, 0.2 s in
        // all.
        tweener = countRect.DOAnchorPosY(50, 0.1f).SetEase(Ease.Linear)
            .SetLoops(2, LoopType.Yoyo)
            .OnComplete(() =>
            {
                compelte = true;
            });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        yield return new WaitUntil(() => compelte);
        yield return new WaitForSeconds(1f);
        countRect.gameObject.SetActive(false);
        // The coroutine ends only after the delayed hides have raised finish to count.
        yield return new WaitUntil(() => finish == count);
    }

    public override void Play()
    {
        base.Play();
        // The coroutine's completion is what hides the container, stops the effect and clears the
        // tweens.
        Observable.FromCoroutine(() => SyncShowCombo()).Subscribe(_ => { 
            animContainer.SetActive(false);
            Stop();
            ClearTweener();
        });
    }

    public void SetGlobalTimeScale(float value)
    {
        // Only tweens still alive are retimed; finished ones stay in the list until ClearTweener
        // empties it.
        foreach(var tweener in m_Tweeners)
        {
            if(tweener.IsActive())
                tweener.timeScale = value;
        }
    }

    void ClearTweener()
    {
        if(m_Tweeners != null)
        {
            foreach (var tweener in m_Tweeners)
            {
                if (tweener.IsActive())
                {
                    // onComplete is run by hand before Kill, since DOTween's Kill does not run it,
                    // so cut-short tweens still set their flags or schedule their hides.
                    tweener.onComplete?.Invoke();
                    tweener.Kill();
                }
            }
            m_Tweeners.Clear();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ClearTweener();
        m_Tweeners = null;
    }
}
