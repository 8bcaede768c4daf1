// Stands in for UnityEngine.Renderer, SpriteRenderer, MeshRenderer, ParticleSystem and ParticleSystemRenderer:
// nothing is drawn; renderers keep their sorting, materials (the `material` getter makes an own copy, as Unity does)
// and sprite/colour; a particle system plays for its duration on the frame loop and then stops, running its stop
// action (OnParticleSystemStopped callback, disable or destroy).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopAction { None = 0, Disable = 1, Destroy = 2, Callback = 3 }

    public class Renderer : Component
    {
        Material[] m_Shared = new Material[0];
        bool m_OwnCopies;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial
        {
            get => m_Shared.Length > 0 ? m_Shared[0] : null;
            set { if (m_Shared.Length == 0) m_Shared = new Material[1]; m_Shared[0] = value; m_OwnCopies = false; }
        }
        public Material[] sharedMaterials { get => (Material[])m_Shared.Clone(); set { m_Shared = value != null ? (Material[])value.Clone() : new Material[0]; m_OwnCopies = false; } }
        public Material material
        {
            get { OwnCopies(); return sharedMaterial; }
            set { sharedMaterial = value; }   // the getter then makes this renderer's own copy of it
        }
        public Material[] materials { get { OwnCopies(); return sharedMaterials; } set { sharedMaterials = value; } }

        void OwnCopies()
        {
            if (m_OwnCopies) return;
            for (int i = 0; i < m_Shared.Length; i++)
                if (m_Shared[i] != null) m_Shared[i] = new Material(m_Shared[i]) { name = m_Shared[i].name + " (Instance)" };
            m_OwnCopies = true;
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        Vector2? m_Size;
        public Vector2 size
        {
            get => m_Size ?? (sprite != null ? new Vector2(sprite.rect.width / sprite.pixelsPerUnit, sprite.rect.height / sprite.pixelsPerUnit) : Vector2.zero);
            set => m_Size = value;
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    public sealed class ParticleSystem : Component
    {
        static readonly List<ParticleSystem> s_Playing = new List<ParticleSystem>();
        static bool s_Hooked;

        internal float m_Duration = 5f, m_StartDelay, m_SimulationSpeed = 1f;
        internal bool m_Loop = true, m_PlayOnAwake = true;
        internal int m_MaxParticles = 1000;
        internal ParticleSystemStopAction m_StopAction;
        bool m_Playing, m_Paused, m_AwakeDone;
        float m_Time;

        public struct MainModule
        {
            readonly ParticleSystem m_PS;
            internal MainModule(ParticleSystem ps) { m_PS = ps; }
            public float duration { get => m_PS.m_Duration; set => m_PS.m_Duration = value; }
            public bool loop { get => m_PS.m_Loop; set => m_PS.m_Loop = value; }
            public bool playOnAwake { get => m_PS.m_PlayOnAwake; set => m_PS.m_PlayOnAwake = value; }
            public ParticleSystemStopAction stopAction { get => m_PS.m_StopAction; set => m_PS.m_StopAction = value; }
            public float simulationSpeed { get => m_PS.m_SimulationSpeed; set => m_PS.m_SimulationSpeed = value; }
            public float startDelayMultiplier { get => m_PS.m_StartDelay; set => m_PS.m_StartDelay = value; }
            public int maxParticles { get => m_PS.m_MaxParticles; set => m_PS.m_MaxParticles = value; }
        }

        public MainModule main => new MainModule(this);
        public float time { get => m_Time; set => m_Time = value; }

        internal override void OnGameObjectActivated()
        {
            if (!m_AwakeDone) { m_AwakeDone = true; if (m_PlayOnAwake) Play(false); }
        }

        IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            foreach (var ps in Systems(withChildren))
            {
                if (!ps.m_Playing) ps.m_Time = 0f;
                ps.m_Playing = true; ps.m_Paused = false;
                if (!s_Playing.Contains(ps)) s_Playing.Add(ps);
            }
            if (!s_Hooked) { s_Hooked = true; EngineLoop.AfterUpdate += TickAll; }
        }
        public void Clear() => Clear(true);
        /// <summary>
        /// This does nothing, because the stub has no particles to remove. Unity clears all live
        /// particles of this system, and of its children when withChildren is true.
        /// </summary>
        public void Clear(bool withChildren) { }

        void Finish()
        {
            if (!m_Playing) return;
            m_Playing = false; m_Paused = false;
            s_Playing.Remove(this);
            switch (m_StopAction)
            {
                case ParticleSystemStopAction.Callback: gameObject.SendMessage("OnParticleSystemStopped", SendMessageOptions.DontRequireReceiver); break;
                case ParticleSystemStopAction.Disable: gameObject.SetActive(false); break;
                case ParticleSystemStopAction.Destroy: Object.Destroy(gameObject); break;
            }
        }

        static void TickAll()
        {
            foreach (var ps in s_Playing.ToArray())
            {
                if (ps == null) { s_Playing.Remove(ps); continue; }
                if (ps.m_Paused || !ps.gameObject.activeInHierarchy) continue;
                ps.m_Time += Time.deltaTime * ps.m_SimulationSpeed;
                // The stop happens as soon as start delay plus duration has passed. For example,
                // with a delay of 1 and a duration of 5 it stops at time 6. Unity waits until the
                // last emitted particle has died before it stops and runs the stop action. A
                // looping system never finishes here.
                if (!ps.m_Loop && ps.m_Time >= ps.m_StartDelay + ps.m_Duration) ps.Finish();
            }
        }
    }
}
