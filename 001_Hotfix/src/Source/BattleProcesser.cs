/*
 * Runs the client side of a turn-based battle. Server messages arrive through network handlers and
 * fill two queues: character snapshots and action strings. EnterBattle plays the scene transition
 * and starts NextRound, which dequeues a snapshot through RefreshData, starts ProcessCommand, then
 * steps through each controlled account with ChangeNextBattleRole and RefreshNextRoundStatus while
 * the player, the countdown or auto-fight sends commands. ProcessCommand waits until every account
 * has finished its player and pet steps and an action string exists, then hands it to
 * BattleCommandRunner, whose completion callback starts the next NextRound. An END snapshot or an
 * exit message leads to ExitBattle, and all steps share state through BattleDataHolder,
 * BattleManager and BattleRoleContainer.
 */
using Hotfix.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Proto;
using UnityEngine;
using System.Runtime.InteropServices;

using UniRx;
using DateTime = System.DateTime;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the per-battle state for one hotfix game manager. OnInit must run before any battle
/// message arrives, because the protocol handlers and the BattleManager event subscription are only
/// set up there; OnDestroy undoes both.
/// </summary>
public class BattleProcesser : ProcesserBase
{
    /// <summary>
    /// The runner callbacks are wired here rather than in OnInit, so they exist for the lifetime of
    /// the instance; OnDestroy is the only place they are removed.
    /// </summary>
    public BattleProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
        m_CommandRunner.OnStarted += CommandRunner_OnStarted;
        m_CommandRunner.OnCompleted += CommandRunner_OnCompleted;
    }

    /// <summary>
    /// Seconds shown on the input countdown when m_RoundTime is zero. The ticker in
    /// RefreshNextRoundStatus subtracts one per second and calls RoundTimeUp when it reaches zero.
    /// </summary>
    private const int DEFAULT_ROUND_TIME = 120;
    /// <summary>
    /// Compared against m_SingleRoundMonitorTime, which StartBattleMonitor raises by one per
    /// second. EndRound resets that counter each time the command runner starts, so the limit is
    /// measured from the start of the last command playback (or from the battle start for the first
    /// round).
    /// </summary>
    private const int MAX_ROUND_DURATION = 180; //最大3分钟，单个回合超过3分钟自动断开连接
    
    /// <summary>
    /// Holds at most one action string at a time: OnCommandActionCallback clears the queue before
    /// enqueuing, so a newer string replaces one that ProcessCommand has not taken yet.
    /// </summary>
    private Queue<string> BattleCmdQueue = new Queue<string>();
    /// <summary>
    /// Character snapshots in arrival order, one per round, consumed by RefreshData. During a
    /// reconnect it is cleared and refilled with only the latest snapshot, and
    /// OnCommandExitCallback can enqueue a synthetic snapshot whose field flag is END to end the
    /// battle.
    /// </summary>
    private Queue<Proto_SC_BattleChar> BattleStatusQueue = new Queue<Proto_SC_BattleChar>();

    private BattleCommandRunner m_CommandRunner = new BattleCommandRunner();
    private BattleRoleSelector m_UnitSelector = new BattleRoleSelector();

    /// <summary>
    /// False while the first account of a round is being handled, so AutoFight shows the
    /// three-second countdown; set to true for later accounts in the same round so their automatic
    /// commands go out at once.
    /// </summary>
    private bool nextAutoFightRole = false;
    /// <summary>
    /// Only ever written with DEFAULT_ROUND_TIME when it is zero, so the countdown base is 120
    /// seconds unless the role's CommondTime overrides it.
    /// </summary>
    private int m_RoundTime;
    /// <summary>
    /// MP of the account currently giving orders, copied from PlayerMpArrary in
    /// ChangeNextBattleRole; SendPlayerCommand compares a tech's Fp against it before sending a
    /// skill.
    /// </summary>
    private int m_PlayerMp = 0;
    /// <summary>
    /// Role of the controlling account, looked up in RefreshData; its Side becomes
    /// battlePlayerUnitSide, which drives the surprise-attack facing logic.
    /// </summary>
    private BattleRole m_PlayerUnit = null;
    /// <summary>
    /// Bit mask from the status message where bit n belongs to the unit with index n. For example a
    /// value of 0x24 has bits 2 and 5 set, so units 2 and 5 run at time scale 1 and, in playable
    /// modes, the others are frozen at 0.
    /// </summary>
    private int m_BattleAnimationFlag = 0;
    /// <summary>
    /// Server round number. The UI is always sent this value plus one; it is set to -1 when a
    /// battle is created, so the first ROUND dispatch before any player message shows 0.
    /// </summary>
    private int m_BattleSvTurnIndex = 0;
    /// <summary>
    /// Cleared at each battle creation and exposed read-only through SaveBattleString.
    /// </summary>
    private StringBuilder saveBattleString = new StringBuilder();
    public string SaveBattleString => saveBattleString.ToString();

    /// <summary>
    /// True from OnCreateBattleCallback until the first NextRound pass has applied the first
    /// snapshot. EnterBattle waits for it to turn false before showing roles, and NextRound skips
    /// its round dispatch and input loop on that first pass because EnterBattle runs them instead.
    /// </summary>
    private bool EncountFlag;
    /// <summary>
    /// Set by RefreshData when an END snapshot is dequeued. It keeps CommandRunner_OnCompleted from
    /// starting another round and makes NextRound run the exit sequence instead.
    /// </summary>
    private bool m_BattleExitFlag = false;

    public bool ReplayBattleFlag = false;

    private bool m_AudioFlag = false;
    /// <summary>
    /// 0 after a normal reward message and 1 after a PvP reward message; ShowBattleReslut uses it
    /// to choose between item/exp tooltips and the DP summary.
    /// </summary>
    private int m_BattleResultType;
    /// <summary>
    /// DP change reported by the PvP reward; its sign chooses the gain or loss wording in
    /// ShowBattleReslut.
    /// </summary>
    private int m_Dp;
    private int m_NowDp;
    /// <summary>
    /// Tooltips built by OnRewardCallback and shown, then cleared, by ShowBattleReslut after the
    /// exit transition. It is null between OnDestroy and the next OnInit.
    /// </summary>
    private List<Proto_SC_ToolTip> m_BattleTools;
    
    /// <summary>
    /// Field flag of the most recently applied snapshot. END triggers the exit path; any other
    /// value is mapped to a field-attribute sprite in RefreshData.
    /// </summary>
    private BC_FIELD_FLAG m_PropertyIndex = BC_FIELD_FLAG.NORMAL;

    /// <summary>
    /// GameObject that the per-battle coroutines and subscriptions are attached to with AddTo, so
    /// destroying it disposes them together. A null value is what IsBattleExit reports as no battle
    /// running.
    /// </summary>
    private GameObject m_ObservableDisposer = null;

    public bool bugShowFlag = false;
    /// <summary>
    /// Reset at each EnterBattle. Once the level-one stop has triggered, later rounds of the same
    /// battle skip both the speech lines and the auto-stop check.
    /// </summary>
    private bool level0HasStoped = false;
    /// <summary>
    /// Six entries, picked with Random.Range(0, 6); the integer overload excludes the upper bound,
    /// so indices 0 to 5 are possible. Changing the number of lines requires changing that bound as
    /// well.
    /// </summary>
    private string[] levelOneMonsterSpeeks = { "小子，有本事你来封印我啊！", "要不要搞我下？本大爷可是1级的哟！", "啊啊啊！！", "封印师在哪里？", "还有谁？还有谁？", "你不封印我，我可逃跑了！" };

    #region Init & Destory
    
    /// <summary>
    /// Creates the reward tooltip list, subscribes OnEvent to the BattleManager event bus and
    /// registers ten protocol handlers. It then loads two PlayerPrefs switches, writing 0 first
    /// when a key is absent so both start switched off.
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();

        m_BattleTools = new List<Proto_SC_ToolTip>();
        m_Event = Manager<BattleManager>.Instance.OnEvent.Add(OnEvent);
        
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC, OnCommandPlayerCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC, OnCommandCharCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_STATUS_FUNC, OnCommandStatusCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC, OnCommandActionCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_EXIT_FUNC, OnCommandExitCallback);
        
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CREATE_BATTLE_FUNC, OnCreateBattleCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_REWARD_FUNC, OnRewardCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_PVP_REWARD_FUNC, OnPvpRewardCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_END_FUNC, OnBattleEndCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_UPLOAD, OnUpLoadBattleData);

        //初始化LevelOne停止的配置
        if (!PlayerPrefs.HasKey("StopLevelOne"))
        {
            PlayerPrefs.SetInt("StopLevelOne", 0);
        }
        // The stored integer maps to true only when it equals exactly 1; any other value,
        // including the default 0, leaves the level-one stop off.
        Manager<BattleManager>.Instance.LevelOnePetStop = (PlayerPrefs.GetInt("StopLevelOne") == 1);
        //初始化会放过boss的配置
        if (!PlayerPrefs.HasKey("StopFightBoss"))
        {
            PlayerPrefs.SetInt("StopFightBoss", 0);
        }
        Manager<BattleManager>.Instance.BossFightStop = (PlayerPrefs.GetInt("StopFightBoss") == 1);
    }

    /// <summary>
    /// Reverses OnInit and also stops everything a battle may have left running: the command
    /// runner, the countdown and monitor timers, and the coroutine host object. It resets the
    /// static battle flags so a new instance starts from a neutral state; the same ten protocol ids
    /// are unregistered.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        
        ActionFactory.Clear();

        //注销事件
        Manager<BattleManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;

        m_BattleTools.Clear();
        m_BattleTools = null;

        ReplayBattleFlag = false;

        m_CommandRunner.Stop();
        m_CommandRunner.OnStarted -= CommandRunner_OnStarted;
        m_CommandRunner.OnCompleted -= CommandRunner_OnCompleted;

        // Destroying the host object disposes every coroutine and subscription that was attached
        // to it with AddTo.
        UnityEngine.Object.Destroy(m_ObservableDisposer);
        m_ObservableDisposer = null;

        StopBattleLoop();
        m_BattleAnimationFlag = 0;
        BattleDataHolder.BPFlag = 0;
        BattleDataHolder.battleModeFlag = BATTLE_TYPE.NONE;

        Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;

        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_CREATE_BATTLE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_REWARD_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_PVP_REWARD_FUNC);

        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_STATUS_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_EXIT_FUNC);

        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_END_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_UPLOAD);
    }

    
    #endregion
    #region MEvent
	
    //MEvent变量，用来处理非Protocol事件
    private MEventHandle m_Event;

    private MapPoint m_LastTargetPoint;
    
    /// <summary>
    /// MEvent事件处理
    /// </summary>
    /// <param name="type"></param>
    /// <param name="_obj"></param>
    private void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        // Routes UI events from the BattleManager bus to command senders. Most player-side
        // branches finish through EndPlayerAction and pet-side branches through EndPetAction,
        // which advance FightProcessFlag; ProcessCommand waits on that flag.
        switch (type)
        {
            case BATTLE_TYPE_EVENT.FORCE_EXIT:
                {
                    ForceExitBattle();
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_POS_OPERATION:
                {
                    ChangePosition();
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_ESCAPE_OPERATION:
                {
                    Escape();
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_GUARD_OPERATION:
                {
                    Guard();
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_ATTACK_OPERATION:
                {
                    Proto_TechData data = (Proto_TechData)_obj;
                    // Manual attacks may target the player's pet, friends or enemies, one unit at
                    // a time. When the round flags carry WEAPON_DIRECT, CHECK_WEAPON is added to
                    // the mask handed to the selector.
                    var target = B_TARGET.WHO | B_TARGET.IN_PET | B_TARGET.IN_FRIEND | B_TARGET.IN_ENEMY | B_TARGET.SORO;
                    if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.WEAPON_DIRECT))
                    {
                        target |= B_TARGET.CHECK_WEAPON;
                    }
                    m_UnitSelector.BeginSelect(target, BattleDataHolder.battlePlayerIndex, (index) =>
                    {
                        // If the selector currently highlights a unit, that unit's index replaces
                        // the value passed to the callback.
                        if (m_UnitSelector.currentSelectedUnit != null)
                        {
                            index = m_UnitSelector.currentSelectedUnit.Index;
                        }
                        this.Attack(index);
                    });
                }
                break;
            case BATTLE_TYPE_EVENT.END_SELECT:
                {
                    m_UnitSelector.EndSelect();
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_PET_BACK_OPERATION:
                {
                    OnPetBack();
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_PET_OUT_OPERATION:
                {
                    int index = (int)_obj;
                    OnPetOut(index);
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_PET_TECH_OPERATION:
                {
                    Proto_TechData data = (Proto_TechData)_obj;
                    OnPetSkillButtonClick(data);
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_ITEM_OPERATION:
                {
                    ItemData itemData = (ItemData)_obj;
                    OnUsingItem(itemData);
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_TECH_OPERATION:
                {
                    Proto_TechData tech = (Proto_TechData)_obj;
                    // Linear search over the current account's magic list; the first entry whose
                    // skillId matches the chosen tech wins and its index goes into the command.
                    var reladyMagic = PlayerDataHolder.GetMagicDatasFromUid(BattleDataHolder.CurrentAccount);
                    MagicData magic = null;
                    foreach (var o in reladyMagic)
                    {
                        if (o.Value.skillId == tech.SkillId)
                        {
                            magic = o.Value;
                            break;
                        }
                    }
                    B_TARGET target = (B_TARGET)tech.Target;
                    if (target.HasFlag(B_TARGET.WHO))
                    {
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_SKILL_PLAYER, tech);
                    }
                    // A callback index of -1 means the selection ended without a target. In that
                    // case no command is sent, but EndPlayerAction still runs so the round moves
                    // on.
                    m_UnitSelector.BeginSelect(target, BattleDataHolder.battlePlayerIndex, (index) =>
                    {
                        if (index != -1)
                        {
                            BattleDataHolder.skillUsed = true;
                            // Skill commands use the form S|magic|tech|target in uppercase
                            // hexadecimal; for example magic index 2, tech index 10 and target 15
                            // produce "S|2|A|F".
                            Manager<BattleManager>.Instance.SendBattleCommond("S|" + magic.index.ToString("X") + "|" + tech.Index.ToString("X") + "|" + index.ToString("X"));
                            Manager<BattleManager>.Instance.PlayerActionMagics[BattleDataHolder.CurrentAccount] = true;
                        }
                        EndPlayerAction();
                    });
                }
                break;
            // Turning auto on starts AutoFight at once only when no command playback is running;
            // otherwise the next RefreshNextRoundStatus starts it. Turning auto off reopens the
            // input menu matching the current step, then cancels any pending automatic action.
            case BATTLE_TYPE_EVENT.AUTO_OPERATION:
                {
                    bool isAuto = (bool)_obj;
                    Manager<BattleManager>.Instance.IsAutoBattle = isAuto;
                    if (isAuto)
                    {
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, isAuto);

                        if (!Manager<BattleManager>.Instance.CmdRunningFlag)
                        {
                            // Setting the flag first makes AutoFight act immediately instead of
                            // showing the three-second countdown.
                            nextAutoFightRole = true;
                            AutoFight();
                        }
                    }
                    else
                    {
                        if (!Manager<BattleManager>.Instance.CmdRunningFlag)
                        {
                            // If the player step is already done and a pet is out, the pet menu is
                            // shown; in every other case the player menu is shown.
                            if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd) && BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
                            {
                                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PET_UI, true);
                            }
                            else
                            {
                                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, true);
                            }
                        }
                        CancelAutoFight();
                    }
                }
                break;
            // Quick action on a clicked unit without opening a menu. It acts for the player while
            // the player step is open, otherwise for the pet; if both steps are done it breaks out
            // before the BATTLE_RUN dispatch.
            case BATTLE_TYPE_EVENT.ACTION_WITHOUT_SELECT:
                {
                    var unit = _obj as BattleRole;
                    if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
                    {
                        //如果战斗状态不是原始状态,发送idle指令
                        if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_MENU_NON))
                        {
                            // When the player menu is disabled for this round, the idle command
                            // "N" is sent instead of an attack.
                            SendPlayerIdleCommand();
                            EndPlayerAction();
                        }
                        else
                        {
                            PlayerActionWithOutSelect(0, unit);
                        }
                    }
                    else if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PetActionEnd))
                    {
                        //如果战斗状态不是原始状态,发送idle指令
                        if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET_MENU_NON))
                        {
                            //没有宠物，操作宠物
                            if (!BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
                            {
                                // With no pet out, the second step is another player action that
                                // uses auto-config slot 1.
                                PlayerActionWithOutSelect(1, unit);
                            }
                            else
                            {
                                // A pet whose menu is disabled gets the default pet command, which
                                // depends on whether the player step is done.
                                CheckAndSendDefaultPetCommand();
                            }

                        }
                        else
                        {
                            PetActionWithOutSelect(unit.Index);
                        }
                    }
                    else
                    {
                        break;
                    }

                    // Reached after any handled quick action, including the idle and default-pet
                    // paths.
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, false);
                }
                break;
            case BATTLE_TYPE_EVENT.TIME_SCALE:
                {
                    float scale = (float)_obj;
                    // Only the command runner's global scale changes here; ProcessCommand resets
                    // each role's own global scale to 1 before playback.
                    m_CommandRunner.SetGlobalTimeScale(scale);
                }
                break;
            case BATTLE_TYPE_EVENT.PLAYER_VARIANT_OPERATION:
                {
                    int state = (int)_obj;
                    Variant(state);
                }
                break;
        }
    }
    
    #endregion

    #region Handle Protocol
    
    /// <summary>
    /// In a live battle the replay recorder is reset and the raw create message is stored; during a
    /// replay nothing is recorded. A positive Result starts a battle, and its value becomes the
    /// battle type (in a replay the real type is stored aside and the mode becomes REPLAY_BATTLE).
    /// </summary>
    public void OnCreateBattleCallback(byte[] data)
    {
        if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            Manager<BattleRelpayManager>.Instance.nowRound = 0;
            Manager<BattleRelpayManager>.Instance.roundCharInfo.Clear();
            Manager<BattleRelpayManager>.Instance.roundActionInfo.Clear();
            Manager<BattleRelpayManager>.Instance.roundBattlePlayerInfo.Clear();
            Manager<BattleRelpayManager>.Instance.battleCommondList.Clear();
            Manager<BattleRelpayManager>.Instance.isBattleEnd = 0;
            Manager<BattleRelpayManager>.Instance.createBattleInfo = data;
        }
        Proto_SC_CreateBattle info = NetManager.ReadMsg<Proto_SC_CreateBattle>(data);
        // A Result of zero or less is ignored and leaves all battle state untouched.
        if (info.Result > 0)
        {
            bugShowFlag = false;
            saveBattleString.Clear();
            ReplayBattleFlag = false;
            // Both queues are emptied so snapshots or action strings left from a previous battle
            // cannot be consumed by the new one.
            BattleStatusQueue.Clear();
            BattleCmdQueue.Clear();
            EncountFlag = true;
            BattleDataHolder.ReConnectFlag = false;
            BattleDataHolder.MaxBattleRound = 0;
            m_BattleExitFlag = false;
            Manager<BattleManager>.Instance.SetBattleCameraIndex();
            if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
            {
                BattleDataHolder.battleModeFlag = BATTLE_TYPE.REPLAY_BATTLE;
                Manager<BattleRelpayManager>.Instance.realBattleType = (BATTLE_TYPE)info.Result;
            }
            else
            {
                BattleDataHolder.battleModeFlag = (BATTLE_TYPE)info.Result;
            }

            if (BattleDataHolder.LastUnit != null)
            {
                BattleDataHolder.LastUnit.SelectRole(false);
                BattleDataHolder.LastUnit = null;
            }
            BattleDataHolder.selfRoleIndex = info.Index;
            m_BattleSvTurnIndex = -1;

            BattleDataHolder.IsReConnectFlag = false;

            // The account list and uid-to-index map are rebuilt by the first player message of the
            // new battle.
            BattleDataHolder.AcountList.Clear();
            BattleRoleContainer.AccountIndexDic.Clear();
            MonoSingleton<MapManager>.instance.ClearAllPathNavigate();
            BattleDataHolder.BattleIndex = info.Battleindex;
            // EnterBattle is attached to the game manager rather than to m_ObservableDisposer,
            // because EnterBattle itself creates that object when it does not exist; exceptions
            // are logged.
            Observable.FromCoroutine(() => EnterBattle(info.Field)).DoOnError(ex =>
            {
                Debug.LogException(ex);
            }).Subscribe().AddTo(MGameManagerHotfix);

            BattleDataHolder.BattleActivity = (BattleActivityType)info.Btid;
        }
    }

    /// <summary>
    /// Handles the per-round list of battling players. Outside replays the raw message is stored
    /// under the round of the first entry. In watch and replay modes only the flags are copied; in
    /// playable modes each entry appends its uid to AcountList and fills the per-index arrays that
    /// ChangeNextBattleRole later loads for that account.
    /// </summary>
    public void OnCommandPlayerCallback(byte[] data)
    {
        Proto_SC_BattlePlayer info = NetManager.ReadMsg<Proto_SC_BattlePlayer>(data);
        if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            Manager<BattleRelpayManager>.Instance.nowRound = info.Player[0].Round;
            Manager<BattleRelpayManager>.Instance.roundBattlePlayerInfo[Manager<BattleRelpayManager>.Instance.nowRound] = data;
        }
        // On reconnect in a playable mode the account list is cleared first, so it is rebuilt from
        // this message instead of being appended to an older list.
        if (BattleDataHolder.ReConnectFlag)
        {
            if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
            {
                BattleDataHolder.AcountList.Clear();
            }
        }
        string account = "";
        for(var m =0;m<info.Player.Count;m++)
        {
            account += info.Player[m].Uid + ",";
        }
        // Both per-round records are rebuilt from this message, so entries from the previous round
        // do not carry over.
        Manager<BattleManager>.Instance.PlayerActionMagics.Clear();
        BattleDataHolder.CanVariantRecord.Clear();
        for (int i = 0; i < info.Player.Count; i++)
        {
            Proto_BattlePlayer player = info.Player[i];
            int Index = player.Index;
            BP_FLAG BpFlg = (BP_FLAG)player.BpFlg;
            if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
                BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH ||
                BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
            {
                // In watch and replay modes these singletons are overwritten on each iteration, so
                // the values of the last entry remain.
                BattleDataHolder.BPFlag = BpFlg;
                BattleDataHolder.PlayerSkillFlag = 0;
                BattleDataHolder.PetSkillFlag = 0;
                m_BattleSvTurnIndex = player.Round;
                BattleDataHolder.MaxBattleRound = player.MaxRound;
            }
            else
            {
                Manager<BattleManager>.Instance.PlayerActionMagics.Add(player.Uid, false);
                int Round = player.Round;
                if (m_BattleSvTurnIndex != Round)
                {
                    m_BattleSvTurnIndex = Round;
                }
                BattleDataHolder.MaxBattleRound = player.MaxRound;
                
                BattleDataHolder.CanVariantRecord[Index] = player.TransformState;
                string uid = player.Uid;
                BattleDataHolder.AcountList.Add(uid);
                // Maps each uid to its battle index; RefreshData and ChangeNextBattleRole read the
                // controlling account's index through it.
                BattleRoleContainer.AccountIndexDic[uid] = Index;
                BattleDataHolder.ItemBoxCountArray[Index] = player.ItemLimit;
                BattleDataHolder.BPFlagArray[Index] = BpFlg;
                BattleDataHolder.PlayerSkillFlagArray[Index] = player.PlayerSkillFlag;
                BattleDataHolder.PetSkillFlagArray[Index] = player.PetSkillFlag;
            }
        }
    }

    /// <summary>
    /// Handles a character snapshot. It is always stored in BattleChars for the quick-action paths
    /// and is normally queued for NextRound. During a reconnect the queue is replaced by this
    /// snapshot alone; a new round loop starts if no playback is running, otherwise pending
    /// death-animation waits are released so the running round can finish.
    /// </summary>
    public void OnCommandCharCallback(byte[] data)
    {
        Proto_SC_BattleChar info = NetManager.ReadMsg<Proto_SC_BattleChar>(data);
        if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            Manager<BattleRelpayManager>.Instance.roundCharInfo[Manager<BattleRelpayManager>.Instance.nowRound] = data;
        }
        Manager<BattleManager>.Instance.BattleChars = info.Chars;
        if (BattleDataHolder.ReConnectFlag)
        {
            BattleStatusQueue.Clear();
            BattleStatusQueue.Enqueue(info);

            if (!Manager<BattleManager>.Instance.CmdRunningFlag)
            {
                // The previous host object is destroyed first, which disposes the coroutines
                // attached to it, before NextRound is started on a fresh one.
                if (m_ObservableDisposer != null)
                {
                    UnityEngine.Object.Destroy(m_ObservableDisposer);
                }
                m_ObservableDisposer = GameObject.Instantiate(new GameObject("ObservableDisposer"));
                Observable.FromCoroutine(NextRound).Subscribe().AddTo(m_ObservableDisposer);
            }
            else
            {
                foreach (BattleRole value in BattleRoleContainer.BattleRoleDic.Values)
                {
                    value.NeedWaitDeadAction = false;
                }
            }
        }
        else
        {
            BattleStatusQueue.Enqueue(info);
        }
    }

    /// <summary>
    /// Stores the animation mask and turn number. Receiving it also ends reconnect handling by
    /// clearing ReConnectFlag.
    /// </summary>
    private void OnCommandStatusCallback(byte[] data)
    {
        Proto_SC_BattleStatus info = NetManager.ReadMsg<Proto_SC_BattleStatus>(data);
        if (BattleDataHolder.ReConnectFlag)
        {
            BattleDataHolder.ReConnectFlag = false;
        }
        m_BattleAnimationFlag = info.Status.Status;

        if (!Manager<BattleManager>.Instance.CmdRunningFlag)
        {
            // Only dictionary keys 0 to 19 are visited, and each role's own Index selects the bit.
            // With mask 0x24, units 2 and 5 are set to scale 1 and all others keep their current
            // scale.
            for (int animationIndex = 0; animationIndex < 20; animationIndex++)
            {
                BattleRole unit;
                if (BattleRoleContainer.BattleRoleDic.TryGetValue(animationIndex, out unit))
                {
                    if (((m_BattleAnimationFlag >> unit.Index) & 1) == 1)
                    {
                        unit.SetTimeScale(1.0f);
                    }
                }
            }
        }

        m_BattleSvTurnIndex = info.Status.Turn;
    }

    /// <summary>
    /// Outside replays the raw action is recorded for the current round. The queue is cleared
    /// first, so only the newest action string can be played.
    /// </summary>
    public void OnCommandActionCallback(byte[] data)
    {
        Proto_SC_BattleAction info = NetManager.ReadMsg<Proto_SC_BattleAction>(data);
        if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            Manager<BattleRelpayManager>.Instance.roundActionInfo[Manager<BattleRelpayManager>.Instance.nowRound] = data;
        }
        BattleCmdQueue.Clear();
        BattleCmdQueue.Enqueue(info.Str);
    }

    /// <summary>
    /// With no playback running the battle is left at once. While a playback runs during a
    /// reconnect, the snapshot queue is replaced by a synthetic END snapshot; NextRound then takes
    /// it after the playback, sets m_BattleExitFlag and exits after death animations. A running
    /// playback outside reconnect also exits at once.
    /// </summary>
    private void OnCommandExitCallback(byte[] data)
    {
        if (!Manager<BattleManager>.Instance.CmdRunningFlag)
        {
            ForceExitBattle();
        }
        else
        {
            if (BattleDataHolder.ReConnectFlag)
            {
                BattleDataHolder.ReConnectFlag = false;
                BattleStatusQueue.Clear();
                Proto_SC_BattleChar e = new Proto_SC_BattleChar();
                e.BCFIELDFLAG = (int)BC_FIELD_FLAG.END;
                BattleStatusQueue.Enqueue(e);

            }
            else
            {
                ForceExitBattle();
            }
        }
    }

    /// <summary>
    /// Turns the reward message into tooltips. Each exp entry gives an EXP tip, plus a LEVELUP tip
    /// when its Flg is 1; each item gives one tip with count 1; each skill with Num above 0 gives
    /// an EXP tip, plus a LEVELUP tip when its Flg is 1. m_AudioFlag records whether any level-up
    /// occurred.
    /// </summary>
    private void OnRewardCallback(byte[] data)
    {
        Proto_SC_BattleReward info = NetManager.ReadMsg<Proto_SC_BattleReward>(data);

        m_BattleResultType = 0;

        {
            Proto_SC_ToolTip msg;
            m_BattleTools.Clear();
            m_AudioFlag = false;
            for (var m = 0; m < info.Exps.Count; m++)
            {
                msg = new Proto_SC_ToolTip();
                msg.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_EXP;
                msg.Exp = new Proto_ToolTipExp();
                // An index of -2 means the player and an index of 0 or more is a pet slot; any
                // other negative index leaves the tip's type at its default and its index unset.
                if (info.Exps[m].Index == -2)
                {
                    msg.Exp.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_PLAYER;
                }
                else if (info.Exps[m].Index >= 0)
                {
                    msg.Exp.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_PET;
                    msg.Exp.Index = info.Exps[m].Index;
                }
                msg.Exp.Total = info.Exps[m].Num;
                msg.Exp.Ex = info.Exps[m].ExAddExp;
                m_BattleTools.Add(msg);
                if (info.Exps[m].Flg == 1)
                {
                    m_AudioFlag = true;
                    msg = new Proto_SC_ToolTip();
                    msg.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_LEVELUP;
                    msg.Levelup = new Proto_ToolTipLevelup();
                    if (info.Exps[m].Index == -2)
                    {
                        msg.Levelup.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_PLAYER;
                        // The level is read from the client's own player or pet data at the moment
                        // the reward arrives.
                        msg.Levelup.Level = PlayerDataHolder.playerData.level;
                    }
                    else if (info.Exps[m].Index >= 0)
                    {
                        msg.Levelup.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_PET;
                        msg.Levelup.Index = info.Exps[m].Index;
                        msg.Levelup.Level = PlayerDataHolder.petDatas[msg.Levelup.Index].data.Level;
                    }
                    m_BattleTools.Add(msg);
                }
            }
            for (var m = 0; m < info.Items.Count; m++)
            {
                msg = new Proto_SC_ToolTip();
                msg.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_ITEM;
                msg.Item = new Proto_ToolTipItem();
                msg.Item.Grano = info.Items[m].Grano;
                msg.Item.Name = info.Items[m].Name;
                msg.Item.Num = 1;
                msg.Item.Operation = 0;
                m_BattleTools.Add(msg);
            }
            for (int i = 0; i < info.Skills.Count; i++)
            {
                if (info.Skills[i].Num > 0)
                {
                    msg = new Proto_SC_ToolTip();
                    msg.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_EXP;
                    msg.Exp = new Proto_ToolTipExp();
                    msg.Exp.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_SKILL;
                    msg.Exp.Index = info.Skills[i].Index;
                    msg.Exp.Total = info.Skills[i].Num;
                    m_BattleTools.Add(msg);
                    if (info.Skills[i].Flg == 1)
                    {
                        m_AudioFlag = true;
                        msg = new Proto_SC_ToolTip();
                        msg.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_LEVELUP;
                        msg.Levelup = new Proto_ToolTipLevelup();
                        msg.Levelup.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_SKILL;
                        msg.Levelup.Index = info.Skills[i].Index;
                        // The reported skill level is the position of the first tech whose Use is
                        // false; with Use flags [true, true, false, …] the level is 2. If every
                        // tech is used, Level stays at its default of 0.
                        var techs = PlayerDataHolder.magicDatas[info.Skills[i].Index].techs;
                        for (int j = 0; j < techs.Length; j++)
                        {
                            if (!techs[j].Use)
                            {
                                msg.Levelup.Level = j;
                                break;
                            }
                        }
                        m_BattleTools.Add(msg);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the DP change and total are kept; m_BattleResultType 1 makes ShowBattleReslut skip the
    /// item and exp tooltips.
    /// </summary>
    private void OnPvpRewardCallback(byte[] data)
    {
        Proto_SC_BattlePvpReward info = NetManager.ReadMsg<Proto_SC_BattlePvpReward>(data);

        m_BattleResultType = 1;

        m_Dp = info.Dp;
        m_NowDp = info.NowDp;
    }

    private void OnBattleEndCallback(byte[] data)
    {
        // Marks the recorded battle as finished for the replay recorder.
        Manager<BattleRelpayManager>.Instance.isBattleEnd = 1;
    }

    private void OnUpLoadBattleData(byte[] data)
    {
        // The server's upload request is answered by sending the recorded battle data.
        Manager<BattleRelpayManager>.Instance.SendBattleData();
    }

    #endregion

    #region Status Flow
    /// <summary>
    /// 结束选择
    /// </summary>
    private void EndSelect()
    {
        // Clears the selector and removes the highlight from the last highlighted unit.
        m_UnitSelector.EndSelect();
        if (BattleDataHolder.LastUnit != null)
        {
            BattleDataHolder.LastUnit.SelectRole(false);
            BattleDataHolder.LastUnit = null;
        }
    }

    /// <summary>
    /// 切换下一个操作角色角色，五人同步用
    /// </summary>
    /// <returns></returns>
    private bool ChangeNextBattleRole()
    {
        // Returns false in watch and replay modes or when AcountList is empty. Otherwise it pops
        // the first account with a known index, resets FightProcessFlag and loads that account's
        // per-index data into the current-account fields. Unknown accounts are logged and dropped,
        // and the loop tries the next one. Example: with AcountList [A, B] and A at index 3, A
        // becomes current, the list becomes [B] and true is returned.
        bool nextRole = false;
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
        {
            return nextRole;
        }
        EndSelect();
        while (BattleDataHolder.AcountList.Count > 0)
        {
            string account = BattleDataHolder.AcountList[0];
            int index = 0;
            if (BattleRoleContainer.AccountIndexDic.TryGetValue(account, out index))
            {
                // Resetting the flag to None opens both the player and the pet step for the new
                // account.
                Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
                Manager<BattleManager>.Instance.PlayerIndex = index;
                if (!Manager<BattleManager>.Instance.PlayerActionMagics.ContainsKey(account))
                {
                    Manager<BattleManager>.Instance.PlayerActionMagics.Add(account, false);
                }
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SWITCH_BATTLE, account);

                BattleDataHolder.skillUsed = false;
                // MP is cached both in BattleDataHolder and in m_PlayerMp, which SendPlayerCommand
                // checks.
                BattleDataHolder.PlayerMp = m_PlayerMp = BattleDataHolder.PlayerMpArrary[index];
                BattleDataHolder.battlePlayerIndex = index;
                BattleDataHolder.CurrentAccount = account;
                BattleDataHolder.BPFlag = BattleDataHolder.BPFlagArray[index];
                BattleDataHolder.PlayerSkillFlag = BattleDataHolder.PlayerSkillFlagArray[index];
                BattleDataHolder.PetSkillFlag = BattleDataHolder.PetSkillFlagArray[index];
                BattleDataHolder.m_HasSendVariantCmd = false;
                // Removed before the caller waits, so an empty list afterwards means the account
                // just made current is the last one; the callers' breakFlag checks rely on this.
                BattleDataHolder.AcountList.RemoveAt(0);
                BattleRole unit;
                if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out unit))
                {
                    unit.WorldUI.SelectRole(true);
                }
                if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
                {
                    Manager<BattleRelpayManager>.Instance.PrintBattleCommont();
                }
                nextRole = true;
                break;
            }
            else
            {
                Debug.Log("=======>没有取到战斗对象,uid = " + BattleDataHolder.AcountList[0]);
                BattleDataHolder.AcountList.RemoveAt(0);
            }
        }
        return nextRole;
    }

    /// <summary>
    /// Command Runner Started
    /// </summary>
    private void CommandRunner_OnStarted()
    {
        // When playback starts, EndRound stops selection and the countdown and resets the round
        // monitor; names, bars and the extra panel are hidden and every role runs at time scale 1.
        EndRound();
        foreach (var role in BattleRoleContainer.BattleRoleDic.Values)
        {
            role.WorldUI.SetNameEnabled(false);
            role.WorldUI.SetSliderEnabled(false);
            role.WorldUI.hideBattleMore();
        }
        BattleRoleContainer.SetAllRoleTimeScale(1.0f);
    }

    /// <summary>
    /// Command Runner Completed
    /// </summary>
    private void CommandRunner_OnCompleted()
    {
        // Clears the running flag so ProcessCommand and the next round may proceed. Unless an exit
        // is pending, each role's UI is restored and a new NextRound is attached to the host
        // object.
        Manager<BattleManager>.Instance.CmdRunningFlag = false;
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, false);
        if (!m_BattleExitFlag)
        {
            foreach (var role in BattleRoleContainer.BattleRoleDic.Values)
            {
                RefreshEntityInfo(role);
            }
            Observable.FromCoroutine(NextRound).Subscribe().AddTo(m_ObservableDisposer);
        }
    }

    /// <summary>
    /// The name is re-enabled for every role, dead or alive. For living roles, bars are shown by
    /// mode: PvP shows only the player's side, WATCH shows all, PVP_WATCH shows none, and any other
    /// mode shows all.
    /// </summary>
    private void RefreshEntityInfo(BattleRole role)
    {
        role.WorldUI.showBattleMore();
        role.WorldUI.SetNameEnabled(true);
        if (!role.IsDead)
        {
            if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P)
            {
                if (Manager<BattleManager>.Instance.IsPlayerSide(role.Side))
                {
                    role.WorldUI.SetSliderEnabled(true);
                }
                else
                {
                    role.WorldUI.SetSliderEnabled(false);
                }
            }
            else if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH)
            {
                role.WorldUI.SetSliderEnabled(true);
            }
            else if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
            {
                role.WorldUI.SetSliderEnabled(false);
            }
            else
            {
                role.WorldUI.SetSliderEnabled(true);
            }
            role.ResetColor();
        }
    }

    IDisposable m_SingleRoundMonitorAction;
    int m_SingleRoundMonitorTime = 0;

    /// <summary>
    /// Disposes any previous ticker and restarts the count. At MAX_ROUND_DURATION seconds the
    /// client connection is closed with RECV_TIMEOUT and the count restarts from zero; EndRound
    /// also zeroes the count at each playback start.
    /// </summary>
    private void StartBattleMonitor()
    {
        m_SingleRoundMonitorAction?.Dispose();
        m_SingleRoundMonitorTime = 0;

        m_SingleRoundMonitorAction = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe((_) => {
            m_SingleRoundMonitorTime++;
            if (m_SingleRoundMonitorTime >= MAX_ROUND_DURATION)
            {
                NetworkManager.Client.Close(CloseReason.RECV_TIMEOUT);
                m_SingleRoundMonitorTime = 0;
            }
        });
    }

    /// <summary>
    /// Applies the next snapshot and must only be called when the queue is not empty, since Dequeue
    /// throws on an empty queue; NextRound waits for that. An END field flag only sets
    /// m_BattleExitFlag. Otherwise it updates or creates each role, syncs player HP and MP, sets
    /// the field sprite, destroys roles absent from the snapshot and sets the player's side and
    /// selector.
    /// </summary>
    private void RefreshData()
    {
        Proto_SC_BattleChar chars = BattleStatusQueue.Dequeue();
        m_PropertyIndex = (BC_FIELD_FLAG)chars.BCFIELDFLAG;
        if (m_PropertyIndex == BC_FIELD_FLAG.END)
        {
            m_BattleExitFlag = true;
            return;
        }

        BattleRoleContainer.ActiveUnitIndexs.Clear();
        try
        {
            int battleRoleIndex = -1;
            if ((BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH &&
                  BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH &&
                  BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE))
            {
                // The controlling account is the first entry of AcountList, read before
                // ChangeNextBattleRole pops it in the same round.
                string account = BattleDataHolder.AcountList[0];
                BattleRoleContainer.AccountIndexDic.TryGetValue(account, out battleRoleIndex);
            }
            for (int i = 0; i < chars.Chars.Count; i++)
            {
                Proto_BattleChar charinfo = chars.Chars[i];

                int animationIndex = charinfo.Index;
                BattleRoleContainer.ActiveUnitIndexs.Add(animationIndex);
                BattleRoleData roleData = new BattleRoleData();
                roleData.Char = charinfo;
                roleData.SetAttr();

                // Linear search for the uid mapped to this battle index; that player's HP and MP
                // are copied from the snapshot and a data refresh is raised for that uid.
                foreach (var item in BattleRoleContainer.AccountIndexDic)
                {
                    if (item.Value == animationIndex)
                    {
                        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(item.Key);
                        playerData.hp = charinfo.Hp;
                        playerData.maxHp = charinfo.MaxHp;
                        playerData.mp = charinfo.Mp;
                        playerData.maxMp = charinfo.MaxMp;
                        PlayerDataHolder.RefreshData(DataRefreshType.PlayerData, item.Key);
                        break;
                    }
                }

                BattleDataHolder.PlayerMpArrary[animationIndex] = charinfo.Mp;
                BattleRole unit;
                DebuffEffectManager effectManager;
                // Existing roles are reused with their attack callback cleared; new roles are
                // created at the current BattleManager time scale and stored under the snapshot
                // index.
                if (BattleRoleContainer.BattleRoleDic.TryGetValue(animationIndex, out unit))
                {
                    unit.SetAttackCallback(null);
                    effectManager = unit.debuffEffectManager;
                }
                else
                {
                    unit = new BattleRole(EntityFactory.CreateBattleCharacterEntity(roleData));
                    unit.Index = animationIndex;
                    unit.SetGlobalTimeScale(Manager<BattleManager>.Instance.BattleTimeScale);
                    BattleRoleContainer.BattleRoleDic[animationIndex] = unit;
                    effectManager = unit.debuffEffectManager;
                }

                effectManager.ClearAllEffect();

                //修改练级宠变成Level1
                if (charinfo.AnimationId != 101800 && charinfo.AnimationId != 101242 &&
                    charinfo.Level == 1 && BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_E &&
                    unit.Side == EntrySide.Left)
                {
                    // Level-one units on the left side in a player-versus-enemy battle are marked,
                    // except for two animation ids excluded by value; RefreshOtherBattleUI uses
                    // the mark for speech lines and the optional auto stop.
                    roleData.LevelOneFlag = true;
                }

                effectManager.PerfectPet = ((BC_FLAG)charinfo.Bcflag).HasFlag(BC_FLAG.PERFECT_PET);
                unit.RefreshData(roleData);
            }

            // A sprite number of 0 means the field has no attribute, so the indicator is hidden.
            uint propertySpriteNo = DebuffEffectManager.GetPropertySpriteNo(m_PropertyIndex);

            if (propertySpriteNo == 0)
            {
                MonoSingleton<MapManager>.instance.SetBattleAttrVisible(false);
            }
            else
            {
                MonoSingleton<MapManager>.instance.SetBattleAttr(propertySpriteNo);
            }

            //清理死亡角色
            if (BattleRoleContainer.BattleRoleDic.Count > chars.Chars.Count)
            {
                // Runs only when the dictionary holds more roles than the snapshot; when the
                // counts are equal nothing is removed, even if the keys differ. Keys are collected
                // first because a Dictionary cannot be modified while it is enumerated. Example:
                // ten roles 0 to 9 against a snapshot without 4 and 9 destroys those two.
                List<int> disposeList = new List<int>();
                foreach (var kv in BattleRoleContainer.BattleRoleDic)
                {
                    if (!BattleRoleContainer.ActiveUnitIndexs.Contains(kv.Key))
                    {
                        disposeList.Add(kv.Key);
                    }
                }
                foreach (var r in disposeList)
                {
                    BattleRoleContainer.DestoryRole(r);
                }
            }
            
            if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
                BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH ||
                BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
            {
                // Observers and replays always view the battle from the right side.
                BattleDataHolder.battlePlayerUnitSide = EntrySide.Right;
            }
            else
            {
                BattleRoleContainer.BattleRoleDic.TryGetValue(battleRoleIndex, out m_PlayerUnit);
                BattleDataHolder.battlePlayerUnitSide = m_PlayerUnit.Side;
                // The selector is rebuilt from the current roles each round, so destroyed roles
                // cannot be targeted.
                m_UnitSelector.Init(BattleRoleContainer.BattleRoleDic);
            }

        }
        catch (Exception e)
        {
            // Exceptions are logged and swallowed, so NextRound continues with whatever part of
            // the snapshot was applied.
            Debug.LogException(e);
        }
    }
    
    /// <summary>
    /// Shows the guard halo, then either the death effect for a dead role that is neither
    /// disappearing nor hidden, or one abnormal-status sprite. The sprite comes from the first
    /// matching flag in a fixed order: poison, sleep, stone, inebriety, confusion, forget. Sleep
    /// and stone also set animation speed to 0. With no status, 0 is passed. The reverse effect is
    /// added independently.
    /// </summary>
    private void RefreshDebuff(BattleRole role)
    {
        BattleRoleData roleData = role.RoleData;

        DebuffEffectManager effectManager = role.debuffEffectManager;

        role.DoCharacterEffect(CharacterEffectType.GuardEffect, roleData.Char.Halo);

        if (roleData.status.HasFlag(BC_FLAG.DEATH) && role.DisparingFlag != BattleRole.EnumDisappear.Disappear && !role.IsHide)
        {
            effectManager.ShowDeadEffect();
        }
        else
        {
            uint spriteNo = 0;
            if (roleData.status.HasFlag(BC_FLAG.ABNORMAL_POISON))
            {
                spriteNo = 110075;
            }
            else if (roleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
            {
                spriteNo = 110076;
                role.AnimationSpeed = 0;
            }
            else if (roleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            {
                spriteNo = 110077;
                role.AnimationSpeed = 0;
            }
            else if (roleData.status.HasFlag(BC_FLAG.ABNORMAL_INEBRIETY))
            {
                spriteNo = 110078;
            }
            else if (roleData.status.HasFlag(BC_FLAG.ABNORMAL_CONFUSION))
            {
                spriteNo = 110079;
            }
            else if (roleData.status.HasFlag(BC_FLAG.ABNORMAL_FORGET))
            {
                spriteNo = 110080;
            }
            effectManager.ShowNormalDebuffEffect(spriteNo, false);

            if (roleData.status.HasFlag(BC_FLAG.REVERSE_TYPE))
            {
                effectManager.ShowReverseEffect();
            }
        }
    }

    /// <summary>
    /// 进入战斗，显示背景，执行动画
    /// </summary>
    /// <param name="battleMapField"></param>
    /// <returns></returns>
    private IEnumerator EnterBattle(int battleMapField)
    {
        // Clears queued bullets and prepares the command runner before any round of the new battle
        // can start.
        Manager<BattleWatchManager>.Instance.m_BulletQue.Clear();
        m_CommandRunner.Init();

        level0HasStoped = false;

        SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT);
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ENTER_BATTEL, null);

        Manager<RoleManager>.Instance.ShowOrHideOnHookWindow (false);

        // Waits until the map warp has finished and any previous battle has cleared IsInBattle, so
        // a new battle does not overlap an exit still in progress.
        yield return new WaitUntil(() => MonoSingleton<GameManagerHotfix>.instance.mapProcesser.warpCompleted && !BattleDataHolder.IsInBattle);

        // Counts battle entries for the periodic asset unload.
        CheckAutoClean();
        
        BattleRoleContainer.SetAllRoleTimeScale(1.0f);

        // The host object must exist before NextRound is attached to it on the lines below.
        if (m_ObservableDisposer == null)
        {
            m_ObservableDisposer = new GameObject("ObservableDisposer");
        }
        
        if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
        {
            int battlePlayerIndex = -1;
            // When the main player's uid is not in the map, TryGetValue writes 0, not -1, so the
            // stored index becomes 0.
            BattleRoleContainer.AccountIndexDic.TryGetValue(PlayerDataHolder.MainPlayerUid, out battlePlayerIndex);
            BattleDataHolder.battlePlayerIndex = battlePlayerIndex;
        }
        // NextRound starts alongside the transition; because EncountFlag is true it only applies
        // the first snapshot, starts ProcessCommand and clears EncountFlag.
        Observable.FromCoroutine(NextRound).Subscribe().AddTo(m_ObservableDisposer);

        BattleDataHolder.IsInBattle = true;
        SingletonExt<EventCenter>.Instance.EnterBattle.Dispatch();
        BattleDataHolder.ResetActionTarget();

        Singleton<AudioUtil>.Instance.PlaySE(201);

        // The field walk request is saved and the weather state remembered so ExitBattle can
        // reopen the weather.
        Manager<BattleManager>.Instance.saveRequest = Manager<PlayerManager>.Instance.walkSystem.SaveAndStopCurRequest();
        originalWeatherOpen = Manager<WeatherSystem>.Instance.IsOpen;
        Manager<WeatherSystem>.Instance.CloseWeather();
        var screenTransitionPanel = UIManager.GetUIPanel<ScreenTransitionPanel>();
        SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_ENTER_FRONT);
        // Each transition starts only after the panel reports Closed, so two transitions never
        // overlap.
        yield return new WaitWhile(() => !(screenTransitionPanel.eUIState == EUIState.Closed));

        //Player 隐藏
        MonoSingleton<MapManager>.instance.clickFlagTransform.gameObject.SetActive(false);
        UnityEngine.Debug.Log("==========>clickFlagGameObject.SetActive,pos=3");

        //Hide normal group
        UIGroupLoader.HideGroup("Main");
        yield return screenTransitionPanel.DoTransition<CrossBlocks>(TransitionDirection.Out);

        //Hide Pool in Main scene
        EntityFactory.HideGamePool();

        // Blur is switched off while the screen is captured for the transition and switched back
        // on afterwards.
        GaussBlur gaussBlur = MonoSingleton<CameraManager>.instance.MainCamera.gameObject.GetComponent<GaussBlur>();

        if (gaussBlur != null)
        {
            gaussBlur.enabled = false;
        }
        //Show battle
        yield return ScreenTransitionPanel.DrawCaptureTextureEffectless();
        if (gaussBlur != null)
        {
            gaussBlur.enabled = true;
        }

        MonoSingleton<CameraManager>.instance.OcclusionOnlyCullingBuilding(false);
        //设置战斗摄像机的位置
        Manager<BattleManager>.Instance.SetCameraDistance(true);

        // The battle map and music are loaded while the screen is covered, before the inward
        // transition reveals them.
        MonoSingleton<MapManager>.instance.LoadBattleMapByIndex(battleMapField);
        PlayBattleBGM(battleMapField);
        //隐藏主场景
        yield return screenTransitionPanel.DoTransition<CrossBlocks>(TransitionDirection.In);

        EntityContainer.Clear();
        SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_ENTER_BACK);
        EntityFactory.ShowBattlePool();
        UIGroupLoader.ShowGroup("Battle");

        // Waits until NextRound has applied the first snapshot, so the roles visited next exist.
        yield return new WaitUntil(() => !EncountFlag);

        //显示偷袭信息
        if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_SURPRISAL))
        {
            UIManager.GetUIPanel<MapNamePanel>().Open("偷袭");
        }
        else if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.ENEMY_SURPRISAL))
        {
            UIManager.GetUIPanel<MapNamePanel>().Open("被偷袭");
        }

        foreach(var unit in BattleRoleContainer.BattleRoleDic.Values)
        {
            unit.WorldUI.SetNameEnabled(false);
            unit.WorldUI.SetSliderEnabled(false);
        }

        // The first account of the battle keeps the three-second auto countdown.
        nextAutoFightRole = false;
        ChangeNextBattleRole();
        yield return RefreshNextRoundStatus();

        // The round number is shown after the first status refresh, then every role's name and bar
        // are restored.
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
        foreach (BattleRole role in BattleRoleContainer.BattleRoleDic.Values)
        {
            RefreshEntityInfo(role);
        }

        StartBattleMonitor();

        if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
        {
            // After the first account finishes both steps, later accounts act at once in auto
            // mode. breakFlag is captured before waiting and is true when the account just popped
            // is the last one. Example: with [A, B, C], A is handled before the loop, the loop
            // pops B (list [C], breakFlag false), then C (list empty, breakFlag true) and stops.
            yield return new WaitUntil(() => Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);
            nextAutoFightRole = true;
            while (ChangeNextBattleRole())
            {
                bool breakFlag = (BattleDataHolder.AcountList.Count == 0);
                yield return RefreshNextRoundStatus();
                yield return new WaitUntil(() => Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);
                if (breakFlag)
                {
                    EndSelect();
                    break;
                }
            }
        }
    }

    private bool originalWeatherOpen;

    /// <summary>
    /// Picks the battle music from the mode; a mode not listed leaves -1, which is passed to
    /// PlayBGM as is. A floor range then overrides the choice.
    /// </summary>
    private void PlayBattleBGM(int battleMapID)
    {
        int audioID = -1;
        switch (BattleDataHolder.battleModeFlag)
        {
            case BATTLE_TYPE.P_vs_E:
            case BATTLE_TYPE.ANCHORAGE_BATTLE:
                audioID = 13;
                break;
            case BATTLE_TYPE.P_vs_P:
            case BATTLE_TYPE.WATCH:
            case BATTLE_TYPE.PVP_WATCH:
            case BATTLE_TYPE.REPLAY_BATTLE:
                audioID = 16;
                break;
            case BATTLE_TYPE.BOSS_BATTLE:
                audioID = 14;
                break;
            case BATTLE_TYPE.LASTBOSS_BATTLE:
                audioID = 15;
                break;
        }
        // Floors 1457 to 1480 inclusive force the same track as the PvP and watch modes, whatever
        // the battle type.
        if (MonoSingleton<MapManager>.instance.currentFloor >= 1457 && MonoSingleton<MapManager>.instance.currentFloor <= 1480)
        {
            audioID = 16;
        }
        Singleton<AudioUtil>.Instance.PlayBGM(audioID);
    }

    IDisposable m_RoundCountdownAction;
    int m_RoundCountdownTime;
    
    /// <summary>
    /// Outside PvP the timeout switches auto-fight on. In PvP it finishes the open steps with
    /// default commands for the current account and then for every remaining one. autoFlag is read
    /// before ChangeNextBattleRole pops the next account. Example: with A current and [B] left, A
    /// is finished, B is popped, B is finished with autoFlag true, and the loop ends.
    /// </summary>
    private void RoundTimeUp()
    {
        if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.P_vs_P)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, true);
        }
        else
        {
            do
            {
                bool autoFlag = (BattleDataHolder.AcountList.Count == 0);
                if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
                {
                    SendPlayerIdleCommand();
                    Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
                }
                if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PetActionEnd))
                {
                    if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
                    {
                        CheckAndSendDefaultPetCommand();
                    }
                    else
                    {
                        SendPlayerIdleCommand();
                    }
                    Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
                }
                if (autoFlag)
                {
                    EndSelect();
                    break;
                }
            } while (ChangeNextBattleRole());
        }
    }
    
    /// <summary>
    /// "N" is the idle command, used whenever a step has to be closed without a real action.
    /// </summary>
    private void SendPlayerIdleCommand()
    {
        Manager<BattleManager>.Instance.SendBattleCommond("N");
    }

    /// <summary>
    /// Sends nothing when no pet role exists. Before the player step is done it sends the idle
    /// command; afterwards it sends the fixed pet command "W|FF|FF".
    /// </summary>
    private void CheckAndSendDefaultPetCommand()
    {
        if (GetPetUnit() == null)
        {
            return;
        }
        if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
        {
            SendPlayerIdleCommand();
        }
        else
        {
            Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
        }
    }

    /// <summary>
    /// After the first pass it waits for death animations, resets action targets and shows the next
    /// round number in playable modes. It then waits for a snapshot or a forced quit, applies the
    /// snapshot and either exits or starts ProcessCommand and the per-account input loop.
    /// </summary>
    private IEnumerator NextRound()
    {
        if (!EncountFlag)
        {
            yield return WaitDeadActionEnd();

            BattleDataHolder.ResetActionTarget();
            if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
            {
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
            }
        }
        // forceQuitBattle is polled every frame alongside the queue, so a forced quit also ends a
        // round that is still waiting for a snapshot.
        yield return new WaitUntil(() => BattleStatusQueue.Count > 0 || BattleDataHolder.forceQuitBattle);
        if (BattleDataHolder.forceQuitBattle)
        {
            ForceExitBattle();
            yield break;
        }
        BattleDataHolder.skillUsed = false;
        RefreshData();
        
        if (m_BattleExitFlag)
        {
            Observable.FromCoroutine(ExitBattleAfterDeadAction).DoOnError(ex=> { BattleDataHolder.IsInBattle = false; }).Subscribe().AddTo(m_ObservableDisposer);
            yield break;
        }

        Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
        // ProcessCommand is started before the input loop so it is already waiting when the last
        // account finishes and the action string arrives.
        Observable.FromCoroutine(ProcessCommand).Subscribe().AddTo(m_ObservableDisposer);

        //Encount后直接显示内容
        if (EncountFlag)
        {
            // The first pass stops here, because EnterBattle runs the first round's input loop
            // itself.
            EncountFlag = false;
            yield break;
        }

        //处理切换角色显示及自动操作
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
        {
            // In watch and replay modes ChangeNextBattleRole returns without switching; the status
            // refresh and the mode-specific UI set the step flags that this wait needs.
            ChangeNextBattleRole();
            yield return RefreshNextRoundStatus();
            yield return new WaitUntil(() => Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);
        }
        else
        {
            nextAutoFightRole = false;
            while (ChangeNextBattleRole())
            {
                bool breakFlag = (BattleDataHolder.AcountList.Count == 0);
                yield return RefreshNextRoundStatus();
                yield return new WaitUntil(() => Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);
                // Set only after the first account has finished, so only that account gets the
                // auto countdown.
                nextAutoFightRole = true;
                if (breakFlag)
                {
                    EndSelect();
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Updates each role's status effects, surprise-attack facing and time scale, then waits for
    /// roles to reach position. It then sets up the input for the current account: a replay step,
    /// an automatic surprise skip, the menu through RefreshOtherBattleUI, the countdown and
    /// auto-fight.
    /// </summary>
    IEnumerator RefreshNextRoundStatus()
    {
        //fight status
        foreach (BattleRole role in BattleRoleContainer.BattleRoleDic.Values)
        {
            RefreshDebuff(role);

            // With PLAYER_SURPRISAL the side opposite the player turns around; with
            // ENEMY_SURPRISAL the player's own side turns; otherwise roles face their initial
            // direction again.
            if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_SURPRISAL))
            {
                if (role.Side != BattleDataHolder.battlePlayerUnitSide)
                {
                    role.CurrentDirection = role.InitDirection.Reverse();
                    role.SneakAttack = true;
                }
            }
            else if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.ENEMY_SURPRISAL))
            {
                if (role.Side == BattleDataHolder.battlePlayerUnitSide)
                {
                    role.CurrentDirection = role.InitDirection.Reverse();
                    role.SneakAttack = true;
                }
            }
            else
            {
                if (role.InitDirection != role.CurrentDirection)
                {
                    role.ResetDirection();
                }
                role.SneakAttack = false;
            }
            if (!role.IsDead)
            {
                // Extracts this role's bit from the animation mask; with mask 0b100, role 2 gets 1
                // and role 1 gets 0.
                int animationFlag = (m_BattleAnimationFlag >> role.Index) & 1;
                //init
                if (((BC_FLAG)role.RoleData.Char.Bcflag).HasFlag(BC_FLAG.APPEAR))
                {
                    // Roles flagged APPEAR walk back into position first; only when that finishes
                    // are they marked in position and given a time scale. A bit of 0 freezes them
                    // in playable modes, while watch and replay modes always run at 1.
                    Observable.FromCoroutine(() => role.Return(null, true))
                    .Subscribe(_ =>
                    {
                        role.IsInPosition = true;
                        if (animationFlag == 0)
                        {
                            if(BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
                            {
                                role.SetTimeScale(1);
                            }
                            else
                            {
                                role.SetTimeScale(0);
                            }
                        }
                        else
                        {
                            role.SetTimeScale(1);
                        }

                        role.returnCompleted = true;
                    }, ex =>
                    {
                        Debug.LogException(ex);
                    }).AddTo(m_ObservableDisposer);
                }
                //return 
                else if (role.IsInPosition)
                {
                    if (animationFlag == 0)
                    {
                        if(BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
                        {
                            role.SetTimeScale(1);
                        }
                        else
                        {
                            role.SetTimeScale(0);
                        }
                    }
                    else
                    {
                        role.SetTimeScale(1);
                    }
                    role.returnCompleted = true;
                    if (!role.SneakAttack)
                    {
                        role.CurrentDirection = role.InitDirection;
                    }
                }
            }
        }

        // Waits for each living role that is not in position yet, one at a time and with no time
        // limit.
        yield return WaitIntoPositionActionEnd();
        
        // In a replay both steps are marked done at once and an idle command is sent, so
        // ProcessCommand is not held up by input.
        if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
            Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
            Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;

            SendPlayerIdleCommand();
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.REPLAY_UI, null);

            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
            yield break;
        }
        
        // Input is only offered while no playback is running; otherwise the menus stay hidden and
        // the flags are left as they are.
        if (!Manager<BattleManager>.Instance.CmdRunningFlag)
        {
            Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
            //刷新战斗UI状态
            if(BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE && BattleDataHolder.BPFlag.HasFlag(BP_FLAG.ENEMY_SURPRISAL))
            {
                // When the enemy struck first, the player gets no input this round: idle is sent
                // for the player step, the default pet command or a second idle for the pet step,
                // and both are marked done.
                SendPlayerIdleCommand();
                Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
                if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
                {
                    CheckAndSendDefaultPetCommand();
                }
                else
                {
                    SendPlayerIdleCommand();
                }
                Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
                yield break;
            }

            RefreshOtherBattleUI(BattleDataHolder.BPFlag, BattleDataHolder.battleModeFlag);

            if(BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
            {
                if (!nextAutoFightRole)
                {
                    // Example: with m_RoundTime 0 the countdown starts at 120, but a role whose
                    // CommondTime is 30 starts at 30 instead.
                    if (m_RoundTime == 0)
                    {
                        m_RoundTime = DEFAULT_ROUND_TIME;
                    }
                    m_RoundCountdownTime = m_RoundTime;

                    BattleRole role;
                    if(BattleRoleContainer.BattleRoleDic.TryGetValue(BattleDataHolder.battlePlayerIndex, out role))
                    {
                        if(role.RoleData.Char.CommondTime > 0)
                            m_RoundCountdownTime = role.RoleData.Char.CommondTime;
                    }
                        
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, m_RoundCountdownTime);

                    // Only one ticker runs at a time; EndRound, EndPlayerAction, EndPetAction and
                    // StopBattleLoop dispose it and set it to null. Later accounts of the same
                    // round skip this block, so they share the time left on the first account's
                    // countdown.
                    if (m_RoundCountdownAction == null)
                    {
                        m_RoundCountdownAction = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(time =>
                        {
                            if(m_RoundCountdownTime == 0)
                                return;
                            m_RoundCountdownTime--;
                            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, m_RoundCountdownTime);
                            if (m_RoundCountdownTime == 0)
                            {
                                RoundTimeUp();
                            }
                        });
                    }
                }
                // Reaching this point in PvP with auto on switches auto off through the event bus,
                // so the player menu opens below instead of an automatic action.
                if(Manager<BattleManager>.Instance.IsAutoBattle && BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P)
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, false);
                if (Manager<BattleManager>.Instance.IsAutoBattle)
                {
                    Debug.Log("=========>执行自动战斗，当前index=" + BattleDataHolder.battlePlayerIndex + ",uid=" +BattleDataHolder.CurrentAccount+",剩余" +BattleDataHolder.AcountList.Count+ "还没下指令");
                    AutoFight();
                }
                else
                {
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
                    foreach (var charUI in BattleRoleContainer.BattleRoleDic.Values)
                    {
                        charUI.WorldUI.showBattleMore();
                    }
                }
            }
        }
    }

    /// <summary>
    /// First opens or skips the input menu according to mode and round flags, sending idle commands
    /// where a menu is disabled. It then handles per-mode extras: the auto indicator, level-one
    /// speech with the optional auto stop, watch round flags, and the three-second replay
    /// countdown.
    /// </summary>
    private void RefreshOtherBattleUI(BP_FLAG uiFlag, BATTLE_TYPE battleMode)
    {
        if (battleMode == BATTLE_TYPE.WATCH || battleMode == BATTLE_TYPE.PVP_WATCH)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.WATCH_UI, null);
        }
        else if (battleMode == BATTLE_TYPE.REPLAY_BATTLE)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.REPLAY_UI, null);
        }
        else if (uiFlag.HasFlag(BP_FLAG.PLAYER_MENU_NON))
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, false);
            SendPlayerIdleCommand();
            Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
            // If the pet menu is disabled too, the pet step is closed at once; otherwise the pet
            // menu opens unless auto-fight is on.
            if (uiFlag.HasFlag(BP_FLAG.PET_MENU_NON))
            {
                if (uiFlag.HasFlag(BP_FLAG.PET))
                {
                    CheckAndSendDefaultPetCommand();
                }
                else
                {
                    SendPlayerIdleCommand();
                }
                Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
            }
            else if (!Manager<BattleManager>.Instance.IsAutoBattle)
            {
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PET_UI, true);
            }
        }
        else if (!Manager<BattleManager>.Instance.IsAutoBattle)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, true);
        }

        switch (battleMode)
        {
            case BATTLE_TYPE.P_vs_E:
                {
                    if (Manager<BattleManager>.Instance.IsAutoBattle)
                    {
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, true);
                    }
                    else
                    {
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, false);
                    }
                    // Once per battle, every living level-one unit speaks a random line. If there
                    // was at least one and the level-one stop setting is on, auto-fight is
                    // switched off and the method returns before any later step.
                    if (!level0HasStoped)
                    {
                        bool hasLevelOne = false;
                        foreach (BattleRole role in BattleRoleContainer.BattleRoleDic.Values)
                        {
                            if (!role.IsDead && role.RoleData.LevelOneFlag)
                            {
                                IDisposable disposableSpeek = null;
                                // The subscription disposes itself when the speech finishes; the
                                // closure reads the variable after the assignment has completed.
                                disposableSpeek = Observable.FromCoroutine(() => role.Speek(0, 0, 0, levelOneMonsterSpeeks[Random.Range(0, 6)]))
                                    .Subscribe(_ =>
                                    {
                                        disposableSpeek?.Dispose();
                                    });
                                hasLevelOne = true;
                            }
                        }
                        if (hasLevelOne && Manager<BattleManager>.Instance.LevelOnePetStop)
                        {
                            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, false);
                            level0HasStoped = true;
                            return;
                        }
                    }
                }
                break;
            case BATTLE_TYPE.P_vs_P:
            case BATTLE_TYPE.ANCHORAGE_BATTLE:
            case BATTLE_TYPE.BOSS_BATTLE:
            case BATTLE_TYPE.LASTBOSS_BATTLE:
            case BATTLE_TYPE.DP_BATTLE:
                {
                    if (Manager<BattleManager>.Instance.IsAutoBattle)
                    {
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, true);
                    }
                    else
                    {
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, false);
                    }
                }
                break;
            case BATTLE_TYPE.WATCH:
            case BATTLE_TYPE.PVP_WATCH:
                {
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
                    // Observers cannot give orders, so both steps are marked done at once to let
                    // ProcessCommand continue.
                    Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
                    Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.WATCH_UI, null);
                }
                break;
            case BATTLE_TYPE.REPLAY_BATTLE:
                {
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
                    // The replay countdown runs only when ReplayBattleFlag is set and no ticker
                    // exists. When it reaches 0 both steps are marked done, which releases
                    // ProcessCommand for the next recorded action.
                    if (ReplayBattleFlag && m_RoundCountdownAction == null)
                    {
                        m_RoundCountdownTime = 3;
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, m_RoundCountdownTime);
                        m_RoundCountdownAction = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(time =>
                        {
                            if (m_RoundCountdownTime == 0)
                                return;
                            m_RoundCountdownTime--;
                            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, m_RoundCountdownTime);
                            if (m_RoundCountdownTime == 0)
                            {
                                Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
                                Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
                                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.REPLAY_UI, null);
                            }
                        });
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called when playback starts: selection ends, the countdown stops and the round monitor count
    /// restarts.
    /// </summary>
    private void EndRound()
    {
        m_UnitSelector.EndSelect();
        m_RoundCountdownAction?.Dispose();
        m_RoundCountdownAction = null;
        m_SingleRoundMonitorTime = 0;
    }

    /// <summary>
    /// Moves the round on after a player command. Manually, a pet whose menu is disabled gets its
    /// default command at once. With no pet, the first call reopens the player menu for a second
    /// action and the second call hands over to EndPetAction. Otherwise the pet is highlighted and
    /// its menu opened. With auto on, only the player step is closed, and the countdown stops once
    /// no accounts remain.
    /// </summary>
    private void EndPlayerAction()
    {
        if (!Manager<BattleManager>.Instance.IsAutoBattle)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, false);

            if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET_MENU_NON))
            {
                if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
                {
                    Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
                    CheckAndSendDefaultPetCommand();
                    Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
                }
                else
                {
                    if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
                    {
                        Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, true);

                        // The player's own role is highlighted again for the second action.
                        BattleRoleContainer.BattleRoleDic[BattleDataHolder.battlePlayerIndex].WorldUI.SelectRole(true);
                    }
                    else
                    {
                        EndPetAction();
                    }
                }
            }
            else
            {
                var unit = GetPetUnit();
                if (unit != null)
                {
                    unit.WorldUI.SelectRole(true);
                }
                Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PET_UI, true);
            }
        }
        else
        {
            Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
            if (BattleDataHolder.AcountList.Count == 0)
            {
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, true);
                m_RoundCountdownAction?.Dispose();
                m_RoundCountdownAction = null;
            }
        }
    }

    /// <summary>
    /// If the player step is still open in manual mode, it is closed and the pet menu is shown one
    /// frame later. Otherwise the pet step is closed; when no accounts remain, BATTLE_RUN is raised
    /// and the countdown stops.
    /// </summary>
    private void EndPetAction()
    {
        if (!Manager<BattleManager>.Instance.IsAutoBattle && !Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
        {
            Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;

            CommonUtils.DelayFrameDoAction(1, () =>
            {
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PET_UI,
                    true);
            });
        }
        else
        {
            Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
            if (BattleDataHolder.AcountList.Count == 0)
            {
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, true);
                m_RoundCountdownAction?.Dispose();
                m_RoundCountdownAction = null;
            }
        }
    }

    /// <summary>
    /// Returns null when the battle pet index has no role, which callers use as the no-pet case.
    /// </summary>
    private BattleRole GetPetUnit()
    {
        int unitIndex = Manager<BattleManager>.Instance.GetBattlePetIndex();
        BattleRole unit = null;
        BattleRoleContainer.BattleRoleDic.TryGetValue(unitIndex, out unit);
        return unit;
    }

    /// <summary>
    /// Waits in order for any running playback to end, for every account to finish both steps, and
    /// for an action string. It then clears selection, marks playback as running, parses the string
    /// against the current roles, resets each role's scales and idle pose, and runs the playback,
    /// pausing while the global time scale is 0.
    /// </summary>
    private IEnumerator ProcessCommand()
    {
        yield return new WaitWhile(() => Manager<BattleManager>.Instance.CmdRunningFlag);
        // Both conditions are needed: AllEnd alone only proves the current account is done, and
        // the empty list proves no account is still waiting.
        yield return new WaitUntil(() => BattleDataHolder.AcountList.Count == 0 && Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);

        yield return new WaitWhile(() => BattleCmdQueue.Count == 0);
        m_UnitSelector.EndSelect();
        if (BattleDataHolder.LastUnit != null)
        {
            BattleDataHolder.LastUnit.SelectRole(false);
            BattleDataHolder.LastUnit = null;
        }
        Manager<BattleManager>.Instance.CmdRunningFlag = true;
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, true);
        string cmd = BattleCmdQueue.Dequeue();
        m_CommandRunner.ParseCommand(cmd, BattleRoleContainer.BattleRoleDic);
        foreach (var role in BattleRoleContainer.BattleRoleDic.Values)
        {
            role.SetTimeScale(1);

            //全局timeScale是不被更改的（强制除外）
            role.SetGlobalTimeScale(1);
            //魔封动画时序问题
            //撤退以后回来，指令会覆盖动画
            if (!role.IsDead)
            {
                role.PlayIdle();
            }
        }
        m_CommandRunner.Run();
        // A global time scale of 0 holds playback here until it becomes non-zero.
        yield return new WaitUntil(() => BattleRoleContainer.GlobalTimeScale != 0);
        yield return m_CommandRunner.RunProcess();
    }
    
    public void ForceExitBattle()
    {
        // Attached to the game manager rather than the battle host object, which ExitBattle itself
        // destroys.
        Observable.FromCoroutine(ExitBattle).Subscribe().AddTo(MGameManagerHotfix);
    }

    /// <summary>
    /// Stops playback and clears roles, applies the post-battle hook checks, then tears down the
    /// battle host, timers and UI and transitions back to the field. It restores pools, camera, map
    /// and music, reports the map data, resets the shared battle state and finally shows the result
    /// tooltips and clears replay data.
    /// </summary>
    IEnumerator ExitBattle()
    {
        m_CommandRunner.Stop();
        BattleRoleContainer.Clear();
        BattleRoleContainer.SetAllRoleTimeScale(1.0f);
        //战斗停止自动挂机
        InjuryStopAutoBattle();
        SettingAutoBattle();

        //检查地图中的人是否至少有人，若没有代码移动，若有，有人处理，若队伍已满则不处理
        Manager<BattleManager>.Instance.CheckMapPos();

        ReplayBattleFlag = false;

        // A null host object is what IsBattleExit reports as no battle running.
        UnityEngine.Object.Destroy(m_ObservableDisposer);
        m_ObservableDisposer = null;
        
        m_SingleRoundMonitorAction?.Dispose();

        SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT);

        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.OUT_BATTEL, null);
        UIManager.GetUIPanel<ElementRestrainTipPanel>().Close();
        
        ScreenTransitionPanel screenTransitionPanel = UIManager.GetUIPanel<ScreenTransitionPanel>();
        // Weather is reopened only if it was open when the battle started.
        if (originalWeatherOpen)
        {
            Manager<WeatherSystem>.Instance.OpenWeather();
        }
        yield return new WaitWhile(() => !(screenTransitionPanel.eUIState == EUIState.Closed));
        
        UIGroupLoader.HideGroup("Battle");

        yield return screenTransitionPanel.DoTransition<CrossBlocks>(TransitionDirection.Out);
        
        //Reset camera
        Manager<BattleManager>.Instance.SetCameraDistance(false);
        
        Manager<ActivityManager>.Instance.OpenWorldBOSSPanel();
        
        Manager<BattleManager>.Instance.CmdRunningFlag = false;
        BattleDataHolder.BPFlag = 0;

        StopBattleLoop();
        AudioManager.StopBGM();
        
        m_UnitSelector?.Clear();

        //Hide battle Pool
        EntityFactory.HideBattlePool();

        //show Pool in Main scene
        EntityFactory.ShowGamePool();
            
            //必须先显示池，然后对池内的Entity进行操作
        if (Manager<PlayerManager>.Instance.playerEntity != null)
        {
            Manager<PlayerManager>.Instance.playerEntity.characterEffectManager.HideAllEffect();
        }

        MonoSingleton<MapManager>.instance.ClearBattleMap();
            
        FrameDrawer.Clear();

        // IsOutBattle is true only for the duration of the inward transition back to the field.
        BattleDataHolder.IsOutBattle = true;
            
        yield return screenTransitionPanel.DoTransition<CrossBlocks>(TransitionDirection.In);

        SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_OUT_BACK);
        
        BattleDataHolder.IsOutBattle = false;
            
        Manager<PlayerManager>.Instance.playerEntity.gameObject.SetActive(true) ;

        UIGroupLoader.ShowGroup("Main");
        Singleton<AudioUtil>.Instance.PlayBGM(MonoSingleton<MapManager>.instance.currentMapBGMID);
        MonoSingleton<MapManager>.instance.SetBattleAttrVisible(false);
        MonoSingleton<MapManager>.instance.clickFlagTransform.gameObject.SetActive(true);

        //发送战斗后地图数据
        Manager<BattleManager>.Instance.SendEnvirOnment(BattleDataHolder.BattleIndex);

        BattleDataHolder.battlePlayerIndex = -1;
        MonoSingleton<CameraManager>.instance.OcclusionOnlyCullingBuilding(true);
        BattleDataHolder.IsInBattle = false;

        SingletonExt<EventCenter>.Instance.ExitBattle.Dispatch();
        
        BattleDataHolder.battleModeFlag = BATTLE_TYPE.NONE;
        BattleDataHolder.MaxBattleRound = 0;
        ShowBattleReslut();
        BattleDataHolder.BattleIndex = -1;
        BattleDataHolder.forceQuitBattle = false;
        Manager<BattleRelpayManager>.Instance.CleanReplayData();
        Manager<BattleRelpayManager>.Instance.rePlayBattle = false;
        Manager<BattleManager>.Instance.PlayerActionMagics.Clear();
        Manager<RoleManager>.Instance.ShowOrHideOnHookWindow (true);
        Manager<PlayerManager>.Instance.playerEntity.SetHookMove();

        Manager<RoleManager>.Instance.SetOnHookAskedState();
    }
    
    /// <summary>
    /// For a normal result, each stored tooltip is shown as a tip and added to the system chat
    /// channel, the list is cleared, and the level-up or normal sound plays depending on
    /// m_AudioFlag. For a PvP result, the DP tip appears only when battleModeFlag is P_vs_P at the
    /// moment of the call.
    /// </summary>
    private void ShowBattleReslut()
    {
        if (m_BattleResultType == 0)
        {
            for (int i = 0; i < m_BattleTools.Count; i++)
            {
                Manager<NotifyManager>.Instance.Tip(m_BattleTools[i]);
                ChatMessageInfo chatMsg = new ChatMessageInfo();
                chatMsg.messagetype = 1;
                chatMsg.tooltip = m_BattleTools[i];
                chatMsg.talk = new Proto_SC_TalkEx();
                chatMsg.talk.Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM;
                Manager<ChatManager>.Instance.AddMessage(chatMsg);
            }
            m_BattleTools.Clear();
            if (m_AudioFlag)
            {
                Singleton<AudioUtil>.Instance.PlaySE(437);
            }
            else
            {
                Singleton<AudioUtil>.Instance.PlaySE(56);
            }
        }
        else
        {
            if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P)
            {
                Manager<NotifyManager>.Instance.Tip((m_Dp > 0 ? "增加" : "扣除") + m_Dp.ToString() + "DP,当前DP" + m_NowDp.ToString());
            }
        }
    }

    /// <summary>
    /// Waits for each living role that is not in position, one after another, with no timeout.
    /// </summary>
    private IEnumerator WaitIntoPositionActionEnd()
    {
        float entryTime = UnityEngine.Time.time;
        foreach (var unit in BattleRoleContainer.BattleRoleDic.Values)
        {
            if (!unit.IsInPosition && !unit.IsDead)
            {
                yield return new WaitUntil(() => unit.IsInPosition);
            }
        }
    }

    /// <summary>
    /// Gives all death animations one shared three-second budget measured from entry. If the first
    /// role takes two seconds, the next one gets about one more. When the budget runs out, every
    /// role's wait flag is cleared so later rounds do not wait again.
    /// </summary>
    private IEnumerator WaitDeadActionEnd()
    {
        float exitTime = UnityEngine.Time.time;
        if (BattleRoleContainer.BattleRoleDic.Count > 0)
        {
            foreach (var unit in BattleRoleContainer.BattleRoleDic.Values)
            {
                if (unit.NeedWaitDeadAction)
                {
                    yield return new WaitUntil(() => !unit.NeedWaitDeadAction || UnityEngine.Time.time - exitTime > 3.0f);
                }
            }
        }

        if (UnityEngine.Time.time - exitTime > 3.0f && BattleRoleContainer.BattleRoleDic.Count > 0)
        {
            foreach (var value in BattleRoleContainer.BattleRoleDic.Values)
            {
                value.NeedWaitDeadAction = false;
            }
        }
    }

    /// <summary>
    /// Waits for disappearing roles under the same shared three-second budget, and stops early if
    /// the role dictionary becomes empty.
    /// </summary>
    private IEnumerator WaitDisappearActionEnd()
    {
        if (BattleRoleContainer.BattleRoleDic.Count > 0)
        {
            float exitTime = UnityEngine.Time.time;
            foreach (var value in BattleRoleContainer.BattleRoleDic.Values)
            {
                if (value.DisparingFlag == BattleRole.EnumDisappear.Disappear)
                {
                    yield return new WaitUntil(() => BattleRoleContainer.BattleRoleDic.Count == 0 || value.DisparingFlag != BattleRole.EnumDisappear.Disappear || UnityEngine.Time.time - exitTime > 3.0f);
                }
            }
        }
    }

    /// <summary>
    /// 退出战斗，先执行死亡动作，然后执行退出对应动作
    /// </summary>
    /// <returns></returns>
    private IEnumerator ExitBattleAfterDeadAction()
    {
        // Death animations play first, then disappearances, and only then the exit transition.
        yield return WaitDeadActionEnd();
        yield return WaitDisappearActionEnd();
        yield return ExitBattle();
    }

    /// <summary>
    /// Disposes both timers; only the countdown reference is set to null, and StartBattleMonitor
    /// disposes the monitor again before reusing it.
    /// </summary>
    private void StopBattleLoop()
    {
        m_RoundCountdownAction?.Dispose();
        m_SingleRoundMonitorAction?.Dispose();
        m_RoundCountdownAction = null;
    }
    #endregion
    #region Auto Fight

    /// <summary>
    /// Static, so the count carries across battles and instances; CheckAutoClean runs once per
    /// EnterBattle.
    /// </summary>
    static int s_CleanCheckCounter = 0;
    public static int autoCleanCount { get; private set; } = 10;

    /// <summary>
    /// Example with the default of 10: entries 1 to 9 only count up, and the tenth unloads unused
    /// assets and resets the count to 0.
    /// </summary>
    public static void CheckAutoClean()
    {
        s_CleanCheckCounter++;
        if (s_CleanCheckCounter >= autoCleanCount)
        {
            Resources.UnloadUnusedAssets();
            s_CleanCheckCounter = 0;
        }
    }

    /// <summary>
    /// In NONE, watch or replay modes auto-fight is switched off through the event bus. Otherwise
    /// any earlier cancel is cleared and any old timer disposed. It then either acts at once, for a
    /// later account, or shows a three-second countdown before acting.
    /// </summary>
    private void AutoFight()
    {
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.NONE ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, false);
        }
        else
        {
            cancelAutoFight = false;
            autoFightTimer?.Dispose();
            if (nextAutoFightRole)
            {
                DoAutoFight();
            }
            else
            {
                autoFightWaitSeconds = 3;
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_COUNTDOWN_UI, autoFightWaitSeconds);
                autoFightTimer = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    // The pre-decrement makes the displayed values 3, then 2, 1, 0; at 0
                    // DoAutoFight runs, and it disposes the timer.
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_COUNTDOWN_UI, --autoFightWaitSeconds);
                    if (autoFightWaitSeconds <= 0)
                    {
                        DoAutoFight();
                    }
                });
            }
        }
    }

    private object lockAutoFight = new object();
    /// <summary>
    /// Under the lock shared with CancelAutoFight, a pending action that was cancelled sends
    /// nothing. Otherwise the open player step and then the open pet step are filled and marked
    /// done. The timer is disposed in both cases.
    /// </summary>
    private void DoAutoFight()
    {
        lock (lockAutoFight)
        {
            if (!cancelAutoFight)
            {
                if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
                {
                    if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_MENU_NON))
                    {
                        SendPlayerIdleCommand();
                    }
                    else
                    {
                        AutoFight_PlayerAction();
                    }
                    Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
                }
                if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PetActionEnd))
                {
                    if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET_MENU_NON))
                    {
                        if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
                        {
                            CheckAndSendDefaultPetCommand();
                        }
                        else
                        {
                            // With the pet menu disabled and no pet out, the second step becomes a
                            // player action from auto-config slot 1.
                            AutoFight_PlayerAction2();
                        }
                    }
                    else
                    {
                        AutoFight_PetAction();
                    }
                    Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
                }
            }
            autoFightTimer?.Dispose();
            autoFightTimer = null;
        }
    }

    IDisposable autoFightTimer;
    int autoFightWaitSeconds;
    bool cancelAutoFight = false;

    /// <summary>
    /// 取消自动战斗
    /// </summary>
    private void CancelAutoFight()
    {
        // Shares the lock with DoAutoFight, so a countdown that fires while auto is being
        // cancelled sees cancelAutoFight set and sends nothing.
        lock(lockAutoFight)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_COUNTDOWN_UI, 0);
            autoFightTimer?.Dispose();
            autoFightTimer = null;
            cancelAutoFight = true;
        }
    }

    /// <summary>
    /// 自动战斗，玩家指令
    /// </summary>
    private void AutoFight_PlayerAction()
    {
        // Uses auto-config slot 0 of the current account: types 0 and 1 attack, 2 guards and 3
        // casts the configured skill. A missing or dead role, or any other type, sends nothing,
        // but DoAutoFight still marks the step done.
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, false);
        BattleRole unit;
        if (!BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleManager>.Instance.PlayerIndex, out unit))
        {
            return;
        }
        if (unit.IsDead)
        {
            return;
        }
        Proto_BattleConfig config = Manager<BattleManager>.Instance.PlayerAutoConfigs[BattleDataHolder.CurrentAccount].Config[0];
        switch (config.Type)
        {
            case 0:
            case 1:
                defaultPlayerAttack();
                break;
            case 2:
                Guard();
                break;
            case 3:
                SendPlayerCommand(config.Skillindex, config.Techindex);
                break;
        }
    }

    /// <summary>
    /// 自动战斗，玩家指令,二号位
    /// </summary>
    private void AutoFight_PlayerAction2()
    {
        // Same as the slot 0 version, but reads auto-config slot 1 for the second action of an
        // account without a pet.
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, false);
        BattleRole unit;
        if (!BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleManager>.Instance.PlayerIndex, out unit))
        {
            return;
        }
        if (unit.IsDead)
        {
            return;
        }
        Proto_BattleConfig config = Manager<BattleManager>.Instance.PlayerAutoConfigs[BattleDataHolder.CurrentAccount].Config[1];
        switch (config.Type)
        {
            case 0:
            case 1:
                defaultPlayerAttack();
                break;
            case 2:
                Guard();
                break;
            case 3:
                SendPlayerCommand(config.Skillindex, config.Techindex);
                break;
        }
    }

    /// <summary>
    /// Unlike the manual attack mask, friends are not allowed here. Without an explicit target the
    /// selector picks one in default mode.
    /// </summary>
    private void defaultPlayerAttack(int targetIndex = -1)
    {
        var target = B_TARGET.WHO | B_TARGET.IN_PET | B_TARGET.IN_ENEMY | B_TARGET.SORO;
        if ((BattleDataHolder.BPFlag & BP_FLAG.WEAPON_DIRECT) == BP_FLAG.WEAPON_DIRECT)
        {
            target |= B_TARGET.CHECK_WEAPON;
        }
        int index;
        if (targetIndex == -1)
        {
            index = m_UnitSelector.AutoSelect(target, BattleDataHolder.battlePlayerIndex, AutoSelectMode.Default);
        }
        else
        {
            index = targetIndex;
        }
        this.Attack(index);
    }

    /// <summary>
    /// 战斗技能，包括魔法书
    /// </summary>
    /// <param name="skillindex">技能index</param>
    /// <param name="techIndex">技能等级index</param>
    /// <returns>返回是否发送了命令，没发送就返回false</returns>
    private bool SendPlayerCommand(int skillindex, int techIndex, int targetindex = -1)
    {
        // Falls back to a plain attack when the skill is forgotten or cooling down, the tech is
        // missing, its Fp exceeds m_PlayerMp, or no target is found. It returns true only when the
        // skill command itself was sent. Example: a tech with Fp 20 and 15 MP leads to an attack
        // and false.
        var magics = PlayerDataHolder.GetMagicDatasFromUid(BattleDataHolder.CurrentAccount);
        MagicData magic = magics[skillindex];
        if (magic.forgetInBatlle || magic.isCD)
        {
            defaultPlayerAttack();
            return false;
        }
        if (magic != null && magic.techs[techIndex] != null && magic.techs[techIndex].Fp <= m_PlayerMp)
        {
            AutoSelectMode mode = AutoSelectMode.Random;
            // Skill ids 61 to 66, id 180 except with tech index 9, and id 1005 target the
            // lowest-HP unit; all other skills pick at random.
            if ((magic.skillId >= 61 && magic.skillId <= 66) ||
                (magic.skillId == 180 && techIndex != 9) || (magic.skillId == 1005))
            {
                mode = AutoSelectMode.LowHP;
            }
            int index;
            if (targetindex == -1)
            {
                index = m_UnitSelector.AutoSelect((B_TARGET)(magic.techs[techIndex].Target), BattleDataHolder.battlePlayerIndex, mode);
            }
            else
            {
                index = targetindex;
            }
            if (index == -1)
            {
                defaultPlayerAttack();
                return false;
            }
            Manager<BattleManager>.Instance.SendBattleCommond("S|" + skillindex.ToString("X") + "|" + techIndex.ToString("X") + "|" + index.ToString("X"));
            return true;
        }
        else
        {
            defaultPlayerAttack();
            return false;
        }
    }

    /// <summary>
    /// 玩家攻击
    /// </summary>
    /// <param name="index">攻击对象index</param>
    private void Attack(int index)
    {
        // The target index is written in uppercase hex, so index 11 is sent as "H|B".
        Manager<BattleManager>.Instance.SendBattleCommond("H|" + index.ToString("X"));
        EndPlayerAction();
    }

    /// <summary>
    /// 逃跑
    /// </summary>
    private void Escape()
    {
        // Selection is closed before the escape command so a half-finished target choice cannot
        // send a second command.
        m_UnitSelector.EndSelect();
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ESCAPE_UI, null);
        Manager<BattleManager>.Instance.SendBattleCommond("E");
        EndPlayerAction();
    }

    private void Guard()
    {
        m_UnitSelector.EndSelect();
        Manager<BattleManager>.Instance.SendBattleCommond("G");
        EndPlayerAction();
    }

    private void Variant(int state)
    {
        m_UnitSelector.EndSelect();
        // Unlike the other commands, the state value is formatted in decimal.
        Manager<BattleManager>.Instance.SendBattleCommond($"R|{state}");
        EndPlayerAction();
    }

    /// <summary>
    /// 交换位置，只能交换前排与后排
    /// </summary>
    private void ChangePosition()
    {
        // Marks skillUsed before sending the position-swap command.
        BattleDataHolder.skillUsed = true;
        Manager<BattleManager>.Instance.SendBattleCommond("P");
        EndPlayerAction();
    }

    /// <summary>
    /// actionTimes picks the config slot: 0 for the player's own action, 1 for the second action
    /// without a pet. The current account's entry in BattleChars supplies the config. Types 0 to 2
    /// attack the clicked unit, type 3 tries the configured skill against it, and other types send
    /// nothing. If the account has no entry in BattleChars, nothing is sent either.
    /// </summary>
    private void PlayerActionWithOutSelect(int actionTimes, BattleRole targetRole)
    {
        BattleRole playerRole;
        if (!BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleManager>.Instance.PlayerIndex, out playerRole))
        {
            return;
        }
        if (playerRole.IsDead)
        {
            return;
        }
        int playerIndex = BattleRoleContainer.AccountIndexDic[BattleDataHolder.CurrentAccount];

        if (Manager<BattleManager>.Instance.BattleChars.Count > 0)
        {
            for (var j = 0; j < Manager<BattleManager>.Instance.BattleChars.Count; j++)
            {
                var BattleChar = Manager<BattleManager>.Instance.BattleChars[j];
                if (BattleChar.Index == playerIndex)
                {
                    //Handle Config;
                    if (BattleChar.Battleconfig.Count > 0)
                    {
                        var config = BattleChar.Battleconfig[actionTimes];
                        int Type = config.Type;

                        switch (Type)
                        {
                            case 0:
                            case 1:
                            case 2:
                                {
                                    defaultPlayerAttack(targetRole.Index);
                                }
                                return;
                            case 3:
                                break;
                            default:
                                return;
                        }

                        // The tech is taken from the current account's magic at the configured
                        // skill and tech indices; an unusable tech falls back to attacking the
                        // clicked unit.
                        var techData = PlayerDataHolder.GetMagicDatasFromUid(BattleDataHolder.CurrentAccount)[config.Skillindex].techs[config.Techindex];
                        if (techData == null || !techData.Use)
                        {
                            defaultPlayerAttack(targetRole.Index);
                            return;
                        }
                        B_TARGET target = (B_TARGET)techData.Target;
                        SelectTargetType selectTargetType = SelectTargetType.None;
                        if (!target.HasFlag(B_TARGET.WHO))
                        {
                            selectTargetType = SelectTargetType.None;
                            return;
                        }

                        // Later checks overwrite earlier ones, so ALL wins over SIDE, which wins
                        // over CIRCUMFERENCE, which wins over SORO.
                        if (target.HasFlag(B_TARGET.SORO))
                        {
                            selectTargetType = SelectTargetType.SingleTarget;
                        }
                        if (target.HasFlag(B_TARGET.CIRCUMFERENCE))
                        {
                            selectTargetType = SelectTargetType.SingleRow;
                        }
                        if (target.HasFlag(B_TARGET.SIDE))
                        {
                            selectTargetType = SelectTargetType.SingleForce;
                        }
                        if (target.HasFlag(B_TARGET.ALL))
                        {
                            selectTargetType = SelectTargetType.WholeUnits;
                        }

                        bool flag = true;
                        // Item slots 2 and 3 are inspected. If either is in use with type 4, 5 or
                        // 6, the weapon front check below is skipped.
                        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(BattleDataHolder.CurrentAccount);
                        ItemData item1 = itemDatas[2];
                        ItemData item2 = itemDatas[3];
                        if (item1 != null && item1.useFlag == 1)
                        {
                            if (item1.data.Type == 4 || item1.data.Type == 5 || item1.data.Type == 6) //4 回复魔法 5 回复体力 6 回复体力魔法
                            {
                                flag = false;
                            }
                        }
                        if (item2 != null && item2.useFlag == 1)
                        {
                            if (item2.data.Type == 4 || item2.data.Type == 5 || item2.data.Type == 6)
                            {
                                flag = false;
                            }
                        }
                        // When the check applies and an enemy target passes CheckFront, the break
                        // leaves the search loop and the method returns without sending a command.
                        if (target.HasFlag(B_TARGET.CHECK_WEAPON) && flag)
                        {
                            if (targetRole.Side != playerRole.Side && CheckFront(playerRole.Index, targetRole.Index))
                            {
                                break;
                            }
                        }

                        bool canCast = false;
                        // Indices whose value mod 10 is below 5 pair with the index 5 higher, and
                        // the others with the index 5 lower. For example, player 13 pairs with 18
                        // and player 7 with 2. The cast is allowed only if the current battle
                        // index is one of the pair.
                        if (target.HasFlag(B_TARGET.IN_PET))
                        {
                            if ((playerRole.Index % 10) < 5)
                            {
                                if (targetRole.Index == playerRole.Index + 5)
                                {
                                    if (BattleDataHolder.battlePlayerIndex == playerRole.Index || BattleDataHolder.battlePlayerIndex == playerRole.Index + 5)
                                    {
                                        canCast = true;
                                    }
                                }
                            }
                            else
                            {
                                if (targetRole.Index == playerRole.Index - 5)
                                {
                                    if (BattleDataHolder.battlePlayerIndex == playerRole.Index || BattleDataHolder.battlePlayerIndex == playerRole.Index - 5)
                                    {
                                        canCast = true;
                                    }
                                }
                            }
                        }
                        if (target.HasFlag(B_TARGET.IN_ME))
                        {
                            if (playerRole.Index == targetRole.Index)
                            {
                                canCast = true;
                            }
                        }
                        if (target.HasFlag(B_TARGET.IN_FRIEND))
                        {
                            // Same side but a different column, taken as index mod 5, so 3 and 8
                            // do not count as friends of each other.
                            if (targetRole.Side == playerRole.Side && (playerRole.Index % 5) != (targetRole.Index % 5))
                            {
                                canCast = true;
                            }
                        }
                        if (target.HasFlag(B_TARGET.IN_ENEMY))
                        {
                            if (targetRole.Side != playerRole.Side)
                            {
                                canCast = true;
                            }
                        }
                        // Unless the tech allows dead targets, a dead clicked unit cancels the
                        // cast and falls through to a plain attack.
                        if (!target.HasFlag(B_TARGET.IN_DEAD))
                        {
                            if (targetRole.IsDead)
                            {
                                canCast = false;
                            }
                        }

                        if (canCast)
                        {
                            int selectedIndex = m_UnitSelector.CaculateSelectedIndex(selectTargetType, targetRole);
                            // When SendPlayerCommand returns false it has already sent a fallback
                            // attack, and that path runs EndPlayerAction through Attack.
                            if (!SendPlayerCommand(config.Skillindex, config.Techindex, selectedIndex))
                            {
                                break;
                            }
                            Manager<BattleManager>.Instance.PlayerActionMagics[BattleDataHolder.CurrentAccount] = true;
                            EndPlayerAction();
                            return;
                        }
                        else
                        {
                            defaultPlayerAttack(targetRole.Index);
                            return;
                        }
                    }
                    else
                    {
                        defaultPlayerAttack(targetRole.Index);
                        return;
                    }
                }
            }
            return;
        }
        else
        {
            defaultPlayerAttack(targetRole.Index);
            return;
        }

    }

    /// <summary>
    /// True only when both indices have a value mod 10 below 5 and the units 5 higher for both
    /// exist and are alive. Example: role 1 and target 12 check units 6 and 17, and both must be
    /// living.
    /// </summary>
    private bool CheckFront(int roleIndex, int targetIndex)
    {
        int jugdge = 0;
        BattleRole unit;
        if ((roleIndex % 10) < 5 && (targetIndex % 10) < 5)
        {
            int otherRoleIndex1 = roleIndex + 5;
            if (BattleRoleContainer.BattleRoleDic.TryGetValue(otherRoleIndex1, out unit))
            {
                if (!unit.IsDead)
                {
                    jugdge += 1;
                }
            }
            int otherRoleIndex2 = targetIndex + 5;
            if (BattleRoleContainer.BattleRoleDic.TryGetValue(otherRoleIndex2, out unit))
            {
                if (!unit.IsDead)
                {
                    jugdge += 1;
                }
            }
        }
        return jugdge == 2;
    }

    /// <summary>
    /// 自动战斗，宠物指令
    /// </summary>
    private void AutoFight_PetAction()
    {
        // A missing pet role still goes on to SendPetCommand; only a dead pet role skips it.
        BattleRole unit = GetPetUnit();
        if (unit != null && unit.IsDead)
        {
            return;
        }
        SendPetCommand();
    }

    /// <summary>
    /// Reads the pet auto config (slot 1 for the pet id) only once the player step is done. Types 0
    /// to 3 use the configured pet tech, switching to the first BATTLE_ATTACK skill at tech index 0
    /// when Fp exceeds the pet's MP, and send "W|tech|target". When nothing was sent, the idle or
    /// "W|FF|FF" fallback goes out instead.
    /// </summary>
    private void SendPetCommand(int index = -1)
    {
        bool flag = false;
        BattleRole unit = GetPetUnit();

        short petID = PlayerDataHolder.GetPlayerFromUid(BattleDataHolder.CurrentAccount).battlePetID;
        if (petID > -1)
        {
            Proto_BattleConfig config = null;
            if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
            {
                config = Manager<BattleManager>.Instance.GetAutoConfig(BattleDataHolder.CurrentAccount, 1, petID);
            }

            if (config != null)
            {
                int Type = config.Type;
                switch (Type)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        {
                            var pet = PlayerDataHolder.GetPetDatasFromUid(BattleDataHolder.CurrentAccount)[petID];
                            if (pet != null && pet.useFlag == 1)
                            {
                                // An out-of-range tech index is reset to 0 and written back into
                                // the config; a stored 12 becomes 0.
                                if (config.Techindex < 0 || config.Techindex >= 10)
                                {
                                    config.Techindex = 0;
                                }
                                Proto_TechData techData = pet.data.PetSkills[config.Techindex];
                                bool isPetMagic = techData.Fp <= pet.data.Mp;
                                int Techindex = config.Techindex;
                                if (!isPetMagic)
                                {
                                    for (var m = 0; m < pet.data.PetSkills.Count; m++)
                                    {
                                        if (pet.data.PetSkills[m].SkillId == BattleManager.BATTLE_ATTACK)
                                        {
                                            techData = pet.data.PetSkills[m];
                                            Techindex = 0;
                                            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_CHANGE_ATTACK, techData);
                                            break;
                                        }
                                    }
                                }

                                if (techData != null && techData.Use)
                                {
                                    int selectIndex;
                                    if (index == -1)
                                    {
                                        // Targets are chosen from the pet's position, or from the
                                        // player's when no pet role exists.
                                        int sourceUnitIndex = unit?.Index ?? BattleDataHolder.battlePlayerIndex;
                                        AutoSelectMode selectMode = AutoSelectMode.Default;
                                        if (techData.SkillId >= 61 && techData.SkillId <= 66)
                                        {
                                            selectMode = AutoSelectMode.LowHP;
                                        }
                                        selectIndex = m_UnitSelector.AutoSelect((B_TARGET)(techData.Target), sourceUnitIndex, selectMode);
                                    }
                                    else
                                    {
                                        selectIndex = index;
                                    }
                                    string cmd = "W|" + Techindex.ToString("X") + "|" + selectIndex.ToString("X");
                                    Manager<BattleManager>.Instance.SendBattleCommond(cmd);
                                    flag = true;
                                }
                            }

                            break;
                        }
                }
            }
        }

        if (!flag)
        {
            if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
            {
                SendPlayerIdleCommand();
            }
            else
            {
                Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
            }
        }
    }

    /// <summary>
    /// 排除指令选择，出战宠物指令
    /// </summary>
    /// <param name="targetIndex"></param>
    private void PetActionWithOutSelect(int targetIndex)
    {
        // Sends a pet command at the clicked unit. The tech comes from the pet's first battle
        // config once the player step is done, or from the first BATTLE_ATTACK skill when there is
        // no config or no BattleChars entry. EndPetAction runs at the end on every path.
        int playerPetIndex = Manager<BattleManager>.Instance.GetBattlePetIndex();

        Proto_BattleChar playerChar = null;
        if (Manager<BattleManager>.Instance.BattleChars.Count > 0)
        {
            for (var j = 0; j < Manager<BattleManager>.Instance.BattleChars.Count; j++)
            {
                var BattleChar = Manager<BattleManager>.Instance.BattleChars[j];
                if (BattleChar.Index == playerPetIndex)
                {
                    playerChar = BattleChar;
                    break;
                }
            }
        }
        Proto_TechData petTechData = null;
        int Techindex = -1;
        short petID = PlayerDataHolder.GetPlayerFromUid(BattleDataHolder.CurrentAccount).battlePetID;
        PetData petData = PlayerDataHolder.GetPetDatasFromUid(BattleDataHolder.CurrentAccount)[petID];

        if (playerChar != null)
        {
            if (playerChar.Battleconfig.Count > 0)
            {
                Proto_BattleConfig config = null;
                if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
                {
                    // The config is taken from slot 0 of the pet's own BattleChars entry, and only
                    // when the player step is already done.
                    config = playerChar.Battleconfig[0];
                }
                int Type = config.Type;
                switch (Type)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        {
                            if (petData != null && petData.useFlag == 1)
                            {
                                if (config.Techindex < 0 || config.Techindex >= 10)
                                {
                                    config.Techindex = 0;
                                }
                                petTechData = petData.data.PetSkills[config.Techindex];
                                var isPetMagic = petTechData.Fp <= petData.data.Mp;
                                Techindex = config.Techindex;
                                if (!isPetMagic)
                                {
                                    for (var m = 0; m < petData.data.PetSkills.Count; m++)
                                    {
                                        if (petData.data.PetSkills[m].SkillId == BattleManager.BATTLE_ATTACK)
                                        {
                                            petTechData = petData.data.PetSkills[m];
                                            Techindex = 0;
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            else
            {
                for (var m = 0; m < petData.data.PetSkills.Count; m++)
                {
                    if (petData.data.PetSkills[m].SkillId == BattleManager.BATTLE_ATTACK)
                    {
                        petTechData = petData.data.PetSkills[m];
                        Techindex = 0;
                        break;
                    }
                }
            }
        }
        else
        {
            for (var m = 0; m < petData.data.PetSkills.Count; m++)
            {
                if (petData.data.PetSkills[m].SkillId == BattleManager.BATTLE_ATTACK)
                {
                    petTechData = petData.data.PetSkills[m];
                    Techindex = 0;
                    break;
                }
            }
        }
        // An unusable or missing tech falls back to idle before the player step is done, or to
        // "W|FF|FF" afterwards.
        if (petTechData != null && petTechData.Use)
        {
            string cmd = "W|" + Techindex.ToString("X") + "|" + targetIndex.ToString("X");
            Manager<BattleManager>.Instance.SendBattleCommond(cmd);
        }
        else
        {
            if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
            {
                SendPlayerIdleCommand();
            }
            else
            {
                Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
            }
        }

        EndPetAction();
    }

    /// <summary>
    /// 战斗结束后，如果有需要挂机的人停止挂机
    /// </summary>
    private void InjuryStopAutoBattle()
    {
        // Does nothing in watch modes or when neither hooking nor encounters are active. Otherwise
        // it looks for a teammate with non-zero Injury and the battle-injury flag. When one is
        // found and encounterStatus is non-zero, a single stop request is sent for the main player
        // and the method returns; with encounterStatus 0 nothing is sent.
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
        {
            return;
        }
        
        bool onHookAsked = Manager<RoleManager>.Instance.OnHookStatus;
        
        int encounterStatus =PlayerDataHolder.playerData.encounterStatus;
        if (onHookAsked == false && encounterStatus == 0)
        {
            return;
        }

        Dictionary<string, PlayerData> playerDic = PlayerDataHolder.GetAllPlayers();
        foreach (var p in playerDic)
        {
            if (Manager<TeamManager>.Instance.IsTeam(p.Value.Uid) &&
                p.Value.Injury != 0 &&
                p.Value.etcFlag.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLE_INJURY))
            {
                bool sent = false;
                if (encounterStatus != 0)
                {
                    Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
                    sent = true;
                }
                if (sent)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// After a boss battle, hooking is stopped only when the BattleManager setting is on and
    /// encounters are active.
    /// </summary>
    private void SettingAutoBattle()
    {
        //boss战且开始挂机
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.BOSS_BATTLE && Manager<BattleManager>.Instance.SettingAutoBattle && PlayerDataHolder.playerData.encounterStatus != 0)
            Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
    }

    private void OnPetSkillButtonClick(Proto_TechData data)
    {
        // A tech index of -1 skips the pet's turn with idle or "W|FF|FF". Any other tech opens
        // target selection from the pet's position; a cancelled selection sends nothing, but
        // EndPetAction still runs.
        if (data.Index == -1)
        {
            if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
            {
                SendPlayerIdleCommand();
            }
            else
            {
                Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
            }
            EndPetAction();
        }
        else
        {
            B_TARGET target = (B_TARGET)data.Target;
            int petUnitIndex = Manager<BattleManager>.Instance.GetBattlePetIndex();
            m_UnitSelector.BeginSelect(target, petUnitIndex, (index) =>
            {
                if (index != -1)
                {
                    Manager<BattleManager>.Instance.SendBattleCommond("W|" + data.Index.ToString("X") + "|" + index.ToString("X"));
                }
                EndPetAction();
            });
        }
    }

    private void OnTechButtonClick(MagicData magic, Proto_TechData tech)
    {
        // Ignored outside battle. Otherwise it behaves like the PLAYER_TECH_OPERATION event, but
        // does not mark PlayerActionMagics.
        if (BattleDataHolder.IsInBattle)
        {
            B_TARGET target = (B_TARGET)tech.Target;
            if (target.HasFlag(B_TARGET.WHO))
            {
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_SKILL_PLAYER, tech);
            }
            m_UnitSelector.BeginSelect(target, BattleDataHolder.battlePlayerIndex, (index) =>
            {
                if (index != -1)
                {
                    BattleDataHolder.skillUsed = true;
                    Manager<BattleManager>.Instance.SendBattleCommond("S|" + magic.index.ToString("X") + "|" + tech.Index.ToString("X") + "|" + index.ToString("X"));
                }
                EndPlayerAction();
            });
        }
    }

    private void OnUsingItem(ItemData itemData)
    {
        B_TARGET target = (B_TARGET)itemData.data.Target;
        if (target.HasFlag(B_TARGET.WHO))
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_SKILL_ITEM, itemData);
        }
        // Item types below 23 send a Q command: index below 8 gives "Q|FF", and index 12 gives
        // "Q|C". Types 23 and above send I|index|target, so index 12 aimed at unit 3 gives
        // "I|C|3".
        m_UnitSelector.BeginSelect(target, BattleDataHolder.battlePlayerIndex, (unitIndex) =>
        {
            string cmd = "";
            BattleDataHolder.skillUsed = true;
            if (itemData.data.Type < 23)
            {
                if (itemData.data.Index < 8)
                {
                    cmd = "Q|FF";
                }
                else
                {
                    cmd = "Q|" + itemData.data.Index.ToString("X");
                }
            }
            else
            {
                cmd = "I|" + itemData.data.Index.ToString("X") + "|" + unitIndex.ToString("X");
            }
            Manager<BattleManager>.Instance.PlayerActionMagics[BattleDataHolder.CurrentAccount] = true;
            Manager<BattleManager>.Instance.SendBattleCommond(cmd);
            EndPlayerAction();
        });
    }
    
    private void OnPetOut(int index)
    {
        BattleDataHolder.skillUsed = true;
        // The pet slot is formatted in decimal, while "M|FF" is sent to call the pet back.
        Manager<BattleManager>.Instance.SendBattleCommond($"M|{index}");
        EndPlayerAction();
    }

    private void OnPetBack()
    {
        BattleDataHolder.skillUsed = true;
        Manager<BattleManager>.Instance.SendBattleCommond("M|FF");
        EndPlayerAction();
    }

    public bool IsBattleExit()
    {
        // True whenever no battle host object exists, which holds before the first battle and
        // after each exit.
        return m_ObservableDisposer == null;
    }

    public void StopBattleCommand()
    {
        // Stops playback, sends every role back to its position and clears the backShining and
        // stopCommand flags.
        BattleRoleContainer.SetAllRoleTimeScale(1.0f);
        m_CommandRunner.Stop();
        BattleRoleContainer.AllRoleReturn();
        MonoSingleton<MapManager>.instance.backShining = false;
        Manager<BattleRelpayManager>.Instance.stopCommand = false;

    }
    #endregion

    public void CleanBattleStatusQueue()
    {
        // Drops pending snapshots; a waiting NextRound then keeps waiting for a new snapshot or a
        // forced quit.
        BattleStatusQueue.Clear();
    }
}
