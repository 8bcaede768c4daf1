/*
 * A pooled sprite effect built from a render system and an animator system that Awake adds; the
 * animator's stop event ends the effect through Stop. Callers pick the animation with
 * SetAnimationDataID, which also chooses the material. They then tune loop, speed, alpha and time
 * scale through chained setters before Play. FadeOut tweens the render color to transparent and
 * then stops. Despawn kills any running fade and restores alpha, scale and the loop flag for the
 * next use.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class EffectEntity:EffectEntityBase
{
    /// <summary>
    /// 动画数据ID：AnimationData.ID
    /// </summary>
    public uint animationDataID;
    /// <summary>
    /// 动画是否循环
    /// </summary>
    public bool isLoop;
    protected RenderSystem mRenderSys;
    protected EffectAnimator mAnimatorSys;
    /// <summary>
    /// Runs Awake when the base's isInit is false, so the systems exist even if read before Unity
    /// calls Awake.
    /// </summary>
    public RenderSystem renderSys
    {
        get
        {
            if (!isInit)
                Awake();
            return mRenderSys;
        }
    }
    public EffectAnimator animatorSys
    {
        get
        {
            if (!isInit)
                Awake();
            return mAnimatorSys;
        }
    }
    protected override void Awake()
    {
        base.Awake();
        mRenderSys = AddSystem<RenderSystem>();
        mAnimatorSys = AddSystem<EffectAnimator>();
        mAnimatorSys.OnStopped += Animator_OnStopped;
    }
    void Animator_OnStopped()
    {
        Stop();
    }

    public float m_GlobalTimeScale = 1f;
    private float m_TimeScale = 1f;
    /// <summary>
    /// The animator runs at the product of the local and global scales; local 2 with global 0.5
    /// gives 1.
    /// </summary>
    public void SetTimeScale(float value)
    {
        m_TimeScale = value;
        animatorSys.timeScale = m_TimeScale * m_GlobalTimeScale;
    }

    public void SetGlobalTimeScale(float value)
    {
        m_GlobalTimeScale = value;
        animatorSys.timeScale = m_TimeScale * m_GlobalTimeScale;
    }

    public EffectEntity SetAnimationDataID(uint aniDataID)
    {
        animationDataID = aniDataID;
        // Uses mAnimatorSys directly, so Awake must have run before this call.
        mAnimatorSys.ResetData();
        mAnimatorSys.InternalSetAnim(animationDataID);
        // A material config keyed by the same ID, cast to int, overrides the material; without one
        // the default material is used. Alpha goes back to 1 either way.
        var matConfigData = Manager<cfg.ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault((int)animationDataID);
        if(matConfigData != null)
        {
            renderSys.SetMaterial(Singleton<MaterialManager>.Instance.GetMaterial(
                    matConfigData.Material), false);
        }
        else
        {
            renderSys.SetMaterial(Singleton<MaterialManager>.Instance.defaultMat, false);
        }
        if (mRenderSys != null)
            mRenderSys.SetAlpha(1f);
        return this;
    }

    private DG.Tweening.Tweener m_Tweener;

    public IEnumerator FadeOut(float duration)
    {
        bool doComplete = false;
        // White with zero alpha, so the tween also drives RGB toward white while fading.
        Color dstColor = new Color(1f, 1f, 1f, 0f);
        // Kept in m_Tweener so OnDespawned or OnDestroy can kill a fade that is still running.
        m_Tweener = DOTween.To(renderSys.GetRenderColor, renderSys.SetRenderColor, dstColor, duration)
            .OnComplete(() =>
            {
                doComplete = true;
            });
        yield return new WaitUntil(() => doComplete);
        Stop();
    }

    public EffectEntity SetLoop(bool loop = true)
    {
        isLoop = loop;
        mAnimatorSys.IsLoop = isLoop;
        return this;
    }

    public EffectEntity SetSpeed(float speed)
    {
        mAnimatorSys.PlaySpeed = speed;
        return this;
    }

    public EffectEntity SetAlpha(float alpha)
    {
        if (mRenderSys != null)
            mRenderSys.SetAlpha(alpha);
        return this;
    }

    public override void Play()
    {
        base.Play();
        mAnimatorSys.PlayFirstAnim(isLoop);
    }
    public void Play(int index)
    {
        base.Play();
        mAnimatorSys.PlaySerialAnim(index, isLoop);
    }

    /// <summary>
    /// The loop argument applies to this play only; isLoop is left unchanged.
    /// </summary>
    public void Play(int index, bool loop)
    {
        base.Play();
        mAnimatorSys.PlaySerialAnim(index, loop);
    }

    public override void Stop()
    {
        // The animator is stopped only while it is playing; otherwise control goes straight to the
        // base Stop.
        if (mAnimatorSys.IsPlaying)
            mAnimatorSys.Stop();
        base.Stop();
    }
    protected override void OnDestroy()
    {
        // Unsubscribes before the base teardown, and before the system references are dropped.
        if (mAnimatorSys != null)
            mAnimatorSys.OnStopped -= Animator_OnStopped;
        base.OnDestroy();
        if (m_Tweener != null)
        {
            if (m_Tweener.IsActive())
            {
                m_Tweener.Kill();
            }
            m_Tweener = null;
        }
        mAnimatorSys = null;
        mRenderSys = null;
    }

    public override void OnSpawned()
    {
        // isLoop is reset on spawn and on despawn, so a reused instance plays once unless SetLoop
        // is called again.
        isLoop = false;
        base.OnSpawned();
    }

    public override void OnDespawned()
    {
        isLoop = false;
        if (m_Tweener != null && m_Tweener.IsActive())
            m_Tweener.Kill();
        m_Tweener = null;
        if (mRenderSys != null)
            mRenderSys.SetAlpha(1f);
        transform.localScale = Vector3.one;
        base.OnDespawned();
    }
}
