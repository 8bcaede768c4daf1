/*
 * Screen transition that scales the captured screen image about its centre: from full size to zero
 * for In, and from zero to full size for Out. A RawImage added to the base container shows the
 * shared capture, and the process tweens the container's scale and waits until the tween reports
 * completion.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 中心缩放转场：截屏画面从中心缩小消失(In)，再从中心放大还原(Out)
/// </summary>
public class CenterScale : TransitionEffectBase
{
    private RawImage rawImage;

    public CenterScale()
    {
        duration = 0.5f;
    }

    protected override void OnInit()
    {
        base.OnInit();
        rawImage = container.gameObject.AddComponent<RawImage>();
    }

    protected override IEnumerator OnTransitionStarted(TransitionDirection direction)
    {
        yield return base.OnTransitionStarted(direction);
        // The base step runs first, so on In the capture is redrawn before the image is pointed at
        // it.
        rawImage.texture = captureTexture;
    }

    protected override IEnumerator TransitionProcess(TransitionDirection direction)
    {
        var complete = false;
        Vector3 from = direction == TransitionDirection.In ? Vector3.one : Vector3.zero;
        Vector3 to = direction == TransitionDirection.In ? Vector3.zero : Vector3.one;
        container.localScale = from;
        // SetUpdate(true) runs the tween on unscaled time, so it still plays when the time scale
        // is 0.
        container.DOScale(to, duration).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() => complete = true);
        yield return new WaitUntil(() => complete);
    }
}
