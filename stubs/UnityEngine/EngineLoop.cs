// Stands in for the Unity engine's player loop: keeps the scene's root objects and live MonoBehaviours and runs
// one frame at a time (Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame, deferred Destroy, quit).
// The Player host and the tests call RunFrame(); packages hook their per-frame work on the events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal enum Phase { Update, EndOfFrame }

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly HashSet<GameObject> s_RootSet = new HashSet<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float due)> s_DestroyQueue = new List<(Object, float)>();
        static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
        static bool s_QuitRequested;

        /// <summary>Game time that one frame advances (seconds, before timeScale).</summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>True once the application has quit (Application.Quit accepted by every wantsToQuit handler).</summary>
        public static bool HasQuit { get; private set; }

        /// <summary>Called each frame before the behaviours' Update.</summary>
        public static event Action BeforeUpdate;
        /// <summary>Called each frame after the behaviours' Update and the coroutines.</summary>
        public static event Action AfterUpdate;
        /// <summary>Called each frame after the behaviours' LateUpdate.</summary>
        public static event Action AfterLateUpdate;
        /// <summary>Called each frame after the behaviours' FixedUpdate.</summary>
        public static event Action AfterFixedUpdate;

        internal static IEnumerable<GameObject> Roots => s_Roots.ToArray();
        public static GameObject[] GetRootGameObjects() => s_Roots.FindAll(g => !g.m_Destroyed).ToArray();

        internal static void AddRoot(GameObject go) { if (s_RootSet.Add(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { if (s_RootSet.Remove(go)) s_Roots.Remove(go); }
        internal static bool IsRoot(GameObject go) => s_RootSet.Contains(go);
        internal static int RootIndex(GameObject go) => s_Roots.IndexOf(go);

        internal static void Register(MonoBehaviour mb) { if (!mb.m_Registered) { mb.m_Registered = true; s_Behaviours.Add(mb); } }
        internal static void Unregister(MonoBehaviour mb) { if (mb.m_Registered) { mb.m_Registered = false; s_Behaviours.Remove(mb); } s_StartQueue.Remove(mb); }
        internal static void QueueStart(MonoBehaviour mb) { if (!s_StartQueue.Contains(mb)) s_StartQueue.Add(mb); }
        internal static void QueueOperation(AsyncOperation op) => s_Operations.Add(op);
        internal static void ScheduleDestroy(Object obj, float delay) => s_DestroyQueue.Add((obj, Time.time + delay));
        internal static void RequestQuit() => s_QuitRequested = true;

        // ---------------- coroutines ----------------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            s_Coroutines.Add(c);
            c.Step();
            if (c.m_Done) s_Coroutines.Remove(c);
            return c;
        }
        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (var c in s_Coroutines.ToArray()) if (ReferenceEquals(c.m_Owner, owner)) { c.Stop(); s_Coroutines.Remove(c); }
        }
        internal static void StopCoroutinesOf(GameObject go)
        {
            foreach (var c in s_Coroutines.ToArray()) if (ReferenceEquals(c.m_Owner.m_GameObject, go)) { c.Stop(); s_Coroutines.Remove(c); }
        }
        static void ResumeCoroutines(Phase phase)
        {
            foreach (var c in s_Coroutines.ToArray())
            {
                if (c.Ready(phase)) c.Step();
                if (c.m_Done) s_Coroutines.Remove(c);
            }
        }

        // ---------------- the frame ----------------
        public static void RunFrames(int n) { for (int i = 0; i < n && !HasQuit; i++) RunFrame(); }
        public static void RunFrame() => RunFrame(FrameTime);
        public static void RunFrame(float unscaledDeltaTime)
        {
            if (HasQuit) return;
            Time.s_FrameCount++;
            Time.s_UnscaledDeltaTime = unscaledDeltaTime;
            // Unity caps deltaTime at Time.maximumDeltaTime; here the whole frame delta is used,
            // and fixed-step catch-up is bounded only by the ten-step limit below, after which
            // fixed time jumps to game time.
            Time.s_DeltaTime = unscaledDeltaTime * Time.timeScale;
            Time.s_UnscaledTime += unscaledDeltaTime;
            Time.s_Time += Time.s_DeltaTime;

            foreach (var op in s_Operations.ToArray()) { s_Operations.Remove(op); op.Finish(); }
            RunStarts();

            // fixed steps catch up with game time
            Time.inFixedTimeStep = true;
            int steps = 0;
            while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-5f && steps++ < 10)
            {
                Time.s_FixedTime += Time.fixedDeltaTime;
                foreach (var mb in s_Behaviours.ToArray()) if (Live(mb)) mb.Call(mb.Msg.FixedUpdate);
                Safe(AfterFixedUpdate);
            }
            if (steps >= 10) Time.s_FixedTime = Time.s_Time;
            Time.inFixedTimeStep = false;

            Safe(BeforeUpdate);
            foreach (var mb in s_Behaviours.ToArray()) if (Live(mb)) mb.Call(mb.Msg.Update);
            foreach (var mb in s_Behaviours.ToArray()) if (!mb.m_Destroyed && mb.m_Invokes.Count > 0 && mb.m_GameObject.activeInHierarchy) mb.RunInvokes();
            ResumeCoroutines(Phase.Update);
            Safe(AfterUpdate);
            foreach (var mb in s_Behaviours.ToArray()) if (Live(mb)) mb.Call(mb.Msg.LateUpdate);
            Safe(AfterLateUpdate);
            ResumeCoroutines(Phase.EndOfFrame);

            foreach (var d in s_DestroyQueue.ToArray())
                if (d.due <= Time.s_Time) { s_DestroyQueue.Remove(d); Object.DestroyNow(d.obj); }

            if (s_QuitRequested) { s_QuitRequested = false; Quit(); }
        }

        static bool Live(MonoBehaviour mb) => mb.m_Started && !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.m_ActiveInHierarchy;

        static void RunStarts()
        {
            for (int guard = 0; s_StartQueue.Count > 0 && guard < 100; guard++)
            {
                var batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (var mb in batch)
                {
                    if (mb.m_Started || mb.m_Destroyed) continue;
                    if (!mb.isActiveAndEnabled) continue; // queued again on its next OnEnable
                    mb.RunStart();
                }
            }
        }

        static void Safe(Action a)
        {
            if (a == null) return;
            foreach (Action h in a.GetInvocationList())
            {
                try { h(); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        static void Quit()
        {
            foreach (Func<bool> h in Application.WantsToQuitHandlers())
            {
                bool ok;
                try { ok = h(); } catch (Exception e) { Debug.LogException(e); ok = true; }
                if (!ok) return;
            }
            foreach (var mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) mb.Call(mb.Msg.OnApplicationQuit);
            HasQuit = true;
            foreach (var root in s_Roots.ToArray()) Object.DestroyNow(root);
        }

        // Destroys every root object not kept with DontDestroyOnLoad (a scene load).
        internal static void UnloadSceneObjects()
        {
            foreach (var root in s_Roots.ToArray())
                if (!root.m_DontDestroyOnLoad) Object.DestroyNow(root);
        }
    }
}
