/*
 * Loads one sprite atlas by path and hands out its sprites by numeric id through callbacks.
 * Requests made while loading are parked as pooled AtlasLoadWaitHandle entries keyed by a spawned
 * id. onLoaded replays them once the atlas arrives or fails, then returns the handles to the class
 * pool. Load resets any earlier atlas, pending load and waiters before it starts, and Destroy
 * releases everything.
 */
using Hotfix.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class MapAtlasLoader
{
    static int SpawnId = 0;
    /// <summary>
    /// Skips 0 after wrap-around, so 0 is never handed to a queued request and can mean the
    /// callback already ran.
    /// </summary>
    static int getSpawnId()
    {
        SpawnId++;
        if(SpawnId == 0)
        {
            SpawnId++;
        }
        return SpawnId;
    }

    private ELoadState state;
    private SpriteAtlas mTileSpriteAtlas;
    private Dictionary<uint, Sprite> dicTileSpriteCache;
    private int tileLoadHandle;

    private Dictionary<int, AtlasLoadWaitHandle> dicWaitHandle;

    public void Load(string path)
    {
        if(dicTileSpriteCache == null)
        {
            dicTileSpriteCache = new Dictionary<uint, Sprite>();
            dicWaitHandle = new Dictionary<int, AtlasLoadWaitHandle>();
        }

        Clear();

        state = ELoadState.Loading;

        tileLoadHandle = ExternalAbManager.ResMgr.LoadAssetAsSoon(path, typeof(SpriteAtlas), onLoaded);
    }

    public int LoadSprite(uint spriteId, Action<Sprite> callBack)
    {
        // Any state ordered below LoadSuccess queues the request and returns its id, which the
        // caller can pass to RemoveLoadHandle to cancel it.
        if(state < ELoadState.LoadSuccess)
        {
            var handle = AtlasLoadWaitHandle.Create(getSpawnId());
            handle.spriteId = spriteId;
            handle.callBack = callBack;
            dicWaitHandle[handle.handleId] = handle;
            return handle.handleId;
        }
        
        // A failed atlas answers null at once.
        if(state == ELoadState.LoadFail)
        {
            callBack(null);
            return 0;
        }

        // Cached per id, including null results.
        if(!dicTileSpriteCache.TryGetValue(spriteId, out Sprite sprite))
        {
            sprite = mTileSpriteAtlas.GetSprite(spriteId.ToString());
            dicTileSpriteCache[spriteId] = sprite;
        }

        // Returns 0 because the callback has already run.
        callBack(sprite);
        return 0;
    }

    /// <summary>
    /// Removes a queued request and returns its handle to the pool; unknown or already served ids
    /// are ignored.
    /// </summary>
    public void RemoveLoadHandle(int handleId)
    {
        if(dicWaitHandle.TryGetValue(handleId, out AtlasLoadWaitHandle handle))
        {
            dicWaitHandle.Remove(handleId);
            handle.Destroy();
        }
    }

    public void Clear()
    {
        if(tileLoadHandle != 0)
        {
            ExternalAbManager.ResMgr.RemoveAssetLoadHandle(tileLoadHandle);
            tileLoadHandle = 0;
        }

        if(mTileSpriteAtlas != null)
        {
            ExternalAbManager.ResMgr.DisposeAsset(mTileSpriteAtlas);
            mTileSpriteAtlas = null;
        }

        // Waiting requests are dropped without their callbacks being called.
        if(dicTileSpriteCache != null)
        {
            dicTileSpriteCache.Clear();
            dicWaitHandle.Clear();
        }

        state = ELoadState.None;
    }

    private void onLoaded(UnityEngine.Object obj)
    {
        tileLoadHandle = 0;
        if(obj != null)
        {
            mTileSpriteAtlas = obj as SpriteAtlas;
            state = ELoadState.LoadSuccess;
        }
        else
        {
            state = ELoadState.LoadFail;
        }

        // State is now LoadSuccess or LoadFail, so each replayed LoadSprite answers directly and
        // adds nothing to dicWaitHandle while it is being iterated.
        foreach(var handle in dicWaitHandle)
        {
            LoadSprite(handle.Value.spriteId, handle.Value.callBack);
            // The handle goes back to the pool after its callback ran.
            handle.Value.Destroy();
        }
        dicWaitHandle.Clear();
    }

    public void Destroy()
    {
        if (tileLoadHandle != 0)
        {
            ExternalAbManager.ResMgr.RemoveAssetLoadHandle(tileLoadHandle);
            tileLoadHandle = 0;
        }

        if (mTileSpriteAtlas != null)
        {
            ExternalAbManager.ResMgr.DisposeAsset(mTileSpriteAtlas);
            mTileSpriteAtlas = null;
        }
        dicTileSpriteCache = null;

        if(dicWaitHandle != null)
        {
            foreach(var kv in dicWaitHandle)
            {
                kv.Value.Destroy();
            }
            dicWaitHandle = null;
        }
    }
}

/// <summary>
/// Pooled record of one parked sprite request; Create reuses an instance from ClassPool when one is
/// available, and Destroy clears it and pushes it back.
/// </summary>
class AtlasLoadWaitHandle
{
    public int handleId;
    public uint spriteId;
    public System.Action<Sprite> callBack;

    public static AtlasLoadWaitHandle Create(int handleId)
    {
        AtlasLoadWaitHandle handle = SingletonExt<ClassPool>.Instance.Pop<AtlasLoadWaitHandle>();
        if (handle == null)
        {
            handle = new AtlasLoadWaitHandle();
        }
        handle.handleId = handleId;
        return handle;
    }

    private AtlasLoadWaitHandle()
    {
    }

    public void Destroy()
    {
        handleId = 0;
        spriteId = 0;
        callBack = null;
        SingletonExt<ClassPool>.Instance.Push(this);
    }
}
