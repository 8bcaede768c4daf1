// Stands in for UnityEngine.Resources, TextAsset and ScriptableObject: assets are files under
// AppContext.BaseDirectory/Resources, found by path without extension; a missing asset is null. A file asked for as a
// ScriptableObject type (a TMP sprite asset, a config asset) gives a blank instance of that type: its data is not read
// (but a TMP sprite asset's sprite names, a config asset's arrays); its serialized [Serializable] class, array and List fields are empty, not null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }
        public string text => DecodeText(m_Bytes);
        public byte[] bytes => m_Bytes;
        public override string ToString() => text;
        static string DecodeText(byte[] b)
        {
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
            return Encoding.UTF8.GetString(b);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            FillSerialized(so, 0);
            Messages.Find(type, "Awake")?.Invoke(so, null);
            Messages.Find(type, "OnEnable")?.Invoke(so, null);
            return so;
        }

        /// <summary>How an asset's reference field gets the asset it names (the game's loader sets it; it also makes what is missing).</summary>
        public static Func<string, Type, Object> LoadReference = Resources.Load;

        // As Unity's serializer leaves them: a serialized field of a [Serializable] class, an array or a List is never null.
        static void FillSerialized(object o, int depth)
        {
            foreach (var f in SerializedFields(o, depth))
            {
                Type t = f.FieldType;
                if (f.GetValue(o) != null) continue;
                bool list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
                bool plain = t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && t.GetConstructor(Type.EmptyTypes) != null;
                object v = t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : list || plain ? Activator.CreateInstance(t) : null;
                if (v == null) continue;
                f.SetValue(o, v);
                if (plain && !list) FillSerialized(v, depth + 1);
            }
        }

        /// <summary>The asset file's text (Unity's YAML); a type that keeps data from it reads it here. Here: the arrays of its
        /// serialized fields (its own or its serialized classes'), a "name:" line and then a "- {k: v, …}" line for each element:
        /// a struct of float fields (Color {r, g, b, a}, Vector4 {x, y, z, w}) or an object reference ({fileID: 0}: none);
        /// and an object field that names the asset it references ("name: {fileID: N, path: P}"), loaded by LoadReference.</summary>
        internal virtual void ReadAsset(string text)
        {
            var fields = new Dictionary<string, (object, System.Reflection.FieldInfo)>();
            Collect(this, fields, 0);
            (object o, System.Reflection.FieldInfo f) at = default;
            var items = new List<object>();
            foreach (var line in (text + "\n").Split('\n'))
            {
                string t = line.Trim();
                if (at.f != null && t.StartsWith("- {")) { items.Add(Element(at.f.FieldType.GetElementType(), t.Substring(3).TrimEnd('}'))); continue; }
                if (at.f != null)
                {
                    var array = Array.CreateInstance(at.f.FieldType.GetElementType(), items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    at.f.SetValue(at.o, array);
                    at = default;
                    items.Clear();
                }
                if (t.EndsWith(":") && fields.TryGetValue(t.TrimEnd(':'), out var found) && found.Item2.FieldType.IsArray) at = found;
                int path = t.IndexOf(", path: ");
                if (path > 0 && fields.TryGetValue(t.Substring(0, t.IndexOf(':')), out var referer) && typeof(Object).IsAssignableFrom(referer.Item2.FieldType))
                    referer.Item2.SetValue(referer.Item1, LoadReference(t.Substring(path + 8).TrimEnd('}').Trim(), referer.Item2.FieldType));
            }
        }

        static void Collect(object o, Dictionary<string, (object, System.Reflection.FieldInfo)> fields, int depth)
        {
            foreach (var f in SerializedFields(o, depth))
            {
                fields[f.Name] = (o, f);
                object v = f.GetValue(o);
                if (v != null && f.FieldType.IsClass && f.FieldType.IsSerializable && !f.FieldType.IsArray && !(v is Object) && !(v is string)) Collect(v, fields, depth + 1);
            }
        }

        // the fields Unity serializes (public or [SerializeField], not [NonSerialized]), to a nesting depth of 7
        static IEnumerable<System.Reflection.FieldInfo> SerializedFields(object o, int depth)
        {
            if (depth > 7) yield break;
            foreach (var f in o.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                if (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) yield return f;
        }

        static object Element(Type type, string pairs)
        {
            if (!type.IsValueType) return null;
            object v = Activator.CreateInstance(type);
            foreach (var pair in pairs.Split(','))
            {
                var kv = pair.Split(':');
                type.GetField(kv[0].Trim())?.SetValue(v, float.Parse(kv[1].Trim(), System.Globalization.CultureInfo.InvariantCulture));
            }
            return v;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Loaded = new Dictionary<(string, Type), Object>();

        /// <summary>The folder that plays the part of the build's Resources.</summary>
        public static string RootPath => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            var key = (path, systemTypeInstance);
            if (s_Loaded.TryGetValue(key, out var cached) && cached) return cached;
            var file = FindFile(RootPath, path);
            var asset = file == null ? null : AssetFiles.Load(file, systemTypeInstance);
            if (asset != null) s_Loaded[key] = asset;
            return asset;
        }



        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var kv in new List<KeyValuePair<(string, Type), Object>>(s_Loaded))
                if (ReferenceEquals(kv.Value, assetToUnload)) s_Loaded.Remove(kv.Key);
        }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

        // path may name the file with or without its extension
        internal static string FindFile(string root, string path)
        {
            string full = Path.Combine(root, path.Replace('\\', '/').TrimStart('/'));
            if (File.Exists(full) || Directory.Exists(full)) return full;
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFileSystemEntries(dir, name + ".*"))
                if (!f.EndsWith(".meta") && Path.GetFileNameWithoutExtension(f) == name) return f;
            return null;
        }
    }

    // Turns a file (or a folder, for a sprite atlas) into the asset type asked for.
    internal static class AssetFiles
    {
        internal static bool IsImage(string ext) => ext == ".png" || ext == ".jpg" || ext == ".jpeg";

        internal static Object Load(string file, Type type)
        {
            if (Directory.Exists(file))
            {
                if (type != typeof(U2D.SpriteAtlas) && !(type == typeof(Object) && file.EndsWith(".spriteatlas", StringComparison.OrdinalIgnoreCase))) return null;
                var sprites = new List<Sprite>();
                foreach (var f in Directory.GetFiles(file))
                    if (IsImage(Path.GetExtension(f).ToLowerInvariant())) sprites.Add((Sprite)Load(f, typeof(Sprite)));
                var atlas = new U2D.SpriteAtlas { name = Path.GetFileNameWithoutExtension(file) };
                atlas.m_Sprites.AddRange(sprites);
                return atlas;
            }
            return FromBytes(Path.GetFileName(file), File.ReadAllBytes(file), type);
        }

        internal static Object FromBytes(string fileName, byte[] bytes, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            bool image = IsImage(ext);
            if (type == typeof(Object) && ext == ".asset") type = ScriptClass(Encoding.UTF8.GetString(bytes)) ?? typeof(Object);
            if (type == typeof(Object)) type = image ? typeof(Texture2D) : typeof(TextAsset);
            if (type == typeof(TextAsset)) return new TextAsset(bytes, name);
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var so = ScriptableObject.CreateInstance(type);
                so.name = name;
                so.ReadAsset(Encoding.UTF8.GetString(bytes));
                return so;
            }
            if (image && (type == typeof(Texture2D) || type == typeof(Texture)))
            {
                var t = new Texture2D(2, 2) { name = name };
                t.LoadImage(bytes);
                return t;
            }
            if (image && type == typeof(Sprite))
            {
                var t = (Texture2D)FromBytes(fileName, bytes, typeof(Texture2D));
                var s = Sprite.Create(t, new Rect(0f, 0f, t.width, t.height), new Vector2(0.5f, 0.5f));
                s.name = name;
                return s;
            }
            return null;
        }

        // a config asset's class, as its YAML names it: "m_EditorClassIdentifier: Assembly::Class"
        static Type ScriptClass(string text)
        {
            var m = System.Text.RegularExpressions.Regex.Match(text, @"m_EditorClassIdentifier: (\S+)::(\S+)");
            foreach (var a in m.Success ? AppDomain.CurrentDomain.GetAssemblies() : Array.Empty<System.Reflection.Assembly>())
                if (a.GetName().Name == m.Groups[1].Value) return a.GetType(m.Groups[2].Value);
            return null;
        }
    }
}
