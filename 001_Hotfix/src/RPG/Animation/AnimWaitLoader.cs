/*
 * Loads an animation's data resource by id as a TextAsset, then disposes the asset and hands only
 * the id to the caller's callback; a newer WaitLoad replaces a pending one and Dispose cancels it.
 */
using System;
using UnityEngine;

public class AnimWaitLoader
{
    public uint animId;
    private Action<uint> setAnimCallBack;
    private int loadHandle;

    public void WaitLoad(uint animId, Action<uint> setAnimCallBack)
    {
        this.animId = animId;
        this.setAnimCallBack = setAnimCallBack;
        var resPath = string.Format(AnimationGroupData.animDataF, animId);
        // A nonzero handle means an earlier load is still pending, so it is removed before this
        // request replaces it.
        if (loadHandle != 0)
        {
            ExternalAbManager.ResMgr.RemoveAssetLoadHandle(loadHandle);
            loadHandle = 0;
        }
        loadHandle = ExternalAbManager.ResMgr.LoadAssetAsSoon(resPath, typeof(TextAsset), onResLoad);
    }

    private void onResLoad(UnityEngine.Object resobj)
    {
        loadHandle = 0;
        ExternalAbManager.ResMgr.DisposeAsset(resobj);
        // Fields are cleared before invoking, so the callback can start another WaitLoad without
        // its new state being wiped.
        var callBack = setAnimCallBack;
        setAnimCallBack = null;
        var id = animId;
        animId = 0;
        callBack(id);
    }

    public void Dispose()
    {
        animId = 0;
        setAnimCallBack = null;
        if (loadHandle != 0)
        {
            ExternalAbManager.ResMgr.RemoveAssetLoadHandle(loadHandle);
            loadHandle = 0;
        }
    }
}
