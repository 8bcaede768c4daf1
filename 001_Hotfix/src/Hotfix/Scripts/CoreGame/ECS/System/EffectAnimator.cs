/*
 * Animator system for effects that selects an animation id and plays one sequence of the current
 * animation data, with the base optimization turned off when it is added.
 */
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

public class EffectAnimator : AnimatorBaseSystem
{
    protected override void OnAdd()
    {
        base.OnAdd();

        useOptimize = false;
    }

    public void StartAnim(uint animID)
    {
        // An id of 0 is ignored, leaving the current animation unchanged.
        if (animID != 0)
        {
            SetAnimId(animID);
            PlayFirstAnim(true);
        }
    }

    //只设置动画,不播放
    internal void InternalSetAnim(uint animID)
    {
        if (animID != 0)
        {
            SetAnimId(animID);
        }
    }

    public float GetDuration(int animeIndex)
    {
        var animData = GetCurAnimData();
        var info = animData.GetAnimInfo(animeIndex);
        if (info == null || !info.IsValid())
        {
            return 0F;
        }

        // Scales the stored duration by 0.001 and divides by PlaySpeed, so 1500 at speed 1.5 gives
        // 1. Missing or invalid entries give 0.
        return info.duration * 0.001f / PlaySpeed;
    }

    //播放特效动画
    public void PlayFirstAnim(bool isLoop)
    {
        var animData = GetCurAnimData();
        var info = animData.GetFirstAnimInfo();
        if (info == null || !info.IsValid())
        {
            return;
        }

        finalPlay(info.animType, info.animDirection, info, isLoop);
    }

    /// <summary>
    /// 播放特定序列动画
    /// </summary>
    public void PlaySerialAnim(int serialIndex, bool isLoop)
    {
        var animData = GetCurAnimData();
        var info = animData.GetAnimInfo(serialIndex);
        if (info == null || !info.IsValid())
        {
            return;
        }

        finalPlay(info.animType, info.animDirection, info, isLoop);
    }
}
