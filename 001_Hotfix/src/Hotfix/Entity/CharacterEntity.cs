/*
 * Runs one map character. It combines a display system for animation with a walk system for
 * movement. It applies server data and action codes to the animation, name colour, title, badge
 * and status flags, and it manages the extra effects. Init must run before anything that touches
 * DisplaySys or walkSys. OnDespawned and OnDestroy both go through clearOnDespawn, which tears
 * those systems down and resets state so a pooled instance can be initialised again. While the
 * character follows another one, a FollowSystem moves it instead of walkSys, and MoveTo,
 * SetLocation and CorrectLocation branch on that follow mode. Idle hook movement loops because
 * each walk's callback starts the next random walk.
 */
using UnityEngine;
using System;
using UnityEngine.Rendering;
using Elravex;
using DG.Tweening;

namespace Hotfix
{

public class CharacterEntity : EntityBase
{
    /// <summary>
    /// Set from outside. OnEnable and OnDisable toggle name and title visibility only when it is
    /// true, and clearOnDespawn resets it to false.
    /// </summary>
    public bool isPlayer { get; set; }

    const float WALK_MOVESPEED = 4f;
    const float SUPREME_CARD_MULTIPLE = 0.2f;//至尊卡额外移动速度加成的倍数
    const float RUN_MOVESPEED = 6f;
    const int HOOK_RECT_X_MAX = 2;
    const int HOOK_RECT_Y_MAX = 2;
    /// <summary>
    /// Bounds of the idle hook box, filled by SetHookRect and read by HookMove; each max is passed
    /// as the exclusive upper bound of Random.Range.
    /// </summary>
    int rect_max_x;
    int rect_min_x;
    int rect_max_y;
    int rect_min_y;

    public CharacterDisplaySystem DisplaySys { get; private set; }

    public WalkSystem walkSys { get; private set; }

    /// <summary>
    /// The Running setter recomputes this, and clearOnDespawn resets it to walking speed.
    /// </summary>
    public float MoveSpeed { get; set; } = WALK_MOVESPEED;
    /// <summary>
    /// Last action code accepted by ChangeAction, reset to 0 on despawn.
    /// </summary>
    public int currentAction { get; private set; }

    protected CharacterEffectManager m_CharacterEffectManager;
    public bool useOptimize { get; set; }

    protected CharacterData m_Data;
    [SerializeField]
    private GameObject characterObj;
    [SerializeField]
    private GameObject selectRingObj;
    /// <summary>
    /// Lets CloseOcclusionShowEffect do nothing when the effect was never opened, so repeated
    /// closes are harmless.
    /// </summary>
    public bool isOpenOcclusionEffect { get; private set; }
    /// <summary>
    /// Variant uses indices 0, 1 and 2 as the back, up and down layers, so the array needs at least
    /// three entries; OnDisable and OnDestroy stop and hide every entry.
    /// </summary>
    [SerializeField]
    private EffectEntity[] VariantEffects;
    private bool running;
    public void OpenOcclusionShowEffect()
    {
        // The body and, when present, the world UI both get the effect at the same camera stage so
        // they render together.
        DisplaySys.OpenOcclusionShowEffect(CameraEvent.BeforeImageEffects);
        if (characterUI != null)
            characterUI.OpenOcclusionShowEffect(CameraEvent.BeforeImageEffects);
        isOpenOcclusionEffect = true;
    }

    public void CloseOcclusionShowEffect()
    {
        if (!isOpenOcclusionEffect)
            return;
        isOpenOcclusionEffect = false;
        DisplaySys.CloseOcclusionShowEffect();
        if (characterUI != null)
            characterUI.CloseOcclusionShowEffect();
    }

    public bool Running
    {
        get { return running; }
        set
        {
            running = value;
            // Speed starts at 4 walking or 6 running and is scaled by the ride skin factor. While
            // the month card is unexpired on the server clock, it is also scaled by 1 plus the
            // card config's Speed over 100. For example, running with a factor of 1.5 and no card
            // gives 9.
            float newSpeed = running ? RUN_MOVESPEED : WALK_MOVESPEED;
            newSpeed *= PlayerDataHolder.playerData.RideSkinGoRun;
            if (PlayerDataHolder.playerData.MonthCardTime - TimeManager.GetServerTime() > 0)
            {
                var carderConfig = Manager<cfg.ConfigManager>.Instance.GetTbAdvVipCardConfig();
                newSpeed *= 1 + carderConfig.Speed / 100;

            }
            MoveSpeed = newSpeed;
        }
    }

    public Direction direction
    {
        get
        {
            if (DisplaySys != null)
                return DisplaySys.curAnimDirection;
            // Falls back to LeftUp when no display system exists, such as after despawn.
            return Direction.LeftUp;
        }
        set
        {
            DisplaySys?.ChangeDirection(value);
        }
    }
    private GameObject m_PlayerTransferEffect;
    private bool m_PlayerTransStatus = false;
    /// <summary>
    /// Nonzero only while the async load started by ShowTransferEffect is pending; transferTemplate
    /// keeps the loaded asset so OnDestroy can dispose it.
    /// </summary>
    private int m_PlayerTransferHandle = 0;
    private GameObject transferTemplate = null;
    public virtual CharacterData data
    {
        get { return m_Data; }
        protected set
        {
            m_Data = value;
            // Invalid data is still stored, but every name, UI and display update below is
            // skipped.
            if (!value.IsValid())
                return;

            worldUI.SetName(m_Data.name);
            // 改变名字颜色
            if(m_Data.nameColor > 0)
            {
                SetNameColor(m_Data.nameColor);
            }
            else
            {
                if (m_Data.objindex == PlayerDataHolder.playerData.objindex)
                {
                    worldUI.SetNameColor(new Color(50f / 255f, 255f / 255f, 2f / 255f));
                }
                else if (Manager<TeamManager>.Instance.MulitObjindex.ContainsKey(m_Data.objindex))
                {
                    worldUI.SetNameColor(new Color(0, 255f / 255f, 220f / 255f));
                }
                else
                {
                    worldUI.SetNameColor(new Color(211f / 255f, 255f / 255f, 159f / 255f));
                }
            }            
            characterUI.SetFamilyBattleAntiwar(value.canFight);

            // Rebuilds the display only when the animation id changes, so refreshing data with the
            // same look keeps the current animation playing.
            if (DisplaySys.GetCurAnimId() != m_Data.animationDataID)
            {
                string matAddress;
                bool isOutline = EntityFactory.GetAniMatConfig(m_Data, out matAddress);
                DisplaySys.SetCharacter(m_Data.animationDataID, m_Data.weaponsAnimid, m_Data.baseAnimid, matAddress);
                DisplaySys.SetOutline(isOutline);
            }
        }
    }

    public CharacterUI characterUI
    {
        get
        {
            if (m_WorldUI != null)
            {
                // Null when there is no world UI or when it is not a CharacterUI, so callers use
                // null checks.
                return m_WorldUI as CharacterUI;
            }
            return null;
        }
    }

    public CharacterEffectManager characterEffectManager
    {
        get
        {
            // Looked up lazily among children and cached; the search repeats only while it keeps
            // returning null, and OnDestroy clears the cache.
            if (m_CharacterEffectManager == null)
            {
                m_CharacterEffectManager = GetComponentInChildren<CharacterEffectManager>();
            }
            return m_CharacterEffectManager;
        }
    }

    bool isInit = false;
    public override void Init()
    {
        // A second Init without an OnDespawned in between logs an error and returns, which keeps
        // the display events from being subscribed twice.
        if (isInit)
        {
            Debug.LogError(string.Format("{0}({1}) 被初化多次", gameObject.name, gameObject.GetInstanceID()));
            return;
        }
        base.Init();
        // DisplaySys must exist before the data setter, direction and ChangeAction run, since they
        // use it directly.
        DisplaySys = CharacterDisplaySystem.Create(characterObj);
        AddSystem(DisplaySys);
        walkSys = this.AddSystem<WalkSystem>();
        DisplaySys.OnStarted += Animator_OnStarted;
        DisplaySys.OnCharacterChange += onDisplayChange;
        DisplaySys.OnRideChange += onDisplayChange;
        isInit = true;
    }

    private void OnEnable()
    {
        // displayNameSwitch 0 hides both, 1 shows only the name, and 2 or more shows the name and
        // the title.
        if(isPlayer)
        {
            (worldUI as CharacterUI).SetNameEnabled((GameConfig.systemConfig.displayNameSwitch > 0 ));
            (worldUI as CharacterUI).SetTitleVisable((GameConfig.systemConfig.displayNameSwitch > 1 ));
        }
    }

    private void OnDisable()
    {
        if (isPlayer)
        {
            (worldUI as CharacterUI).SetNameEnabled(false);
            (worldUI as CharacterUI).SetTitleVisable(false);
        }
        // Active variant effects are stopped before being hidden; inactive ones are just kept
        // hidden.
        for (int i = 0; i < VariantEffects.Length; i++)
        {
            if (VariantEffects[i].gameObject.activeSelf)
            {
                VariantEffects[i].Stop();
            }
            VariantEffects[i].gameObject.SetActive(false);
        }
    }

    protected override void OnDestroy()
    {
        // Releases a transfer effect load that is still pending, and the loaded template, before
        // the shared teardown.
        if (m_PlayerTransferHandle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(m_PlayerTransferHandle);
            m_PlayerTransferHandle = 0;
        }
        if(transferTemplate != null)
        {
            ResourceManager.Instance.DisposeAsset(transferTemplate);
            transferTemplate = null;
        }
        // clearOnDespawn acts only while the entity is still in the Using state, so here it does
        // nothing if OnDespawned already ran.
        clearOnDespawn();
        m_CharacterEffectManager = null;
        m_PlayerTransferEffect = null;
        isInit = false;
        for (int i = 0; i < VariantEffects.Length; i++)
        {
            if (VariantEffects[i].gameObject.activeSelf)
            {
                VariantEffects[i].Stop();
            }
            VariantEffects[i].gameObject.SetActive(false);
        }
        VariantEffects = null;
        base.OnDestroy();
    }

    public int MoveTo(Vector2Int targetLoc, Action<bool, EWalkError> reachCallBack = null)
    {
        // Returns 0 without moving while following, since the FollowSystem then drives position;
        // otherwise passes on walkSys's result.
        if (isFollowModel)
            return 0;
        return walkSys.MoveTo(targetLoc, reachCallBack);
    }
    public int MoveTo(MapPoint targetMapPoint, Action<bool, EWalkError> reachCallBack = null)
    {
        if (isFollowModel)
            return 0;
        return walkSys.MoveTo(targetMapPoint, reachCallBack);
    }
    public void StopHookMove()
    {
        // Cancels with CustomCancel. MoveToCallback does not start a new hook step for that error,
        // so this ends the hook loop.
        walkSys.StopMove(false,  EWalkError.CustomCancel);
        Manager<NotifyManager>.Instance.Tip("已停止挂机", false);
    }

    /// <summary>
    /// 初始化挂机移动框
    /// </summary>
    public void SetHookRect()
    {
        // Clamps a box of two tiles each way around the current tile to the map. For example, at
        // (1, 10) on a map 50 wide and 50 high, x spans 0 to 3 and y spans 8 to 12. SetHookMove
        // relies on this having run first.
        MapData currentMapData = MonoSingleton<MapManager>.instance.currentMapData;
        int x = currentMapData.width;
        int y = currentMapData.height;
        rect_max_x = location.x + HOOK_RECT_X_MAX > x ? x : location.x + HOOK_RECT_X_MAX;
        rect_min_x = location.x - HOOK_RECT_X_MAX < 0 ? 0 : location.x - HOOK_RECT_X_MAX;
        rect_max_y = location.y + HOOK_RECT_Y_MAX > y ? y : location.y + HOOK_RECT_Y_MAX;
        rect_min_y = location.y - HOOK_RECT_Y_MAX < 0 ? 0 : location.y - HOOK_RECT_Y_MAX;
    }

    /// <summary>
    /// 挂机移动
    /// </summary>
    public void SetHookMove()
    {
        //玩家拥有激情月卡时，不能进行挂机操作
        if(PlayerDataHolder.playerData.MonthCardTime - TimeManager.GetServerTime() > 0)
        {
            return;
        }
        
        // Starts only when the role manager's hook flag is on. HookMove checks the flag again on
        // every step, so clearing it stops the loop after the current walk.
        if (Manager<RoleManager>.Instance.OnHookStatus)
        {
            HookMove();
            Manager<NotifyManager>.Instance.Tip("开始挂机", false);
        }
    }
    void HookMove()
    {
        if (!Manager<RoleManager>.Instance.OnHookStatus) return;
        Vector2Int targetLocation;
        // Random.Range with ints excludes the max, so with x bounds 0 and 3 the target x is 0, 1
        // or 2.
        targetLocation = new Vector2Int(UnityEngine.Random.Range(rect_min_x, rect_max_x), UnityEngine.Random.Range(rect_min_y, rect_max_y));
        MoveTo(targetLocation, MoveToCallback);
    }

    void MoveToCallback(bool succ, EWalkError type)
    {
        // Success, already being at the target, or an unreachable target each start another random
        // walk. Any other error, such as CustomCancel from StopHookMove or SetLocation, ends the
        // loop.
        if (succ)
        {
            HookMove();
            return;
        }
        if (type == EWalkError.HaveAtTarget || type == EWalkError.TargetCannotReach)
        {
            HookMove();
            return;
        }

    }
    /// <summary>
    /// Registers a follower with whichever system moves this character now: the FollowSystem in
    /// follow mode, otherwise walkSys; null unregisters.
    /// </summary>
    void setMember(FollowSystem memberFollower)
    {
        if (isFollowModel)
        {
            mFollowSystem?.SetMember(memberFollower);
        }
        else
        {
            walkSys?.SetMember(memberFollower);
        }
    }
    public void StartFollow(CharacterEntity target)
    {
        // Ignored if already following. Otherwise own walking is frozen, and the new FollowSystem
        // is handed to the target through setMember, so a chain forms when the target itself
        // follows someone.
        if (isFollowModel)
        {
            return; 
        }

        isFollowModel = true;
        walkSys.FreezeMove();
        followTarget = target;
        mFollowSystem = AddSystem<FollowSystem>();
        target.setMember(mFollowSystem);
    }
    
    public void StopFollow()
    {
        // Undoes StartFollow; calling it when not following does nothing. walkSys must still exist
        // here because it is unfrozen.
        if (!isFollowModel)
        {
            return;
        }
        isFollowModel = false;
        followTarget.setMember(null);
        followTarget = null;
        walkSys.UnFreezeMove();
        mFollowSystem.Destroy();
         mFollowSystem = null;
    }

    public override void SetLocation(Vector2Int targetLoc)
    {
        // An unchanged tile is skipped. Outside follow mode, the walk is cancelled with
        // CustomCancel before the jump, which also ends any hook loop.
        if (location == targetLoc)
            return;
        if (isFollowModel)
        {
            mFollowSystem.CorrectLocation(targetLoc);
        }
        else
        {
            walkSys.StopMove(true, EWalkError.CustomCancel);
            base.SetLocation(targetLoc);
        }
    }

    private FollowSystem mFollowSystem;
    private bool isFollowModel = false;
    private CharacterEntity followTarget;
        
    public void CorrectLocation(Vector2Int targetLocation)
    {
        // Unlike SetLocation, this does not cancel the current walk; the correction goes to
        // walkSys or, when following, to the FollowSystem.
        if (location == targetLocation)
            return;
        if (isFollowModel)
        {
            mFollowSystem.CorrectLocation(targetLocation);
            return;
        }
        walkSys.CorrectLocation(targetLocation);


    }
    // 朝向传入点
    public void LookAtLocation(Vector2Int targetLoc)
    {
        if (!enabled)
        {
            return;
        }
        if (PlayerDataHolder.location == targetLoc) return;
        // The facing vector is the offset from this entity's tile to the target; for example,
        // target (5,3) from (4,4) gives (1,-1).
        Vector2Int dirVecotr = targetLoc - location;
        LookAtDirection(dirVecotr);
    }

    //朝向方向
    public void LookAtDirection(Vector2Int locaDir)
    {
        if (!enabled)
        {
            return;
        }
        // Facing changes are ignored while a trade is open.
        if (PlayerDataHolder.tradeStatus > 0) return;

        Direction dir = DirectionExtension.DiamondVector2IntToDirection(locaDir);
        // Returns before sending when facing is unchanged, so repeated calls do not resend the
        // direction packet.
        if (dir == direction)
            return;
        direction = dir;
        string dirStr = DirectionExtension.DirectionToChar(direction).ToString();
        Manager<RoleManager>.Instance.SendWalk(location.x, location.y, dirStr);//发送改变方向包
    }

    public virtual void SetData(CharacterData newData)
    {
        // Carries the current status bits into the new data, so party, leader, battle and similar
        // flags survive a data refresh.
        newData.status = this.data.status;
        data = newData;
        // Players show their title and badge, pets and player NPCs get both cleared, and other
        // types keep what is already shown.
        if (data.charEntityType == CharacterEntityType.Player)
        {
            characterUI?.ShowTitle(data.titleName, data.titleBack);
            characterUI?.ShowBadge(data.Badge);
        }
        else if (data.charEntityType == CharacterEntityType.Pet || data.charEntityType == CharacterEntityType.PlayerNpc)
        {   
            characterUI?.ShowTitle("", 0);
            characterUI?.ShowBadge(0);
        }
        // Effect positions follow the display, which the data setter may have just rebuilt.
        characterEffectManager.RefreshPosition();


    }
    public void SetParty()
    {
        // These helpers add or remove single bits of m_Data.status and leave the other bits
        // unchanged.
        m_Data.status |= CharacterStatus.CHR_STATUS_PARTY;
    }
    public void SetLeader()
    {
        m_Data.status |= CharacterStatus.CHR_STATUS_LEADER;
    }
    public void ClearPlayerTempLeave()
    {
        m_Data.status &= ~CharacterStatus.CHAR_STATUS_TEMP_LEAVE;
    }
    public void SetTempLeave()
    {
        m_Data.status |= CharacterStatus.CHAR_STATUS_TEMP_LEAVE;
    }
    public void ClearParty()
    {
        m_Data.status &= ~CharacterStatus.CHR_STATUS_PARTY;
    }
    public void ClearLeader()
    {
        m_Data.status &= ~CharacterStatus.CHR_STATUS_LEADER;
    }

    public bool IsLeader()
    {
        return m_Data.IsLeader();
    }
    public bool IsParty()
    {
        return m_Data.IsParty();
    }
    public bool IsNPC()
    {
        return m_Data.IsNPC();
    }

    //设置角色状态，据此判定玩家是否组队等
    void SetStatus(CharacterStatus st)
    {
        m_Data.status |= st;
    }

    void ClearStatus(CharacterStatus st)
    {
        m_Data.status &= ~st;
    }


    #region Action

    /// <summary>
    /// 旋转方向
    /// </summary>
    /// <param name="isClockwise">是否顺时针旋转</param>
    public void Rotate(bool isClockwise = true)
    {
        direction = DirectionExtension.Rotate(direction, isClockwise);
    }

    public void SetNameColor(int effect)
    {
        // One fixed colour marks values equal to the player's family battle case name, and a
        // second colour marks any other value.
        if (PlayerDataHolder.playerData.familyBattleCaseName == effect)
        {
            worldUI.SetNameColor(new Color32(0, 0, 255, 255));
        }
        else
        {
            worldUI.SetNameColor(new Color32(255, 0, 0, 255));
        }
        
    }
    /// <summary>
    /// 改变角色动作
    /// </summary>
    /// <param name="action"></param>
    /// <param name="dir"></param>
    /// <param name="effect">特效类型，对应ActionMap 或sprite索引</param>
    /// <param name="effectArg0">arg0和arg1是特效参数（如果表示motion的旋转角度，需要先除 effectArg0,effectArg1 的最后一位数字放在 effectArg1，其余放在effectArg0）</param>
    /// <param name="effectArg1"></param>
    public void ChangeAction(int action, Direction dir, int effect, int effectArg0, int effectArg1)
    {
        // Vendors ignore all action codes, and currentAction is not updated for them.
        if (data.IsVender()) return;
        currentAction = action;
        switch ((Proto.Action)action)
        {
            case Proto.Action.ACT_STAND:
                DisplaySys.PlayIdle();
                break;
            case Proto.Action.ACT_WALK:
                // Switching between walk and run goes through the Running setter, which
                // recalculates MoveSpeed.
                Running = false;
                DisplaySys.Play(ActionType.Walk);
                break;
            case Proto.Action.ACT_BACK_WALK:
                // The back variants take their facing from the packet before playing.
                direction = dir;
                DisplaySys.Play(ActionType.Walk,true);
                break;
            case Proto.Action.ACT_BACK_STAND:
                direction = dir;
                DisplaySys.Play(ActionType.Idle, true);
                break;
            case Proto.Action.ACT_STAND_ATTACK://站立 转身
                direction = dir;
                break;
            case Proto.Action.ACT_ATTACK://攻击
                DisplaySys.Play(ActionType.Attack, true);
                break;
            case Proto.Action.ACT_MAGIC://法术
                DisplaySys.Play(ActionType.Spell, true);
                break;
            case Proto.Action.ACT_RUN:
                Running = true;
                DisplaySys.Play(ActionType.Walk);
                break;
            case Proto.Action.ACT_THROW://投
                DisplaySys.Play(ActionType.Throw, true);
                break;
            case Proto.Action.ACT_SIT://坐
                DisplaySys.Play(ActionType.Sit, true);
                break;
            case Proto.Action.ACT_DEAD://死亡
                DisplaySys.Play(ActionType.Dead, true);
                break;
            case Proto.Action.ACT_HAND_SWING://手部动作
                DisplaySys.Play(ActionType.HnadAction1, true);
                break;
            case Proto.Action.ACT_ALTERNATE_HAND:
                DisplaySys.Play(ActionType.HnadAction2, true);
                break;
            case Proto.Action.ACT_RIDE_ATTACK:
                DisplaySys.Play(ActionType.RideAttack, true);
                break;
            case Proto.Action.ACT_RIDE_MAGIC:
                DisplaySys.Play(ActionType.RideSpell, true);
                break;
            case Proto.Action.ACT_RIDE_THROW:
                DisplaySys.Play(ActionType.RideThrow, true);
                break;
            case Proto.Action.ACT_CLAP:
                DisplaySys.Play(ActionType.Applause, true);
                break;
            case Proto.Action.ACT_STROKE:
                DisplaySys.Play(ActionType.Pet, true);
                break;
            case Proto.Action.ACT_KICK:
                DisplaySys.Play(ActionType.Kick, true);
                break;
            case Proto.Action.ACT_SALUTE:
                DisplaySys.Play(ActionType.Salute, true);
                break;
            case Proto.Action.ACT_COMBINE_TRYPOSE:
                DisplaySys.Play(ActionType.Combine, true);
                break;
            case Proto.Action.ACT_YANJIAO:
                DisplaySys.Play(ActionType.ShowOff, true);
                break;
            case Proto.Action.ACT_WELCOME:
                DisplaySys.Play(ActionType.Welcome, true);
                break;
            case Proto.Action.ACT_FLYUP:
                DisplaySys.Play(ActionType.FliyUp, true);
                break;
            case Proto.Action.ACT_FLYING:
                DisplaySys.Play(ActionType.FliyAndFall, true);
                break;
            case Proto.Action.ACT_FLYDOWN:
                DisplaySys.Play(ActionType.FliyDown, true);
                break;
            case Proto.Action.ACT_BATTLEEFFECT://特效-战斗-骷髅 能力玻璃  //骷髅是战斗动作
                characterEffectManager?.DoEffect(CharacterEffectType.Battle, effect, effectArg0, effectArg1);
                // A non-negative effect sets the battle bit, and a negative one clears it; for
                // example, effect -1 clears CHR_STATUS_BATTLE.
                if (effect >= 0)
                {
                    SetStatus(CharacterStatus.CHR_STATUS_BATTLE);
                    DisplaySys.Play(ActionType.Idle, true);
                    direction = dir;
                }
                else
                    ClearStatus(CharacterStatus.CHR_STATUS_BATTLE);
                break;
            case Proto.Action.ACT_LEADEREFFECT://特效-组队-队长
                characterEffectManager?.DoEffect(CharacterEffectType.Leader, effect);
                direction = dir;
                break;
            case Proto.Action.ACT_WATCHEFFECT://特效-观察-黑框 未知
                characterEffectManager?.DoEffect(CharacterEffectType.Watch, effect);
                if (effect >= 0)
                {
                    SetStatus(CharacterStatus.CHR_STATUS_WATCH);
                    direction = dir;
                }
                else
                    ClearStatus(CharacterStatus.CHR_STATUS_WATCH);
                break;
            case Proto.Action.ACT_NAMECOLOR://颜色-名字颜色
                SetNameColor(effect);
                break;
            case Proto.Action.ACT_DUALEFFECT://未知-？
                characterEffectManager?.DoEffect(CharacterEffectType.Dual, effect);
                // Shares CHR_STATUS_BATTLE with ACT_BATTLEEFFECT, so a negative dual effect also
                // clears a battle bit set there.
                if (effect >= 0)
                {
                    SetStatus(CharacterStatus.CHR_STATUS_BATTLE);
                }
                else
                    ClearStatus(CharacterStatus.CHR_STATUS_BATTLE);
                break;
            case Proto.Action.ACT_INJLEVEL://未知-？
                characterEffectManager?.DoEffect(CharacterEffectType.Injury, effect);
                break;
            case Proto.Action.ACT_CHANGEIMAGE:
                // The effect value is reused as an animation id, with no weapon, base or material.
                DisplaySys.SetCharacter((uint)effect, 0, 0, "");
                break;
            case Proto.Action.ACT_NOTE://字体-标记
                break;
            case Proto.Action.ACT_EFFECT://特效-驱魔(左右两侧的.ani)；知武报的恩泽效果
                characterEffectManager?.DoEffect(CharacterEffectType.GuardEffect, effect);
                break;
            case Proto.Action.ACT_FAMILY_BATTLE_ANTIWAR:
                characterUI.SetFamilyBattleAntiwar(effect);
                break;
            case Proto.Action.ACT_SPRITE:
                break;
            case Proto.Action.ACT_BADGE_INDEX:
                // Written into m_Data so that data.Badge matches the badge shown.
                m_Data.Badge = effect;
                characterUI?.ShowBadge(data.Badge);
                break;
            // These codes and any unknown code change nothing beyond currentAction.
            case Proto.Action.ACT_FREEZING:
            case Proto.Action.ACT_SWING:
            case Proto.Action.ACT_SWORD_SHADOW:
            case Proto.Action.ACT_SIT_DOWN:
            case Proto.Action.ACT_SIT_SQUAT_DOWN:
            case Proto.Action.ACT_REFBRAIN:
            case Proto.Action.ACT_SPEAK:
            case Proto.Action.ACT_SAY:
            case Proto.Action.ACT_FAINT:
            case Proto.Action.ACT_STAND_FAINT:
            case Proto.Action.ACT_DELAY:
            case Proto.Action.ACT_RAMBLE:
            case Proto.Action.ACT_FREEZE:
            case Proto.Action.ACT_DRELAX:
            case Proto.Action.ACT_DOEMOTION:
            case Proto.Action.ACT_DOWALK:
            case Proto.Action.ACT_DOSAY:
            case Proto.Action.ACT_RIDE:
            case Proto.Action.ACT_DOATTACK:
            case Proto.Action.ACT_DOWITCHCRAFT:
            case Proto.Action.ACT_DOSALUTE:
            case Proto.Action.ACT_DOTHROW:
            case Proto.Action.ACT_DOSIT:
            default:
                break;
        }
    }
    #endregion
    public void Variant(uint backId, uint upId, uint downId)
    {
        // Each of the three slots is driven by its own id. An id below HotfixDef.ANI_ID_START
        // hides the slot, stopping it first if active. Any other id turns the slot on as a
        // looping, auto-playing animation that stays until a later call hides it.
        if (backId < HotfixDef.ANI_ID_START)
        {
            if (VariantEffects[0].gameObject.activeSelf)
            {
                VariantEffects[0].Stop();
            }
            VariantEffects[0].gameObject.SetActive(false);
        }
        else
        {
            VariantEffects[0].gameObject.SetActive(true);
            VariantEffects[0].OnSpawned();
            VariantEffects[0].SetAnimationDataID(backId).SetLoop(true).SetAutoDespawn(false).SetAutoPlay(true);
        }
        if (upId < HotfixDef.ANI_ID_START)
        {
            if (VariantEffects[1].gameObject.activeSelf)
            {
                VariantEffects[1].Stop();
            }
            VariantEffects[1].gameObject.SetActive(false);
        }
        else
        {
            VariantEffects[1].gameObject.SetActive(true);
            VariantEffects[1].OnSpawned();
            VariantEffects[1].SetAnimationDataID(upId).SetLoop(true).SetAutoDespawn(false).SetAutoPlay(true);
        }
        if (downId < HotfixDef.ANI_ID_START)
        {
            if (VariantEffects[2].gameObject.activeSelf)
            {
                VariantEffects[2].Stop();
            }
            VariantEffects[2].gameObject.SetActive(false);
        }
        else
        {
            VariantEffects[2].gameObject.SetActive(true);
            VariantEffects[2].OnSpawned();
            VariantEffects[2].SetAnimationDataID(downId).SetLoop(true).SetAutoDespawn(false).SetAutoPlay(true);
        }
    }

    public override string GetDescription()
    {
        // Only non-player, non-vendor characters get a description, with the name on one line and
        // the level on the next; all others get an empty string.
        if (!isPlayer && !m_Data.IsVender())
        {       
            return string.Format("{0}\n{1}级", m_Data.name, m_Data.level);
        }
        return String.Empty;
    }
    public override Color GetDescriptionColor()
    {
        return new Color32(255, 240, 143, 255);
    }

    private void Animator_OnStarted()
    {
        characterEffectManager?.RefreshPosition();
        // With useOptimize on, an animation that starts while the character is outside the main
        // camera is paused at once; OnBecameVisible resumes it.
        if (useOptimize && !MonoSingleton<CameraManager>.instance.MainCamera.ContainsWorldPosition(m_SelfTrans.position))
        {
            DisplaySys.Pause();
        }
    }

    void onDisplayChange()
    {
        // The world UI sits at the display height scaled by 0.01, so a height of 150 gives 1.5
        // units, nudged slightly forward on z.
        worldUI.transform.localPosition = new Vector3(0, DisplaySys.GetHeight() * 0.01f, -0.003f);
        characterEffectManager.RefreshPosition();
    }

    public override void OnDespawned()
    {
        clearOnDespawn();
        base.OnDespawned();
        if (DisplaySys != null)
        {
            DisplaySys.OnStarted -= Animator_OnStarted;
            DisplaySys.OnCharacterChange -= onDisplayChange;
            DisplaySys.OnRideChange -= onDisplayChange;

        }
        // Cleared so the pooled instance can run Init again on reuse.
        isInit = false;
    }

    private void clearOnDespawn()
    {
        // Acts only while the entity is in the Using state, so the teardown runs once even though
        // both OnDespawned and OnDestroy call it.
        if (valid != EntityState.Using)
        {
            return;
        }

        isPlayer = false;
        // Occlusion and following are ended before their systems are destroyed, because both calls
        // use DisplaySys or walkSys.
        CloseOcclusionShowEffect();
        StopFollow();
        walkSys.StopMove(true,  EWalkError.CustomCancel);
        walkSys.Destroy();
        walkSys = null;
        mFollowSystem?.InterruptFollow();
        mFollowSystem = null;
        DisplaySys?.Destroy();
        DisplaySys = null;
        MoveSpeed = WALK_MOVESPEED;
        currentAction = 0;
        useOptimize = false;
        m_PlayerTransStatus = false;
        if (m_PlayerTransferEffect != null)
        {
            m_PlayerTransferEffect.SetActive(false);
        }
        characterEffectManager?.HideAllEffect();
        m_Data = CharacterData.invalid;
    }

    protected virtual void OnBecameVisible()
    {
        // Unity calls these when a renderer on this object becomes visible or invisible; they
        // pause or resume the animation only when useOptimize is on.
        if (useOptimize)
        {
            DisplaySys.Resume();
        }
    }

    protected virtual void OnBecameInvisible()
    {
        if (useOptimize)
        {
            DisplaySys.Pause();
        }
    }

    public void ShowTransferEffect(bool flg)
    {
        m_PlayerTransStatus = flg;
        // The first call only starts the async load and records the wanted state. The callback
        // then applies the latest state, so calls made while loading still take effect.
        if (m_PlayerTransferEffect == null)
        {
            m_PlayerTransferHandle = ResourceManager.Instance.LoadAssetAsync("assets/res/prefabs/common/transfereffect.prefab", typeof(GameObject), OnPlayerTransferEffectCallback);
        }
        else
        {
            m_PlayerTransferEffect.SetActive(m_PlayerTransStatus);
        }
    }
    private void OnPlayerTransferEffectCallback(UnityEngine.Object _obj)
    {
        // Cleared first so OnDestroy no longer treats the load as pending, even when the result is
        // null.
        m_PlayerTransferHandle = 0;
        if(_obj != null)
        {
            transferTemplate = _obj as GameObject;
            // The clone is parented under this character and kept for later toggles, while the
            // template is kept for disposal.
            m_PlayerTransferEffect = Util.Clone(transferTemplate, transform);
            m_PlayerTransferEffect.SetActive(m_PlayerTransStatus);
        }
            
    }
    public void ShowSelectRing(bool show)
    {
        selectRingObj.SetActive(show);
    }
}
}
