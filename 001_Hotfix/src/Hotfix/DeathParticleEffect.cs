/*
 * Plays a list of particle systems together and stops the whole effect as soon as any one of them
 * reports that it has stopped. Awake prepares each system and hooks its stop trigger; OnDestroy
 * unhooks them.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeathParticleEffect : EffectEntityBase
{
    [SerializeField]
    private List<ParticleSystem> particles;

    private ParticleStopEventTrigger[] m_EventTriggers;
    private ParticleSystemRenderer[] m_ParticleRenderers;

    protected override void Awake()
    {
        base.Awake();
        m_EventTriggers = new ParticleStopEventTrigger[particles.Count];
        m_ParticleRenderers = new ParticleSystemRenderer[particles.Count];
        for (int i = 0; i < particles.Count; i++)
        {
            var particle = particles[i];
            var main = particle.main;
            // Play on awake is turned off so the systems start only from Play. The Callback stop
            // action makes Unity send a stop message to scripts on each system's object, where the
            // trigger component is fetched or added.
            main.playOnAwake = false;
            main.stopAction = ParticleSystemStopAction.Callback;
            m_EventTriggers[i] = particle.GetComponent<ParticleStopEventTrigger>();
            if (m_EventTriggers[i] == null)
            {
                m_EventTriggers[i] = particle.gameObject.AddComponent<ParticleStopEventTrigger>();
            }
            if (m_ParticleRenderers[i] == null)
            {
                m_ParticleRenderers[i] = particle.GetComponent<ParticleSystemRenderer>();
            }
            // Every trigger calls Stop, so the first system to finish ends the effect.
            m_EventTriggers[i].OnStopped += EventTrigger_OnStopped;
        }
    }

    void EventTrigger_OnStopped()
    {
        this.Stop();
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void Play()
    {
        base.Play();
        for (int i = 0; i < particles.Count; i++)
        {
            particles[i].Play();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        for (int i = 0; i < particles.Count; i++)
        {
            // Relies on the trigger array built in Awake, one entry per particle.
            m_EventTriggers[i].OnStopped -= EventTrigger_OnStopped;
        }
    }
}
