/*
 * Controls playback of an AnimatorItemSystem on the same entity: it picks the clip for an action
 * and facing direction, tracks whether it is playing, looping or paused, and exposes start, stop,
 * frame and last-frame callbacks that the item system raises. A per-frame UpdateBeat handler,
 * disabled until SetAnimId, scales Time.deltaTime and lets the item system advance frames. Frame
 * sound ids are remapped here before reaching the audio players. Subclasses can override the data
 * source, the clip application and the stop and update hooks.
 */
using System;
using Hotfix.Core;
using UnityEngine;

public class AnimatorBaseSystem : ECSSystem
{
    private Direction _direction = Direction.RightDown;
    public bool IsFlipX { get; private set; } = true;
    public Direction curAnimDirection
    {
        get { return _direction; }
        protected set
        {
            _direction = value;
            // Flipping is derived from the direction, so every write through this setter keeps
            // IsFlipX in step; ResetData and OnDestroy write both fields directly to the RightDown
            // default.
            IsFlipX = _direction.IsFlipX();
        }
    }

    public ActionType curAnimType { get; protected set; }

    protected float gPlaySpeed { get; private set; } = 1f;
    public float timeScale = 1f;

    public System.Action OnStarted;
    public System.Action OnStopped;
    public Action<SoundIDType> OnFrameChanged;
    public System.Action OnFirstFrame;
    public System.Action OnLastFrame;
    public bool syncLoadAtlas = false;

    public bool PlaySeFlag { get; set; } = true;
    public bool useOptimize { get; set; } = true;

    public virtual float PlaySpeed
    {
        get { return gPlaySpeed; }
        set
        {
            gPlaySpeed = value;
            // The item system turns this into its per-frame interval, so a speed of 2 halves the
            // time between frames and 0 freezes the clip.
            animItemSys.SetPlaySpeed(gPlaySpeed);
        }
    }

    public bool IsPlaying { get; protected set; }
    protected bool gIsLoop { get; private set; }
    public virtual bool IsLoop
    {
        get { return gIsLoop; }
        set
        {
            gIsLoop = value;
            animItemSys.isLoop = gIsLoop;
        }
    }

    public virtual bool IsLastFrame
    {
        get { return animItemSys.IsLastFrame(); }
    }

    protected AnimatorItemSystem animItemSys;
    protected bool pauseFlg;
    private MEventHandle updateHandle;

    protected override void OnAdd()
    {
        base.OnAdd();
        if (animItemSys == null)
        {
            // An AnimatorItemSystem already on the entity is reused; one is added only when
            // missing.
            animItemSys = entity.GetSystem<AnimatorItemSystem>(false);
            if (animItemSys == null)
                animItemSys = entity.AddSystem<AnimatorItemSystem>();
        }

        animItemSys.animatorBaseSys = this;
        updateHandle = SingletonExt<EventCenter>.Instance.UpdateBeat.Add(update);
        // The handler is registered now but left disabled; SetAnimId enables it and ResetData
        // disables it again.
        updateHandle.isValid = false;
    }

    public void SetUpdateValid(bool valid)
    {
        updateHandle.isValid = valid;
    }

    public void SetAnimId(uint animid)
    {
        Stop();
        // The item system's flag means asynchronous loading, hence the inversion of syncLoadAtlas.
        animItemSys.SetAnimId(animid, !syncLoadAtlas);
        updateHandle.isValid = true;
    }

    public virtual void ResetData()
    {
        updateHandle.isValid = false;
        IsPlaying = false;
        animItemSys.ResetData();
        animItemSys.animatorBaseSys = this;
        _direction = Direction.RightDown;
        IsFlipX = true;
        curAnimType = 0;
        gPlaySpeed = 1f;
        timeScale = 1f;
        gIsLoop = false;
        PlaySeFlag = true;
        useOptimize = true;
    }

    public uint GetCurAnimId()
    {
        return animItemSys.curAnimId;
    }

    public virtual float GetAnimDuration()
    {
        // Durations are stored in milliseconds; 1200 gives 1.2 seconds.
        return animItemSys.curAnimInfo.duration * 0.001f;
    }
    public virtual float GetActualInterval()
    {
        return animItemSys.actualInterval;
    }

    public virtual int GetHeight()
    {
        // Height above the pivot: height 100 with pivoty 0.2 gives 80, truncated toward zero.
        return (int)(animItemSys.curAnimData.height * (1f - animItemSys.curAnimData.pivoty));
    }

    public virtual int GetWidth()
    {
        return (int)(animItemSys.curAnimData.width);
    }

    public void Play(ActionType realActionType, Direction realDirection, bool isLoop, bool restart)
    {
        // Asking for the clip already playing is ignored unless restart is set, even if isLoop
        // differs.
        if (!restart && IsPlaying && realActionType == curAnimType && realDirection == curAnimDirection)
            return;

        var animInfo = GetCurAnimData().GetAnimInfo(realActionType, realDirection);
        finalPlay(realActionType, realDirection, animInfo, isLoop);
    }

    public void PlayIdle()
    {
        PlayIdle(curAnimDirection);
    }

    public void PlayIdle(Direction direction)
    {
        var animData = GetCurAnimData();
        if (!animData.IsValid)
            return;
        var animInfo = animData.GetAnimInfo(ActionType.IDLE, direction);
        if (animInfo == null)
        {
            // With no IDLE clip for this direction, a group holding exactly one animation loops
            // that one in its own action and direction; otherwise nothing plays.
            if (animData.animationCount == 1)
            {
                animInfo = animData.GetFirstAnimInfo();
                if (animInfo != null)
                    finalPlay(animInfo.animType, animInfo.animDirection, animInfo, true);
            }
        }
        else
            finalPlay(ActionType.IDLE, direction, animInfo, true);
    }

    public void Stop()
    {
        // OnStopped fires only on a transition from playing, so repeated Stop calls raise it once.
        if (IsPlaying)
        {
            IsPlaying = false;
            OnStop();
            OnStopped?.Invoke();
        }
    }

    public void Pause()
    {
        // Only the update loop reads this flag; finalPlay clears it, so starting any clip also
        // resumes.
        pauseFlg = true;
    }

    public void Resume()
    {
        pauseFlg = false;
    }

    public void internalPlaySound(ushort soundId)
    {
        if (soundId == 0) return;
        // Ids below 30000 drop a leading 10000 or 20000 band, so 21234 plays 1234 through PlaySE.
        if (soundId < 30000)
        {
            if (soundId >= 20000)
                soundId -= 20000;
            else if (soundId >= 10000)
                soundId -= 10000;
            if (PlaySeFlag)
                Singleton<AudioUtil>.Instance.PlaySE(soundId);
        }
        else
        {
            // Ids from 30000 up are shifted down by 30000; results under 10000 go straight to
            // PlaySASE, for example 30500 plays 500.
            soundId -= 30000;
            if (soundId >= 10000)
            {
                // Values from 10100 are folded down by 100 before the switch, so 40107 becomes
                // 10107, then 10007, and plays 254; 10005 and 10006 play nothing.
                if (soundId >= 10100)
                    soundId -= 100;
                switch (soundId)
                {
                    case 10000:
                        soundId = 250;
                        break;
                    case 10001:
                    case 10007:
                        soundId = 254;
                        break;
                    case 10002:
                    case 10003:
                        soundId = 251;
                        break;
                    case 10004:
                        soundId = 252;
                        break;
                    case 10005:
                    case 10006:
                        return;
                    case 10008:
                        soundId = 253;
                        break;
                    case 10009:
                        soundId = 112;
                        break;
                    default:
                        soundId = 250;
                        break;
                }
            }
            if (PlaySeFlag)
                AudioManager.PlaySASE(soundId);
        }
    }

    protected void finalPlay(ActionType realActionType, Direction realDirection, AnimationInfo animInfo, bool loop)
    {
        pauseFlg = false;
        // A null or invalid clip leaves IsPlaying false and returns without touching the current
        // type, direction or loop state, and without raising OnStopped.
        IsPlaying = animInfo != null && animInfo.IsValid();
        if (!IsPlaying)
            return;
        curAnimType = realActionType;
        curAnimDirection = realDirection;
        gIsLoop = loop;
        animItemSys.isLoop = loop;
        finalPlayAnimInfo(animInfo);
    }

    protected virtual void finalPlayAnimInfo(AnimationInfo animInfo)
    {
        animItemSys.SetAnimationInfo(animInfo);
        // IsFlipX was already updated by the curAnimDirection assignment in finalPlay.
        animItemSys.renderSys.SetFlipX(IsFlipX);
    }

    protected virtual AnimationGroupData GetCurAnimData()
    {
        return animItemSys.curAnimData;
    }

    protected virtual void OnStop()
    {

    }

    private void update()
    {
        if (pauseFlg || !IsPlaying)
            return;
        // A PlaySpeed of 0 forces a zero step here as well as the infinite interval set in the
        // item system.
        var deltaTime = Time.deltaTime * (PlaySpeed == 0f ? 0f : timeScale);
        // The return value says whether the displayed sprite changed and is passed on to the
        // onUpdate hook.
        var displayChange = animItemSys.Update(deltaTime);
        onUpdate(deltaTime, displayChange);
    }

    protected virtual void onUpdate(float deltaTime, bool displayChange)
    {

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The update handle is destroyed so the UpdateBeat stops calling this system; callbacks
        // and fields go back to their defaults.
        updateHandle?.Destroy();
        updateHandle = null;
        OnStarted = null;
        OnStopped = null;
        OnFrameChanged = null;
        OnFirstFrame = null;
        OnLastFrame = null;
        syncLoadAtlas = false;

        _direction = Direction.RightDown;
        IsFlipX = true;
        curAnimType = 0;
        gPlaySpeed = 1f;
        timeScale = 1f;
        IsPlaying = false;
        gIsLoop = false;
        PlaySeFlag = true;
        useOptimize = true;

        animItemSys = null;
        pauseFlg = false;
    }
}
