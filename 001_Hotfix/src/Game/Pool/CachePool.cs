/*
 * Keeps a first-in-first-out queue of reusable ICache objects, up to MaxChacheCount. Push calls
 * OnInCache, Popup calls OnOutCache, and any object that is rejected or trimmed gets OnDestroy.
 * When either idle time is positive, the pool subscribes to the map-loading event. On each map
 * load it trims the queue to the count kept for the longest idle threshold passed since the last
 * Popup. Destroy unsubscribes and empties the pool; no call may follow it, because the queue is
 * then null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 缓存池
/// </summary>
/// <typeparam name="T"></typeparam>
public class CachePool<T> where T : class, ICache
{
    //缓存池上限
    public int MaxChacheCount { get; private set; }
    public string PoolName { get; private set; }


    //场景切换或到达一定时间，自动销毁其它对象，保留部分
    private float toLevelOneTime = -1;
    //场景切换或到达一定时间，自动销毁其它对象，保留部分
    private float toLevelTwoTime = -1;
    //一级缓存池保留数量
    private int levelOneCount = 0;
    //二级缓存池保留数量
    private int levelTwoCount = 0;
    //场景切换句柄
    private Hotfix.Core.MEventHandle sceneChangeHandle;

    /// <summary>
    /// Set at construction and on every Popup only; Push does not refresh it, so idle time counts
    /// from the last take.
    /// </summary>
    private float preUseTime;
    //缓存池队列
    private Queue<T> pool;

    public CachePool(int maxChacheCount, float toLevelOneTime = -1, int levelOneCount = 0, float toLevelTwoTime = -1, int levelTwoCount = 0, string poolName = null)
    {
        this.MaxChacheCount = maxChacheCount;
        this.PoolName = poolName;

        if (levelOneCount < 0)
        {
            levelOneCount = 0;
        }

        if (levelTwoCount < 0)
        {
            levelTwoCount = 0;
        }

        // Swaps the two time/count pairs when needed so that level one always holds the shorter
        // time. For example, (30s keep 10, 10s keep 20) is stored as level one 10s/20 and level
        // two 30s/10.
        if (toLevelTwoTime > toLevelOneTime)
        {
            this.toLevelOneTime = toLevelOneTime;
            this.levelOneCount = levelOneCount;
            this.toLevelTwoTime = toLevelTwoTime;
            this.levelTwoCount = levelTwoCount;
        }
        else
        {
            this.toLevelOneTime = toLevelTwoTime;
            this.levelOneCount = levelTwoCount;
            this.toLevelTwoTime = toLevelOneTime;
            this.levelTwoCount = levelOneCount;
        }

        // Initial queue capacity: above 100 uses the default growth; 25 or less reserves the full
        // maximum; 26 to 100 reserves half, e.g. 60 >> 1 = 30.
        if (maxChacheCount > 100)
        {
            pool = new Queue<T>();
        }
        else
        {
            pool = new Queue<T>(maxChacheCount <= 25 ? maxChacheCount : maxChacheCount >> 1);
        }

        if (toLevelOneTime > 0 || toLevelTwoTime > 0)
        {
            preUseTime = Time.realtimeSinceStartup;
            sceneChangeHandle = SingletonExt<EventCenter>.Instance.BeginLoadMap.Add(onSceneChange);
        }
    }

    public T Popup()
    {
        preUseTime = Time.realtimeSinceStartup;

        // An empty pool returns null, so callers must then create a new object themselves.
        if (pool.Count > 0)
        {
            T t = pool.Dequeue();
            t.OnOutCache();
            return t;
        }
        else
        {
            return null;
        }
    }

    public void Push(T t)
    {

        // Once the pool is full, the incoming object is destroyed instead of queued.
        if (pool.Count < MaxChacheCount)
        {
            t.OnInCache();
            pool.Enqueue(t);
        }
        else
        {
            t.OnDestroy();
        }
    }

    public bool CanCache()
    {
        return pool.Count < MaxChacheCount;
    }

    public void Destroy()
    {
        if (sceneChangeHandle != null)
        {
            SingletonExt<EventCenter>.Instance.BeginLoadMap.Remove(sceneChangeHandle);
            sceneChangeHandle = null;
        }

        while (pool.Count > 0)
        {
            pool.Dequeue().OnDestroy();
        }

        pool = null;
    }

    private void onSceneChange(int mapFloor)
    {
        float t = Time.realtimeSinceStartup - preUseTime;

        // The longer threshold is tested first so it wins. With 10s/20 and 30s/10, 45s idle trims
        // to 10, 15s idle trims to 20, and 5s idle changes nothing.
        if (toLevelTwoTime > 0 && t > toLevelTwoTime)
        {
            changeCacheCount(levelTwoCount);
        }
        else if (toLevelOneTime > 0 && t > toLevelOneTime)
        {
            changeCacheCount(levelOneCount);
        }
    }

    private void changeCacheCount(int cacheCount)
    {
        // Dequeues from the front, so the objects cached earliest are destroyed first.
        while (pool.Count > cacheCount)
        {
            pool.Dequeue().OnDestroy();
        }
    }
}
