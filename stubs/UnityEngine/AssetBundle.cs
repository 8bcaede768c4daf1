// Stands in for UnityEngine.AssetBundle: a bundle is a folder on disk or a zip archive; its assets are the files in
// it, named by their path inside the bundle (lower case, as Unity names them) or by their file name. LoadAsset turns a
// file into the type asked for (TextAsset, Texture2D, Sprite, SpriteAtlas).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string m_Folder;
        Dictionary<string, byte[]> m_Zip;
        readonly Dictionary<string, Object> m_Cache = new Dictionary<string, Object>();

        AssetBundle() { }

        public static AssetBundle LoadFromFile(string path)
        {
            AssetBundle b = null;
            if (Directory.Exists(path)) b = new AssetBundle { m_Folder = path };
            else if (File.Exists(path)) b = FromZip(File.ReadAllBytes(path));
            if (b == null) { Debug.LogError("Unable to open archive file: " + path); return null; }
            b.name = Path.GetFileName(path.TrimEnd('/', '\\'));
            return b;
        }

        static AssetBundle FromZip(byte[] bytes)
        {
            try
            {
                var entries = new Dictionary<string, byte[]>();
                using (var zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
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

        // an asset name matches its full path in the bundle, or its file name with or without extension
        string Resolve(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string n = name.Replace('\\', '/').ToLowerInvariant();
            string byFile = null;
            foreach (var a in GetAllAssetNames())
            {
                if (a == n || a.EndsWith("/" + n)) return a;
                if (byFile == null && (Path.GetFileName(a) == n || Path.GetFileNameWithoutExtension(a) == n)) byFile = a;
            }
            if (byFile != null) return byFile;
            if (m_Folder != null && Directory.Exists(Path.Combine(m_Folder, name))) return name;
            return null;
        }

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

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in m_Cache.Values) if (o) o.m_Destroyed = true;
            m_Cache.Clear();
            m_Destroyed = true;
        }
    }
}
