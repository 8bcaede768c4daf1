/*
 * Drives a character's display, made of a body plus optional ride, accessory and halo parts, and
 * keeps the parts in step. Play requests end in finalPlayAnimInfo, and frames advance in onUpdate.
 * While riding, the ride's item system becomes the primary animation: the body is held on the Ride
 * action and placed at the ride's current coordinate. Accessory and halo positions come from
 * attach descriptors and from the heights that refreshHeight caches. Colour, stoniness, layer and
 * occlusion settings go to the shown parts, and layer and occlusion are remembered for parts shown
 * later. Instances come from Create, which reuses pooled objects, and OnDestroy releases entities,
 * loaders and event handlers.
 */
using cfg.Other;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using System;

public class CharacterDisplaySystem : AnimatorBaseSystem
{
    /// <summary>
    /// True while a ride animation is loaded and shown. Most ride-specific branches test this flag
    /// rather than the ride item system, because that system is kept after the ride is removed.
    /// </summary>
    private bool bShowRide = false;
    private AnimatorItemSystem rideAnimItemSys = null;

    /// <summary>
    /// True only while the accessory item system has a loaded animation. The accessory entity stays
    /// alive after it is cleared, so later calls reuse it.
    /// </summary>
    private bool bShowAccessory = false;
    private AnimatorItemSystem accessoryAnimItemSys = null;

    /// <summary>
    /// One-shot request, consumed by OnStop, to return to idle when the current animation stops.
    /// </summary>
    private bool m_AutoBackToIdle = false;
    private Timer rotateTimer;
    /// <summary>
    /// Facing saved by RotateLoop. StopRotateLoop restores it by playing idle in that direction.
    /// </summary>
    private Direction m_DirectionBeforeRotate;

    /// <summary>
    /// Lazily created object used only as the DOTween target of DOColor tweens, so KillDoColorTween
    /// can stop them as a group.
    /// </summary>
    private object _doColorTarget;

    protected GameObject characterGameObject;
    protected GameObject rideGameObject;

    private Transform parentTransform = null;
    private CharacterLayerCtrl characterLayerCtrl;
    private AnimationEntity characterEntity;
    private AnimationEntity rideEntity;
    private AnimationEntity accessoryEntity;
    private HaloEntity haloEntity;
    /// <summary>
    /// Pixel height from the body's local origin to the top of its sprite, recomputed by
    /// refreshHeight. GetHeight and GetCenterWorldPos read it.
    /// </summary>
    private int characterLocalTopPixelHPos = 0;
    /// <summary>
    /// Pixel distance from the sprite's pivot to its vertical middle, used by the Middle attach
    /// type for accessories and halos.
    /// </summary>
    private int characterMidHPixelOffset;
    /// <summary>
    /// Layer last requested through SetLayer. Ride, accessory and halo parts take it when they are
    /// shown later, and go back to DefaultLayer when removed.
    /// </summary>
    private int displayLayer = HotfixDef.DefaultLayer;
    /// <summary>
    /// Remembers whether occlusion display is open, and for which camera event. Parts shown later
    /// open the effect with the same event.
    /// </summary>
    private bool isOpenOcclusion = false;
    private CameraEvent occlusionCameraEvent = CameraEvent.BeforeImageEffects;
    /// <summary>
    /// False when the body shows a static picture (characterPicInfo) instead of an animation.
    /// Width, pivot and height then come from the picture info.
    /// </summary>
    private bool characterIsAnim = false;
    private StaticPicInfo characterPicInfo = StaticPicInfo.Default;
    private AttachDes characterAttachDes;
    private AttachDes accessoryAttachDes;
    private HaloSystem haloSys;
    private bool bShowHalo = false;
    private AttachDes haloAttachDes;
    private AnimWaitLoader characterWaitLoader;
    private AnimWaitLoader accessoryWaitLoader;

    public event Action OnCharacterChange;
    public event Action OnRideChange;
    public event Action OnAccessoryChange;

    public ERenderSysMode renderModel { get; private set; }

    /// <summary>
    /// Creates the tween target on first use. KillDoColorTween reads the backing field instead, so
    /// it never creates a target just to kill nothing.
    /// </summary>
    private object doColorTarget
    {
        get
        {
            if (_doColorTarget == null)
            {
                _doColorTarget = new object();
            }
            return _doColorTarget;
        }
    }

    public bool ShowRide { get { return bShowRide; } }

    /// <summary>
    /// Reads the primary animation data, which is the ride's data while riding.
    /// </summary>
    public bool StartRun { get { return GetCurAnimData().StartRun; } }

    public bool EndRun { get { return GetCurAnimData().EndRun; } }

    /// <summary>
    /// The setter passes the speed to the ride and accessory whenever they exist, shown or not.
    /// setAccessory also copies gPlaySpeed when an accessory is shown.
    /// </summary>
    public override float PlaySpeed
    {
        get
        {
            return gPlaySpeed;
        }
        set
        {
            base.PlaySpeed = value;
            if (accessoryAnimItemSys != null)
            {
                accessoryAnimItemSys.SetPlaySpeed(value);
            }
            if (rideAnimItemSys != null)
            {
                rideAnimItemSys.SetPlaySpeed(value);
            }
        }
    }

    public override bool IsLoop
    {
        get
        {
            return gIsLoop;
        }
        // Unlike PlaySpeed, loop mode reaches the ride and accessory only while they are shown.
        // setAccessory and finalPlayAnimInfo copy gIsLoop again when those parts start playing.
        set
        {
            base.IsLoop = value;
            if (bShowAccessory)
            {
                accessoryAnimItemSys.isLoop = value;
            }
            if (bShowRide)
            {
                rideAnimItemSys.isLoop = value;
            }
        }
    }

    public override bool IsLastFrame
    {
        get
        {
            // While riding, the ride is the primary animation, so its last frame decides the
            // result.
            if (bShowRide)
            {
                return rideAnimItemSys.IsLastFrame();
            }
            else
            {
                return animItemSys.IsLastFrame();
            }
        }
    }

    /// <summary>
    /// Clears the ride, accessory and halo after the base reset, and closes their occlusion
    /// effects. The halo is cleared with id -1, the same path SetHalo takes for ids of zero or
    /// less.
    /// </summary>
    public override void ResetData()
    {
        base.ResetData();
        if (bShowRide)
        {
            rideAnimItemSys.ResetData();
            rideEntity.renderSys.CloseOcclusionShowEffect();
            rideAnimItemSys.animatorBaseSys = null;
            bShowRide = false;
        }
        if (bShowAccessory)
        {
            accessoryAnimItemSys.ResetData();
            accessoryEntity.renderSys.CloseOcclusionShowEffect();
            bShowAccessory = false;
        }
        if (bShowHalo)
        {
            haloSys.SetHalo(-1);
            haloEntity.renderSys.CloseOcclusionShowEffect();
            bShowHalo = false;
        }
    }

    public override float GetAnimDuration()
    {
        if (bShowRide)
        {
            // The ride's stored duration is scaled by 0.001. For example, a stored 500 gives 0.5.
            return rideAnimItemSys.curAnimInfo.duration * 0.001f;
        }
        return base.GetAnimDuration();
    }

    public override float GetActualInterval()
    {
        if (bShowRide)
        {
            return rideAnimItemSys.actualInterval;
        }
        else
        {
            return base.GetActualInterval();
        }
    }

    /// <summary>
    /// Returns 0 when no ride is shown. Ride ids are uint, and SetRide treats 0 as "no ride".
    /// </summary>
    public uint GetCurRideAnimId()
    {
        if (bShowRide)
        {
            return rideAnimItemSys.curAnimId;
        }
        else
        {
            return 0u;
        }
    }

    public uint GetCurAccessorAnimId()
    {
        if (bShowAccessory)
        {
            return accessoryAnimItemSys.curAnimId;
        }
        else
        {
            return 0u;
        }
    }

    public int GetCurHaloId()
    {
        if (bShowHalo)
        {
            return haloSys.haloId;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Freezes the primary item system (the ride while riding) on one frame. Shared state changes
    /// only when that succeeds. The body is then pinned to the Ride action at the same frame index,
    /// and the accessory is pinned to the requested action, so the parts stay aligned.
    /// </summary>
    public void PlaySingleFrame(ActionType aniType, Direction dir, int frameIndex)
    {
        AnimatorItemSystem _animItemSys = bShowRide ? rideAnimItemSys : animItemSys;
        if (_animItemSys.FixedToFrame(aniType, dir, frameIndex))
        {
            curAnimDirection = dir;
            curAnimType = aniType;
            IsPlaying = false;
            if (bShowRide)
            {
                animItemSys.FixedToFrame(ActionType.Ride, dir, frameIndex);
                // The body's position depends on the ride's current frame coordinate, so it is
                // moved after the ride frame changes. The height is then recomputed from the new
                // position.
                updateCharacterOffset();
                refreshHeight();
            }

            if (bShowAccessory)
            {
                accessoryAnimItemSys.FixedToFrame(aniType, dir, frameIndex);
                updateAccesstoryOffset();
            }
        }
    }

    /// <summary>
    /// Same as PlaySingleFrame, but every part keeps its current frame index. rotateDir uses this
    /// to turn the character without advancing the animation.
    /// </summary>
    public void PlaySingleCurrentFrame(ActionType aniType, Direction dir)
    {
        AnimatorItemSystem _animItemSys = bShowRide ? rideAnimItemSys : animItemSys;
        if (_animItemSys.FixedToCurFrame(aniType, dir))
        {
            curAnimDirection = dir;
            curAnimType = aniType;
            IsPlaying = false;
            if (bShowRide)
            {
                animItemSys.FixedToCurFrame(ActionType.Ride, dir);
                updateCharacterOffset();
                refreshHeight();
            }
            if (bShowAccessory)
            {
                accessoryAnimItemSys.FixedToCurFrame(aniType, dir);
                updateAccesstoryOffset();
            }
        }
    }

    /// <summary>
    /// Called with the resolved animation info. While riding, the info goes to the ride, and the
    /// body only switches to the Ride action in the same direction. The flip is applied to
    /// whichever item receives the info. Height is refreshed in both cases, and the accessory
    /// follows the current action and direction.
    /// </summary>
    protected override void finalPlayAnimInfo(AnimationInfo animInfo)
    {
        if (bShowRide)
        {
            rideAnimItemSys.isLoop = gIsLoop;
            rideAnimItemSys.SetAnimationInfo(animInfo);
            rideAnimItemSys.renderSys.SetFlipX(IsFlipX);
            animItemSys.SetActionAndDirection(ActionType.Ride, curAnimDirection);
            updateCharacterOffset();
        }
        else
        {
            animItemSys.SetAnimationInfo(animInfo);
            animItemSys.renderSys.SetFlipX(IsFlipX);
        }

        refreshHeight();

        if (bShowAccessory)
        {
            accessoryAnimItemSys.isLoop = gIsLoop;
            accessoryAnimItemSys.SetActionAndDirection(curAnimType, curAnimDirection);
            updateAccesstoryOffset();
        }
    }

    /// <summary>
    /// The primary animation data: the ride's while riding, otherwise the body's. StartRun, EndRun
    /// and HasThrowAction all read through this.
    /// </summary>
    protected override AnimationGroupData GetCurAnimData()
    {
        if (bShowRide)
        {
            return rideAnimItemSys.curAnimData;
        }
        return animItemSys.curAnimData;
    }

    /// <summary>
    /// Runs the base update first, then advances the ride and accessory.
    /// </summary>
    protected override void onUpdate(float deltaTime, bool displayChange)
    {
        base.onUpdate(deltaTime, displayChange);
        if (bShowRide)
        {
            // The ride's Update sits on the left of || so it runs every frame. With the operands
            // swapped, it would be skipped whenever displayChange is already true. A change here
            // also carries into the accessory check below, so the accessory follows a moved body.
            displayChange = rideAnimItemSys.Update(deltaTime) || displayChange;
            if (displayChange)
            {
                updateCharacterOffset();
                updateHaloOffset();
            }
        }
        if (bShowAccessory)
        {
            displayChange = accessoryAnimItemSys.Update(deltaTime) || displayChange;
            if (displayChange)
            {
                updateAccesstoryOffset();
            }
        }
    }

    public bool HasThrowAction(Direction dir)
    {
        return GetCurAnimData().GetAnimInfo(ActionType.Throw, dir) != null;
    }

    public void Play(ActionType aniType)
    {
        Play(aniType, curAnimDirection);
    }

    public void Play(ActionType aniType, bool restart)
    {
        Play(aniType, curAnimDirection, restart);
    }

    public void Play(ActionType aniType, Direction dir)
    {
        // The loop flag comes from the action type alone, through IsAnimationLoop. These overloads
        // never restart unless asked.
        bool isLoop = IsAnimationLoop(aniType);
        Play(aniType, dir, isLoop, false);
    }

    public void Play(ActionType aniType, Direction dir, bool restart)
    {
        bool isLoop = IsAnimationLoop(aniType);
        Play(aniType, dir, isLoop, restart);
    }

    public void AutoBackToIdle()
    {
        m_AutoBackToIdle = true;
    }

    public void Rotate(bool isClockwise = true)
    {
        // Rotates one step from the current facing and keeps the current action.
        Direction rotatedDir = DirectionExtension.Rotate(curAnimDirection, isClockwise);
        ChangeDirection(rotatedDir);
    }

    /// <summary>
    /// Turns the character one direction per timer tick. At the default speed of 30, the interval
    /// is 1/30 s, about 0.033 s. The starting facing is saved even when speed is 0 and no timer
    /// starts. Any earlier loop is stopped after that save, so its idle plays in the newly saved
    /// direction.
    /// </summary>
    public void RotateLoop(float speed = 30.0f)
    {
        m_DirectionBeforeRotate = curAnimDirection;
        if (speed == 0.0f)
        {
            return;
        }
        float interval = 1.0f / speed;
        StopRotateLoop();
        rotateTimer = Timer.Create(rotateDir, interval, -1, false, 1.0f);
        rotateTimer.Start();
    }

    private void rotateDir()
    {

        // Direction is stepped as a byte modulo 8, so eight facings wrap around. For example, 7
        // goes to 0.
        var dirnum = (byte)curAnimDirection;
        dirnum += 1;
        dirnum = (byte)(dirnum % 8);
        PlaySingleCurrentFrame(curAnimType, (Direction)dirnum);
    }

    /// <summary>
    /// Does nothing unless a rotation timer exists. Otherwise it stops the timer, returns to idle
    /// in the saved direction, and drops the timer.
    /// </summary>
    public void StopRotateLoop()
    {
        if (rotateTimer != null)
        {
            rotateTimer.Stop();
            PlayIdle(m_DirectionBeforeRotate);
            rotateTimer = null;
        }
    }

    /// <summary>
    /// Consumes the AutoBackToIdle request once. The flag is cleared before PlayIdle, so stopping
    /// the idle itself does not re-trigger it.
    /// </summary>
    protected override void OnStop()
    {
        base.OnStop();
        if (m_AutoBackToIdle)
        {
            m_AutoBackToIdle = false;
            PlayIdle();
        }
    }

    public void ChangeDirection(Direction dir)
    {
        Play(curAnimType, dir);
    }

    public void ChangeDirection(Direction dir, bool restart)
    {
        Play(curAnimType, dir, restart);
    }

    /// <summary>
    /// Seven action types loop: Idle, OnFloat, Ride, Run, OnStage, OffStage and OutTube. Every
    /// other action plays once when it goes through the Play overloads here.
    /// </summary>
    public static bool IsAnimationLoop(ActionType aniType)
    {
        return (aniType == ActionType.Idle) ||
            (aniType == ActionType.OnFloat) ||
            (aniType == ActionType.Ride) ||
            (aniType == ActionType.Run) ||
            (aniType == ActionType.OnStage) ||
            (aniType == ActionType.OffStage) ||
            (aniType == ActionType.OutTube);
    }

    /// <summary>
    /// Stops any rotation loop, which may play idle, then drops the ride and accessory item systems
    /// and clears the show flags.
    /// </summary>
    private void animatorDestroy()
    {
        StopRotateLoop();
        m_AutoBackToIdle = false;
        rideAnimItemSys = null;
        accessoryAnimItemSys = null;
        bShowRide = false;
        bShowAccessory = false;
        m_AutoBackToIdle = false;
    }

    /// <summary>
    /// The constructor is protected, so this is the entry point. It takes a pooled instance from
    /// ClassPool when one is available, else allocates, and runs init on either.
    /// </summary>
    public static CharacterDisplaySystem Create(GameObject characterGameObject)
    {
        CharacterDisplaySystem _cp = SingletonExt<Hotfix.Core.ClassPool>.Instance.Pop<CharacterDisplaySystem>();
        if (_cp == null)
        {
            _cp = new CharacterDisplaySystem();
        }
        _cp.init(characterGameObject);
        return _cp;
    }

    protected CharacterDisplaySystem() { }
    /// <summary>
    /// Caches the parent transform, which GetCenterWorldPos reads. It also takes the render mode
    /// from the body's render system, builds the layer controller that supplies part displayers,
    /// puts the body at the origin with a Head attach of zero offset, and applies the default
    /// layer.
    /// </summary>
    protected virtual void init(GameObject characterGameObject)
    {
        this.characterGameObject = characterGameObject;
        parentTransform = characterGameObject.transform.parent;

        characterEntity = new AnimationEntity(characterGameObject);
        renderModel = characterEntity.renderSys.renderModel;
        characterLayerCtrl = new CharacterLayerCtrl(characterGameObject, renderModel);
        characterLocalTopPixelHPos = 0;
        characterEntity.gameObjectSys.SetLocalPosition(0.0f, 0f, 0f);
        characterAttachDes = new AttachDes(EAttachType.Head, 0, 0);

        SetLayer(HotfixDef.DefaultLayer);
    }

    protected override void OnAdd()
    {
        // The body's item system is assigned first, so it is already set when base.OnAdd runs.
        animItemSys = characterEntity.animatorItemSys;
        base.OnAdd();
    }

    /// <summary>
    /// Any earlier pending download wait is disposed first, so a late callback cannot replace this
    /// new choice.
    /// </summary>
    public void SetCharacter(uint animId, uint weaponsAnimid = 0, uint baseAnimid = 0, string materialName = "")
    {
        characterWaitLoader?.Dispose();
        characterIsAnim = HotfixDef.CheckIsAnimator(animId);
        if (characterIsAnim)
        {
            if (characterPicInfo.IsValid)
            {
                characterPicInfo = StaticPicInfo.Default;
            }
            uint replaceAnimId = HotfixDef.DefaultReplaceAnimId;
            if (Manager<AnimationManager>.Instance.CanWaitAnimDownLoad(animId))
            {
                if (weaponsAnimid!=0 && Manager<AnimationManager>.Instance.HaveAnimAsset(weaponsAnimid))
                    replaceAnimId = weaponsAnimid;
                else if(baseAnimid!=0 && Manager<AnimationManager>.Instance.HaveAnimAsset(baseAnimid))
                        replaceAnimId = baseAnimid;
                if (characterWaitLoader == null)
                {
                    characterWaitLoader = new AnimWaitLoader();
                }
                characterWaitLoader.WaitLoad(animId, changeAnim);
            }
            else
            {
                replaceAnimId = animId;
            }

            // The current action and facing are read before the animation id is switched, so the
            // new animation resumes them from the start. The material is set after SetAnimId
            // because the material lookup uses the body's current animation id.
            Direction oldDir = curAnimDirection;
            ActionType oldAct = curAnimType;
            SetAnimId(replaceAnimId);
            SetMaterial(materialName);
            Play(oldAct, oldDir, true);
        }
        else
        {
            // A static picture replaces the animation. ResetData also removes any ride, accessory
            // and halo before the sprite is loaded from the picture info.
            Stop();
            ResetData();
            SetMaterial(materialName);
            characterPicInfo = ExternalAbManager.GetStaticPicInfo(animId);
            animItemSys.renderSys.LoadSprite(characterPicInfo.assetPath, true);
        }

        // Per-animation offsets come from the config table keyed by the id cast to int. Ids
        // without an entry get zero offsets, so an earlier character's offsets never carry over.
        if (Manager<cfg.ConfigManager>.Instance.GetTbAnimationOffectConfig().DataMap.TryGetValue((int)animId, out AnimationOffectConfig animationOffectConfig))
        {
            characterAttachDes.SetOffsetX(animationOffectConfig.OffectX);
            characterAttachDes.SetOffsetY(animationOffectConfig.OffectY);
        }
        else
        {
            characterAttachDes.SetOffsetX(0);
            characterAttachDes.SetOffsetY(0);
        }

        updateCharacterOffset();
        refreshHeight();
        OnCharacterChange?.Invoke();
    }

    private void changeAnim(uint animdid)
    {
        Direction oldDir = curAnimDirection;
        ActionType oldAct = curAnimType;
        SetAnimId(animdid);
        Play(oldAct, oldDir, true);
    }

    public RenderSystem GetCharacterRenderSys()
    {
        return characterEntity.renderSys;
    }

    public RenderSystem GetRideRenderSystem()
    {
        if (bShowRide)
        {
            return rideEntity.renderSys;
        }
        return null;
    }

    /// <summary>
    /// For a uint id, only 0 takes this branch. It detaches the ride and gives the animatorBaseSys
    /// link back to the body, then replays the current action on the body, since it was held on
    /// Ride.
    /// </summary>
    public void SetRide(uint animId)
    {
        if (animId <= 0)
        {
            if (bShowRide)
            {
                rideAnimItemSys.ResetData();
                rideAnimItemSys.animatorBaseSys = null;
                rideEntity.renderSys.CloseOcclusionShowEffect();
                rideEntity.gameObjectSys.SetLayer(HotfixDef.DefaultLayer);
                bShowRide = false;
                animItemSys.animatorBaseSys = this;
                Play(curAnimType, curAnimDirection, IsLoop, true);
                updateCharacterOffset();
                refreshHeight();
                updateHaloOffset();
                OnRideChange?.Invoke();
            }
        }
        else
        {
            // The ride displayer is created once and reused. It copies the body's scale and its
            // material, blend, effect and gray settings, so it matches the current look.
            if (rideAnimItemSys == null)
            {
                rideGameObject = characterLayerCtrl.GetDisplayer(ECharacterLayer.Ride, ECharacterLayerDirection.Back);
                rideGameObject.transform.localScale = characterEntity.gameObjectSys.originalLocalScale;
                rideEntity = new AnimationEntity(rideGameObject);
                rideEntity.gameObjectSys.SetLocalRotation(Quaternion.identity);
                copyEffect(characterEntity.renderSys, rideEntity.renderSys);
                rideAnimItemSys = rideEntity.animatorItemSys;
                onRideCreate();
            }

            // The show flag follows the result of loading the animation id (the inverse of
            // syncLoadAtlas is passed on). If loading fails, nothing below runs.
            bShowRide = rideAnimItemSys.SetAnimId(animId, !syncLoadAtlas);
            if (bShowRide)
            {
                if (isOpenOcclusion)
                {
                    rideEntity.renderSys.OpenOcclusionShowEffect(occlusionCameraEvent);
                }
                rideEntity.gameObjectSys.SetLayer(displayLayer);
                // Links this system to the ride's item system instead of the body's, making the
                // ride the primary animation. The current action is then replayed with restart, so
                // finalPlayAnimInfo sends it to the ride.
                rideAnimItemSys.animatorBaseSys = this;
                animItemSys.animatorBaseSys = null;
                Play(curAnimType, curAnimDirection, IsLoop, true);
                updateCharacterOffset();
                refreshHeight();
                updateHaloOffset();
                OnRideChange?.Invoke();
            }
        }
    }

    /// <summary>
    /// An animated accessory that still has to download clears the shown accessory and waits, so no
    /// old accessory stays visible meanwhile. Otherwise setAccessory runs at once.
    /// </summary>
    public void SetAccessory(uint animId)
    {
        if (animId <= 0)
        {
            clearAccessory();
        }
        else
        {
            accessoryWaitLoader?.Dispose();
            if (HotfixDef.CheckIsAnimator(animId) && Manager<AnimationManager>.Instance.CanWaitAnimDownLoad(animId))
            {
                if (accessoryWaitLoader == null)
                {
                    accessoryWaitLoader = new AnimWaitLoader();
                }
                clearAccessory();
                accessoryWaitLoader.WaitLoad(animId, setAccessory);
            }
            else
            {
                setAccessory(animId);
            }
        }
    }

    /// <summary>
    /// 设置光环
    /// </summary>
    /// <param name="haloId"></param>
    public void SetHalo(int haloId)
    {
        // Ids of zero or less hide the halo, but only if a halo system was ever created. The id is
        // passed through to the halo system, and the entity goes back to the default layer.
        if (haloId <= 0)
        {
            if (haloSys == null)
            {
                return;
            }
            haloSys.SetHalo(haloId);
            haloEntity.renderSys.CloseOcclusionShowEffect();
            haloEntity.gameObjectSys.SetLayer(HotfixDef.DefaultLayer);
            bShowHalo = false;
        }
        else
        {
            // The halo config decides front or back layering and the attach type and offsets. A
            // missing config falls back to a back-layer halo at Root with zero offset.
            ECharacterLayerDirection direction = ECharacterLayerDirection.Back;
            HaloConfig haloConfig = Manager<cfg.ConfigManager>.Instance.GetTbHaloConfig().GetOrDefault(haloId);
            if (haloConfig != null)
            {
                direction = haloConfig.IsFront ? ECharacterLayerDirection.Front : ECharacterLayerDirection.Back;
                haloAttachDes = new AttachDes((EAttachType)haloConfig.AttachType, haloConfig.AttachOffsetX, haloConfig.AttachOffsetY);
            }
            else
            {
                haloAttachDes = new AttachDes(EAttachType.Root, 0, 0);
            }

            // The halo entity is created once with the default material. Later calls only re-sort
            // its displayer, because a new config may switch front and back.
            if (haloSys == null)
            {
                GameObject haloGameObject = characterLayerCtrl.GetDisplayer(ECharacterLayer.Halo, direction);
                haloGameObject.transform.localScale = characterEntity.gameObjectSys.originalLocalScale;
                haloEntity = new HaloEntity(haloGameObject);
                haloEntity.gameObjectSys.SetLocalRotation(Quaternion.identity);
                haloEntity.renderSys.SetMaterial(MaterialManager.Instance.defaultMat, !(this is UICharacterDisplay));
                haloSys = haloEntity.haloSys;
            }
            else
            {
                characterLayerCtrl.UpdateDisplayerSort(ECharacterLayer.Halo, direction);
            }
            bShowHalo = true;
            haloSys.SetHalo(haloId);
            updateHaloOffset();
            if (isOpenOcclusion)
            {
                haloEntity.renderSys.OpenOcclusionShowEffect(occlusionCameraEvent);
            }
            haloEntity.gameObjectSys.SetLayer(displayLayer);
        }
    }

    /// <summary>
    /// Outline strength is 1 or 0 and reaches only the body and the ride.
    /// </summary>
    public void SetOutline(bool isOutline)
    {
        float outline = isOutline ? 1f : 0f;
        characterEntity.renderSys.SetEffectStrength(outline);
        if (bShowRide)
        {
            rideEntity.renderSys.SetEffectStrength(outline);
        }
    }

    public void SetStony(bool isStony)
    {
        float stony = isStony ? 1f : 0f;
        characterEntity.renderSys.SetGrayStrength(stony);
        if (bShowRide)
        {
            rideEntity.renderSys.SetGrayStrength(stony);
        }
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.SetGrayStrength(stony);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.SetGrayStrength(stony);
        }
    }


    /// <summary>
    /// 设置中毒状态 
    /// </summary>
    /// <param name="isPoison"></param>
    public void SetPoison(bool isPoison)
    {
        // Poison tints the body and every shown part purple through the blend colour. Clearing it
        // sets white.
        Color col = isPoison ? HotfixDef.ColorPurple : HotfixDef.ColorWhite;
        characterEntity.renderSys.SetBlendColor(col);
        if (bShowRide)
        {
            rideEntity.renderSys.SetBlendColor(col);
        }
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.SetBlendColor(col);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.SetBlendColor(col);
        }
    }
    /// <summary>
    /// In Image render mode the occlusion calls return at once, and the remembered state and camera
    /// event stay unchanged.
    /// </summary>
    public void OpenOcclusionShowEffect(CameraEvent cameraEvent = CameraEvent.BeforeImageEffects)
    {
        if (renderModel == ERenderSysMode.Image)
        {
            return;
        }
        isOpenOcclusion = true;
        occlusionCameraEvent = cameraEvent;
        characterEntity.renderSys.OpenOcclusionShowEffect(cameraEvent);
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.OpenOcclusionShowEffect(cameraEvent);
        }
        if (bShowRide)
        {
            rideEntity.renderSys.OpenOcclusionShowEffect(cameraEvent);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.OpenOcclusionShowEffect(cameraEvent);
        }
    }
    public void CloseOcclusionShowEffect()
    {
        if (renderModel == ERenderSysMode.Image)
        {
            return;
        }
        isOpenOcclusion = false;
        characterEntity.renderSys.CloseOcclusionShowEffect();
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.CloseOcclusionShowEffect();
        }
        if (bShowRide)
        {
            rideEntity.renderSys.CloseOcclusionShowEffect();
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.CloseOcclusionShowEffect();
        }
    }

    /// <summary>
    /// Only the body and the ride get this material. Accessory and halo keep the default material
    /// set when they were created.
    /// </summary>
    public void SetMaterial(Material mat)
    {
        characterEntity.renderSys.SetMaterial(mat, !(this is UICharacterDisplay));
        if (bShowRide)
        {
            rideEntity.renderSys.SetMaterial(mat, !(this is UICharacterDisplay));
        }
    }

    /// <summary>
    /// An empty name, or "sprites_default" in any letter case, is replaced with
    /// "Role_Sprites_Default" before the lookup by the body's current animation id.
    /// </summary>
    public void SetMaterial(string materialName)
    {
        if (string.IsNullOrEmpty(materialName)|| materialName.ToLower()== "sprites_default")
        {
            materialName = "Role_Sprites_Default";
        }
        SetMaterial(MaterialManager.Instance.GetMaterial(characterEntity.animatorItemSys.curAnimId, materialName));
    }

    public void SetRenderColor(Color col)
    {
        characterEntity.renderSys.SetRenderColor(col);
        if (bShowRide)
        {
            rideEntity.renderSys.SetRenderColor(col);
        }
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.SetRenderColor(col);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.SetRenderColor(col);
        }
    }

    /// <summary>
    /// Alpha goes through each item system's render system, plus the halo entity's. The body's
    /// value is always applied.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        animItemSys.renderSys.SetAlpha(alpha);
        if (bShowRide)
        {
            rideAnimItemSys.renderSys.SetAlpha(alpha);
        }
        if (bShowAccessory)
        {
            accessoryAnimItemSys.renderSys.SetAlpha(alpha);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.SetAlpha(alpha);
        }
    }

    /// <summary>
    /// The layer is stored first, so parts shown later in setAccessory, SetRide and SetHalo use it
    /// too.
    /// </summary>
    public void SetLayer(int layer)
    {
        displayLayer = layer;
        characterEntity.gameObjectSys.SetLayer(layer);
        if (bShowRide)
        {
            rideEntity.gameObjectSys.SetLayer(layer);
        }
        if (bShowAccessory)
        {
            accessoryEntity.gameObjectSys.SetLayer(layer);
        }
        if (bShowHalo)
        {
            haloEntity.gameObjectSys.SetLayer(layer);
        }
    }

    /// <summary>
    /// Returns the value cached by the last refreshHeight, not a fresh measurement.
    /// </summary>
    public override int GetHeight()
    {
        return characterLocalTopPixelHPos;
    }

    /// <summary>
    /// Priority goes to the ride's width while riding, then the static picture's width, then the
    /// body animation's width.
    /// </summary>
    public override int GetWidth()
    {
        if (bShowRide)
        {
            return rideAnimItemSys.curAnimData.width;
        }
        if (!characterIsAnim)
        {
            return characterPicInfo.width;
        }
        return animItemSys.curAnimData.width;
    }

    /// <summary>
    /// Pivot always describes the body, even while riding.
    /// </summary>
    public Vector2 GetPivot()
    {
        if (characterIsAnim)
        {
            return new Vector2(animItemSys.curAnimData.pivotx, animItemSys.curAnimData.pivoty);
        }
        return new Vector2(characterPicInfo.pivotx, characterPicInfo.pivoty);
    }

    public Vector3 GetCenterWorldPos()
    {
        // Raises the parent's world position by height × 0.005, half the 0.01 pixel scale used for
        // SpriteRenderer offsets. For example, a height of 200 raises y by 1.0.
        Vector3 pos = parentTransform.position;
        pos.y += GetHeight() * 0.005f;
        return pos;
    }

    public void KillDoColorTween()
    {
        if (_doColorTarget != null)
        {
            DOTween.Kill(_doColorTarget);
        }
    }

    /// <summary>
    /// 根据调色渐变
    /// </summary>
    public Tweener DOColor(Color col, float duration)
    {
        // Tweens the body's render colour toward col. Each step goes through SetRenderColor, so
        // every shown part follows. The shared target lets KillDoColorTween stop it.
        return DOTween.To(characterEntity.renderSys.GetRenderColor, SetRenderColor, col, duration)
            .SetAutoKill(true)
            .SetTarget(doColorTarget);
    }

    /// <summary>
    /// Hooks for subclasses, called once when the ride or accessory displayer is first created.
    /// </summary>
    protected virtual void onRideCreate()
    {
    }

    protected virtual void onAccessoryCreate()
    {
    }

    /// <summary>
    /// Does nothing if no accessory was ever created. Otherwise it resets the accessory, drops its
    /// occlusion effect and layer, disposes any pending wait, and raises OnAccessoryChange.
    /// </summary>
    private void clearAccessory()
    {
        if (accessoryAnimItemSys == null)
        {
            return;
        }
        accessoryAnimItemSys.ResetData();
        accessoryEntity.renderSys.CloseOcclusionShowEffect();
        accessoryEntity.gameObjectSys.SetLayer(HotfixDef.DefaultLayer);
        accessoryWaitLoader?.Dispose();
        bShowAccessory = false;
        OnAccessoryChange?.Invoke();
    }

    private void setAccessory(uint animId)
    {
        // A missing headdress config or IsFront puts the accessory in front of the body. Otherwise
        // it goes behind.
        var tbHeadDress = Manager<cfg.ConfigManager>.Instance.GetHeaddressFrameConfig(animId);
        ECharacterLayerDirection direction = tbHeadDress == null || tbHeadDress.IsFront ? ECharacterLayerDirection.Front : ECharacterLayerDirection.Back;
        if (accessoryAnimItemSys == null)
        {
            GameObject accessory = characterLayerCtrl.GetDisplayer(ECharacterLayer.Accessory, direction);
            accessory.transform.localScale = characterEntity.gameObjectSys.originalLocalScale;
            accessoryEntity = new AnimationEntity(accessory);
            accessoryEntity.gameObjectSys.SetLocalRotation(Quaternion.identity);
            accessoryEntity.renderSys.SetMaterial(MaterialManager.Instance.defaultMat, !(this is UICharacterDisplay));
            accessoryAnimItemSys = accessoryEntity.animatorItemSys;
            onAccessoryCreate();
        }
        else
        {
            characterLayerCtrl.UpdateDisplayerSort(ECharacterLayer.Accessory, direction);
        }

        // The accessory is synced to the current speed, loop mode, action and direction only when
        // its animation loads. The attach descriptor then comes from config, or Head with zero
        // offset.
        bShowAccessory = accessoryAnimItemSys.SetAnimId(animId, !syncLoadAtlas);
        if (bShowAccessory)
        {
            if (isOpenOcclusion)
            {
                accessoryEntity.renderSys.OpenOcclusionShowEffect(occlusionCameraEvent);
            }
            accessoryEntity.gameObjectSys.SetLayer(displayLayer);
            accessoryAnimItemSys.SetPlaySpeed(gPlaySpeed);
            accessoryAnimItemSys.isLoop = gIsLoop;
            accessoryAnimItemSys.SetActionAndDirection(curAnimType, curAnimDirection);
            if (tbHeadDress != null)
            {
                accessoryAttachDes = new AttachDes((EAttachType)tbHeadDress.AttachType, tbHeadDress.AttachOffsetX, tbHeadDress.AttachOffsetY);
            }
            else
            {
                accessoryAttachDes = new AttachDes(EAttachType.Head, 0, 0);
            }

            updateAccesstoryOffset();
            OnAccessoryChange?.Invoke();
        }
    }

    /// <summary>
    /// While riding, the body is attached to the ride's current frame through updateOffset.
    /// Otherwise it sits at its own configured offset: integer offsets in Image mode, float offsets
    /// in any other mode.
    /// </summary>
    private void updateCharacterOffset()
    {
        if (bShowRide)
            updateOffset(rideEntity.animatorItemSys, characterEntity.animatorItemSys, characterAttachDes);
        else
        {
            ERenderSysMode sysMode = renderModel;
            if (sysMode == ERenderSysMode.Image)
                characterEntity.gameObjectSys.SetLocalPosition((float)characterAttachDes.offsetX, (float)characterAttachDes.offsetY, 0);
            else
                characterEntity.gameObjectSys.SetLocalPosition(characterAttachDes.offsetXf, characterAttachDes.offsetYf, 0);
        }
    }

    private void updateAccesstoryOffset()
    {
        updateOffset(characterEntity.animatorItemSys, accessoryEntity.animatorItemSys, accessoryAttachDes);
    }

    /// <summary>
    /// SpriteRenderer mode uses the float offsets and scales pixel values by 0.01. Other modes use
    /// integer offsets unscaled. CharacterRoot adds the body's local position, and Middle also adds
    /// characterMidHPixelOffset. For example, 40 px in SpriteRenderer mode adds 0.4. Other types
    /// use the offset alone.
    /// </summary>
    private void updateHaloOffset()
    {
        if (!bShowHalo)
        {
            return;
        }
        float x = 0f;
        float y = 0f;
        float coef = this.renderModel == ERenderSysMode.Image ? 1f : 0.01f;
        if (this.renderModel == ERenderSysMode.SpriteRenderer)
        {
            coef = 0.01f;
            x = haloAttachDes.offsetXf;
            y = haloAttachDes.offsetYf;
        }
        else
        {
            coef = 1f;
            x = haloAttachDes.offsetX;
            y = haloAttachDes.offsetY;
        }

        if (haloAttachDes.type == EAttachType.CharacterRoot)
        {
            Vector3 rootlocalPos = characterEntity.gameObjectSys.transform.localPosition;
            x += rootlocalPos.x;
            y += rootlocalPos.y;
        }
        else if (haloAttachDes.type == EAttachType.Middle)
        {
            Vector3 rootlocalPos = characterEntity.gameObjectSys.transform.localPosition;
            x += rootlocalPos.x;
            y += rootlocalPos.y + this.characterMidHPixelOffset * coef;
        }
        haloEntity.gameObjectSys.Set2DLocalPosition(x, y);
    }

    /// <summary>
    /// Copies material, blend colour, effect strength and gray strength from one render system to
    /// another. It is used so a newly created ride matches the body.
    /// </summary>
    private void copyEffect(RenderSystem fromRenderSys, RenderSystem toRenderSys)
    {
        toRenderSys.SetMaterial(fromRenderSys.GetMaterial(), !(this is UICharacterDisplay));
        toRenderSys.SetBlendColor(fromRenderSys.blendColor);
        toRenderSys.SetEffectStrength(fromRenderSys.effectStrength);
        toRenderSys.SetGrayStrength(fromRenderSys.grayStrength);
    }

    /// <summary>
    /// Head attaches to the base animation's current frame coordinate, with y negated. Middle uses
    /// characterMidHPixelOffset. Other types add no pixel offset, and None also ignores the base's
    /// position. Flipping negates only the pixel x, not the configured offset. For example, a
    /// SpriteRenderer with coordinate (10, 50), flipped, base at origin and zero offset ends at
    /// (-0.1, -0.5). Render modes other than these two leave the position unchanged.
    /// </summary>
    private void updateOffset(AnimatorItemSystem baseAnim, AnimatorItemSystem offsetAnim, AttachDes attachDes)
    {
        Vector2 pixelOffset = Vector2.zero;
        if (attachDes.type == EAttachType.Head)
        {
            pixelOffset = baseAnim.GetCurCoord();
            pixelOffset.y = -pixelOffset.y;
        }
        else if (attachDes.type == EAttachType.Middle)
        {
            pixelOffset.y = characterMidHPixelOffset;
        }
        int flipCoef = IsFlipX ? -1 : 1;
        Vector3 localPos = attachDes.type == EAttachType.None ? Vector3.zero : baseAnim.gameObjectSys.transform.localPosition;
        Vector3 finalLocalPos = offsetAnim.gameObjectSys.transform.localPosition;
        switch (offsetAnim.renderSys.renderModel)
        {
            case ERenderSysMode.SpriteRenderer:
                finalLocalPos.x = pixelOffset.x * 0.01f * flipCoef + localPos.x + attachDes.offsetXf;
                finalLocalPos.y = pixelOffset.y * 0.01f + localPos.y + attachDes.offsetYf;
                offsetAnim.gameObjectSys.SetLocalPosition(finalLocalPos);
                break;
            case ERenderSysMode.Image:
                finalLocalPos.x = pixelOffset.x * flipCoef + localPos.x + attachDes.offsetX;
                finalLocalPos.y = pixelOffset.y + localPos.y + attachDes.offsetY;
                offsetAnim.gameObjectSys.SetAnchoredPosition(finalLocalPos.x, finalLocalPos.y);
                break;
        }
    }

    private void refreshHeight()
    {
        // The live sprite's rect height and pixel pivot are preferred. Before a sprite exists, the
        // animation data's height and relative pivot are used instead.
        int height = 0, pivoty = 0;
        if (characterIsAnim)
        {
            Sprite sprite = characterEntity.renderSys.GetSprite();
            if (sprite == null)
            {
                height = animItemSys.curAnimData.height;
                pivoty = (int)(animItemSys.curAnimData.pivoty * animItemSys.curAnimData.height);
            }
            else
            {
                height = (int)sprite.rect.height;
                pivoty = (int)sprite.pivot.y;
            }
        }
        else
        {
            height = characterPicInfo.height;
            pivoty = (int)(characterPicInfo.pivoty * height);
        }

        // The body's local y is added so its offset is part of the top height. For example, height
        // 120 with pivot 0.25 gives pivoty 30; with local y 0.2 in SpriteRenderer mode (20 px),
        // the top is 120 - 30 + 20 = 110 and the middle offset is 60 - 30 = 30.
        float SumY = characterEntity.gameObjectSys.transform.localPosition.y;
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            SumY = SumY * 100f; //改为像素单位，方便计算
        }
        characterLocalTopPixelHPos = (int)(height - pivoty + SumY);
        characterMidHPixelOffset = (int)(height * 0.5f - pivoty);

        // The halo depends on the middle offset just computed, so it is repositioned here.
        updateHaloOffset();
    }

    protected override void OnDestroy()
    {
        // Occlusion is closed while the entities still exist. Events are cleared before the
        // entities and loaders are released, and base.OnDestroy runs last, after this class's
        // state is cleared.
        CloseOcclusionShowEffect();
        animatorDestroy();
        OnCharacterChange = null;
        OnRideChange = null;
        OnAccessoryChange = null;
        renderModel = ERenderSysMode.None;
        _doColorTarget = null;
        parentTransform = null;
        characterGameObject = null;
        rideGameObject = null;
        characterLayerCtrl.Destroy();
        characterLayerCtrl = null;
        if (characterEntity != null)
        {
            characterEntity.Destroy();
        }
        characterEntity = null;
        if (rideEntity != null)
        {
            rideEntity.Destroy();
        }
        rideEntity = null;
        if (accessoryEntity != null)
        {
            accessoryEntity.Destroy();
        }
        accessoryEntity = null;
        bShowHalo = false;
        haloSys = null;
        if (haloEntity != null)
        {
            haloEntity.Destroy();
        }
        haloEntity = null;
        characterWaitLoader?.Dispose();
        characterWaitLoader = null;
        accessoryWaitLoader?.Dispose();
        accessoryWaitLoader = null;

        characterLocalTopPixelHPos = 0;
        isOpenOcclusion = false;
        characterIsAnim = false;
        if (characterPicInfo.IsValid)
        {
            characterPicInfo = StaticPicInfo.Default;
        }
        base.OnDestroy();
    }
}
