// Stands in for UnityEngine.GameObject: a node of the object tree holding its components, with
// SetActive/activeSelf/activeInHierarchy (which drive Awake/OnEnable/OnDisable), AddComponent, GetComponent(s), Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_ActiveInHierarchy;
        internal bool m_DontDestroyOnLoad;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, false) { }
        public GameObject(string name, params Type[] components) : this(name, true, HasRect(components))
        {
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        static bool HasRect(Type[] components)
        {
            if (components != null) foreach (var t in components) if (t == typeof(RectTransform)) return true;
            return false;
        }

        internal GameObject(string name, bool inScene, bool rect)
        {
            this.name = name;
            m_Transform = rect ? new RectTransform() : new Transform();
            AttachRaw(m_Transform);
            if (inScene) { EngineLoop.AddRoot(this); m_ActiveInHierarchy = true; }
        }

        public GameObject gameObject => this;
        public Transform transform => m_Transform;
        /// <summary>
        /// Any string is accepted here, whereas Unity throws when the tag being set is not defined
        /// in the tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// There is no range check here, whereas Unity rejects layers outside 0 to 31 with an
        /// error.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveInHierarchy && !m_Destroyed;
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshActive();
        }

        // Recomputes activeInHierarchy for this subtree, sending Awake/OnEnable or OnDisable where it changes.
        internal void RefreshActive()
        {
            if (m_Destroyed) return;
            Transform p = m_Transform.m_Parent;
            bool parentActive = p == null ? EngineLoop.IsRoot(this) : p.gameObject.m_ActiveInHierarchy;
            bool now = m_ActiveSelf && parentActive;
            if (now == m_ActiveInHierarchy) return;
            m_ActiveInHierarchy = now;
            if (now)
            {
                foreach (var c in m_Components.ToArray())
                    if (c.gameObject == this && m_ActiveInHierarchy) c.OnGameObjectActivated();
            }
            else
            {
                EngineLoop.StopCoroutinesOf(this);
                foreach (var c in m_Components.ToArray())
                    if (!c.m_Destroyed) c.OnGameObjectDeactivated();
            }
            foreach (var ch in m_Transform.m_Children.ToArray())
                if (ch.m_Parent == m_Transform) ch.gameObject.RefreshActive();
        }

        internal void AttachRaw(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        // ---------------- components ----------------
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform)) return ReplaceTransformWithRect();
                return m_Transform;
            }
            // Only the first type named by each RequireComponent is added here, whereas Unity adds
            // every type the attribute lists.
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var comp = (Component)CreateLike(componentType);
            comp.name = name;
            AttachRaw(comp);
            if (m_ActiveInHierarchy) comp.OnGameObjectActivated();
            return comp;
        }

        Component ReplaceTransformWithRect()
        {
            var old = m_Transform;
            var rt = new RectTransform();
            rt.m_GameObject = this;
            rt.CopyLocalFrom(old);
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null) { int i = old.m_Parent.m_Children.IndexOf(old); old.m_Parent.m_Children[i] = rt; }
            rt.m_Children.AddRange(old.m_Children);
            foreach (var ch in rt.m_Children) ch.m_Parent = rt;
            m_Components[m_Components.IndexOf(old)] = rt;
            m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        internal void DestroyComponent(Component c)
        {
            // Destroying the Transform tears down the whole object and its children here, whereas
            // Unity refuses to destroy a Transform and logs an error instead.
            if (c is Transform) { DestroyTree(); return; }
            if (!m_Components.Contains(c)) return;
            if (m_ActiveInHierarchy) c.OnGameObjectDeactivated();
            c.OnComponentDestroyed();
            m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        internal void DestroyTree()
        {
            if (m_Destroyed) return;
            if (m_ActiveInHierarchy)
            {
                m_ActiveInHierarchy = false;
                EngineLoop.StopCoroutinesOf(this);
                foreach (var c in m_Components.ToArray()) if (!c.m_Destroyed) c.OnGameObjectDeactivated();
            }
            foreach (var ch in m_Transform.m_Children.ToArray()) ch.gameObject.DestroyTree();
            foreach (var c in m_Components.ToArray()) if (!c.m_Destroyed) c.OnComponentDestroyed();
            foreach (var c in m_Components) c.m_Destroyed = true;
            var p = m_Transform.m_Parent;
            if (p != null) p.m_Children.Remove(m_Transform);
            else EngineLoop.RemoveRoot(this);
            m_Destroyed = true;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components)
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }

        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in m_Components) if (!c.m_Destroyed && c is T t) results.Add(t);
        }
        public Component[] GetComponents(Type type)
        {
            var l = new List<Component>();
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) l.Add(c);
            return l.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            var c = GetComponent(type);
            if (c != null) return c;
            foreach (var ch in m_Transform.m_Children)
            {
                var r = ch.gameObject.GetComponentInChildren(type, includeInactive);
                if (r != null) return r;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); GetComponentsInChildren(includeInactive, l); return l.ToArray(); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            CollectInChildren(includeInactive, results);
        }
        void CollectInChildren<T>(bool includeInactive, List<T> results)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in m_Components) if (!c.m_Destroyed && c is T t) results.Add(t);
            foreach (var ch in m_Transform.m_Children) ch.gameObject.CollectInChildren(includeInactive, results);
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var l = new List<Component>();
            CollectInChildren(includeInactive, l);
            return l.FindAll(type.IsInstanceOfType).ToArray();
        }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type type) => GetComponentInParent(type, false);
        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (var t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            for (var t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (var c in t.gameObject.m_Components) if (!c.m_Destroyed && c is T x) l.Add(x);
            }
            return l.ToArray();
        }

        // ---------------- messages ----------------
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) any |= mb.SendMessageToSelf(methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// The options argument is ignored and every level is sent DontRequireReceiver, so no error
        /// is logged when nothing handles the message, whereas Unity logs one under
        /// RequireReceiver.
        /// </summary>
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (var t = m_Transform; t != null; t = t.m_Parent) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }
        /// <summary>
        /// Each object is messaged with DontRequireReceiver, so RequireReceiver never produces an
        /// error here, unlike Unity.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (var ch in m_Transform.m_Children.ToArray()) ch.gameObject.BroadcastMessage(methodName, parameter, options);
        }

        // ---------------- find ----------------
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            // Trimming the leading slash lets "/A/B" match an A at any depth, whereas in Unity a
            // leading slash ties the first name to a root object.
            string path = name.TrimStart('/');
            foreach (var root in EngineLoop.Roots)
            {
                if (!root.activeInHierarchy) continue;
                var r = FindIn(root, path);
                if (r != null) return r;
            }
            return null;
        }
        static GameObject FindIn(GameObject go, string path)
        {
            if (!go.activeInHierarchy) return null;
            if (path.Contains("/"))
            {
                int i = path.IndexOf('/');
                if (go.name == path.Substring(0, i))
                {
                    var t = go.transform.Find(path.Substring(i + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            else if (go.name == path) return go;
            foreach (var ch in go.m_Transform.m_Children)
            {
                var r = FindIn(ch.gameObject, path);
                if (r != null) return r;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            var all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        /// <summary>
        /// An undefined tag just yields an empty array here, whereas Unity throws for a tag that is
        /// not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
                if (go.tag == tag) l.Add(go);
            return l.ToArray();
        }
    }
}
