/*
 * Loads assets by lowercased path through Resources.Load and substitutes a placeholder when the
 * lookup fails: MissingAssetHandler first, otherwise an empty GameObject or a shader-less
 * Material. Placeholders are tracked so that DisposeAsset destroys only them. Asynchronous
 * requests are queued with increasing handles. The first request creates a persistent GameObject
 * with ResourceLoadRunner, whose Update calls Tick to drain the queue and run the callbacks on a
 * later frame. Bundle queries map an asset path to its lowercased directory, then check for a
 * matching folder under Resources.RootPath or a pending download in LocalFileStructure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 资源加载（AOT）：按资源路径（assets/res/...）从Resources目录读取；异步加载在下一帧回调（缺失的图集当即回调），句柄可在回调前移除。
/// 目录中没有的资源交给MissingAssetHandler生成占位；缺失的预制体默认是一个空白GameObject（材质是一个空白Material），DisposeAsset时销毁
/// </summary>
public class ResourceManager
{
    /// <summary>
    /// Single shared instance; the queue, handle counter and placeholder set live on it, while the
    /// missing-path warning set is static.
    /// </summary>
    public static ResourceManager Instance { get; } = new ResourceManager();

    /// <summary>
    /// 有资源未下载完整（整包下载未完成）
    /// </summary>
    public static bool HaveAssetMiss;

    /// <summary>
    /// 本地资源文件结构（由热更新流程读写）
    /// </summary>
    public static object LocalFileStructure = new LocalFileStructure(FileUtil.AssetPath + "filestructure.bin");

    /// <summary>
    /// 资源缺失时生成占位资源（返回null表示没有）
    /// </summary>
    public static Func<string, Type, Object> MissingAssetHandler;

    /// <summary>
    /// One queued asynchronous load; handle is the id that RemoveAssetLoadHandle matches against.
    /// </summary>
    private class LoadRequest
    {
        public int handle;
        public string path;
        public Type type;
        public Action<Object> callback;
    }

    private readonly List<LoadRequest> pending = new List<LoadRequest>();
    private readonly HashSet<Object> placeholders = new HashSet<Object>();
    /// <summary>
    /// Pre-incremented before use, so the first queued request gets 1; queued requests therefore
    /// never return 0, which the missing-atlas shortcut uses instead.
    /// </summary>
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
        // Lowercasing means callers that differ only in case, such as "Assets/Res/UI/Btn" and
        // "assets/res/ui/btn", query the same key.
        var asset = Resources.Load(path.ToLowerInvariant(), type);
        if (asset != null)
        {
            return asset;
        }
        // Warns once per distinct path for the whole process, because warnedMissing is static.
        warnMissing(path);
        Object placeholder = MissingAssetHandler != null ? MissingAssetHandler(path, type) : null;
        // The handler's result wins; the fallbacks cover only GameObject and Material, so any
        // other missing type returns null.
        if (placeholder == null && type == typeof(GameObject))
        {
            placeholder = new GameObject(Path.GetFileNameWithoutExtension(path));
        }
        else if (placeholder == null && type == typeof(Material))
        {
            placeholder = new Material((Shader)null) { name = Path.GetFileNameWithoutExtension(path) };
        }
        if (placeholder != null)
        {
            // Only objects created here are recorded, which keeps DisposeAsset from destroying
            // real loaded assets.
            placeholders.Add(placeholder);
        }
        return placeholder;
    }

    private static readonly HashSet<string> warnedMissing = new HashSet<string>();

    private static void warnMissing(string path)
    {
        if (warnedMissing.Add(path))
        {
            Debug.LogWarning("Asset not found: " + path);
        }
    }

    public int LoadAssetAsync(string path, Type type, Action<Object> callback)
    {
        // 缺失的图集：空白占位无需读取，当即回调（动画图集加载后当即取帧精灵，如GM动画设置的帧预览）
        if (type == typeof(UnityEngine.U2D.SpriteAtlas) && Resources.Load(path.ToLowerInvariant(), type) == null)
        {
            // The callback runs before this method returns. Returning 0 means there is no queued
            // request to remove.
            callback?.Invoke(LoadAsset(path, type));
            return 0;
        }
        var request = new LoadRequest { handle = ++nextHandle, path = path, type = type, callback = callback };
        pending.Add(request);
        ensureRunner();
        return request.handle;
    }

    public int LoadAssetAsSoon(string path, Type type, Action<Object> callback)
    {
        var request = new LoadRequest { handle = ++nextHandle, path = path, type = type, callback = callback };
        // Inserting at index 0 makes the next Tick load this request before the older ones. Unlike
        // LoadAssetAsync, there is no immediate path for missing atlases.
        pending.Insert(0, request);
        ensureRunner();
        return request.handle;
    }

    public void RemoveAssetLoadHandle(int handle)
    {
        // Linear search that removes the first match only; a handle that is unknown or already
        // processed is ignored.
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
        // Removing from the set first makes a second dispose of the same placeholder a no-op.
        if (asset != null && placeholders.Remove(asset))
        {
            Object.Destroy(asset);
        }
    }

    /// <summary>
    /// 按AB包名取资源包（资源根目录下同名的文件夹）
    /// </summary>
    public Resource LoadResByABName(string abName)
    {
        if (!Directory.Exists(Path.Combine(Resources.RootPath, abName)))
        {
            return null;
        }
        return new Resource(abName);
    }

    /// <summary>
    /// 资源所在的资源包（资源根目录下资源路径所在的文件夹）；包既不在本地也不在等待下载时为null
    /// </summary>
    public BundleData GetBundleData(string assetPath)
    {
        if (string.IsNullOrEmpty(assetPath))
        {
            return null;
        }
        string name = bundleNameOf(assetPath);
        // A BundleData is returned if the folder exists locally or the bundle is waiting to
        // download; if neither holds, the result is null.
        if (!IsExistBundleInAssetPath(name) && !isWaitLoad(name))
        {
            return null;
        }
        return new BundleData(name);
    }

    /// <summary>
    /// 资源包已在本地
    /// </summary>
    public bool IsExistBundleInAssetPath(string bundleName)
    {
        return !string.IsNullOrEmpty(bundleName) && Directory.Exists(Path.Combine(Resources.RootPath, bundleName));
    }

    /// <summary>
    /// 资源所在的包还在等待下载（可以等它下载完再用）
    /// </summary>
    public bool CanWaitDownLoading(string assetPath)
    {
        return !string.IsNullOrEmpty(assetPath) && isWaitLoad(bundleNameOf(assetPath));
    }

    private static string bundleNameOf(string assetPath)
    {
        // For example, "Assets/Res/UI/Btn.prefab" becomes "assets/res/ui". A path with no
        // directory yields "", and backslashes become '/'.
        return (Path.GetDirectoryName(assetPath.ToLowerInvariant()) ?? "").Replace('\\', '/');
    }

    private static bool isWaitLoad(string bundleName)
    {
        // If LocalFileStructure has been replaced with an object of another type, every bundle
        // counts as not waiting.
        var structure = LocalFileStructure as LocalFileStructure;
        return structure != null && structure.IsWaitLoad(bundleName);
    }

    private void ensureRunner()
    {
        if (runner != null)
        {
            return;
        }
        var go = new GameObject("ResourceManager");
        // Kept across scene loads so the queue keeps draining; the runner is created only once.
        Object.DontDestroyOnLoad(go);
        runner = go.AddComponent<ResourceLoadRunner>();
    }

    internal void Tick()
    {
        if (pending.Count == 0)
        {
            return;
        }
        // Taking a snapshot and clearing before the callbacks run means requests added inside a
        // callback wait for the next Tick. It also means RemoveAssetLoadHandle cannot cancel
        // anything in this batch.
        var list = pending.ToArray();
        pending.Clear();
        for (int i = 0; i < list.Length; i++)
        {
            // 每个加载各自完成：一个回调出错不影响同一帧的其他加载
            try
            {
                var asset = LoadAsset(list[i].path, list[i].type);
                list[i].callback?.Invoke(asset);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}

/// <summary>
/// 资源包信息
/// </summary>
public class BundleData
{
    public string Name { get; private set; }

    public BundleData(string name)
    {
        Name = name;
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
    private readonly string abName;
    /// <summary>
    /// SubReference stops at zero, so the count never goes negative.
    /// </summary>
    private int referenceCount;

    public Resource(string abName)
    {
        this.abName = abName;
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
        // Builds "abName/assetName", e.g. "ui" and "btn" give "ui/btn". The cast to T yields null
        // when the loaded object is of another type.
        return Resources.Load(abName + "/" + assetName, typeof(T)) as T;
    }
}
