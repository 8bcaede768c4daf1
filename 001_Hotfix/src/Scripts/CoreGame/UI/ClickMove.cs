/*
 * Press-and-release scale tween, skipped while Enable is false.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 按下缩小、抬起还原的点击效果（MenuButton在按下/抬起时调用DoScale）；Enable为false时不动
/// </summary>
public class ClickMove : MonoBehaviour
{
    public bool Enable = true;
    public float pressedScale = 0.9f;
    public float duration = 0.1f;

    public void DoScale(bool pressed)
    {
        if (!Enable)
        {
            return;
        }
        // Stops any running scale tween first so that press and release do not overlap.
        transform.DOKill();
        transform.DOScale(pressed ? pressedScale : 1f, duration);
    }
}
