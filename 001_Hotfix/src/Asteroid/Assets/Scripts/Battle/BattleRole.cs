/*
 * Drives one combatant on the battle field. It wraps a CharacterEntity and its BattleUnitUI, maps
 * a slot index 0–19 to a home point and an off-screen entry point, and keeps HP and MP in RoleData
 * in step with the world UI. It also offers coroutines that a battle command runner yields on to
 * move, return, flash, fade and play skill effects. Most of these coroutines stop once
 * BattleCommandRunner.runningStatus is Stop, checking on entry and after each wait. Animator frame
 * events set IsHit, IsContinueHit and currentAnimationCompleted, which those coroutines poll.
 * Tweens, Rx subscriptions and spawned effects are recorded in m_Tweeners, m_IDisposables and
 * m_AnimationEffects, so DestroyAction can finish or stop them together; Dispose runs
 * DestroyAction and then despawns the entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;
using Newtonsoft.Json;
using Hotfix;

/// <summary>
/// 战斗人物类
/// </summary>
public class BattleRole : IDisposable, IDescriptor
{
    /// <summary>
    /// 按照站位存储
    /// </summary>
    public static int[] placeOfIndex = { 2, 3, 1, 4, 0, 7, 8, 6, 9, 5, 12, 13, 11, 14, 10, 17, 18, 16, 19, 15 };
    /// <summary>
    /// 按照下标存储站位
    /// </summary>
    public static int[] placeToIndex = { 9, 7, 5, 6, 8, 4, 2, 0, 1, 3, 19, 17, 15, 16, 18, 14, 12, 10, 11, 13 };

    #region offect of the battle position

    /// <summary>
    /// 战斗位置的偏移量
    /// </summary>
    private static Vector2[] offsetPosLow = new Vector2[]
    {
        new Vector2(3.48f, -1.74f), // 两竖的距离
        new Vector2(2.33f, -0.6f), // 两斜的距离
        new Vector2(-3.15f, 0.7854f), // 怪物位置冲突，自己调整
        new Vector2(-2.125f, -0.148f) // 敌方两斜的距离
    };
    /// <summary>
    /// Same layout as offsetPosLow, for the middle camera setting. It holds four row offsets, one
    /// per group of five places (0–4, 5–9, 10–14, 15–19), and GetPositionByIndex multiplies each
    /// one component-wise by (X_interval, Y_interval). CameraOffset picks one of the three tables
    /// by battleCameraIndex.
    /// </summary>
    private static Vector2[] offsetNormal = new Vector2[]
    {
        new Vector2(4.14f, -2.24f), // 两竖的距离
        new Vector2(2.912f, -1.1f), // 两斜的距离
        new Vector2(-3.448f, 1.0625f), // 怪物位置冲突，自己调整
        new Vector2(-2.125f, -0.148f) // 敌方两斜的距离
    };
    /// <summary>
    /// Row offsets for camera index 2. Compared with the middle table, the third and fourth rows
    /// sit further out: for example, the fourth row has x -2.85 instead of -2.125 and no y offset.
    /// </summary>
    private static Vector2[] offsetPosHigh = new Vector2[]
    {
        new Vector2(4.14f, -2.29f), // 两竖的距离
        new Vector2(3.12f, -1.05f), // 两斜的距离
        new Vector2(-4.25f, 1.19f), // 怪物位置冲突，自己调整
        new Vector2(-2.85f, 0f) // 敌方两斜的距离
    };

    /// <summary>
    /// 三个战斗场景偏移数据
    /// </summary>
    private static Vector2[][] CameraOffset = new Vector2[][]
    {
        offsetPosLow,
        offsetNormal,
        offsetPosHigh
    };

    /// <summary>
    /// Column spacing multiplier per camera index. GetPositionByIndex adds (place % 5 - 2) *
    /// (X_interval, Y_interval) * this value, so the middle column of a row is not shifted, and for
    /// camera index 1 the outermost columns move by ±2.4 intervals.
    /// </summary>
    private static float[] PosOffect = new float[]
    {
        1.05f,
        1.2f,
        1.25f
    };
    #endregion

    #region offect of the battle position

    /// <summary>
    /// 镜像关系
    /// </summary>
    public static int[] indexOfOtherSide = new int[] {
        /*  0 1 2 3 4 5 6 7 8  9*/
        10,12,11,14,13,15,17,16,19,18,
         0, 2, 1, 4, 3, 5, 7, 6, 9, 8
    };

    #endregion

    /// <summary>
    /// Backing slot number; change it only through Index so that Side stays consistent with it.
    /// </summary>
    int _index = 0;

    public int Index
    {
        get { return _index; }
        set
        {
            _index = value;
            // Slots below 10 are the left side and every other value the right; a negative value
            // also counts as left. GetPositionByIndex uses the same below-10 split to choose the
            // off-screen direction.
            Side = _index < 10 ? EntrySide.Left : EntrySide.Right;
        }
    }

    public string Name
    {
        get
        {
            // Returns an empty string when RoleData has no Char, so callers can show the name
            // without checking Char themselves.
            var name = "";
            if (RoleData.Char != null) name = RoleData.Char.Name;
            return name;
        }
    }

    /// <summary>
    /// Both flags read the world UI and report false when the entity has no BattleUnitUI.
    /// </summary>
    public bool IsPlayer => m_WorldUI?.isPlayer ?? false;
    public bool IsPlayerPet => m_WorldUI?.isPlayerPet ?? false;
    public EntrySide Side { get; private set; }
    public Vector3 InitPosition { get; set; }
    public Direction InitDirection { get; set; }
    public Vector3 OutScreenPosition { get; set; }
    public bool IsInPosition { get; set; }
    /// <summary>
    /// Reads and writes the entity transform directly, so a write also moves the role in the middle
    /// of a tween. Several coroutines compare this exact value with InitPosition to decide whether
    /// the role is home.
    /// </summary>
    public Vector3 CurrentPosition
    {
        get => m_Entity.transform.position;
        set => m_Entity.transform.position = value;
    }
    public Direction CurrentDirection
    {
        get => m_Entity.direction;
        set => m_Entity.direction = value;
    }
    public ActionType CurrentAnimationType => m_Entity.DisplaySys.curAnimType;
    /// <summary>
    /// Speed in world units per second for the speed-based walk tween in ChangePostion.
    /// </summary>
    public float MoveSpeed { get; set; } = 2.4f;
    public BattleRoleData RoleData { get; set; }
    /// <summary>
    /// The flag is stored on the world UI rather than here; RefreshUI resets it to false.
    /// </summary>
    public bool HasSecondAction
    {
        get => m_WorldUI.HasSecondAction;
        set => m_WorldUI.HasSecondAction = value;
    }

    /// <summary>
    /// Action mark currently shown on the battle index image; it starts at 1 and RefreshUI resets
    /// it to 1.
    /// </summary>
    private int m_ActionSequence = 1;

    public int ActionSequence
    {
        get => m_ActionSequence;
        set
        {
            // Values greater than 2 are dropped and the previous mark stays. Any other value is
            // stored, and the sprite whose file name ends in that number is loaded.
            if (value > 2) return;

            m_ActionSequence = value;
            SpriteLoader.Get(m_WorldUI.battleIndeximg.gameObject).LoadSprite(
                $"assets/res/art/ui/atlastex/elravex_battle/action_mark_{m_ActionSequence}.png",//动作标记
                null, true, true);
        }
    }

    public Transform EntityTransform => m_Entity.transform;
    public FrameItem frame => m_WorldUI.FrameItem;

    protected DebuffEffectManager m_DebuffEffectManager;
    /// <summary>
    /// Looked up among the entity's children on first use and then cached, so m_Entity must already
    /// be assigned; the constructor sets m_Entity before it first touches this property.
    /// </summary>
    public DebuffEffectManager debuffEffectManager
    {
        get
        {
            if (m_DebuffEffectManager == null)
            {
                m_DebuffEffectManager = m_Entity.GetComponentInChildren<DebuffEffectManager>();
            }
            return m_DebuffEffectManager;
        }
    }
    /// <summary>
    /// CanSelect gates SetSelected: while it is false, a request to select hides the frame and the
    /// ring instead of showing them.
    /// </summary>
    public bool CanSelect { get; set; }
    /// <summary>
    /// Only SetSelected changes this value.
    /// </summary>
    public bool IsSelected { get; private set; }

    /// <summary>
    /// Rx subscriptions still running, keyed by a hash code of the observable or of the
    /// subscription, so DestroyAction can dispose whatever a coroutine left running. Code that
    /// finishes normally removes its own entry.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();

    /// <summary>
    /// Interval subscription created by StartLookAtTarget; the finally block of Dispose disposes
    /// it.
    /// </summary>
    private IDisposable m_LookAtTargetAction;
    private CharacterEntity m_Entity;
    private BattleUnitUI m_WorldUI;
    /// <summary>
    /// Animation id last applied to the display. RefreshData compares it with the new data to skip
    /// reloading the same character, and the frame handler checks it for the one id with double-hit
    /// timing.
    /// </summary>
    private uint NowAnimId;
    /// <summary>
    /// Counts DamageEffect frames for that one id; reset to 0 after each hit it raises and by
    /// DestroyAction.
    /// </summary>
    private int AttackTimes = 0;

    /// <summary>
    /// Seconds accumulated by OnLongPress since the last pointer down.
    /// </summary>
    private float LongPressAnimaTimes = 0f;
    /// <summary>
    /// Hold time in seconds before the info panel opens; it is also the maximum of the long-press
    /// progress slider.
    /// </summary>
    private const float longPressMaxTime = 0.3f;

    private bool m_changeScale = false;
    /// <summary>
    /// Local scale captured when the role is built, before any DoScale call.
    /// </summary>
    public Vector3 initScale;

    /// <summary>
    /// Callback set by SetAttackCallback; it receives true on a DamageEffect frame and false on a
    /// ContinueAttack frame.
    /// </summary>
    private UnityAction<bool> hitEffectAction;
    public CharacterEntity Entity => m_Entity;
    /// <summary>
    /// Uses the display's centre when a display exists, and the transform position otherwise.
    /// </summary>
    public Vector3 Center
    {
        get
        {
            return m_Entity == null || m_Entity.DisplaySys == null ? CurrentPosition : m_Entity.DisplaySys.GetCenterWorldPos();
        }
    }
    public BattleUnitUI WorldUI => m_WorldUI;
    /// <summary>
    /// Every tween started by this role is added here, so SetGlobalTimeScale can retime the active
    /// ones and DestroyAction can complete and kill them.
    /// </summary>
    private List<DG.Tweening.Tweener> m_Tweeners = new List<DG.Tweening.Tweener>();
    /// <summary>
    /// Spawned effects keyed by the effect's GetHashCode. The OnCompleted callbacks remove their
    /// own entry, and DestroyAction stops whatever is left.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();

    private EffectEntityBase[] m_VariantEffects = new EffectEntityBase[3];

    public float AnimationSpeed
    {
        get { return m_Entity.DisplaySys.PlaySpeed; }
        set { m_Entity.DisplaySys.PlaySpeed = value; }
    }
    /// <summary>
    /// The display plays at m_TimeScale * m_GlobalTimeScale; for example, a local 0.5 and a global
    /// 2 give 1.
    /// </summary>
    public float m_GlobalTimeScale = 1f;
    private float m_TimeScale = 1f;
    public float ActualInterval => m_Entity.DisplaySys.GetActualInterval();

    /// <summary>
    /// Sets the local factor and reapplies the product if a display exists; tweens are not touched
    /// here.
    /// </summary>
    public void SetTimeScale(float value)
    {
        m_TimeScale = value;

        if (m_Entity.DisplaySys != null)
        {
            m_Entity.DisplaySys.timeScale = m_TimeScale * m_GlobalTimeScale;
        }
    }

    /// <summary>
    /// Updates the global factor for the display, and sets each active tween's timeScale to the
    /// global value alone, without the local factor.
    /// </summary>
    public void SetGlobalTimeScale(float value)
    {
        m_GlobalTimeScale = value;
        m_Entity.DisplaySys.timeScale = m_TimeScale * m_GlobalTimeScale;

        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
            {
                tweener.timeScale = value;
            }
        }
    }
    public BattleUnitEvent OnPointerEnter { get; } = new BattleUnitEvent();

    public BattleUnitEvent OnPointerExit { get; } = new BattleUnitEvent();

    public BattleUnitEvent OnPointerUp { get; } = new BattleUnitEvent();

    public BattleUnitEvent OnPointerDown { get; } = new BattleUnitEvent();

    public bool IsDead
    {
        get
        {
            var roleData = RoleData;

            // A role with no RoleData counts as dead, so the look-at timer and other IsDead checks
            // stay inactive before RefreshData runs.
            return roleData == null || roleData.status.HasFlag(BC_FLAG.DEATH);
        }
    }

    public bool IsEquipDamage { set; get; }

    public bool SneakAttack { get; set; }
    public int AnimatorLoop { get; set; }
    /// <summary>
    /// Set by the last-frame event and cleared by the first-frame event; WaitForAnimationComplete
    /// and DestroyAction also force it to true.
    /// </summary>
    public bool currentAnimationCompleted { get; private set; }

    /// <summary>
    /// True after DoScale to any value other than exactly 1; Dispose resets it.
    /// </summary>
    public bool ChangeScale => m_changeScale;

    /// <summary>
    /// 是否骑宠
    /// </summary>
    public bool m_IsRiding => Entity.DisplaySys.ShowRide;

    public BattleRole(CharacterEntity entity)
    {
        disposedValue = false;
        isMirrorSide = false;
        NeedWaitDeadAction = false;
        m_WorldUI = entity.worldUI as BattleUnitUI;
        // The three frame events are hooked here; Dispose unhooks the same three handlers.
        entity.DisplaySys.OnFrameChanged += Animator_OnFrameChanged;
        entity.DisplaySys.OnFirstFrame += Animator_OnFirstFrame;
        entity.DisplaySys.OnLastFrame += Animator_OnLastFrame;
        // Must be assigned before the next line, because debuffEffectManager searches m_Entity's
        // children.
        m_Entity = entity;

        // Binds the debuff manager to this role and puts it at the entity's origin.
        debuffEffectManager.Init(this);
        debuffEffectManager.transform.localPosition = Vector3.zero;

        initScale = EntityTransform.localScale;

        // Starts the periodic turn-to-target timer unless the player setting turns it off.
        StartLookAtTarget();
        // The long-press slider runs from 0 to the 0.3 s threshold.
        WorldUI.LongPressAnimation.maxValue = longPressMaxTime;
    }

    /// <summary>
    /// Every 0.03 seconds, turns the role one direction step toward the current action target of
    /// the opposite side. It does so only while the role is alive, standing exactly at its home
    /// position, playing Idle at a nonzero speed and not in a sneak attack.
    /// </summary>
    private void StartLookAtTarget()
    {
        // A stored BattleLook value of 1 switches the behaviour off; the timer is then never
        // created.
        if (PlayerPrefs.HasKey("BattleLook") && PlayerPrefs.GetInt("BattleLook") == 1)//玩家设置
        {
            return;
        }

        // Disposing any earlier timer first keeps a single subscription per role.
        m_LookAtTargetAction?.Dispose();
        m_LookAtTargetAction = Observable.Interval(TimeSpan.FromSeconds(0.03f)).Subscribe(_ =>
        {
            if (
                (IsDead || CurrentPosition != InitPosition || CurrentAnimationType != ActionType.Idle || AnimationSpeed == 0 || SneakAttack)
            )
            {
                return;
            }
            // Slots 0–9 watch the target registered for slots 10–19, and the other way round; any
            // other index never turns.
            if (Index >= 0 && Index <= 9)    //永远看下标10-19的人
            {
                LookAtTarget(BattleDataHolder.actionTarget_index10to19);
            }
            else if (Index >= 10 && Index <= 19)
            {
                LookAtTarget(BattleDataHolder.actionTarget_index0to9);
            }
        });
    }

    /// <summary>
    /// Turns by only one of the eight steps per call, taking the shorter way round, so the periodic
    /// timer gives a gradual rotation. Example: facing 1 with the target at 6, the gap is 5, so it
    /// steps down: 1, then 0, then -1 wraps to 7, then 6.
    /// </summary>
    public void LookAtTarget(Transform target)
    {
        if (target != null && target.position != CurrentPosition)
        {
            // Directions are treated as a ring of values 0–7; the vector to the target is reduced
            // to one of them.
            int targetDir = (byte)((target.position - CurrentPosition).normalized.Vector2ToDirection());
            int nowDir = (byte)m_Entity.direction;
            if (targetDir != nowDir)
            {
                // Steps up when the target is at most four steps ahead, or when it is four or more
                // steps behind (going up then wraps round sooner); otherwise it steps down. A gap
                // of exactly four always steps up.
                if ((nowDir < targetDir && targetDir - nowDir <= 4) || (nowDir > targetDir && nowDir - targetDir >= 4))
                {
                    nowDir += 1;
                }
                else
                {
                    nowDir -= 1;
                }
                // Wraps -1 to 7 and 8 to 0 before casting back to Direction.
                if (nowDir < 0)
                {
                    nowDir += 8;
                }
                nowDir %= 8;
                CurrentDirection = (Direction)(byte)nowDir;
            }
        }
    }

    /// <summary>
    /// Registers this transform under its own slot in BattleDataHolder, so the opposite side's
    /// look-at timers turn toward it; false clears the slot.
    /// </summary>
    public void SetAsActionTargetForLookAt(bool isActionTarget)
    {
        if (isActionTarget)
        {
            BattleDataHolder.SetActionTarget(Index, EntityTransform);
        }
        else
        {
            BattleDataHolder.SetActionTarget(Index, null);
        }
    }

    /// <summary>
    /// Resets the per-turn action mark and the second-action flag before the world UI reads this
    /// role.
    /// </summary>
    private void RefreshUI()
    {
        ActionSequence = 1;
        HasSecondAction = false;

        m_WorldUI.SetData(this);
    }

    /// <summary>
    /// Applies fresh battle data in this order: it picks the home and off-screen points, then
    /// either starts the role off screen for an entrance (APPEAR flag) or snaps it home, and
    /// finally holds dead roles on their death frame.
    /// </summary>
    public void RefreshData(BattleRoleData data)
    {
        RoleData = data;

        RefreshUI();
        // Show runs before the dead check, so a dead role that was not hidden earlier becomes
        // visible and then holds its death frame.
        Show();

        // Uses the normal layout when the local player's own slot is below 10, or in watch and
        // replay modes. Otherwise the mirror table swaps the two sides, so a role in slot 10 is
        // drawn where slot 0 normally stands.
        if (BattleDataHolder.selfRoleIndex < 10 || BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH
            || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
            SetNormalSidePosition();
        else
            SetMirrorSidePosition();

        string aniMatPath = "";
        // result tells whether a material config exists for this data; it decides both the
        // material swap and the outline.
        bool result = EntityFactory.GetAniMatConfig(RoleData, out aniMatPath);
        // An entering role loads the full character (animation, weapon and base ids plus the
        // material path) and waits at OutScreenPosition, with IsInPosition false and full alpha.
        if (RoleData.status.HasFlag(BC_FLAG.APPEAR))
        {
            NowAnimId = (uint)data.Char.AnimationId;
            m_Entity.DisplaySys.SetCharacter(NowAnimId, (uint)data.Char.WeaponsAnimid, (uint)data.Char.BaseAnimid, aniMatPath);
            IsInPosition = false;
            CurrentPosition = OutScreenPosition;
            CurrentDirection = InitDirection;
            SetAlpha(1);
        }
        else
        {
            IsInPosition = true;
            CurrentPosition = InitPosition;
            uint animId = (uint)data.Char.AnimationId;
            // Reloads only when the animation id changed, and then with weapon and base ids 0 and
            // no material path.
            if (NowAnimId != animId)
            {
                SetAnim(animId);
            }

            // A sneak-attacking role keeps its current facing.
            if (!SneakAttack)
            {
                // If the role already faces home, the current animation restarts in that direction
                // (Idle during a replay while the role is alive). Otherwise only the facing is
                // reset.
                if (CurrentDirection == InitDirection)
                {
                    var playType = m_Entity.DisplaySys.curAnimType;
                    if (Manager<BattleRelpayManager>.Instance.rePlayBattle && !IsDead)
                    {
                        playType = ActionType.Idle;
                    }
                    m_Entity.DisplaySys.Play(playType, InitDirection, true);
                }
                else
                {
                    CurrentDirection = InitDirection;
                }
            }

            // HP/MP sliders are hidden for the opposing side in player-versus-player battles, and
            // for every role when watching PvP.
            if ((BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P && !Manager<BattleManager>.Instance.IsPlayerSide(Side))
                || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
            {
                m_WorldUI.SetSliderEnabled(false);
            }
            else
            {
                m_WorldUI.SetSliderEnabled(true);
            }

            m_WorldUI.SetNameEnabled(true);

            if (result)
            {
                Material material = Singleton<MaterialManager>.Instance.GetMaterial(aniMatPath);
                m_Entity.DisplaySys.SetMaterial(material);
            }
        }

        // Runs in both branches, so the outline follows the material config even for entering
        // roles.
        m_Entity.DisplaySys.SetOutline(result);

        // A dead role counts as in position, loses its slider and is held on the death pose.
        if (IsDead)
        {
            IsInPosition = true;
            m_WorldUI.SetSliderEnabled(false);
            var instance = Manager<BattleRelpayManager>.Instance;
            // During a replay, a dead role is hidden when it is on the left outside the PvP modes,
            // or when the replay manager reports that its slot flew out. isHide then stops Show
            // from revealing it again while it stays dead.
            if (instance.rePlayBattle)
            {
                //回放时 非玩家阵营 死亡的直接隐藏
                if (instance.realBattleType != BATTLE_TYPE.P_vs_P && instance.realBattleType != BATTLE_TYPE.PVP_WATCH &&
                    Side == EntrySide.Left)
                {
                    Hide();
                    isHide = true;
                }
                else if (instance.CheckFlyOut(Index))
                {
                    Hide();
                    isHide = true;
                }
            }
            // Requests frame int.MaxValue of the Dead action in the current direction.
            PlaySingleFrame(ActionType.Dead, int.MaxValue);
        }


    }

    /// <summary>
    /// Loads the character with an animation id only (weapon and base ids 0, no material) and
    /// records that id in NowAnimId.
    /// </summary>
    public void SetAnim(uint aniId)
    {
        m_Entity.DisplaySys.SetCharacter(aniId, 0, 0, "");
        NowAnimId = aniId;
    }

    /// <summary>
    /// Runs on the first frame of every animation. It re-centres the world UI under the entity,
    /// rescales the frame item and rebinds its pointer and long-press callbacks, so the bindings
    /// exist once any animation has started.
    /// </summary>
    void Animator_OnStarted()
    {
        (WorldUI).transform.localPosition = Vector3.zero;
        WorldUI.FrameItem.SetDOScale();//调头像大小

        WorldUI.FrameItem.OnPointerUp = Entity_OnPointerUp;
        WorldUI.FrameItem.OnPointerDown = Entity_OnPointerDown;

        WorldUI.FrameItem.OnLongPress = OnLongPress;
    }
    /// <summary>
    /// A new play begins: the loop counter goes back to 0 and the completion flag is cleared for
    /// the waiters.
    /// </summary>
    void Animator_OnFirstFrame()
    {
        AnimatorLoop = 0;
        currentAnimationCompleted = false;

        Animator_OnStarted();
    }
    /// <summary>
    /// AnimatorLoop counts how many times the last frame has been reached since the last first
    /// frame.
    /// </summary>
    void Animator_OnLastFrame()
    {
        AnimatorLoop++;
        currentAnimationCompleted = true;
    }
    /// <summary>
    /// Turns sound markers on animation frames into hit signals: DamageEffect sets IsHit and calls
    /// the callback with true, while ContinueAttack sets IsContinueHit and calls it with false.
    /// </summary>
    void Animator_OnFrameChanged(SoundIDType soundType)
    {
        if (soundType == SoundIDType.DamageEffect)
        {
            // For animation id 112800 only every second DamageEffect frame counts: the first frame
            // only raises the count, the second raises a hit, and then the count restarts at 0.
            if (NowAnimId == 112800)  //连射倏忽
            {
                AttackTimes++;
                if (AttackTimes > 1)
                {
                    IsHit = true;
                    hitEffectAction?.Invoke(true);
                    AttackTimes = 0;
                }
            }
            else
            {
                IsHit = true;
                hitEffectAction?.Invoke(true);
            }
        }
        else if (soundType == SoundIDType.ContinueAttack)
        {
            // Nothing in this class sets IsContinueHit back to false.
            IsContinueHit = true;
            hitEffectAction?.Invoke(false);
        }
    }

    /// <summary>
    /// The name frame and ring are shown only when CanSelect is true and selection is requested;
    /// every other combination hides both and clears IsSelected.
    /// </summary>
    public void SetSelected(bool isSelected)
    {
        if (CanSelect && isSelected)
        {
            frame.SetVisible(true);//其实是目标框，该名字框本身
            Entity.ShowSelectRing(true);
            IsSelected = true;
        }
        else
        {
            frame.SetVisible(false);
            Entity.ShowSelectRing(false);
            IsSelected = false;
        }
    }

    /// <summary>
    /// Notifies subscribers first, then restarts the long-press timer.
    /// </summary>
    void Entity_OnPointerDown()
    {
        OnPointerDown.Invoke(this);

        LongPressAnimaTimes = 0f;
    }

    /// <summary>
    /// Releasing the pointer hides the long-press progress slider if it was showing.
    /// </summary>
    void Entity_OnPointerUp()
    {
        OnPointerUp.Invoke(this);

        if (WorldUI.LongPressAnimation.gameObject.activeSelf)
        {
            WorldUI.LongPressAnimation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each call adds Time.deltaTime. Below 0.3 s the slider shows the progress; once the threshold
    /// is reached, the slider hides and the character info panel opens for RoleData.Char. At 60 fps
    /// that takes about 18 calls.
    /// </summary>
    void OnLongPress()
    {
        // Long press works only in player-versus-environment battles.
        if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.P_vs_E)
        {
            return;
        }

        LongPressAnimaTimes += Time.deltaTime;
        if (LongPressAnimaTimes < longPressMaxTime)
        {
            WorldUI.LongPressAnimation.gameObject.SetActive(true);
            WorldUI.LongPressAnimation.value = LongPressAnimaTimes;
        }
        else
        {
            WorldUI.LongPressAnimation.gameObject.SetActive(false);

            BattleMessageTips panel = UIManager.GetUIPanel<BattleMessageTips>();
            // Every later call past the threshold also reaches this branch, so an already shown
            // panel is left alone.
            if (panel.eUIState == EUIState.Show) return;

            panel.Open(RoleData.Char);
        }
    }

    /// <summary>
    /// 立即隐藏
    /// </summary>
    public void Hide()
    {
        // Deactivates the whole entity object; timers and tweens keep running.
        m_Entity.gameObject.SetActive(false);
    }

    /// <summary>
    /// 立即显示，一定要在LoadComplete里调用，否则层级顺序不对
    /// </summary>
    public void Show()
    {
        // A dead role that was hidden on purpose stays hidden. Setting the flag to Show tells a
        // running Disappear fade not to hide the role when it ends.
        if (isHide && IsDead) return;
        disparingFlag = EnumDisappear.Show;
        isHide = false;
        m_Entity.gameObject.SetActive(true);
    }

    public void ResetDirection()
    {
        CurrentDirection = InitDirection;
    }

    public void SetSEAutoPlay(bool auto)
    {
        m_Entity.DisplaySys.PlaySeFlag = auto;
    }

    public void ShowSkillName(string skill)
    {
        m_WorldUI.ShowSkillName(skill);
    }

    /// <summary>
    /// Adds deltaHp to Hp, clamped to 0..MaxHp, updates the bar, and shows the requested delta as
    /// floating text rather than the clamped change. Example: Hp 10 with delta -25 gives Hp 0, and
    /// the text shows -25. Returns this so calls can be chained.
    /// </summary>
    public BattleRole ModifyHp(int deltaHp, bool isHealthWhileZero = true, bool exdamage = false)
    {
        RoleData.Char.Hp += deltaHp;
        if (RoleData.Char.Hp < 0)
        {
            RoleData.Char.Hp = 0;
        }

        if (RoleData.Char.Hp > RoleData.Char.MaxHp)
        {
            RoleData.Char.Hp = RoleData.Char.MaxHp;
        }

        m_WorldUI.SetHp(RoleData.Char.Hp, Manager<BattleManager>.Instance.IsPlayerSide(Side));

        // Colour rule: a gain is green, a loss red, and zero is white when isHealthWhileZero is
        // true and blue otherwise.
        FontStyleColor color = FontStyleColor.Red;
        deltaHp.ToString();
        if (deltaHp > 0)
        {
            color = FontStyleColor.Green;
        }
        else if (deltaHp < 0)
        {
            color = FontStyleColor.Red;
        }
        else
        {
            color = isHealthWhileZero == true ? FontStyleColor.White : FontStyleColor.Blue;
        }

        Vector2 offect = Vector2.zero;
        // exdamage overrides the colour with orange and lifts the text by 30 on y.
        if (exdamage)
        {
            color = FontStyleColor.Orange;
            offect = new Vector2(0, 30);
        }

        FloatingTextCreater.CreateAndShowMultiTexts(deltaHp, color, m_Entity.transform, offect);
        return this;
    }

    /// <summary>
    /// Unlike ModifyHp, there is no upper clamp: Mp stops only at 0, and the text shows the part
    /// actually removed. Example: Mp 5 with delta -8 first gives Mp -3, then deltaMp2 = -8 - (-3) =
    /// -5, Mp is set to 0 and -5 is shown.
    /// </summary>
    public BattleRole ModifyMp(int deltaMp)
    {
        // A gain is yellow; a loss or zero is blue.
        FontStyleColor color = FontStyleColor.Blue;
        if (deltaMp > 0)
        {
            color = FontStyleColor.Yellow;
        }
        else if (deltaMp < 0)
        {
            color = FontStyleColor.Blue;
        }
        RoleData.Char.Mp += deltaMp;
        int deltaMp2 = deltaMp;
        if (RoleData.Char.Mp < 0)
        {
            deltaMp2 -= RoleData.Char.Mp;
            RoleData.Char.Mp = 0;
        }

        m_WorldUI.SetMp(RoleData.Char.Mp, Manager<BattleManager>.Instance.IsPlayerSide(Side));

        FloatingTextCreater.CreateAndShowMultiTexts(deltaMp2, color, m_Entity.transform);
        return this;
    }

    /// <summary>
    /// Sets Hp directly, with a lower bound of 0 only, and shows no floating text.
    /// </summary>
    public void SetHp(int hp)
    {
        if (hp < 0)
        {
            hp = 0;
        }

        RoleData.Char.Hp = hp;
        m_WorldUI.SetHp(hp, Manager<BattleManager>.Instance.IsPlayerSide(Side));
    }

    /// <summary>
    /// Same rules as SetHp, for Mp.
    /// </summary>
    public void SetMp(int mp)
    {
        if (mp < 0)
        {
            mp = 0;
        }

        RoleData.Char.Mp = mp;
        m_WorldUI.SetMp(mp, Manager<BattleManager>.Instance.IsPlayerSide(Side));
    }
    
    /// <summary>
    /// Set by Return when the role reached home by moving; WaitForReturnPosition needs it together
    /// with an exact position match.
    /// </summary>
    public bool returnCompleted { get; set; }

    public void HideCharacterEffect(CharacterEffectType type)
    {
        m_Entity.characterEffectManager.HideEffect(type);
    }

    /// <summary>
    /// Forwards to the entity's character effect manager; the -1 defaults are passed through
    /// unchanged.
    /// </summary>
    public void DoCharacterEffect(CharacterEffectType animationType, int effect, int effectArg0 = -1, int effectArg1 = -1, bool isLoop = true)
    {
        m_Entity.characterEffectManager.DoEffect(animationType, effect, effectArg0, effectArg1, isLoop);
    }
    /// <summary>
    /// 归位
    /// </summary>
    /// <param name="moveSpeedFactor"></param>
    /// <returns></returns>
    public IEnumerator Return(float? moveSpeedFactor = null, bool run = true)
    {
        // Return does nothing while the runner is stopped, unless the replay manager asks to
        // ignore that state; the same test follows every wait below.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState) yield break;//正在执行行动时无法跳转，只能等待行动结束

        Manager<BattleManager>.Instance.BattleLog("Return 开始");

        // A role still in its hit animation finishes it before turning to walk home.
        if (CurrentAnimationType == ActionType.Gethit)
        {
            Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete 1");
            yield return WaitForAnimationComplete();
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState) yield break;//正在执行行动时无法跳转，只能等待行动结束
        }
        // When the role is already home, nothing plays and returnCompleted is left as it was.
        if (CurrentPosition != InitPosition)
        {
            // The StartRun clip plays only when the display has one and run is true.
            if (m_Entity.DisplaySys.StartRun && run)
            {
                Play(ActionType.StartRun);
                Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete 2");
                yield return WaitForAnimationComplete();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState) yield break;//正在执行行动时无法跳转，只能等待行动结束
            }

            // The facing comes from the current position, and the old transform tweens are killed
            // next, so the new move is the only one driving the position.
            Direction dir = (InitPosition - CurrentPosition).normalized.Vector2ToDirection();
            EntityTransform.DOKill();
            CurrentDirection = dir;

            Play(ActionType.Run);

            bool actionCompleted = false;
            bool killFlag = false;

            // The tween is speed-based, so this value is in units per second, 6 by default.
            // Example: 3 units from home takes 0.5 s at time scale 1.
            var moveSpeed = moveSpeedFactor == null ? 6f : (float)moveSpeedFactor;
            DG.Tweening.Tweener move = null;

            move = m_Entity.transform.DOMove(InitPosition, moveSpeed).SetSpeedBased().SetEase(Ease.Linear).OnStart(() =>
            {
                Play(ActionType.Run);
            }).OnComplete(() => actionCompleted = true).OnKill(() => killFlag = true);

            m_Tweeners.Add(move);
            // The tween speed follows the container's global scale, not this role's
            // m_GlobalTimeScale.
            move.timeScale = BattleRoleContainer.GlobalTimeScale;
            Manager<BattleManager>.Instance.BattleLog("等待 actionCompleted || killFlag");
            // Ends on completion or on kill (for example DOKill from another move, or
            // DestroyAction), so a cancelled move never leaves the coroutine waiting.
            yield return new WaitUntil(() => actionCompleted || killFlag);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState) yield break;//正在执行行动时无法跳转，只能等待行动结束

            // A sneak attacker keeps its running facing instead of turning back to InitDirection.
            if (!SneakAttack)
            {
                CurrentDirection = InitDirection;
            }

            // AutoBackToIdle lets the display fall back to idle after EndRun by itself, while the
            // wait below still waits for EndRun's last frame.
            if (m_Entity.DisplaySys.EndRun && run)
            {
                Play(ActionType.EndRun);
                AutoBackToIdle();

                Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete");
                yield return WaitForAnimationComplete();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState) yield break;//正在执行行动时无法跳转，只能等待行动结束
            }

            // returnCompleted is raised only on this moving path.
            PlayIdle();
            returnCompleted = true;
        }

        Manager<BattleManager>.Instance.BattleLog("Return 完毕");
    }

    /// <summary>
    /// Shows str in a chat bubble and finishes at once; color, size and type do not change what is
    /// shown.
    /// </summary>
    public IEnumerator Speek(int color, int size, int type, string str)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("Speek 开始");

        ShowChatBubble(str);

        yield break;
    }

    public void ShowChatBubble(string str)
    {
        m_WorldUI.ShowBubble(str);
    }

    public bool IsHit { get; set; }

    public bool IsContinueHit { get; set; }

    public void SetAttackCallback(UnityAction<bool> action = null)
    {
        hitEffectAction = action;
    }

    /// <summary>
    /// 设置角色透明度
    /// </summary>
    public void SetAlpha(float alpha)
    {
        m_Entity.DisplaySys.SetAlpha(alpha);
    }

    /// <summary>
    /// 播放不同方向的动作
    /// </summary>
    public void Play(ActionType aniType, bool restart = false)
    {
        if (m_Entity != null && m_Entity.DisplaySys != null)
        {
            m_Entity.DisplaySys.Play(aniType, restart);
        }
    }

    /// <summary>
    /// 播放动作 待机(当前朝向的待机）
    /// </summary>
    public void PlayIdle()
    {
        if (m_Entity != null && m_Entity.DisplaySys != null)
        {
            m_Entity.DisplaySys.PlayIdle();
        }
    }
    /// <summary>
    /// 播放动作 待机(按参数朝向播放待机）
    /// </summary>
    public void PlayIdle(Direction direction)
    {
        if (m_Entity != null && m_Entity.DisplaySys != null)
        {
            m_Entity.DisplaySys.PlayIdle(direction);
        }
    }

    public void Stop()
    {
        m_Entity.DisplaySys.Stop();
    }

    IDisposable disposeAutoIdle;
    public void PlayAndAutoIdle(ActionType aniType, float delaySeconds, bool death)
    {
        disposeAutoIdle?.Dispose();

        if (!death)
        {
            Play(aniType);

            disposeAutoIdle = CommonUtils.DelaySecondDoAction(delaySeconds, () =>
            {
                PlayIdle();
                disposeAutoIdle.Dispose();
            }, true);
        }
        else
        {
            PlaySingleFrame(aniType, int.MaxValue);
        }
    }

    public void PlaySingleFrame(ActionType aniType, int frameIndex)
    {
        m_Entity.DisplaySys.PlaySingleFrame(aniType, m_Entity.DisplaySys.curAnimDirection, frameIndex);
    }

    public void AutoBackToIdle()
    {
        m_Entity.DisplaySys.AutoBackToIdle();
    }

    public void ResetColor()
    {
        m_Entity.DisplaySys.KillDoColorTween();
        SetAlpha(1f);
    }

    /// <summary>
    /// 闪烁次数
    /// </summary>
    public static class ShineType
    {
        /// <summary>
        /// Default shine count; with it, Shine runs 6 fade legs.
        /// </summary>
        public const int battle_step1_alpha_time = 3;
    }

    /// <summary>
    /// Flashes the sprite with a 0.05 s colour tween to transparent white, played shineTimes * 2
    /// times as a yoyo, so each shine is one fade out and one fade back. Example: 3 shines make 6
    /// legs, 0.3 s at time scale 1. The coroutine ends when the last leg completes.
    /// </summary>
    public IEnumerator Shine(int shineTimes)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("Shine 开始");

        Color color = new Color(1f, 1f, 1f, 0f);
        bool complete = false;

        // Kills any earlier colour tween so two flashes do not fight over the colour.
        m_Entity.DisplaySys.KillDoColorTween();
        DG.Tweening.Tweener shine = null;
        shine = m_Entity.DisplaySys.DOColor(color, 0.05f).SetLoops(shineTimes * 2, LoopType.Yoyo).OnComplete(() => complete = true);

        m_Tweeners.Add(shine);
        shine.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("Shine 完毕");
    }

    /// <summary>
    /// Dash with afterimages. The role moves to targetPos at speed * 2.5 units per second while a
    /// timer drops shadow copies of the character, and of its ride if it has one, every 0.9 display
    /// frame intervals. Idle plays afterwards only if the tween completed rather than being killed.
    /// </summary>
    public IEnumerator EchoesMove(Vector3 targetPos, Vector3 dir, float speed, ActionType type = ActionType.Run, bool look = true, bool checkWall = false)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        // With checkWall, the target's x and y are clamped into the main camera's orthographic
        // bounds, and z is kept.
        if (checkWall)//不移出屏幕
        {
            var bounds = MonoSingleton<CameraManager>.instance.MainCamera.OrthographicBounds();
            targetPos = new Vector3(Mathf.Clamp(targetPos.x, bounds.min.x, bounds.max.x), Mathf.Clamp(targetPos.y, bounds.min.y, bounds.max.y), targetPos.z);
        }

        Manager<BattleManager>.Instance.BattleLog("EchoesMove 开始");

        var trans = EntityTransform;
        CurrentDirection = dir.Vector2ToDirection();

        bool actionCompleted = false;
        bool killFlag = false;

        trans.DOKill();

        // Registers the role as the look-at target when look is true and clears its slot
        // otherwise.
        SetAsActionTargetForLookAt(look);

        // The animation runs at speed 8 during the dash and goes back to 1 after the wait.
        AnimationSpeed = 8;

        DG.Tweening.Tweener move = null;
        move = trans.DOMove(targetPos, speed * 2.5f).SetSpeedBased().SetEase(Ease.Linear).OnStart(() =>
            {
                m_Entity.DisplaySys.Play(type);
            }).OnComplete(() => actionCompleted = true).OnKill(() => killFlag = true);
        m_Tweeners.Add(move);
        move.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("开启 时钟");

        // One interval observable is subscribed twice. Each subscription is stored in
        // m_IDisposables under its own hash code, so DestroyAction can stop them if the coroutine
        // ends early.
        var observable = Observable.Interval(System.TimeSpan.FromSeconds(ActualInterval * 0.9f));
        //骑宠残影
        var rideRSys = m_Entity.DisplaySys.GetRideRenderSystem();
        var dr = -1;
        IDisposable disposableRide = null;
        if (rideRSys != null)
        {
            disposableRide = observable.Subscribe(_ =>
            {
                MonoSingleton<ShadowPool>.instance.GetFromPool(rideRSys, speed * 0.4f);
            });

            // dr stays -1 when there is no ride, and the ride removal below is skipped in that
            // case.
            dr = disposableRide.GetHashCode();
            m_IDisposables[dr] = disposableRide;
        }
        //角色残影
        IDisposable disposableCharacter = observable.Subscribe(_ =>
         {
             MonoSingleton<ShadowPool>.instance.GetFromPool(m_Entity.DisplaySys.GetCharacterRenderSys(), speed * 0.4f);
         });

        var hc = disposableCharacter.GetHashCode();

        m_IDisposables[hc] = disposableCharacter;

        Manager<BattleManager>.Instance.BattleLog("等待 actionCompleted || killFlag");
        yield return new WaitUntil(() => actionCompleted || killFlag);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        AnimationSpeed = 1;

        m_IDisposables.Remove(hc);
        if (rideRSys != null)
        {
            m_IDisposables.Remove(dr);
            disposableRide.Dispose();
        }
        disposableCharacter?.Dispose();

        // After a killed dash, the animation is left to whatever killed it.
        if (actionCompleted)
        {
            m_Entity.DisplaySys.PlayIdle();
        }

        Manager<BattleManager>.Instance.BattleLog("EchoesMove 完毕");
    }

    /// <summary>
    /// 移动到目的地(范围攻击)
    /// </summary>
    /// <param name="targetPos"></param>
    /// <returns></returns>
    public IEnumerator MoveToDestination(Vector3 targetPos, Vector3? movePos = null, bool fast = false)
    {
        // Runs up to a target for an area attack: an optional StartRun, a linear speed-based move,
        // an optional EndRun, then idle if the move completed. Without movePos it stops 0.7 units
        // short on the line from the current position. Example: from (0,0) toward (3,4) the unit
        // direction is (0.6,0.8), so the stop point is (2.58,3.44).
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("MoveToDestination1 开始");

        // StartRun plays only if the display has that clip.
        if (m_Entity.DisplaySys.StartRun)
        {
            Play(ActionType.StartRun);

            Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete");
            yield return WaitForAnimationComplete();
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }

        var trans = EntityTransform;
        Vector3 direction = (targetPos - CurrentPosition).normalized;
        CurrentDirection = direction.Vector2ToDirection();

        Vector3 movePosition = movePos == null ? (targetPos - direction * 0.7f) : (Vector3)movePos;

        bool actionCompleted = false;
        bool killFlag = false;

        // Kills earlier moves on the transform, so this tween alone sets the position.
        m_Entity.transform.DOKill();

        // The mover always becomes the look-at target for the opposite side.
        SetAsActionTargetForLookAt(true);

        DG.Tweening.Tweener move = null;
        // 9 units per second for a fast dash, 6 otherwise.
        float _fast = fast ? 9f : 6f;
        move = trans.DOMove(movePosition, _fast).SetSpeedBased().SetEase(Ease.Linear).OnStart(() =>
            {
                m_Entity.DisplaySys.Play(ActionType.Run);

            }).OnComplete(() => actionCompleted = true).OnKill(() => killFlag = true);
        m_Tweeners.Add(move);
        move.timeScale = BattleRoleContainer.GlobalTimeScale;

        IDisposable disposable = null;
        // A fast dash leaves a trail: every 0.05 s a Tile-layer effect is spawned at the current
        // position and tracked in m_AnimationEffects until it completes.
        if (fast)
        {
            Manager<BattleManager>.Instance.BattleLog("启用 时钟");
            var observable = Observable.Interval(System.TimeSpan.FromSeconds(0.05f));
            int _id = observable.GetHashCode();
            disposable = observable.Subscribe(_ =>
            {
                EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(CurrentPosition, "Tile")
                    .SetAnimationDataID(110007).SetSpeed(0.2f).SetAlpha(0.6f)
                    .OnCompleted((EffectEntityBase c) =>
                    {
                        var code = c.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(code))
                        {
                            m_AnimationEffects.Remove(code);
                        }
                    });

                m_AnimationEffects[effect.GetHashCode()] = effect;
            });

            m_IDisposables[_id] = disposable;
        }

        Manager<BattleManager>.Instance.BattleLog("等待 actionCompleted || killFlag");
        yield return new WaitUntil(() => (actionCompleted || killFlag));
        // The trail timer is disposed before the stop check, so it never outlives the move.
        if (disposable != null)
        {
            if (m_IDisposables.ContainsKey(disposable.GetHashCode()))
                m_IDisposables.Remove(disposable.GetHashCode());
            disposable.Dispose();
        }

        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        if (m_Entity.DisplaySys.EndRun)
        {
            Play(ActionType.EndRun);
            Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete");
            yield return WaitForAnimationComplete();
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }

        // A killed move skips idle here.
        if (actionCompleted)
            m_Entity.DisplaySys.PlayIdle();

        Manager<BattleManager>.Instance.BattleLog("MoveToDestination1 完毕");
    }
    /// <summary>
    /// 移动到目的地(单体攻击)
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public IEnumerator MoveToDestination(BattleRole target)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("MoveToDestination 开始");

        Manager<BattleManager>.Instance.BattleLog("MoveToDestination");
        // Uses the target's position at the moment of the call; later movement of the target is
        // not followed.
        yield return MoveToDestination(target.CurrentPosition);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("MoveToDestination 完毕");
    }

    public IEnumerator MoveToTargetFast(BattleRole target)
    {
        Manager<BattleManager>.Instance.BattleLog("MoveToTargetFast 开始");
        // Fast variant: 9 units per second with a trail, stopping 0.7 units short of the target.
        yield return MoveToDestination(target.CurrentPosition, null, true);
        Manager<BattleManager>.Instance.BattleLog("MoveToTargetFast 完毕");
    }
    /// <summary>
    /// Walks to another slot at MoveSpeed. In the mirror layout the slot first goes through
    /// indexOfOtherSide, as in SetMirrorSidePosition. Only a completed walk makes the new point the
    /// home position, and the role then keeps the facing it had before walking. A killed walk
    /// leaves InitPosition unchanged, and Index itself is never changed here.
    /// </summary>
    public IEnumerator ChangePostion(int index)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("ChangePostion 开始");

        Direction lastDir = CurrentDirection;
        Transform trans = EntityTransform;
        Vector3 CurrentPos = trans.position, newPos, _;
        // Only newPos is used; the off-screen point is discarded.
        if (isMirrorSide)
        {
            GetPositionByIndex(indexOfOtherSide[index], out newPos, out _);
        }
        else
        {
            GetPositionByIndex(index, out newPos, out _);
        }
        Vector3 dir = (newPos - CurrentPos).normalized;
        CurrentDirection = dir.Vector2ToDirection();

        bool actionCompleted = false;
        bool killFlag = false;

        m_Entity.transform.DOKill();

        DG.Tweening.Tweener move = null;
        move = trans.DOMove(newPos, MoveSpeed).SetSpeedBased().SetEase(Ease.Linear).OnStart(() =>
            {
                Play(ActionType.Walk);
            }).OnComplete(() => actionCompleted = true).OnKill(() => killFlag = true);

        m_Tweeners.Add(move);
        move.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 actionCompleted || killFlag");
        yield return new WaitUntil(() => actionCompleted || killFlag);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        if (actionCompleted)
        {
            CurrentDirection = lastDir;
            InitDirection = lastDir;
            InitPosition = newPos;
            PlayIdle();
        }

        Manager<BattleManager>.Instance.BattleLog("ChangePostion 完毕");
    }

    public IEnumerator Throw()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("Throw 开始");

        // Cleared so that the wait below waits for this throw's damage frame; DestroyAction also
        // sets it to end the wait.
        IsHit = false;

        // Automatic sound effects are off during the throw; after the hit frame, sound 111 plays
        // once and automatic sound is turned back on.
        SetSEAutoPlay(false);
        // Falls back to the Gethit clip when there is no Throw clip for the current facing.
        if (m_Entity.DisplaySys.HasThrowAction(CurrentDirection))
        {
            m_Entity.DisplaySys.Play(ActionType.Throw, true);
        }
        else
        {
            //{忍法：叶隐、自来也} 逃跑动作类型为受击
            m_Entity.DisplaySys.Play(ActionType.Gethit, true);
        }
        m_Entity.DisplaySys.AutoBackToIdle();

        Manager<BattleManager>.Instance.BattleLog("等待 IsHit");
        yield return new WaitUntil(() => IsHit);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Singleton<AudioUtil>.Instance.PlaySE(111);
        SetSEAutoPlay(true);
        Manager<BattleManager>.Instance.BattleLog("Throw 关闭");
    }

    /// <summary>
    /// Guards StartShake; only StopShake clears it.
    /// </summary>
    bool m_IsShaking;
    public bool NeedWaitDeadAction { get; set; }

    /// <summary>
    /// 角色震动
    /// </summary>
    /// <returns></returns>
    public void StartShake()
    {
        // A second call while the role is shaking does nothing.
        if (m_IsShaking)
            return;


        if (!m_IsShaking)
        {
            m_IsShaking = true;

            // Shakes along the axis opposite to the home facing, 0.07 units each way every 0.03 s,
            // without end. SetUpdate(true) makes it independent of Unity's time scale, and
            // StopShake kills it.
            Vector2 delta = -InitDirection.ToNormalizedVector2();

            // Completes and kills tweens whose target is the entity component itself before the
            // shake starts.
            m_Entity.DOKill(true);
            DG.Tweening.Tweener shake = null;
            shake = m_Entity.transform.DOMove(delta * 0.07f, 0.03f).SetLoops(-1, LoopType.Yoyo).SetRelative().SetUpdate(true);
            m_Tweeners.Add(shake);
            shake.timeScale = BattleRoleContainer.GlobalTimeScale;
        }
    }

    public void StopShake()
    {
        m_IsShaking = false;
        // Kills every tween on the transform, the shake and any move alike, and does not move the
        // role back to a rest position.
        m_Entity.transform.DOKill();
    }

    /// <summary>
    /// State of the fade started by Disappear: Disappear while fading, Show if Show() ran
    /// meanwhile, and None once the fade has finished or before any has run.
    /// </summary>
    public enum EnumDisappear
    {
        None,
        Disappear,
        Show,
    }

    EnumDisappear disparingFlag = EnumDisappear.None;

    /// <summary>
    /// Set at the start of Disappear, and when RefreshData hides a dead role during a replay; Show
    /// clears it unless the role is dead, and Dispose clears it.
    /// </summary>
    bool isHide;

    /// <summary>
    /// 显示的标记
    /// </summary>
    public EnumDisappear DisparingFlag => disparingFlag;
    public bool IsHide => isHide;

    /// <summary>
    /// Iterates over a copy, because completing effects remove themselves from the dictionary; only
    /// EffectEntity instances are retimed.
    /// </summary>
    public void SetEffectTimeScale(float time)
    {
        foreach (var effect in m_AnimationEffects.ToList())
        {
            if (effect.Value is EffectEntity entity)
                entity?.SetGlobalTimeScale(time);
        };
    }

    /// <summary>
    /// 慢慢消失的颜色
    /// </summary>
    Color disappearColor = new Color(255, 255, 255, 0);
    /// <summary>
    /// Death fade: spawns DeathEffect at the current position on the Top layer and fades the sprite
    /// to disappearColor over 2.5 s. At the end the effect is stopped, the role is hidden unless
    /// Show was called during the fade, the render colour goes back to white and the flag returns
    /// to None.
    /// </summary>
    public IEnumerator Disappear()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;



        Manager<BattleManager>.Instance.BattleLog("Disappear 角色慢慢消失 开始");
        disparingFlag = EnumDisappear.Disappear;

        bool complete = false;
        // Marked hidden from the start, so Show during the fade returns early for a role that is
        // dead.
        isHide = true;

        EffectEntityBase effect = EffectFactory.Spawn("DeathEffect", CurrentPosition, "Top").OnCompleted((_effect) =>
        {
            int hashcode = _effect.GetHashCode();
            if (m_AnimationEffects.ContainsKey(hashcode))
            {
                m_AnimationEffects.Remove(hashcode);
            }
        });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        DG.Tweening.Tweener fade = null;
        fade = m_Entity.DisplaySys.DOColor(disappearColor, 2.5f).OnComplete(() =>
        {
            effect.gameObject.SetActive(false);
            effect.Stop();
            //人物如果还没有复活，那么就隐藏，如果已经复活，那么就不隐藏
            if (disparingFlag != EnumDisappear.Show)
            {
                // Reached only when Show did not run during the fade, because Show sets the flag
                // to Show.
                Hide();
            }
            m_Entity.DisplaySys.SetRenderColor(Color.white);

            disparingFlag = EnumDisappear.None;
            complete = true;
        });

        m_Tweeners.Add(fade);
        fade.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("Disappear 角色慢慢消失 结束");
    }

    /// <summary>
    /// The speed defaults to 30 and is passed to the display unchanged.
    /// </summary>
    public void RotateLoop(float speed = 30)
    {
        if (m_Entity != null && m_Entity.DisplaySys != null)
        {
            m_Entity.DisplaySys.RotateLoop(speed);
        }
    }

    public void StopRotateLoop()
    {
        if (m_Entity != null && m_Entity.DisplaySys != null)
        {
            m_Entity.DisplaySys.StopRotateLoop();
        }
    }

    public IEnumerator BodyScale(float scaleRat)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        yield return true;
    }

    /// <param name="mapSpriteID">地图图标</param>
    /// <param name="animated">是否有动效</param>
    /// <param name="duration">持续时间</param>
    /// <param name="offset">偏移量</param>
    public void ShowEffectIcon(uint mapSpriteID, bool animated = false, float duration = 0.6f, Vector3 offset = new Vector3())
    {
        m_WorldUI.GenerateIcon(mapSpriteID, animated, duration, offset);
    }

    /// <summary>
    /// 死亡弹出效果
    /// </summary>
    public void ShowDeadEffect()
    {
        // Does nothing once the role has been disposed.
        if (disposedValue) return;
        debuffEffectManager?.ShowDeadEffect();
    }

    public void RefreshAnimator()
    {
        // Reloads the full character, with weapon, base and material config, for living roles
        // only, so a dead role keeps its death pose.
        if (IsDead == false)
        {
            string aniMatPath;
            bool result = EntityFactory.GetAniMatConfig(RoleData, out aniMatPath);
            m_Entity.DisplaySys.SetCharacter((uint)RoleData.Char.AnimationId, (uint)RoleData.Char.WeaponsAnimid, (uint)RoleData.Char.BaseAnimid, aniMatPath);
            m_Entity.DisplaySys.SetOutline(result);
        }
    }

    /// <summary>
    /// 等待动画第一次结束
    /// </summary>
    /// <param name="max">等待最大时间，防止卡死</param>
    /// <returns></returns>
    public IEnumerator WaitForAnimationComplete(float max = 10f)
    {
        // Waits until the current animation reaches its last frame, or until max seconds of game
        // time have passed, and leaves currentAnimationCompleted true afterwards.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        float exitTime = Time.time;
        Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete 开始");

        Manager<BattleManager>.Instance.BattleLog("等待 currentAnimationCompleted");
        // The flag is cleared only by a first-frame event, so a wait started after Play but before
        // that event sees the value left by the previous animation.
        yield return new WaitUntil(() => currentAnimationCompleted || Time.time - exitTime > max);
        // Forcing true after a timeout means later waits return at once until a new animation
        // starts.
        currentAnimationCompleted = true;
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete 完毕");
    }

    public IEnumerator WaitForReturnPosition()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("WaitForReturnPosition 开始");

        Manager<BattleManager>.Instance.BattleLog("等待 returnCompleted && CurrentPosition == InitPosition");
        // Both conditions must hold, and returnCompleted is set only by a Return that actually
        // moved the role.
        yield return new WaitUntil(() => returnCompleted && CurrentPosition == InitPosition);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("WaitForReturnPosition 完毕");
    }

    public IEnumerator WaitForAnimationDuration()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("WaitForAnimationDuration 开始");
        // The display's duration is divided by the battle time scale: 1.2 s at scale 2 waits 0.6
        // s.
        float time = m_Entity.DisplaySys.GetAnimDuration();

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(currentAnimationDuration)");
        yield return new WaitForSeconds(time / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("WaitForAnimationDuration 完毕");
    }

    public void ShowVariantEffect(bool show)
    {
        if (show)
        {
            // Entries 2, 3 and 4 of the variant data for this animation id go to the entity;
            // hiding passes zeros.
            var arr = BattleDataHolder.GetVariantData(RoleData.Char.AnimationId);
            m_Entity.Variant(arr[2], arr[3], arr[4]);
        }
        else
        {
            m_Entity.Variant(0, 0, 0);
        }
    }

    //暂定
    public IEnumerator Jump(float high, float ground, float duration)
    {
        // Rises by high from the current y, then falls to ground. The up and down times are split
        // in proportion to the distances, so both legs move at the same speed. Example: y 0, high
        // 1, ground -1 gives a fall of 2, so upTime is 1/3 and downTime 2/3 of duration.
        float startY = CurrentPosition.y;
        float difference = startY + high - ground;
        float upTime = high / (high + difference) * (duration);
        float downTime = duration - upTime;
        m_Entity.transform.DOKill();
        Transform selfTrans = this.EntityTransform;
        DG.Tweening.Tweener Jump = null;
        bool actionCompleted = false;
        bool killFlag = false;
        Jump = selfTrans.DOMoveY(startY + high, upTime).SetEase(Ease.Linear).OnStart(
            () =>
            {
                Play(ActionType.Encounter_Flying);
            }).OnComplete(() => actionCompleted = true).OnKill(() => killFlag = true);
        m_Tweeners.Add(Jump);
        Jump.timeScale = BattleRoleContainer.GlobalTimeScale;
        DG.Tweening.Tweener rot = null;
        // A full relative -360° turn runs alongside for the whole duration; when it completes, the
        // role idles and its local rotation is reset.
        rot = selfTrans.DORotate(new Vector3(0, 0, -360), duration, RotateMode.Fast).SetEase(Ease.Linear).SetRelative()
            .OnComplete(() =>
            {
                PlayIdle();
                selfTrans.localRotation = new Quaternion(0, 0, 0, 0);
            });
        m_Tweeners.Add(rot);
        rot.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 actionCompleted || killFlag");
        yield return new WaitUntil(() => actionCompleted || killFlag);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        actionCompleted = false;
        killFlag = false;

        // The fall tween is waited on directly; after it the role is snapped to InitPosition,
        // which also restores x.
        Jump = selfTrans.DOMoveY(ground, downTime).SetEase(Ease.Linear).OnComplete(() => actionCompleted = true).OnKill(() => killFlag = true);
        Jump.timeScale = BattleRoleContainer.GlobalTimeScale;
        yield return new WaitUntil(() => actionCompleted || killFlag);
        CurrentPosition = InitPosition;
    }

    /// <summary>
    /// Wraps any integer into 0..7: -1 gives 7 and 9 gives 1.
    /// </summary>
    Direction CalculateSafeDirection(int i)
    {
        while (i < 0)
        {
            i += 8;
        }
        return (Direction)((byte)(i % 8));
    }

    /// <summary>
    /// Head shake: shows icon 22334, then turns one step off the home facing and back four times
    /// (+1, -1, +1, -1). It holds 0.1 s off the home facing and 0.025 s on it, each divided by the
    /// battle time scale, 0.5 s in total at scale 1.
    /// </summary>
    public IEnumerator DoNoNo()
    {
        ShowEffectIcon(22334);

        int direction = (int)InitDirection;

        PlayIdle(CalculateSafeDirection(direction + 1));
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        PlayIdle(CalculateSafeDirection(direction));
        yield return new WaitForSeconds(0.025f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        PlayIdle(CalculateSafeDirection(direction - 1));
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        PlayIdle(CalculateSafeDirection(direction));
        yield return new WaitForSeconds(0.025f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        PlayIdle(CalculateSafeDirection(direction + 1));
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        PlayIdle(CalculateSafeDirection(direction));
        yield return new WaitForSeconds(0.025f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        PlayIdle(CalculateSafeDirection(direction - 1));
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        PlayIdle(CalculateSafeDirection(direction));
        yield return new WaitForSeconds(0.025f / Manager<BattleManager>.Instance.BattleTimeScale);
    }

    public IEnumerator DoScale(float scale)
    {
        // Any scale other than exactly 1 marks the role as resized.
        m_changeScale = scale == 1f ? false : true;

        bool complete = false;

        DG.Tweening.Tweener scaleA = null;
        // Uniform scale over 1 s; the coroutine ends only when this tween completes.
        scaleA = EntityTransform.DOScale(scale, 1f).OnComplete(() => complete = true);

        m_Tweeners.Add(scaleA);
        scaleA.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);
    }

    /// <summary>
    /// 获取战斗对面的方位
    /// </summary>
    /// <returns></returns>
    public EntrySide GetReverseSide()
    {
        if (Side == EntrySide.Left)
        {
            return EntrySide.Right;
        }
        else
        {
            return EntrySide.Left;
        }
    }

    /// <summary>
    /// IDescriptor members: this role gives no description and white as its colour.
    /// </summary>
    public string GetDescription()
    {
        return string.Empty;
    }

    public Color GetDescriptionColor()
    {
        return Color.white;
    }

    /// <summary>
    /// Cancels everything in flight. It disposes each stored subscription and fires OnComplete on
    /// each active tween before killing it, so coroutines waiting on completion flags move on. It
    /// then stops all tracked effects, despawning those not set to despawn themselves, and sets
    /// IsHit and currentAnimationCompleted so that Throw and WaitForAnimationComplete waits end.
    /// </summary>
    public void DestroyAction()
    {
        foreach (var disposable in m_IDisposables.ToList())
        {
            disposable.Value.Dispose();
        }
        m_IDisposables.Clear();

        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
            {
                // Because OnComplete runs first, flags such as actionCompleted or complete become
                // true rather than only killFlag; for a Disappear fade this also runs its hide
                // step.
                tweener.onComplete?.Invoke();
                tweener.Kill();
            }
        }
        m_Tweeners.Clear();

        foreach (var animationEffect in m_AnimationEffects.ToList())
        {
            animationEffect.Value.Stop();
            if (animationEffect.Value.autoDespawn == false) // 循环特效设置不自动销毁后，战斗结束，射线特效变丢失
            {
                EffectFactory.Despawn(animationEffect.Value, true);
            }
        }
        m_AnimationEffects.Clear();
        // Ends pending hit and animation-completion waits and restarts the double-hit count.
        IsHit = true;
        currentAnimationCompleted = true;
        AttackTimes = 0;

    }

    bool disposedValue;

    /// <summary>
    /// Runs once. The try block tears down actions, tweens, scale, animator hooks and pointer
    /// callbacks; the finally block clears debuffs, disposes the look-at timer and despawns the
    /// entity even if a teardown step throws.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                try
                {
                    DestroyAction();

                    EntityTransform.DOKill();
                    // Scale goes back to one, not to initScale.
                    EntityTransform.localScale = Vector3.one;
                    m_changeScale = false;
                    m_Entity.DisplaySys.OnFrameChanged -= Animator_OnFrameChanged;
                    m_Entity.DisplaySys.OnFirstFrame -= Animator_OnFirstFrame;
                    m_Entity.DisplaySys.OnLastFrame -= Animator_OnLastFrame;

                    m_WorldUI.FrameItem.OnPointerUp = null;
                    m_WorldUI.FrameItem.OnPointerDown = null;

                    m_Entity.DisplaySys.StopRotateLoop();
                    m_Entity.transform.DOKill();
                }
                catch (Exception)
                {
                    
                }
                finally
                {
                    if (debuffEffectManager != null)
                    {
                        debuffEffectManager.ClearAllEffect();
                    }
                    m_LookAtTargetAction?.Dispose();
                    m_LookAtTargetAction = null;
                    EntityFactory.Despawn(m_Entity);
                    isHide = false;
                }
            }

            // Set even when disposing is false, so a later Dispose(true) does nothing.
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // 不要更改此代码。請將清除程式碼放入 'Dispose(bool disposing)' 方法中
        Dispose(disposing: true);
    }

    /// <summary>
    /// 根据排位 返回角色所对应的 <paramref name="initpos"/> 和 <paramref name="outpos"/>
    /// </summary>
    /// <param name="index">排位</param>
    /// <param name="initpos">战斗初始位置</param>
    /// <param name="outpos">即将进入战斗的出发位置</param>
    public static void GetPositionByIndex(int index, out Vector3 initpos, out Vector3 outpos)
    {
        // place is the layout slot from placeOfIndex: place / 5 picks the row offset and place % 5
        // the column. Example for the middle camera (index 1): index 3 gives place 4, row 0 and
        // column offset 2, so pos = (4.14x, -2.24y) + 2 * 1.2 * (x, y) = (6.54x, 0.16y) before
        // depth is applied.
        int place = placeOfIndex[index];
        Vector3 pos = Vector3.zero;
        float x = Manager<BattleManager>.Instance.X_interval;
        float y = Manager<BattleManager>.Instance.Y_interval;
        // The entry offset is 4.5 units in x and -4.5 * y / x in y; for example x 1 and y 0.5 give
        // (4.5, -2.25).
        Vector3 outOffset = new Vector3(4.5f, -(4.5f) / x * y, 0);
        Vector3 offset = new Vector3(x, y);

        int battleCameraIndex = Manager<BattleManager>.Instance.battleCameraIndex;
        // battleCameraIndex must be 0, 1 or 2 to index CameraOffset and PosOffect.
        var cameraOffset = CameraOffset[battleCameraIndex];
        // Each place in placeOfIndex is below 20, so for indices 0–19 one of the four branches
        // always applies.
        if (place < 5)   //0-4排在站位原点右下
        {
            pos = (new Vector3(x, y) * cameraOffset[0]);
        }
        else if (place < 10)    //5-9排在站位原点右方
        {
            pos = (new Vector3(x, y) * cameraOffset[1]);
        }
        else if (place < 15)    //10-14排在站位的左上
        {
            pos = (new Vector3(x, y) * cameraOffset[2]);
        }
        else if (place < 20)    //15-19 排在站位左方
        {
            pos = (new Vector3(x, y) * cameraOffset[3]);
        }
        pos = pos + offset * (place % 5 - 2) * PosOffect[battleCameraIndex];
        // The map manager turns the 2D point into a world position with depth.
        initpos = MapManager.GetPositionWithDepth(pos);
        // The entry direction follows the index passed in, so a mirrored lookup also takes the
        // mirrored side's entry direction.
        if (index < 10)
        {
            outpos = initpos + outOffset;
        }
        else
        {
            outpos = initpos - outOffset;
        }
    }

    /// <summary>
    /// 设置角色为正常位置
    /// </summary>
    public void SetNormalSidePosition()
    {
        // Home and entry points come from the role's own slot; the left side faces LeftUp and the
        // right side RightDown.
        isMirrorSide = false;
        GetPositionByIndex(Index, out var initpos, out var outpos);

        InitPosition = initpos;
        OutScreenPosition = outpos;

        InitDirection = Side == EntrySide.Left ? Direction.LeftUp : Direction.RightDown;
    }
    /// <summary>
    /// 设置角色为镜像位置
    /// </summary>
    public void SetMirrorSidePosition()
    {
        // Positions come from the opposite slot through indexOfOtherSide, and both facings are
        // swapped, while Side still follows Index. ChangePostion reads isMirrorSide to stay in
        // this layout.
        isMirrorSide = true;
        GetPositionByIndex(indexOfOtherSide[Index], out var initpos, out var outpos);

        InitPosition = initpos;
        OutScreenPosition = outpos;

        InitDirection = Side == EntrySide.Left ? Direction.RightDown : Direction.LeftUp;
    }

    /// <summary>
    /// True after SetMirrorSidePosition and false after SetNormalSidePosition.
    /// </summary>
    public bool isMirrorSide;

    /// <summary>
    /// Plays a pre-skill effect at the role's position. Once the effect is playing, and if
    /// needShine is true, it flashes the map background with shineColor for half of the effect's
    /// first clip; the coroutine ends when the effect stops.
    /// </summary>
    public IEnumerator PrevSkillEffectShine(uint effectNo, Color shineColor = default, bool needShine = true)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("PrevSkillEffectShine 开始");
        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(CurrentPosition, "Top").SetAnimationDataID(effectNo).SetSpeed(1f)
            .OnCompleted((a) =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog("等待 effect.isPlaying");
        yield return new WaitUntil(() => effect.isPlaying);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        if (needShine)
        {
            // The flash lasts half of the effect's first clip, for example 0.4 s for a 0.8 s clip.
            MonoSingleton<MapManager>.instance.ShineBack(shineColor, (effect as EffectEntity).animatorSys.GetDuration(0) / 2f);
        }

        Manager<BattleManager>.Instance.BattleLog("等待 effect.isStopped");
        yield return new WaitUntil(() => effect.isStopped);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("PrevSkillEffectShine 完毕");
    }

    /// <summary>
    /// Spawns an effect at the role's position (bottom) or at its centre height. A looping effect
    /// is stopped once the role's own animation completes or its duration passes; a non-looping one
    /// is stopped when the effect reports completion.
    /// </summary>
    public IEnumerator PrevSkillEffect(uint effectNo, bool bottom = false, bool loop = true)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("PrevSkillEffect 开始");
        EffectEntity effect = EffectFactory.Spawn<EffectEntity>(bottom ? CurrentPosition : new Vector3(CurrentPosition.x, Center.y, CurrentPosition.z), "Top");
        bool isCompleted = false;
        effect.SetAnimationDataID(effectNo).SetSpeed(1f).SetLoop(loop)
            .OnCompleted((a) =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
                isCompleted = true;
            });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        if (loop)
        {
            Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete");
            // The display's animation duration is passed as the timeout, so this waits on the
            // role's animation rather than on the effect.
            yield return WaitForAnimationComplete(m_Entity.DisplaySys.GetAnimDuration());
        }
        else
        {
            Manager<BattleManager>.Instance.BattleLog("等待 effect.isStopped");
            yield return new WaitUntil(() => isCompleted);
        }

        effect.Stop();
        Manager<BattleManager>.Instance.BattleLog("PrevSkillEffect 完毕");
    }

    #region SkillEffectSingle

    /// <summary>
    /// 单体攻击光效果
    /// </summary>
    /// <param name="targetPos">目标</param>
    /// <param name="effectNo">特效ID</param>
    /// <returns></returns>
    public IEnumerator SkillEffectSingle(Vector3 targetPos, uint effectNo, bool magic = false, Action<bool> soundAction = null)
    {
        // Plays a one-shot hit effect at targetPos. For a physical hit (magic false), each
        // ContinueAttack or DamageEffect frame of the effect calls soundAction (true for damage)
        // and freezes the effect for 0.15 s of unscaled time; for magic, soundAction(true) fires
        // once at the end. EffectDisappare then runs in the background, after which the effect is
        // stopped and despawned.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("SkillEffectSingle 开始");

        Action<SoundIDType> soundHandler = null;
        // Neither auto-played nor auto-despawned: it starts with Play below, after the frame
        // handler is attached, and is despawned explicitly once the fade coroutine finishes.
        var effect = (EffectEntity)EffectFactory.Spawn<EffectEntity>(targetPos, "Top").SetAnimationDataID(effectNo).SetAlpha(0.8f)
            .SetSpeed(1f)
            .SetLoop(false).SetAutoPlay(false).SetAutoDespawn(false);

        m_AnimationEffects[effect.GetHashCode()] = effect;
        if (soundAction != null)
        {
            soundHandler = new Action<SoundIDType>((soundtype) =>
            {
                if (!magic && (soundtype == SoundIDType.ContinueAttack || soundtype == SoundIDType.DamageEffect))
                {
                    soundAction(soundtype == SoundIDType.DamageEffect);
                    effect.SetTimeScale(0);

                    Manager<BattleManager>.Instance.BattleLog("延迟执行");
                    // The timer runs on the main thread and ignores the time scale, so the freeze
                    // lasts 0.15 s whether the battle is sped up or slowed down.
                    var observable = Observable.Timer(TimeSpan.FromSeconds(0.15f), Scheduler.MainThreadIgnoreTimeScale);
                    int _id = observable.GetHashCode();
                    IDisposable disposable = observable.Subscribe(_ =>
                    {
                        effect.SetTimeScale(1);
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                    });
                    m_IDisposables[_id] = disposable;
                }
            });
            effect.animatorSys.OnFrameChanged += soundHandler;
        }

        effect.Play();

        float startTime = Time.time;
        float dur = effect.animatorSys.GetDuration(0);

        Manager<BattleManager>.Instance.BattleLog("等待 effect.animatorSys.IsLastFrame");
        // Ends on the last frame, or after one clip duration of game time if the last frame is
        // never reported.
        yield return new WaitUntil(() => effect.animatorSys.IsLastFrame || Time.time - startTime >= dur);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        if (magic)
        {
            soundAction?.Invoke(true);
        }
        if (soundAction != null)
        {
            effect.animatorSys.OnFrameChanged -= soundHandler;
            // When the wait ended by timeout, one DamageEffect call is simulated so a physical hit
            // still gets its damage callback; for magic the handler ignores it, since soundAction
            // has already fired.
            if (Time.time - startTime >= dur)
            {
                soundHandler(SoundIDType.DamageEffect);
            }
        }

        Manager<BattleManager>.Instance.BattleLog("开始 EffectDisappare 协程");
        var observable2 = Observable.FromCoroutine(() => EffectDisappare(effect));
        int _id2 = observable2.GetHashCode();
        bool complete = false;
        // Subscribe may complete synchronously; the complete flag then keeps the already finished
        // subscription out of m_IDisposables.
        IDisposable disposable2 = observable2.Subscribe(_ =>
        {
            effect.Stop();
            EffectFactory.Despawn(effect, true);
            complete = true;
            m_AnimationEffects.Remove(effect.GetHashCode());
            if (m_IDisposables.ContainsKey(_id2))
            {
                m_IDisposables.Remove(_id2);
            }
        });
        if (!complete)
        {
            m_IDisposables[_id2] = disposable2;
        }
        Manager<BattleManager>.Instance.BattleLog("SkillEffectSingle 完毕");
    }
    #endregion

    /// <summary>
    /// 指定角色头顶光效
    /// </summary>
    /// <param name="startPos"></param>
    /// <param name="effectNo"></param>
    /// <returns></returns>
    public IEnumerator MoveSkillEffect(Vector3 startPos, uint effectNo)
    {
        // Flies a looping effect from startPos to 0.4 units short of this role's centre at 6 units
        // per second, starting playback with the tween; after a 0.2 s pause it stops the effect in
        // the background.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("MoveSkillEffect 开始");
        EffectEntity effect = (EffectEntity)EffectFactory.Spawn<EffectEntity>(startPos, "Top").SetAnimationDataID(effectNo).SetSpeed(1f)
            .SetLoop(true).SetAutoPlay(false)
            .OnCompleted((a) =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog("等待 effect.isReady");
        // Waits until the effect is ready before moving it.
        yield return new WaitUntil(() => effect.isReady);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        bool actionCompleted = false;
        bool killFlag = false;

        effect.transform.DOKill();
        Vector3 dir = (Center - startPos).normalized;
        DG.Tweening.Tweener move = null;
        move = effect.transform.DOMove(Center - dir * 0.4f, 6f).SetSpeedBased().SetEase(Ease.Linear).OnStart(() =>
            {
                effect.Play();
            }).OnComplete(() => actionCompleted = true).OnKill(() => killFlag = true);

        m_Tweeners.Add(move);
        move.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 (actionCompleted || killFlag)");
        yield return new WaitUntil(() => (actionCompleted || killFlag));
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("启用 EffectDisappare 协程");
        // This path stops the effect but, unlike SkillEffectSingle, does not despawn it.
        var observable2 = Observable.FromCoroutine(() => EffectDisappare(effect, true));
        int _id2 = observable2.GetHashCode();
        bool complete = false;
        IDisposable disposable2 = observable2.Subscribe(_ =>
        {
            effect.Stop();
            complete = true;
            if (m_IDisposables.ContainsKey(_id2))
            {
                m_IDisposables.Remove(_id2);
            }
        });
        if (!complete)
        {
            m_IDisposables[_id2] = disposable2;
        }
        Manager<BattleManager>.Instance.BattleLog("MoveSkillEffect 完毕");
    }

    /// <summary>
    /// Sends a looping effect along a Catmull-Rom path through the given points at 6 units per
    /// second, dropping a shadow copy every 0.02 s. On arrival it drops every role's time scale to
    /// 0.1 for 0.03 s, then kills the tween and stops the effect. This coroutine does not check the
    /// runner state.
    /// </summary>
    public IEnumerator SkillEffectBezier(Vector3[] path, uint effectNo)
    {
        Manager<BattleManager>.Instance.BattleLog("SkillEffectParabloa 开始");
        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(path[0], "Top").SetAnimationDataID(effectNo).SetSpeed(1f)
            .SetLoop(true)
            .OnCompleted((a) =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });
        m_AnimationEffects.Add(effect.GetHashCode(), effect);

        bool doComplete = false;
        DG.Tweening.Tweener move = null;
        move = effect.transform.DOPath(path, 6f, PathType.CatmullRom).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() =>
            {
                doComplete = true;
            });
        m_Tweeners.Add(move);
        move.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("开启 时钟");
        var observable = Observable.Interval(TimeSpan.FromSeconds(0.02f));
        int _id = observable.GetHashCode();
        IDisposable disposable = observable.Subscribe(_ =>
        {
            EffectEntity entity = effect as EffectEntity;
            MonoSingleton<ShadowPool>.instance.GetFromPool(entity.renderSys, 0.5f);
        });
        m_IDisposables[_id] = disposable;

        Manager<BattleManager>.Instance.BattleLog("等待 doComplete");
        yield return new WaitUntil(() => doComplete);

        m_IDisposables.Remove(_id);
        disposable.Dispose();

        // Short slow-down of all roles on impact, set back to 1 after the wait.
        BattleRoleContainer.SetAllRoleTimeScale(0.1f);
        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.03f)");
        yield return new WaitForSeconds(0.03f);
        BattleRoleContainer.SetAllRoleTimeScale(1f);

        m_Tweeners.Remove(move);
        move.Kill();

        effect.Stop();
    }

    #region SkillEffectWind
    /// <summary>
    /// 风系技能光
    /// </summary>
    /// <param name="path"></param>
    /// <param name="effectNo"></param>
    /// <param name="level">第几级</param>
    /// <returns></returns>
    public IEnumerator SkillEffectWind(Vector3[] path, uint effectNo, int level)
    {
        // Wind skill: the effect flies along the path at 4 units per second, leaving a ground
        // trail every 0.1 s. On arrival all roles slow to 0.1 for 0.03 * 10 = 0.3 s divided by the
        // battle time scale, then EndSkillEffect carries the effect away in the background; the
        // trail keeps running until EndSkillEffect disposes it.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("SkillEffectWind 开始");
        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(Vector3.zero, "Top").SetAnimationDataID(effectNo).SetSpeed(1f)
            .SetLoop(true)
            .OnCompleted((a) =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        bool doComplete = false;
        DG.Tweening.Tweener move = null;
        move = effect.transform.DOPath(path, 4f, PathType.CatmullRom).SetSpeedBased().SetEase(Ease.Linear).OnComplete(() =>
            {
                doComplete = true;
            });

        m_Tweeners.Add(move);
        move.timeScale = BattleRoleContainer.GlobalTimeScale;

        // The trail animation id depends on the level: below 7 uses one id, 7 and above the other.
        uint earth = (uint)(level < 7 ? 110006 : 110007);

        Manager<BattleManager>.Instance.BattleLog("启用 时钟");
        var observable = Observable.Interval(TimeSpan.FromSeconds(0.1f));
        int _id1 = observable.GetHashCode();
        IDisposable disposable1 = observable.Subscribe(_ =>
        {
            // Trail pieces sit 0.15 above the effect, with z lowered by 1.
            EffectEntityBase effect2 = EffectFactory.Spawn<EffectEntity>(effect.transform.position + Vector3.up * 0.15f - Vector3.forward, "Tile")
                .SetAnimationDataID(earth)
                .SetSpeed(0.2f)
                .SetAlpha(0.6f)
                .OnCompleted((c) =>
                {
                    m_AnimationEffects.Remove(c.GetHashCode());
                });

            m_AnimationEffects[effect2.GetHashCode()] = effect2;
        });

        m_IDisposables[_id1] = disposable1;

        Manager<BattleManager>.Instance.BattleLog("等待 doComplete");
        yield return new WaitUntil(() => doComplete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        BattleRoleContainer.SetAllRoleTimeScale(0.1f);

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.03f)");
        yield return new WaitForSeconds(0.03f * 10 / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        BattleRoleContainer.SetAllRoleTimeScale(1f);
        Manager<BattleManager>.Instance.BattleLog("启用 EndSkillEffect 协程");
        // Continues in the direction of the last path segment, so the path needs at least two
        // points.
        var observable2 = Observable.FromCoroutine(() => EndSkillEffect((EffectEntity)effect, path[path.Length - 1], path[path.Length - 2], disposable1, _id1));
        int id2 = observable2.GetHashCode();
        bool complete = false;
        IDisposable disposable2 = observable2.Subscribe((_) =>
        {
            complete = true;
            if (m_IDisposables.ContainsKey(id2))
            {
                m_IDisposables.Remove(id2);
            }
        });
        if (!complete)
        {
            m_IDisposables[id2] = disposable2;
        }

        Manager<BattleManager>.Instance.BattleLog("SkillEffectWind 完毕");
    }

    /// <summary>
    /// Moves the effect 20 units further along the last path direction at 4 units per second, and
    /// stops once that move ends or the effect leaves the camera bounds. It then disposes the
    /// trail, removes its key and stops the effect.
    /// </summary>
    private IEnumerator EndSkillEffect(EffectEntity effect, Vector3 targetPos, Vector3 prevPos, IDisposable shadow, int _id)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("EndSkillEffect 开始");

        bool doComplete = false;
        var cameraBounds = MonoSingleton<CameraManager>.instance.MainCamera.OrthographicBounds();
        // Expand(2) grows the bounds' size by 2, which is 1 unit beyond each edge.
        cameraBounds.Expand(2f);
        var dir = (targetPos - prevPos).normalized;
        {
            DG.Tweening.Tweener move = null;
            // SetAutoKill(false) keeps the tween alive after completion, so it is killed
            // explicitly below.
            move = effect.transform.DOMove(dir * 20, 4f).SetEase(Ease.Linear).SetRelative().SetSpeedBased().SetAutoKill(false).OnComplete(() =>
                {
                    doComplete = true;
                });
            m_Tweeners.Add(move);
            move.timeScale = BattleRoleContainer.GlobalTimeScale;

            Manager<BattleManager>.Instance.BattleLog("等待 doComplete || !cameraBounds.Contains(effect.transform.position)");
            yield return new WaitUntil(() => doComplete || !cameraBounds.Contains(effect.transform.position));
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

            m_Tweeners.Remove(move);
            move.Kill();
        }
        // The trail timer handed in by SkillEffectWind ends here, not when the path ended.
        shadow?.Dispose();

        if (m_IDisposables.ContainsKey(_id))
        {
            m_IDisposables.Remove(_id);
        }

        effect.Stop();
        Manager<BattleManager>.Instance.BattleLog("EndSkillEffect 完毕");
    }
    #endregion

    #region SkillEffectEarth

    /// <summary>
    /// 地系攻击的光效果
    /// </summary>
    /// <param name="effectNo"></param>
    /// <returns></returns>
    public IEnumerator SkillEffectEarth(uint effectNo, int skillLevel)
    {
        // Earth skill: the effect moves from a fixed point toward this role at 6 units per second,
        // and levels above 3 leave a trail every 0.05 s. On arrival a level-dependent sound plays,
        // the camera shakes, the effect's animation is paused, the trail stops, and the effect is
        // stopped after 0.2 s.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("SkillEffectEarth 开始");

        // The start x is 1.2 for the left side and -1.2 for the right, with y 3.6, whatever the
        // role's own position.
        var startPos = new Vector3(Side == EntrySide.Left ? 1.2f : -1.2f, 3.6f);
        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(startPos, "Top").SetAnimationDataID(effectNo).SetSpeed(1f)
            .SetLoop(true)
            .OnCompleted((a) =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        bool doPathComplete = false;

        DG.Tweening.Tweener move = null;
        move = effect.transform.DOMove(CurrentPosition, 6f).SetSpeedBased().SetEase(Ease.Linear).OnComplete(() =>
            {
                doPathComplete = true;
            });

        m_Tweeners.Add(move);
        move.timeScale = BattleRoleContainer.GlobalTimeScale;

        Singleton<AudioUtil>.Instance.PlaySE(262);

        IDisposable disposable1 = null;
        int _id1 = -1;
        // The trail exists only for skillLevel 4 and up, and its id depends on whether the level
        // is exactly 10.
        if (skillLevel > 3)
        {
            Manager<BattleManager>.Instance.BattleLog("启用时钟");
            var observable = Observable.Interval(TimeSpan.FromSeconds(0.05f));
            _id1 = observable.GetHashCode();
            disposable1 = observable.Subscribe(_ =>
            {
                EffectEntityBase effect2 = EffectFactory.Spawn<EffectEntity>(effect.transform.position, "Top")
                    .SetAnimationDataID((uint)(skillLevel == 10 ? 110007 : 110006))
                    .SetSpeed(0.5f)
                    .SetAlpha(0.6f)
                    .SetLoop(false)
                    .OnCompleted((c) =>
                    {
                        m_AnimationEffects.Remove(c.GetHashCode());
                    });

                m_AnimationEffects[effect2.GetHashCode()] = effect2;
            });

            m_IDisposables[_id1] = disposable1;
        }

        Manager<BattleManager>.Instance.BattleLog("等待 doPathComplete");
        yield return new WaitUntil(() => doPathComplete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        // Sound bands: below 4, 4–6, 7–9, and 10 or more, which plays two sounds.
        if (skillLevel < 4)
        {
            Singleton<AudioUtil>.Instance.PlaySE(131);
        }
        else if (skillLevel < 7)
        {
            Singleton<AudioUtil>.Instance.PlaySE(132);
        }
        else if (skillLevel < 10)
        {
            Singleton<AudioUtil>.Instance.PlaySE(263);
        }
        else
        {
            Singleton<AudioUtil>.Instance.PlaySE(263);
            Singleton<AudioUtil>.Instance.PlaySE(132);
        }

        MonoSingleton<CameraManager>.instance.Shake(0.2f, 40, 0.1f);

        (effect as EffectEntity).animatorSys.Pause();

        if (m_IDisposables.ContainsKey(_id1))
        {
            m_IDisposables.Remove(_id1);
        }

        // disposable1 is null when there was no trail, so the null-conditional Dispose skips it.
        disposable1?.Dispose();

        Manager<BattleManager>.Instance.BattleLog("启用 EffectDisappare 协程");
        var observable2 = Observable.FromCoroutine(() => EffectDisappare(effect as EffectEntity, true));
        int _id2 = observable2.GetHashCode();
        bool complete = false;
        IDisposable disposable2 = observable2.Subscribe(_ =>
        {
            effect.Stop();
            complete = true;
            if (m_IDisposables.ContainsKey(_id2))
            {
                m_IDisposables.Remove(_id2);
            }
        });
        if (!complete)
        {
            m_IDisposables[_id2] = disposable2;
        }
        Manager<BattleManager>.Instance.BattleLog("SkillEffectEarth 完毕");
    }
    #endregion

    /// <summary>
    /// Waits 0.2 s, scaled by the battle time scale; unless immediately is true, it then fades the
    /// effect out over 0.5 s. Callers stop or despawn the effect when this coroutine's observable
    /// fires.
    /// </summary>
    private IEnumerator EffectDisappare(EffectEntity effect, bool immediately = false)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("EffectDisappare 开始");

        if (immediately)
        {
            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f) 1");
            yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }
        else
        {
            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f) 2");
            yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

            Manager<BattleManager>.Instance.BattleLog("effect.animatorSys.FadeOut");
            yield return effect.FadeOut(0.5f);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("EffectDisappare 完毕");
    }
    /// <summary>
    /// 显示攻击特效
    /// </summary>
    /// <returns></returns>
    public void ShowAttackEffect(uint effectNo)
    {
        // Ids below 100000 are ignored.
        if (effectNo < 100000)
        {
            return;
        }
        // Spawned at the role's centre, semi-transparent and played once; it removes itself from
        // the dictionary when it completes.
        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(Center, "Top")
               .SetAnimationDataID(effectNo)
               .SetAlpha(0.6f)
               .SetLoop(false)
               .OnCompleted((a) =>
               {
                   m_AnimationEffects.Remove(a.GetHashCode());
               });

        m_AnimationEffects[effect.GetHashCode()] = effect;
    }
}
