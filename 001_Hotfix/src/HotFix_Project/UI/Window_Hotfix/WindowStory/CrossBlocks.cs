/*
 * A transition effect that plays a captured screen image through a material whose _Progress value
 * is tweened over 0.8 seconds. OnInit must run before any transition, since it finds the
 * background and adds the RawImage and material used later.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CrossBlocks : TransitionEffectBase
{
    public CrossBlocks()
    {
        duration = 0.8f;
    }
    [HideInInspector] public RawImage rawImage;

    [HideInInspector] public Sprite MapMask;

    private RenderTexture renderTexture;

    private GameObject background;

    protected override void OnInit()
    {
        base.OnInit();
        background = rootContent.Find("Obj_Bg").gameObject;
        rawImage = container.gameObject.AddComponent<RawImage>();
        rawImage.material = ResourceManager.Instance.LoadAsset("assets/res/art/materials/battlecross.mat", typeof(Material)) as Material;
    }

    protected override IEnumerator OnTransitionStarted(TransitionDirection direction)
    {
        yield return base.OnTransitionStarted(direction);
        // captureTexture is assigned only after the base start step has finished.
        rawImage.material.mainTexture = captureTexture;
    }

    protected override IEnumerator OnTransitionEnded()
    {
        yield return base.OnTransitionEnded();
    }

    protected override IEnumerator TransitionProcess(TransitionDirection direction)
    {
        var complete = false;
        switch (direction)
        {
            case TransitionDirection.In:
                background.SetActive(true);
                // Going in, _Progress runs from its current value to -1 and the background is
                // hidden at the end. Going out, it is first set to -1 and then run to 1, and the
                // background stays active.
                rawImage.material.DOFloat(-1f, "_Progress", duration).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() =>
                {
                    background.SetActive(false);
                    complete = true;
                });
                break;
            case TransitionDirection.Out:
                background.SetActive(true);
                rawImage.material.SetFloat("_Progress", -1f);
                rawImage.material.DOFloat(1f, "_Progress", duration).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() =>
                {
                    complete = true;
                });
                break;
        }

        // Waits for the tween's completion callback. Both tweens run on unscaled time.
        yield return new WaitUntil(() => complete);
    }
}
