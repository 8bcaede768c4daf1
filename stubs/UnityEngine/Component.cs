// Stands in for UnityEngine.Component, Behaviour and MonoBehaviour: components attached to a GameObject;
// MonoBehaviour's lifecycle messages (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable,
// OnDestroy, OnApplicationQuit) are found by name and called by the frame loop (EngineLoop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public override string name { get => m_GameObject != null ? m_GameObject.name : base.name; set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
        /// <summary>
        /// An undefined tag just compares unequal in this stub; Unity reports an undefined tag as
        /// an error.
        /// </summary>
        public bool CompareTag(string t) => m_GameObject.tag == t;

        internal virtual void OnGameObjectActivated() { }
        internal virtual void OnGameObjectDeactivated() { }
        internal virtual void OnComponentDestroyed() { }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type) => m_GameObject.GetComponentInChildren(type);
        public Component GetComponentInChildren(Type type, bool includeInactive) => m_GameObject.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => m_GameObject.GetComponentInParent<T>(includeInactive);
        public Component GetComponentInParent(Type type) => m_GameObject.GetComponentInParent(type);
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_GameObject.SendMessageUpwards(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                OnEnabledChanged();
            }
        }
        public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy && !m_Destroyed;
        internal virtual void OnEnabledChanged() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_Registered, m_OnEnableSent;
        internal Messages m_Messages;

        internal Messages Msg => m_Messages ?? (m_Messages = Messages.For(GetType()));

        internal override void OnGameObjectActivated()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineLoop.Register(this);
                Call(Msg.Awake);
                if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
            }
            if (m_Enabled) SendEnable();
        }

        internal override void OnGameObjectDeactivated()
        {
            if (m_OnEnableSent) SendDisable();
        }

        internal override void OnEnabledChanged()
        {
            if (m_GameObject == null || !m_GameObject.activeInHierarchy || !m_Awoken) return;
            if (m_Enabled && !m_OnEnableSent) SendEnable();
            else if (!m_Enabled && m_OnEnableSent) SendDisable();
        }

        void SendEnable()
        {
            m_OnEnableSent = true;
            if (!m_Started) EngineLoop.QueueStart(this);
            Call(Msg.OnEnable);
        }

        void SendDisable()
        {
            m_OnEnableSent = false;
            Call(Msg.OnDisable);
        }

        internal override void OnComponentDestroyed()
        {
            EngineLoop.StopCoroutinesOf(this);
            CancelInvoke();
            if (m_Awoken) Call(Msg.OnDestroy);
            EngineLoop.Unregister(this);
        }

        internal void Call(MethodInfo m, object arg = null)
        {
            if (m == null) return;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, this); }
        }

        internal IEnumerator CallEnumerator(MethodInfo m)
        {
            try { return m.Invoke(this, null) as IEnumerator; }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, this); return null; }
        }

        internal void RunStart()
        {
            m_Started = true;
            if (Msg.Start == null) return;
            if (Msg.Start.ReturnType == typeof(IEnumerator)) { var e = CallEnumerator(Msg.Start); if (e != null) StartCoroutine(e); }
            else Call(Msg.Start);
        }

        internal bool SendMessageToSelf(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName);
            if (m == null) return false;
            if (m.ReturnType == typeof(IEnumerator) && m.GetParameters().Length == 0) { var e = CallEnumerator(m); if (e != null) StartCoroutine(e); }
            else Call(m, value);
            return true;
        }

        // ---------------- coroutines ----------------
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine);
        }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return StartCoroutine(e);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopAllCoroutines() => EngineLoop.StopCoroutinesOf(this);

        // ---------------- Invoke ----------------
        internal readonly List<InvokeEntry> m_Invokes = new List<InvokeEntry>();
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // A repeatRate of zero or less is accepted here and makes the entry a single call that
            // RunInvokes removes after it runs; Unity rejects such a rate with an exception.
            m_Invokes.Add(new InvokeEntry { method = methodName, due = Time.time + time, repeat = repeatRate });
            EngineLoop.Register(this);
        }
        public void CancelInvoke() => m_Invokes.Clear();
        public void CancelInvoke(string methodName) => m_Invokes.RemoveAll(i => i.method == methodName);

        internal void RunInvokes()
        {
            if (m_Invokes.Count == 0) return;
            foreach (var e in m_Invokes.ToArray())
            {
                if (Time.time < e.due || !m_Invokes.Contains(e)) continue;
                if (e.repeat > 0f) e.due += e.repeat; else m_Invokes.Remove(e);
                var m = Messages.Find(GetType(), e.method);
                // A method that cannot be found is skipped here without a message; Unity logs an
                // error that the invoked method could not be called.
                if (m != null) Call(m);
            }
        }

    }

    internal sealed class InvokeEntry { public string method; public float due, repeat; }

    // The lifecycle methods of a MonoBehaviour type, found by name the way the engine finds them.
    internal sealed class Messages
    {
        static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, Messages> s_Cache = new System.Collections.Concurrent.ConcurrentDictionary<Type, Messages>();   // tests start objects from parallel threads
        static readonly System.Collections.Concurrent.ConcurrentDictionary<(Type, string), MethodInfo> s_Find = new System.Collections.Concurrent.ConcurrentDictionary<(Type, string), MethodInfo>();
        public MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy,
            OnApplicationQuit, OnTransformParentChanged,
            OnRectTransformDimensionsChange;

        public static Messages For(Type t)
        {
            if (s_Cache.TryGetValue(t, out var m)) return m;
            m = new Messages();
            foreach (var f in typeof(Messages).GetFields())
                f.SetValue(m, Find(t, f.Name));
            s_Cache[t] = m;
            return m;
        }

        public static MethodInfo Find(Type type, string name)
        {
            if (s_Find.TryGetValue((type, name), out var found)) return found;
            MethodInfo best = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition || mi.GetParameters().Length > 1) continue;
                    if (best == null || mi.GetParameters().Length < best.GetParameters().Length) best = mi;
                }
                if (best != null) break;
            }
            s_Find[(type, name)] = best;
            return best;
        }
    }
}
