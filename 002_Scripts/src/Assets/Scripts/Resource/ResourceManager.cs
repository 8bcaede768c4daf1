using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 资源加载（AOT）：按资源路径（assets/res/...）从资源目录读取；异步加载在下一帧回调，句柄可在回调前移除。
/// 目录中没有的资源交给MissingAssetHandler（缺失的预制体由它生成空白占位），否则返回null
/// </summary>
public class ResourceManager
{
    public static ResourceManager Instance { get; } = new ResourceManager();

    /// <summary>
    /// 有资源未下载完整（整包下载未完成）
    /// </summary>
    public static bool HaveAssetMiss;

    /// <summary>
    /// 本地资源文件结构（由热更新流程读写）
    /// </summary>
    public static object LocalFileStructure;

    /// <summary>
    /// 资源根目录：资源路径相对于它
    /// </summary>
    public static string AssetRoot = AppContext.BaseDirectory;

    /// <summary>
    /// 资源缺失时生成占位资源（返回null表示没有）
    /// </summary>
    public static Func<string, Type, Object> MissingAssetHandler;

    private class LoadRequest
    {
        public int handle;
        public string path;
        public Type type;
        public Action<Object> callback;
    }

    private readonly List<LoadRequest> pending = new List<LoadRequest>();
    private int nextHandle;
    private ResourceLoadRunner runner;

    public Object LoadAsset(string path, Type type = null)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        if (type == null)
        {
            type = typeof(Object);
        }
        string file = Path.Combine(AssetRoot, path.ToLowerInvariant());
        if (File.Exists(file) && (type == typeof(TextAsset) || type == typeof(Object)))
        {
            var text = new TextAsset(File.ReadAllBytes(file));
            text.name = Path.GetFileNameWithoutExtension(file);
            return text;
        }
        warnMissing(path);
        return MissingAssetHandler != null ? MissingAssetHandler(path, type) : null;
    }

    private static void warnMissing(string path)
    {
        Debug.LogWarning("Asset not found: " + path);
    }

    public int LoadAssetAsync(string path, Type type, Action<Object> callback)
    {
        var request = new LoadRequest { handle = ++nextHandle, path = path, type = type, callback = callback };
        pending.Add(request);
        ensureRunner();
        return request.handle;
    }

    public int LoadAssetAsSoon(string path, Type type, Action<Object> callback)
    {
        var request = new LoadRequest { handle = ++nextHandle, path = path, type = type, callback = callback };
        pending.Insert(0, request);
        ensureRunner();
        return request.handle;
    }

    public void RemoveAssetLoadHandle(int handle)
    {
        for (int i = 0; i < pending.Count; i++)
        {
            if (pending[i].handle == handle)
            {
                pending.RemoveAt(i);
                return;
            }
        }
    }

    public void DisposeAsset(Object asset)
    {
        // 占位与文件资源不缓存，无需释放
    }

    /// <summary>
    /// 按AB包名取资源包（资源根目录下同名的文件夹）
    /// </summary>
    public Resource LoadResByABName(string abName)
    {
        string dir = Path.Combine(AssetRoot, abName);
        if (!Directory.Exists(dir))
        {
            return null;
        }
        return new Resource(dir);
    }

    private void ensureRunner()
    {
        if (runner != null)
        {
            return;
        }
        var go = new GameObject("ResourceManager");
        Object.DontDestroyOnLoad(go);
        runner = go.AddComponent<ResourceLoadRunner>();
    }

    internal void Tick()
    {
        if (pending.Count == 0)
        {
            return;
        }
        var list = pending.ToArray();
        pending.Clear();
        for (int i = 0; i < list.Length; i++)
        {
            var asset = LoadAsset(list[i].path, list[i].type);
            list[i].callback?.Invoke(asset);
        }
    }
}

/// <summary>
/// 每帧完成上一帧发起的异步加载
/// </summary>
public class ResourceLoadRunner : MonoBehaviour
{
    void Update()
    {
        ResourceManager.Instance.Tick();
    }
}

/// <summary>
/// 资源包：带引用计数，按文件名取包内资源
/// </summary>
public class Resource
{
    private readonly string directory;
    private int referenceCount;

    public Resource(string directory)
    {
        this.directory = directory;
    }

    public void AddReference()
    {
        referenceCount++;
    }

    public void SubReference()
    {
        if (referenceCount > 0)
        {
            referenceCount--;
        }
    }

    public T GetAsset<T>(string assetName) where T : Object
    {
        foreach (var file in Directory.GetFiles(directory))
        {
            if (string.Equals(Path.GetFileNameWithoutExtension(file), assetName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileName(file), assetName, StringComparison.OrdinalIgnoreCase))
            {
                var text = new TextAsset(File.ReadAllBytes(file));
                text.name = Path.GetFileNameWithoutExtension(file);
                return text as T;
            }
        }
        return null;
    }
}
