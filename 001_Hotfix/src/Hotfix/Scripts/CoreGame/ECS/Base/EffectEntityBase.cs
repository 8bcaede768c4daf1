/*
 * Base for pooled effect objects that tracks a ready, playing and stopped state. OnSpawned clears
 * the flags and starts a coroutine that waits for the end of the frame, marks the effect ready and
 * plays it when autoPlay is set. Stop ends playback, fires the completion callback once and hands
 * the object back to EffectFactory when autoDespawn is set. The GameObjectSystem is built on the
 * first Awake, and the gameObjectSys getter forces Awake if the system is read before Unity calls
 * it. OnDespawned restores both auto flags to true.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public abstract class EffectEntityBase : ECSEntityMono, IPool
{
    protected GameObjectSystem mGameObjectSys;

    public GameObjectSystem gameObjectSys
    {
        get
        {
            // Reading the system before Unity has run Awake creates it here, so it is available
            // early.
            if (!isInit)
            {
                Awake();
            }

            return mGameObjectSys;
        }
    }

    protected bool isInit { get; private set; }

    public bool autoPlay { get; set; } = true;
    public bool autoDespawn { get; set; } = true;

    protected bool m_HasPlayed;
    protected bool m_IsPlaying;
    protected bool m_IsReady;

    public bool isPlaying => m_IsPlaying;

    public bool isReady => m_IsReady;
    /// <summary>
    /// True only after Play has run since the last spawn and Stop has since ended it.
    /// </summary>
    public bool isStopped => m_HasPlayed && !m_IsPlaying;

    protected Action<EffectEntityBase> m_CompletedCallback;

    public EffectEntityBase SetAutoPlay(bool autoPlay = true)
    {
        this.autoPlay = autoPlay;
        return this;
    }

    public EffectEntityBase SetAutoDespawn(bool autoDespawn = true)
    {
        this.autoDespawn = autoDespawn;
        return this;
    }

    public EffectEntityBase OnCompleted(Action<EffectEntityBase> onCompleted)
    {
        m_CompletedCallback = onCompleted;
        return this;
    }

    public virtual void Play()
    {
        if(!m_IsReady)
        {
            m_IsReady = true;
        }
        
        m_HasPlayed = true;
        m_IsPlaying = true;   
    }

    public virtual void Stop()
    {
        if(!m_IsPlaying)
        {
            return;
        }

        m_IsPlaying = false;
        m_CompletedCallback?.Invoke(this);
        // Cleared after firing, so the callback runs once and OnCompleted must be set again for
        // the next spawn.
        m_CompletedCallback = null;

        if (autoDespawn)
        {
            EffectFactory.Despawn(this, true);
        }
    }

    protected virtual void Awake()
    {
        // Guards against a second run when the getter has already called Awake.
        if (isInit)
        {
            return;
        }

        isInit = true;

        mGameObjectSys = GameObjectSystem.Create(this.gameObject);
        AddSystem(gameObjectSys);
    }

    protected virtual void Start()
    {
    }

    protected virtual void OnDestroy()
    {
        base.OnDestroy();

        isInit = false;
        mGameObjectSys = null;
    }

    public virtual void OnSpawned()
    {
        m_IsReady = m_HasPlayed = m_IsPlaying = false;
        StartCoroutine(OnReady());
    }

    protected virtual IEnumerator OnReady()
    {
        yield return new WaitForEndOfFrame();
        m_IsReady = true;
        if (autoPlay)
        {
            Play();
        }
    }

    public virtual void OnDespawned()
    {
        autoPlay = autoDespawn = true;
    }
}
