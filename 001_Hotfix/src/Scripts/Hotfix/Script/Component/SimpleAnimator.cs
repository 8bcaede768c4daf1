/*
 * Plays a frame animation on this object's SpriteRenderer or, when there is none, its UI Image,
 * using animation data that AnimationManager supplies by id. SetAnim selects the data, sometimes
 * after waiting through AnimWaitLoader. Play and PlayFirstAnim calls that arrive during that wait
 * are stored, and setAnim replays them once the data is in. play sets the per-frame timing, Update
 * advances one frame whenever enough scaled time has built up, and gotoFrame swaps the sprite only
 * when the frame's sprite id changes. Held data goes back to AnimationManager on a different id,
 * on Reset and on OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 简单动画控制器
/// </summary>
public class SimpleAnimator : MonoBehaviour
{
    //循环标识(可以实时改变)
    public bool IsLoop = false;

    //动作名称标识（Editor绑定）
    [SerializeField, DisplayOnly]
    private uint _curAnimId;
    public uint curAnimId { get { return _curAnimId; } }

    /// <summary>
    /// Divides the frame interval in play, so 2 halves each frame's time. It is read only when play
    /// starts, so a change affects the next play call.
    /// </summary>
    [SerializeField] private float SpeedScale = 1;
    /// <summary>
    /// Animation id loaded and played in Awake. A value of 0 turns auto play off.
    /// </summary>
    [SerializeField]
    private uint AutoPlayAnimId;

    /// <summary>
    /// When set, Awake plays the data's first animation unflipped. Otherwise it plays mAnimType in
    /// mDirection.
    /// </summary>
    [SerializeField]
    private bool IsPlayFirstAnim;

    [SerializeField]
    private ActionType mAnimType;
    [SerializeField]
    private Direction mDirection;

    //20230318添加速度控制：
    float mTimeScale = 1;

    //私有数据
    AnimationGroupData curAnimData;
    /// <summary>
    /// Chosen in Awake. If neither component exists it keeps its default value, and Update does
    /// nothing while it is None.
    /// </summary>
    ERenderSysMode renderModel;//动画表现方式
    SpriteRenderer spRender;//图片表现对象（sprite）
    Image img;
    AnimationInfo curAnimInfo;//当前动作信息

    bool isPlaying;//是否播放
    /// <summary>
    /// gotoFrame's modulo keeps this in 0..curFrameCount-1.
    /// </summary>
    int curFrameIndex;//当前播放帧
    /// <summary>
    /// Last sprite id pushed to the renderer. gotoFrame compares against it to skip repeated
    /// assignments, and Reset sets it back to 0.
    /// </summary>
    uint curSpriteId;//当前帧ID
    int curFrameCount;//当前动作总帧数
    int maxFrameIndex;//最大帧下标
    float curFrameInterval;//当前每帧时间间隔
    /// <summary>
    /// Time built up toward the next frame. Update subtracts one interval per step, so the leftover
    /// carries into the next frame.
    /// </summary>
    private float curPassTime;//当前动作从开始到当前经过的时间
    private
    bool flipx;

    #region 初始化
    void Awake()
    {
        spRender = gameObject.GetComponent<SpriteRenderer>();
        if (spRender == null)
        {
            img = gameObject.GetComponent<Image>();
            if (img != null)
            {
                renderModel = ERenderSysMode.Image;
            }
        }
        else
        {
            renderModel = ERenderSysMode.SpriteRenderer;
        }
        // Auto play goes through SetAnim, so if a wait starts there, the Play or PlayFirstAnim
        // call below is queued rather than lost.
        if (AutoPlayAnimId != 0)
        {
            SetAnim(AutoPlayAnimId);
            if (IsPlayFirstAnim)
            {
                PlayFirstAnim(IsLoop);
            }
            else
            {
                Play(mAnimType, mDirection, IsLoop);
            }
        }
    }
    #endregion


    /// <summary>
    /// Created once, then disposed and reused by each SetAnim that needs a wait. isLoadingAsset
    /// stays true until the loader's callback reaches setAnim.
    /// </summary>
    AnimWaitLoader animWaitLoader;
    bool isLoadingAsset;
    /// <summary>
    /// A pending play request recorded while loading. isWaitPlayFirstFrame picks PlayFirstAnim over
    /// Play, and the fields below hold that request's arguments.
    /// </summary>
    bool isWaitPlay;
    bool isWaitPlayFirstFrame;
    Direction waitPlayDirection;
    ActionType waitPlayActionType;
    bool waitPlayLoop;

    /// <summary>
    /// 设置该控制脚本控制的动画
    /// </summary>
    public void SetAnim(uint animId)
    {
        animWaitLoader?.Dispose();
        //如果之前已经设置了动画，之前的动画数据需要还原
        if (curAnimData != null && curAnimData.animId != animId)
        {
            // Only a different id hands the held data back before the new data is fetched.
            Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
            curAnimData = null;
        }

        //加载新的动画数据
        if (Manager<AnimationManager>.Instance.CanWaitAnimDownLoad(animId))
        {
            if (animWaitLoader == null)
                animWaitLoader = new AnimWaitLoader();
            // While this is set, Play and PlayFirstAnim queue their request instead of reading
            // curAnimData.
            isLoadingAsset = true;
            animWaitLoader.WaitLoad(animId, setAnim);
        }
        else
        {
            // The data is available now, so it is applied at once and any queued request plays
            // immediately.
            setAnim(animId);
        }
    }

    /// <summary>
    /// Completes SetAnim, either directly or as the wait callback. It clears the loading flag,
    /// stops playback, fetches the data, then replays a queued play request and clears the queue.
    /// </summary>
    void setAnim(uint animId)
    {
        isLoadingAsset = false;

        curAnimInfo = null;
        _curAnimId = animId;
        isPlaying = false;
        curAnimData = Manager<AnimationManager>.Instance.GetAnimationData(_curAnimId, true);

        if (isWaitPlay)
        {
            if (isWaitPlayFirstFrame)
            {
                PlayFirstAnim(waitPlayLoop);
            }
            else
            {
                Play(waitPlayActionType, waitPlayDirection, waitPlayLoop);
            }

            clearWaitPlayState();
        }
    }

    /// <summary>
    /// 播放该动画控制器对应动画的默认动画
    /// </summary>
    /// <param name="loop">()循环标识</param>
    public void PlayFirstAnim(bool loop)
    {
        // Each new request replaces an earlier queued one, so only the latest request survives a
        // load.
        clearWaitPlayState();
        if (isLoadingAsset)
        {
            isWaitPlay = true;
            isWaitPlayFirstFrame = true;
            waitPlayLoop = loop;
            return;
        }

        // Without valid data, or without a valid first animation, the call returns and leaves the
        // current playback as it was.
        if (curAnimData == null || !curAnimData.IsValid)
        {
            return;
        }
        AnimationInfo animInfo = curAnimData.GetFirstAnimInfo();
        if (animInfo == null || !animInfo.IsValid())
        {
            return;
        }

        IsLoop = loop;
        play(animInfo);
        // The default animation is always shown unflipped.
        setFlipX(false);
    }
    /// <summary>
    /// 播放该动画控制器指定动作动画(切换动作类型或者 “切换方向”类型)
    /// </summary>
    /// <param name="actionType">动作类型</param>
    /// <param name="direction">方向</param>
    /// <param name="loop">循环标识</param>
    public void Play(ActionType actionType, Direction direction, bool loop)
    {
        clearWaitPlayState();
        if (isLoadingAsset)
        {
            isWaitPlay = true;
            waitPlayActionType = actionType;
            waitPlayDirection = direction;
            waitPlayLoop = loop;
            return;
        }
        if (curAnimData == null || !curAnimData.IsValid)
        {
            return;
        }
        AnimationInfo animInfo = curAnimData.GetAnimInfo(actionType, direction);
        if (animInfo == null || !animInfo.IsValid())
        {
            return;
        }
        IsLoop = loop;
        play(animInfo);
        setFlipX(direction.IsFlipX());
    }

    /// <summary>
    /// 停止动画
    /// </summary>
    public void Stop()
    {
        // Stop differs from Pause only in zeroing curPassTime. The frame index stays, so Resume
        // continues from that frame.
        isPlaying = false;
        curPassTime = 0;
        clearWaitPlayState();
    }
    /// <summary>
    /// 暂停动画（保留进度）
    /// </summary>
    public void Pause()
    {
        isPlaying = false;
        clearWaitPlayState();
    }
    /// <summary>
    /// 恢复动画
    /// </summary>
    public void Resume()
    {
        // Continues from the kept frame index and curPassTime. Queued play requests cleared by
        // Stop or Pause are not restored.
        isPlaying = true;
    }

    /// <summary>
    /// 有时，基于一些默认设置，需要在脚本失效时，将状态重置
    /// </summary>
    public void Reset()
    {
        isPlaying = false;
        curAnimInfo = null;

        animWaitLoader?.Dispose();
        clearWaitPlayState();

        // Releases the data and then hides the renderer with no sprite, so nothing shows until a
        // new SetAnim and Play.
        if (curAnimData != null)
        {
            Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
            curAnimData = null;
        }

        // TimeScale returns to 1, so a reused component runs at normal speed.
        mTimeScale = 1;
        curSpriteId = 0;//当前帧ID

        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            spRender.sprite = null;
            spRender.enabled = false;
        }
        else if (renderModel == ERenderSysMode.Image)
        {
            img.sprite = null;
            img.enabled = false;
        }
    }

    private void clearWaitPlayState()
    {
        isWaitPlay = false;
        isWaitPlayFirstFrame = false;
    }



    private void setFlipX(bool bl)
    {
        // flipx caches the applied state, so repeated calls with the same value touch nothing.
        if (flipx == bl)
        {
            return;
        }
        flipx = bl;

        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            spRender.flipX = bl;
        }
        else if (renderModel == ERenderSysMode.Image)
        {
            // Image has no flipX, so mirroring rotates the transform 180° about Y.
            img.transform.localRotation = flipx ? Rotation180 : Quaternion.identity;
        }
    }
    static Quaternion Rotation180 = Quaternion.Euler(0, 180, 0f);

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="animInfo"></param>
    private void play(AnimationInfo animInfo)
    {
        curAnimInfo = animInfo;
        //设置参数
        curFrameCount = curAnimInfo.frameCount;
        maxFrameIndex = curFrameCount - 1;
        // Seconds per frame equal duration in ms × 0.001 / (frames × SpeedScale). For example,
        // 1000 ms and 10 frames give 0.1 s at SpeedScale 1 and 0.05 s at SpeedScale 2.
        curFrameInterval = curAnimInfo.duration * 0.001f /
            ((float)curFrameCount * SpeedScale);//动作持续时间/帧数  (休息帧要另外进行参数控制)
        curPassTime = 0;
        //开始播放
        isPlaying = true;

        // Frame 0 is shown at once rather than after the first interval.
        gotoFrame(0);
    }

    /// <summary>
    /// Negative values clamp to 0, which freezes progress while isPlaying stays true.
    /// </summary>
    public float TimeScale { get => mTimeScale; set { mTimeScale = value; if (mTimeScale < 0) mTimeScale = 0; } }
    private void Update()
    {
        if (!isPlaying || renderModel == ERenderSysMode.None)
        {
            return;
        }
        // At most one frame advances per Update, even when several intervals have built up; the
        // surplus stays in curPassTime.
        curPassTime += Timer.deltaTime * mTimeScale;
        if (curPassTime >= curFrameInterval)
        {
            curPassTime -= curFrameInterval;
            gotoFrame(++curFrameIndex);
            // A non-looping clip stops on its last frame and stays there; with 4 frames it stops
            // after showing index 3. With 1 frame, index 1 wraps to 0, which is also the max, so
            // it stops after one interval.
            if (!IsLoop && curFrameIndex == maxFrameIndex)
            {
                isPlaying = false;
            }
        }
    }

    /// <summary>
    /// 播放到指定帧
    /// </summary>
    private void gotoFrame(int frameIndex)
    {
        //帧下标
        curFrameIndex = frameIndex % curFrameCount;
        //获取spriteId
        uint spid = curAnimInfo.frameSprites[curFrameIndex];
        // The sprite is fetched from curAnimData only when the id changes. The renderer is enabled
        // here because Reset disables it.
        if (spid != curSpriteId)
        {
            curSpriteId = spid;
            if (renderModel == ERenderSysMode.SpriteRenderer)
            {
                spRender.enabled = true;
                spRender.sprite = curAnimData.GetSprite(curSpriteId);
            }
            else if (renderModel == ERenderSysMode.Image)
            {
                img.enabled = true;
                img.sprite = curAnimData.GetSprite(curSpriteId);
                // Resizes the Image so each new sprite is shown at its native size.
                img.SetNativeSize();
            }
        }
    }

    /// <summary>
    /// Releases the data and ends any wait as Reset does, but leaves the renderer's sprite and
    /// enabled state untouched.
    /// </summary>
    private void OnDestroy()
    {
        curAnimInfo = null;
        if (curAnimData != null)
        {
            Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
            curAnimData = null;
        }

        isPlaying = false;
        spRender = null;
        img = null;

        clearWaitPlayState();

        animWaitLoader?.Dispose();
        animWaitLoader = null;
    }
}
