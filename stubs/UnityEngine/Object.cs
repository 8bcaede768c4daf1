// Stands in for UnityEngine.Object: names, instance ids, Instantiate (clones the object tree with its
// components), Destroy (at the end of the frame), DontDestroyOnLoad, and the null-equality of destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_NextId = 1;
        readonly int m_InstanceId;
        string m_Name = "";
        internal bool m_Destroyed;

        public Object() { m_InstanceId = s_NextId++; }

        public virtual string name { get => m_Name; set => m_Name = value ?? ""; }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => m_InstanceId;
        public override int GetHashCode() => m_InstanceId;
        public override bool Equals(object other) => other is Object o ? this == o : (other == null && m_Destroyed);
        public override string ToString() => m_Name + " (" + GetType().FullName + ")";

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => !IsNull(o);

        // ---------------- Instantiate ----------------
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null, null);

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var map0 = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                var copy = (Object)CreateLike(original.GetType());
                CopyFields(original, copy, map0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(srcGo, map);
            clone.name = srcGo.name + "(Clone)";
            // fields are copied once every object of the tree exists, so references inside the tree point at the copies
            foreach (var kv in new List<KeyValuePair<object, object>>(map))
                if (kv.Key is Component sc && !(kv.Key is Transform)) CopyFields(sc, kv.Value, map);
            Transform t = clone.transform, st = srcGo.transform;
            if (parent != null)
            {
                t.SetParentInternal(parent);
                if (worldStays && pos == null) { t.position = st.position; t.rotation = st.rotation; }
            }
            else { t.localPosition = st.position; t.localRotation = st.rotation; }
            if (pos != null) t.position = pos.Value;
            if (rot != null) t.rotation = rot.Value;
            if (parent == null) EngineLoop.AddRoot(clone);
            clone.RefreshActive();
            if (original is GameObject) return clone;
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, false, src.transform is RectTransform);
            map[src] = go;
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag; go.layer = src.layer;
            map[src.transform] = go.transform;
            go.transform.CopyLocalFrom(src.transform);
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)CreateLike(c.GetType());
                nc.name = go.name;
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                go.AttachRaw(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.m_Children.ToArray())
            {
                if (child.gameObject.m_Destroyed) continue;
                var cc = CloneTree(child.gameObject, map);
                cc.transform.SetParentInternal(go.transform);
            }
            return go;
        }

        internal static object CreateLike(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
        }

        // Engine types (this assembly) copy all their fields; the game's types copy what Unity serializes.
        static readonly Assembly s_Engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        static List<FieldInfo> FieldsOf(Type type)
        {
            if (s_Fields.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == s_Engine;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // UnityEvent fields are not copied, so a clone keeps whatever its own
                    // construction left in them and loses the persistent listeners, whereas
                    // Unity's Instantiate copies those listeners from the original.
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    list.Add(f);
                }
            }
            s_Fields[type] = list;
            return list;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in FieldsOf(src.GetType()))
            {
                object v = f.GetValue(src);
                if (TryCopyValue(v, f.FieldType, map, out object nv)) f.SetValue(dst, nv);
            }
        }

        static bool TryCopyValue(object v, Type declared, Dictionary<object, object> map, out object result)
        {
            result = v;
            if (v == null) return true;
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string || v is decimal) return true;
            if (v is Object uo)
            {
                if (map.TryGetValue(uo, out var mapped)) result = mapped;
                return true;
            }
            if (vt.IsValueType) return true;
            if (v is Array arr)
            {
                Type et = vt.GetElementType();
                var na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++)
                    if (TryCopyValue(arr.GetValue(i), et, map, out var e)) na.SetValue(e, i);
                result = na;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = vt.GetGenericArguments()[0];
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var item in (IList)v)
                    nl.Add(TryCopyValue(item, et, map, out var e) ? e : null);
                result = nl;
                return true;
            }
            bool own = vt.Assembly == s_Engine || (vt.IsDefined(typeof(SerializableAttribute), false) && !vt.IsGenericType && !(vt.Namespace ?? "").StartsWith("System"));
            if (own)
            {
                if (typeof(IDictionary).IsAssignableFrom(vt) || typeof(Delegate).IsAssignableFrom(vt)) return false;
                // An object reached twice maps to one shared copy, so two fields that share a
                // plain serializable object still share one in the clone; Unity serializes such
                // objects by value and gives each field its own copy unless the field is marked
                // SerializeReference.
                if (map.TryGetValue(v, out var done)) { result = done; return true; }
                object copy = CreateLike(vt);
                map[v] = copy;
                // Private fields without SerializeField are copied too, while Unity copies only
                // the public fields and those marked SerializeField of a serializable class.
                foreach (var f in vt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (TryCopyValue(f.GetValue(v), f.FieldType, map, out var fv)) f.SetValue(copy, fv);
                }
                result = copy;
                return true;
            }
            return false;
        }

        // ---------------- Destroy ----------------
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) => DestroyNow(obj);

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform tr) tr.gameObject.DestroyTree();
            else if (obj is Component c) c.gameObject.DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        /// <summary>
        /// Unity accepts only root GameObjects or components on them and warns for any other
        /// object; this stub instead walks up from a child and marks the top of its hierarchy.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            var t = go.transform;
            while (t.m_Parent != null) t = t.m_Parent;
            t.gameObject.m_DontDestroyOnLoad = true;
        }

        // ---------------- Find ----------------
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => (T)FindObjectOfType(typeof(T), includeInactive);
        public static Object FindObjectOfType(Type type) => FindObjectOfType(type, false);
        public static Object FindObjectOfType(Type type, bool includeInactive)
        {
            var all = FindObjectsOfType(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var r = FindObjectsOfType(typeof(T), includeInactive);
            var a = new T[r.Length];
            for (int i = 0; i < r.Length; i++) a[i] = (T)r[i];
            return a;
        }
        public static Object[] FindObjectsOfType(Type type) => FindObjectsOfType(type, false);
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var result = new List<Object>();
            foreach (var root in EngineLoop.Roots)
                Collect(root, type, includeInactive, result);
            return result.ToArray();
        }
        static void Collect(GameObject go, Type type, bool includeInactive, List<Object> result)
        {
            if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            if (type.IsInstanceOfType(go)) result.Add(go);
            foreach (var c in go.m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c) && (includeInactive || !(c is Behaviour b) || b.enabled)) result.Add(c);
            foreach (var ch in go.transform.m_Children.ToArray()) Collect(ch.gameObject, type, includeInactive, result);
        }
    }
}
