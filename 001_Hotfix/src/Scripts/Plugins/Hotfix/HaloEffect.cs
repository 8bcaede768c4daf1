/*
 * Wraps a halo prefab whose SimpleFrameAnim passes each frame's Sprite to a callback. Play
 * remembers the callback, so an instance created later still starts playing. Stop, recycling and
 * destruction forget it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class HaloEffect : MPrefab
{
    private SimpleFrameAnim frameAnim;
    private Action<Sprite> onRenderCallBack;

    public HaloEffect(string resPath, System.Action<MPrefab> assetReadyCallBack = null, bool asynCreate = false, bool createInstanceImmediate = true)
        : base(resPath, assetReadyCallBack, asynCreate, createInstanceImmediate)
    {
    }

    public override bool CreateInstance()
    {
        var res = base.CreateInstance();
        if (res)
        {
            frameAnim = gameObject.GetComponent<SimpleFrameAnim>();
            // Replays a callback that Play received before the instance existed.
            if (this.onRenderCallBack != null)
            {
                frameAnim?.Play(this.onRenderCallBack);
            }
        }
        return res;
    }

    public void Play(Action<Sprite> onRenderCallBack)
    {
        this.onRenderCallBack = onRenderCallBack;
        frameAnim?.Play(onRenderCallBack);
    }

    public void Stop()
    {
        // Clearing the callback keeps a later CreateInstance from restarting the animation.
        this.onRenderCallBack = null;
        frameAnim?.Stop();
    }

    public void OnRecycle()
    {
        Stop();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Stop();
        frameAnim = null;
    }
}
