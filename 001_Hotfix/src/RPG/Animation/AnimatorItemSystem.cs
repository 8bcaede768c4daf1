/*
 * Drives frame-by-frame sprite playback for one entity: it holds the current AnimationGroupData,
 * the chosen AnimationInfo clip, the frame index and the time elapsed in that frame, and pushes
 * each frame's sprite to the RenderSystem. SetAnimId or SetAnimData choose the group and recycle
 * the previous one; SetAnimationInfo, SetActionAndDirection or FixedToFrame then pick a clip, and
 * Update advances it. When an AnimatorBaseSystem is attached, each frame's sound is played and its
 * callbacks are raised, and a non-looping clip stops it on the last frame. If the group's atlas is
 * not ready yet, the current sprite is applied again once it loads.
 */
using Hotfix.Core;
using UnityEngine;

public class AnimatorItemSystem : ECSSystem
{
    public AnimatorBaseSystem animatorBaseSys;
    public GameObjectSystem gameObjectSys { get; private set; }
    public RenderSystem renderSys { get; private set; }

    public uint curAnimId { get; private set; }
    public AnimationGroupData curAnimData { get; private set; }
    public AnimationInfo curAnimInfo { get; private set; }

    public bool isLoop;

    private int frameMaxIndex;
    private int curFrameIndex;
    
    public float actualInterval { get; private set; } = float.MaxValue;
    private float frameInterval = float.MaxValue;
    private float curPassTime;

    private uint curSpriteId;
    private float playSpeed = 1f;

    private bool isFirstPlay;

    private MEventHandle waitAtlasLoadedHandle;

    protected override void OnAdd()
    {
        base.OnAdd();
        gameObjectSys = entity.GetSystem<GameObjectSystem>(false);
        if (gameObjectSys == null)
        {
            // Without a GameObjectSystem, setup stops here, leaving renderSys and curAnimData
            // unset.
            Debug.LogError("AnimationItemSys要求其Entity必须要有GameObjectSystem组件");
            return;
        }
        renderSys = entity.GetSystem<RenderSystem>(false);
        curAnimData = AnimationGroupData.Default;
    }

    public void SetPlaySpeed(float speed)
    {
        playSpeed = speed;
        // With a duration of 1000 ms over 10 frames, frameInterval is 0.1; speed 2 gives 0.05, and
        // speed 0 gives float.MaxValue so Update never reaches the next frame.
        actualInterval = speed == 0f ? float.MaxValue : frameInterval / speed;
    }

    public bool SetAnimId(uint animId, bool asyncLoadAtlas)
    {
        var animData = Manager<AnimationManager>.Instance.GetAnimationData(animId, asyncLoadAtlas);
        if (!animData.IsValid)
        {
            // An invalid group is replaced by the group for id 100000, yet curAnimId below still
            // records the requested id.
            animData = Manager<AnimationManager>.Instance.GetAnimationData(100000u, asyncLoadAtlas);
        }
        var ret = SetAnimData(animData);
        curAnimId = animId;
        return ret;
    }

    public bool SetAnimData(AnimationGroupData animData)
    {
        waitAtlasLoadedHandle?.Destroy();
        waitAtlasLoadedHandle = null;
        curAnimId = animData.animId;
        curAnimInfo = null;
        // The previous group is recycled before being replaced; curAnimInfo is cleared so Update
        // does nothing until a clip is chosen.
        Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
        curAnimData = animData;
        if (!curAnimData.IsValid)
        {
            SetToNull();
            return false;
        }

        if (!curAnimData.AtlasIsReady)
            waitAtlasLoadedHandle = curAnimData.OnAtlasLoadedEvent.Add(onAtlasLoaded);
        // Makes the next SetAnimationInfo raise OnStarted once for this group.
        isFirstPlay = true;
        return true;
    }

    private void onAtlasLoaded()
    {
        waitAtlasLoadedHandle.Destroy();
        waitAtlasLoadedHandle = null;
        // updateSprite only pushes a sprite when the id changes, so the sprite for the already
        // chosen id is applied again now that the atlas has loaded.
        var rspSprite = curAnimData.GetSprite(curSpriteId);
        renderSys.SetSprite(rspSprite);
        if (renderSys.renderModel == ERenderSysMode.Image && rspSprite != null)
        {
            // The sprite pivot in pixels is normalised by its rect: a pivot of (32, 8) in a 64 by
            // 64 sprite gives (0.5, 0.125).
            gameObjectSys.rectTransform.pivot = new Vector2(rspSprite.pivot.x / rspSprite.rect.width, rspSprite.pivot.y / rspSprite.rect.height);
            renderSys.SetNativeSize();
        }
    }

    public void SetActionAndDirection(ActionType actionType, Direction direction)
    {
        if (!curAnimData.IsValid)
            return;
        curAnimInfo = curAnimData.GetAnimInfo(actionType, direction);
        if (curAnimInfo == null)
            curAnimInfo = curAnimData.GetAnimInfo(ActionType.IDLE, direction);
        renderSys.SetFlipX(direction.IsFlipX());
        SetAnimationInfo(curAnimInfo);
    }

    public void SetAnimationInfo(AnimationInfo animInfo)
    {
        curAnimInfo = animInfo;
        // A null or invalid clip is stored as is and nothing else is reset.
        if (curAnimInfo == null || !curAnimInfo.IsValid())
            return;
        curPassTime = 0f;
        curFrameIndex = 0;
        frameMaxIndex = curAnimInfo.frameCount - 1;
        // Milliseconds are converted to seconds and spread evenly over the frames.
        frameInterval = curAnimInfo.duration * 0.001f / curAnimInfo.frameCount;
        SetPlaySpeed(playSpeed);
        updateSprite();
        var needInvokeStarted = isFirstPlay;
        isFirstPlay = false;

        if (animatorBaseSys != null)
        {
            if (needInvokeStarted)
                animatorBaseSys.OnStarted?.Invoke();
            animatorBaseSys.OnFirstFrame?.Invoke();
            // A single-frame clip never advances in Update, so its last frame is reported right
            // away.
            if (curAnimInfo.frameCount == 1)
                animatorBaseSys.OnLastFrame?.Invoke();
        }
    }

    public bool FixedToFrame(ActionType actionType, Direction direction, int frameIndex)
    {
        if (!curAnimData.IsValid)
            return false;
        var animInfo = curAnimData.GetAnimInfo(actionType, direction);
        if (animInfo == null || !animInfo.IsValid())
            return false;
        // Unlike SetAnimationInfo, this keeps curPassTime and raises no callbacks.
        curAnimInfo = animInfo;
        frameMaxIndex = curAnimInfo.frameCount - 1;
        frameInterval = curAnimInfo.duration * 0.001f / curAnimInfo.frameCount;
        SetPlaySpeed(playSpeed);
        // An index outside the clip is clamped: 12 in an 8-frame clip shows frame 7.
        curFrameIndex = Mathf.Clamp(frameIndex, 0, curAnimInfo.frameCount - 1);
        updateSprite();
        renderSys.SetFlipX(direction.IsFlipX());
        return true;
    }

    public bool FixedToCurFrame(ActionType actionType, Direction direction)
    {
        // Keeps the current frame index while switching to another action or direction.
        return FixedToFrame(actionType, direction, curFrameIndex);
    }

    public void SetToNull()
    {
        if (renderSys.isDestroyed)
            return;
        renderSys.SetFlipX(false);
        renderSys.SetSprite(null);
    }

    public bool Update(float deltaTime)
    {
        // Returns whether the sprite changed; a missing or single-frame clip never advances.
        if (curAnimInfo == null || curAnimInfo.frameCount <= 1)
            return false;
        curPassTime += deltaTime;
        if (curPassTime < actualInterval)
            return false;

        if (animatorBaseSys == null)
        {
            // Without an owning animator, several frames are skipped at once: an interval of 0.1
            // with 0.35 elapsed advances 3 frames and keeps 0.05.
            int times = (int)(curPassTime / actualInterval); //跨越了几帧
            curFrameIndex += times;
            curPassTime -= actualInterval * times;
            if (curFrameIndex >= frameMaxIndex)
                curFrameIndex = isLoop ? curFrameIndex % curAnimInfo.frameCount : frameMaxIndex; //超出的话, 有些表现是要停在最后一帧的
            return updateSprite();
        }

        // With an owning animator, frames are stepped one at a time so each frame's sound and
        // callbacks fire in order.
        while (curPassTime >= actualInterval)
        {
            //while循环.保证计算出正确结果
            curPassTime -= actualInterval;
            curFrameIndex += 1;
            // When looping, reaching exactly the last index leaves it there; the next step gives
            // frameCount, which wraps to 0 and raises OnFirstFrame.
            if (curFrameIndex >= frameMaxIndex)
                curFrameIndex = isLoop ? curFrameIndex % curAnimInfo.frameCount : frameMaxIndex; //超出的话, 有些表现是要停在最后一帧的

            var soundId = curAnimInfo.frameSounds[curFrameIndex];
            //播放动作声音
            animatorBaseSys.internalPlaySound(soundId);

            animatorBaseSys.OnFrameChanged?.Invoke(AnimationInfo.GetSoundIDType(soundId));

            if (curFrameIndex == 0)
                animatorBaseSys.OnFirstFrame?.Invoke();
            else if (curFrameIndex == frameMaxIndex)
            {
                animatorBaseSys.OnLastFrame?.Invoke();
                if (!isLoop)
                {
                    var ret = updateSprite();
                    // Stop clears IsPlaying, so the animator's update loop no longer calls this;
                    // any leftover time stays in curPassTime.
                    animatorBaseSys.Stop();
                    return ret;
                }
            }
        }
        return updateSprite();
    }

    public bool IsLastFrame()
    {
        // With no clip, playback counts as already at its end.
        if (curAnimInfo == null)
            return true;
        return curFrameIndex == frameMaxIndex;
    }

    public Vector2 GetCurCoord()
    {
        if (curAnimInfo == null)
            return Vector2.zero;

        var curCoord = Vector2.zero;
        if (curAnimInfo.coordInfos != null)
        {
            var coord = curAnimInfo.coordInfos;
            // A frame index beyond the coordinate table yields Vector2.zero.
            if (curFrameIndex < coord.Length)
                curCoord = coord[curFrameIndex];
        }
        else
        {
            var sprit = renderSys.GetSprite();
            if (sprit != null)
            {
                var rect = sprit.rect;
                var pivot = sprit.pivot;
                // Derived from the sprite pivot: pivot.y 10 with a rect height of 64 gives (0,
                // -54).
                curCoord = new Vector2(0, pivot.y - rect.height);
            }
        }
        return curCoord;
    }

    public void ResetData()
    {
        waitAtlasLoadedHandle?.Destroy();
        waitAtlasLoadedHandle = null;
        // SetToNull runs while renderSys is still set, before the group is recycled and every
        // field returns to its default.
        SetToNull();
        Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
        curAnimData = AnimationGroupData.Default;
        curAnimId = 0;
        curAnimInfo = null;
        isLoop = false;
        frameMaxIndex = 0;
        curFrameIndex = 0;
        curPassTime = 0f;
        curSpriteId = 0;
        playSpeed = 1f;
        frameInterval = float.MaxValue;
        actualInterval = float.MaxValue;
        isFirstPlay = false;
    }

    private bool updateSprite()
    {
        // Callers only reach this with a non-null curAnimInfo; the return value is true only when
        // the sprite id changed.
        var frameSpriteId = curAnimInfo.frameSprites[curFrameIndex];
        if (frameSpriteId != curSpriteId)
        {
            curSpriteId = frameSpriteId;
            var sprite = curAnimData.GetSprite(curSpriteId);
            renderSys.SetSprite(sprite);
            if (renderSys.renderModel == ERenderSysMode.Image && sprite != null)
            {
                gameObjectSys.rectTransform.pivot = new Vector2(sprite.pivot.x / sprite.rect.width, sprite.pivot.y / sprite.rect.height);
                renderSys.SetNativeSize();
            }
            return true;
        }
        return false;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // ResetData reads renderSys through SetToNull, so it runs before the references are
        // cleared.
        ResetData();
        curAnimData = null;
        gameObjectSys = null;
        renderSys = null;
        animatorBaseSys = null;
    }
}
