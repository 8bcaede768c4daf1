// Stands in for UnityEngine.AssetBundle: a bundle is a folder on disk (or a zip archive, from a file or from
// memory); its assets are the files in it, named by their path inside the bundle (lower case, as Unity names them)
// or by their file name. LoadAsset turns a file into the type asked for (TextAsset, Texture2D, Sprite, SpriteAtlas).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;
        public AssetBundle assetBundle => m_Bundle;
    }

    public class AssetBundleRequest : ResourceRequest
    {
        public Object[] allAssets { get; internal set; }
    }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        string m_Folder;
        Dictionary<string, byte[]> m_Zip;
        readonly Dictionary<string, Object> m_Cache = new Dictionary<string, Object>();

        AssetBundle() { }

        public bool isStreamedSceneAssetBundle => false;

        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0, 0);
        public static AssetBundle LoadFromFile(string path, uint crc) => LoadFromFile(path, crc, 0);
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            AssetBundle b = null;
            if (Directory.Exists(path)) b = new AssetBundle { m_Folder = path };
            else if (File.Exists(path)) b = FromZip(File.ReadAllBytes(path), offset);
            if (b == null) { Debug.LogError("Unable to open archive file: " + path); return null; }
            b.name = Path.GetFileName(path.TrimEnd('/', '\\'));
            s_Loaded.Add(b);
            return b;
        }
        public static AssetBundle LoadFromMemory(byte[] binary) => LoadFromMemory(binary, 0);
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            var b = FromZip(binary, 0);
            if (b != null) s_Loaded.Add(b);
            return b;
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => LoadFromFileAsync(path, 0, 0);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) => LoadFromFileAsync(path, crc, 0);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
        {
            var r = new AssetBundleCreateRequest();
            r.m_OnFinish = () => r.m_Bundle = LoadFromFile(path, crc, offset);
            return r;
        }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            var r = new AssetBundleCreateRequest();
            r.m_OnFinish = () => r.m_Bundle = LoadFromMemory(binary);
            return r;
        }
        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles() => s_Loaded.ToArray();
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (var b in s_Loaded.ToArray()) b.Unload(unloadAllObjects); }

        static AssetBundle FromZip(byte[] bytes, ulong offset)
        {
            try
            {
                var entries = new Dictionary<string, byte[]>();
                using (var zip = new ZipArchive(new MemoryStream(bytes, (int)offset, bytes.Length - (int)offset), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (var s = e.Open()) { var ms = new MemoryStream(); s.CopyTo(ms); entries[e.FullName.Replace('\\', '/').ToLowerInvariant()] = ms.ToArray(); }
                    }
                return new AssetBundle { m_Zip = entries };
            }
            catch (InvalidDataException) { return null; }
        }

        public string[] GetAllAssetNames()
        {
            if (m_Zip != null) return new List<string>(m_Zip.Keys).ToArray();
            var l = new List<string>();
            foreach (var f in Directory.GetFiles(m_Folder, "*", SearchOption.AllDirectories))
                if (!f.EndsWith(".meta")) l.Add(Path.GetRelativePath(m_Folder, f).Replace('\\', '/').ToLowerInvariant());
            return l.ToArray();
        }
        public string[] GetAllScenePaths() => new string[0];

        // an asset name matches its full path in the bundle, or its file name with or without extension
        string Resolve(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string n = name.Replace('\\', '/').ToLowerInvariant();
            string byFile = null;
            foreach (var a in GetAllAssetNames())
            {
                if (a == n || a.EndsWith("/" + n)) return a;
                string f = Path.GetFileName(a);
                if (byFile == null && (f == n || Path.GetFileNameWithoutExtension(a) == n)) byFile = a;
            }
            if (byFile != null) return byFile;
            if (m_Folder != null && Directory.Exists(Path.Combine(m_Folder, name))) return name;
            return null;
        }

        public bool Contains(string name) => Resolve(name) != null;

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            string a = Resolve(name);
            if (a == null) return null;
            string key = a + "|" + type.FullName;
            if (m_Cache.TryGetValue(key, out var c) && c) return c;
            Object o = m_Zip != null ? AssetFiles.FromBytes(a, m_Zip[a], type) : AssetFiles.Load(Path.Combine(m_Folder, a), type);
            if (o != null) m_Cache[key] = o;
            return o;
        }
        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object => LoadAssetAsync(name, typeof(T));
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var r = new AssetBundleRequest();
            r.m_OnFinish = () => { r.m_Asset = LoadAsset(name, type); r.allAssets = r.m_Asset != null ? new[] { r.m_Asset } : new Object[0]; };
            return r;
        }
        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public T[] LoadAllAssets<T>() where T : Object
        {
            var l = new List<T>();
            foreach (var o in LoadAllAssets(typeof(T))) if (o is T t) l.Add(t);
            return l.ToArray();
        }
        public Object[] LoadAllAssets(Type type)
        {
            var l = new List<Object>();
            foreach (var a in GetAllAssetNames()) { var o = LoadAsset(a, type); if (o != null) l.Add(o); }
            return l.ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync()
        {
            var r = new AssetBundleRequest();
            r.m_OnFinish = () => { r.allAssets = LoadAllAssets(); r.m_Asset = r.allAssets.Length > 0 ? r.allAssets[0] : null; };
            return r;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in m_Cache.Values) if (o) o.m_Destroyed = true;
            m_Cache.Clear();
            s_Loaded.Remove(this);
            m_Destroyed = true;
        }
    }
}
