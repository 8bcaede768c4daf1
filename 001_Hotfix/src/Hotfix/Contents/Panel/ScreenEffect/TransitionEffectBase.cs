/*
 * Defines the shared sequence for screen transitions. Init creates an inactive child container
 * stretched over the panel root and then lets a subclass add its parts. DoTransition runs the
 * start step, the subclass process and, for Out only, the end step as nested coroutines. The
 * started callback fires once the container is shown, and the complete callback fires last. In
 * captures the screen before showing the container, which stays visible until an Out hides it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 转场方向：In 遮住画面，Out 露出画面
/// </summary>
public enum TransitionDirection
{
    In = 0,
    Out = 1,
}

/// <summary>
/// 屏幕转场效果的基类(ScreenTransitionPanel.DoTransition)：在面板根节点下建自己的容器，
/// 开始时截屏(遮住画面时)并显示容器，过程由子类实现，结束后露出画面时隐藏容器
/// </summary>
public abstract class TransitionEffectBase
{
    /// <summary>
    /// 转场时长(秒)
    /// </summary>
    public float duration = 0.5f;

    /// <summary>
    /// 转场面板的根节点
    /// </summary>
    public RectTransform rootContent { get; private set; }

    /// <summary>
    /// 本效果的容器
    /// </summary>
    public RectTransform container { get; private set; }

    public bool isPlaying { get; private set; }

    protected Texture2D captureTexture
    {
        get { return ScreenTransitionPanel.captureTexture; }
    }

    public void Init(RectTransform root)
    {
        rootContent = root;
        var go = new GameObject(GetType().Name, typeof(RectTransform));
        container = go.GetComponent<RectTransform>();
        container.SetParent(root, false);
        container.anchorMin = Vector2.zero;
        container.anchorMax = Vector2.one;
        // With anchors at 0 and 1 and a zero size delta, the container fills the root exactly.
        container.sizeDelta = Vector2.zero;
        // Starting inactive keeps the effect invisible until its first transition.
        go.SetActive(false);
        OnInit();
    }

    protected virtual void OnInit()
    {
    }

    public IEnumerator DoTransition(TransitionDirection direction, UnityAction started, UnityAction complete)
    {
        isPlaying = true;
        yield return OnTransitionStarted(direction);
        started?.Invoke();
        yield return TransitionProcess(direction);
        if (direction == TransitionDirection.Out)
        {
            yield return OnTransitionEnded();
        }
        isPlaying = false;
        complete?.Invoke();
    }

    protected virtual IEnumerator OnTransitionStarted(TransitionDirection direction)
    {
        if (direction == TransitionDirection.In)
        {
            yield return ScreenTransitionPanel.DrawCaptureTexture();
        }
        container.gameObject.SetActive(true);
    }

    protected virtual IEnumerator OnTransitionEnded()
    {
        container.gameObject.SetActive(false);
        yield break;
    }

    protected abstract IEnumerator TransitionProcess(TransitionDirection direction);
}
