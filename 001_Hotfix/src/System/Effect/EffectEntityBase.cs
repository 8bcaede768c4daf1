/*
 * Effect components built on EffectEntityBase. ParticleStopEventTrigger relays Unity's
 * particle-stopped message as an event. SingleParticleEffect sets its particle system to send that
 * message and ends the effect when the particles stop. SpriteFrameEffect plays an array of sprites
 * on a SpriteRenderer at a set frame rate; it either loops or clears the sprite and stops after
 * the last frame.
 */
using System;
using UnityEngine;

public class ParticleStopEventTrigger : MonoBehaviour
{
    public event Action OnStopped;

    /// <summary>
    /// Unity sends this message to the particle system's GameObject when the system's stop action
    /// is Callback.
    /// </summary>
    private void OnParticleSystemStopped()
    {
        OnStopped?.Invoke();
    }
}

/// <summary>
/// 单个粒子播放
/// </summary>
public class SingleParticleEffect : EffectEntityBase
{
    public uint textureID;

    public ParticleSystem particle;

    ParticleStopEventTrigger m_EventTrigger;

    ParticleSystemRenderer m_ParticleRenderer;
    ParticleSystemRenderer particleRenderer
    {
        get
        {
            if (m_ParticleRenderer == null)
            {
                m_ParticleRenderer = particle.GetComponent<ParticleSystemRenderer>();
            }
            return m_ParticleRenderer;
        }
    }


    protected override void Awake()
    {
        base.Awake();
        var module = particle.main;
        // With play on awake turned off, the particles start only through Play, which also runs
        // the base Play. The Callback stop action makes the trigger fire when the system finishes.
        module.playOnAwake = false;
        module.stopAction = ParticleSystemStopAction.Callback;
        m_EventTrigger = particle.GetComponent<ParticleStopEventTrigger>();
        // An existing trigger on the particle object is reused, and one is added only when none is
        // found.
        if (m_EventTrigger == null)
        {
            m_EventTrigger = particle.gameObject.AddComponent<ParticleStopEventTrigger>();
        }
        m_EventTrigger.OnStopped += EventTrigger_OnStopped;
    }

    private void EventTrigger_OnStopped()
    {
        Stop();
    }

    protected override void Start()
    {
        base.Start();
    }

    public SingleParticleEffect SetTextureID(uint texID)
    {
        return this;
    }

    void UpdateParticleTexture()
    {
    }

    public override void Play()
    {
        base.Play();
        particle.Play();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Unsubscribing here drops the trigger's reference to this component.
        m_EventTrigger.OnStopped -= EventTrigger_OnStopped;
    }
}

public class SpriteFrameEffect : EffectEntityBase
{
    SpriteRenderer m_SpriteRenderer;
    public SpriteRenderer spriteRenderer
    {
        get
        {
            // The renderer is looked up once and cached. A SpriteRenderer is added when the
            // GameObject has none.
            if (m_SpriteRenderer == null)
            {
                m_SpriteRenderer = GetComponent<SpriteRenderer>();
                if (m_SpriteRenderer == null)
                {
                    m_SpriteRenderer = gameObject.AddComponent<SpriteRenderer>();
                }
            }
            return m_SpriteRenderer;
        }
    }

    public int fps = 30;

    public Vector3 offset;

    public bool isLoop;

    [SerializeField]
    Sprite[] sprites;

    /// <summary>
    /// This flag is set when the frame index changes, so the sprite is assigned once per frame
    /// change rather than on every Update.
    /// </summary>
    bool m_MoveNext = true;

    int m_CurrentFrameIndex;

    float m_Timer;

    float m_ActualInterval;

    protected override void Start()
    {
        base.Start();
    }

    public SpriteFrameEffect SetLoop(bool isLoop = true)
    {
        this.isLoop = isLoop;
        return this;
    }

    public SpriteFrameEffect SetFps(int fps)
    {
        this.fps = fps;
        // For example, fps 30 gives an interval of about 0.033 seconds.
        m_ActualInterval = 1f / this.fps;
        return this;
    }

    void Update()
    {
        if (m_IsPlaying)
        {
            if (m_MoveNext)
            {
                spriteRenderer.sprite = sprites[m_CurrentFrameIndex];
                m_MoveNext = false;
            }
            m_Timer += Time.deltaTime;
            if (m_Timer >= m_ActualInterval)
            {
                // The timer resets to 0, so any time past the interval is dropped and at most one
                // frame advances per Update.
                m_Timer = 0;
                m_CurrentFrameIndex += 1;
                // With 5 sprites, the index reaches 5 after the fifth frame's interval. Looping
                // returns it to 0; otherwise the sprite is cleared and Stop is called.
                if (m_CurrentFrameIndex >= sprites.Length)
                {
                    if (isLoop)
                    {
                        m_CurrentFrameIndex = 0;
                    }
                    else
                    {
                        spriteRenderer.sprite = null;
                        Stop();
                    }
                }

                m_MoveNext = true;
            }
        }
    }

    public override void Play()
    {
        base.Play();
        // The offset is added to the current position on every Play call.
        transform.position += offset;
        // Recomputing from fps here picks up changes made to the public field directly, not only
        // those made through SetFps.
        m_ActualInterval = 1f / fps;
        m_MoveNext = true;
        m_CurrentFrameIndex = 0;
        m_Timer = 0;
    }
}
