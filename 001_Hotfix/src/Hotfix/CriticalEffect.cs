/*
 * Plays a short bounce on a sprite. Play shows the renderer and runs Jump through UniRx, which
 * moves the object 0.4 units up over 0.3 s and back over another 0.3 s. When Jump ends, the
 * subscription hides the sprite, stops the effect and finishes any tweens left in m_Tweeners.
 */
using DG.Tweening;
using System.Collections;
using UniRx;
using UnityEngine;

public class CriticalEffect : EffectEntityBase
{
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    private System.Collections.Generic.List<Tweener> m_Tweeners;

    protected override void Start()
    {
        base.Start();
        m_Tweeners = new System.Collections.Generic.List<Tweener>();
    }

    IEnumerator Jump()
    {
        // The start position is captured once, so the return tween lands exactly where the jump
        // began.
        Vector3 pos = transform.position;
        bool complete = false;
        Tweener tweener = null;
        tweener = transform.DOMove(pos + Vector3.up * 0.4f, 0.3f).OnComplete(() =>
        {
            complete = true;
        });
        m_Tweeners.Add(tweener);
        yield return new WaitUntil(() => complete);
        complete = false;
        tweener = transform.DOMove(pos, 0.3f).OnComplete(() =>
        {
            complete = true;
        });
        m_Tweeners.Add(tweener);
        yield return new WaitUntil(() => complete);
    }

    public override void Play()
    {
        base.Play();
        spriteRenderer.enabled = true;
        Observable.FromCoroutine(() => Jump()).Subscribe(_ =>
        {
            spriteRenderer.enabled = false;
            Stop();
            ClearTweener();
        });
    }

    void ClearTweener()
    {
        if (m_Tweeners != null)
        {
            foreach (var tweener in m_Tweeners)
            {
                if (tweener.IsActive())
                {
                    // onComplete is run by hand before Kill, so a Jump waiting on its flag sees it
                    // set.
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
