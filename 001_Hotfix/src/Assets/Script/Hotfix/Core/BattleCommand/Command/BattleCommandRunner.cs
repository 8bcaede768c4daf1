/*
 * Turns a '|'-separated battle string into a queue of command objects and plays them back in
 * batches. Consecutive commands whose roles do not overlap run in parallel as UniRx observables,
 * and the next batch starts only after every command in the current one has finished. The static
 * runningStatus is the stop switch that each command's Execute polls. Stop also disposes pending
 * subscriptions and destroys in-flight commands. ParseCommand must fill the queue before
 * RunProcess drains it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

public class BattleCommandRunner
{
    /// <summary>
    /// Commands parsed but not yet started, kept in string order.
    /// </summary>
    private Queue<BattleCommandBase> m_CmdQueue = new Queue<BattleCommandBase>();
    /// <summary>
    /// The batch most recently started together; SetGlobalTimeScale also works on this list.
    /// </summary>
    private List<BattleCommandBase> m_LuanList = new List<BattleCommandBase>();
    /// <summary>
    /// In-flight commands keyed by Id, so that Stop can destroy them; Add throws if an Id is
    /// already present.
    /// </summary>
    private Dictionary<int, BattleCommandBase> m_CurCmds = new Dictionary<int, BattleCommandBase>();

    /// <summary>
    /// 乱序的
    /// </summary>
    private HashSet<int> actionRoleSet = new HashSet<int>();
    /// <summary>
    /// Subscriptions of command observables that have not completed yet, keyed by the observable's
    /// hash code.
    /// </summary>
    private Dictionary<int, System.IDisposable> m_IDisposables = new Dictionary<int, System.IDisposable>();
    
    /// <summary>
    /// Static, so every command's Execute can read it and end early after Stop.
    /// </summary>
    public static RunningStatus runningStatus { get; private set; } = RunningStatus.None;

    public event System.Action OnStarted;
    public event System.Action OnCompleted;

    public static Dictionary<int, System.IDisposable> DeadIDisposables = new Dictionary<int, System.IDisposable>();

    /// <summary>
    /// 解析命令
    /// </summary>
    /// <param name="command"></param>
    /// <param name="unitDic"></param>
    public void ParseCommand(string command, Dictionary<int, BattleRole> unitDic)
    {
        m_CmdQueue.Clear();

        var strArr = command.Split('|');
        var i = 1;
        if (strArr[0] == "M")
        {
            while (i < strArr.Length)
            {
                var sub = strArr[i];
                if(sub.Length ==0)
                {
                    i++;
                    continue;
                }
                if (sub[0] == '@')
                {
                    switch (sub[1])
                    {
                        case BattleDefine.BATTLE_COMMAND_CHT:
                            ParseCommandStep(new CHTCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_EQU:
                            ParseCommandStep(new EQUCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_ESC:
                            ParseCommandStep(new EscapeCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_MON:
                            ParseCommandStep(new MONCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_CLR:
                            ParseCommandStep(new Clr(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_CMB:
                            ParseCommandStep(new ComboAttackCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_PLV:
                            ParseCommandStep(new Plv(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_PNO:
                            ParseCommandStep(new PNOCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_POS:
                            ParseCommandStep(new POSCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_BG:
                            ParseCommandStep(new GuardCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_ITM:
                            ParseCommandStep(new ITMCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_PSN:
                            ParseCommandStep(new PSNCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_ANR:
                            ParseCommandStep(new ANRCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_SKL:
                            ParseCommandStep(new SkillCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_SUP:
                            ParseCommandStep(new Sup(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_GMN:
                            ParseCommandStep(new Gmn(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_CBC:
                            ParseCommandStep(new Cbc(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_CFP:
                            ParseCommandStep(new Cfp(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_ACT:
                            ParseCommandStep(new ACTCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_REG:
                            ParseCommandStep(new Reg(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_BST:
                            ParseCommandStep(new Bst(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_PUE:
                            ParseCommandStep(new Pue(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_PDN:
                            ParseCommandStep(new Pdn(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_RID:
                            ParseCommandStep(new RideCommand(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_RHP:
                            ParseCommandStep(new Rhp(), strArr, unitDic, ref i, command);
                            break;
                        case BattleDefine.BATTLE_COMMAND_END:
                            // 忽略
                            break;
                        default:
                            break;
                    }
                }

                // The command left i on its last consumed token, so this steps to the next one.
                i++;
            }
        }
    }

    /// <summary>
    /// If parsing throws, the error and the whole string are logged and the command is not queued.
    /// i keeps the position the failed parse reached, and parsing resumes from there.
    /// </summary>
    void ParseCommandStep(BattleCommandBase battleCmd, string[] strArr, Dictionary<int, BattleRole> unitDic, ref int i, string command)
    {
        try
        {
            battleCmd.InitData(strArr, unitDic, ref i);
            m_CmdQueue.Enqueue(battleCmd);
        }
        catch (System.Exception exp)
        {
            Debug.LogError($"{battleCmd.GetType()}命令解析错误，命令内容：{command}，详细异常信息：{exp}");
        }
    }

    public void Init()
    {
        runningStatus = RunningStatus.None;
    }

    public void Run()
    {
        runningStatus = RunningStatus.Running;
    }

    public void Stop()
    {
        // Status is set first so that running command coroutines see Stop at their next check.
        runningStatus = RunningStatus.Stop;

        // 释放
        foreach (var item in m_IDisposables.ToList())
        {
            item.Value.Dispose();
        }
        m_IDisposables.Clear();

        //释放挺尸的

        foreach (var item in DeadIDisposables.ToList())
        {
            item.Value.Dispose();
        }
        DeadIDisposables.Clear();

        // 销毁
        foreach (var item in m_CurCmds.ToList())
        {
            item.Value.Destroy();
        }
        m_CurCmds.Clear();
    }

    /// <summary>
    /// Each outer pass builds one batch, starts all of it and waits for it. If Stop is seen at the
    /// top of a pass, the coroutine exits without raising OnCompleted. A Stop or forceQuitBattle
    /// seen after a batch breaks the loop and does raise it.
    /// </summary>
    public IEnumerator RunProcess()
    {
        // 开始前的回调
        OnStarted?.Invoke();
        
        while (m_CmdQueue.Count > 0)
        {
            if (runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            
            // 同时进行的命令
            actionRoleSet.Clear();
            m_LuanList.Clear();
            
            // Takes commands from the front until one conflicts with roles already claimed in this
            // batch; the conflicting command stays queued and opens the next batch. Example: EQU
            // on role 3, Cbc on role 5, then EQU on role 3. The first two run together, and the
            // third runs in the next pass.
            while (m_CmdQueue.Count > 0)
            {
                var cmd = m_CmdQueue.Peek();
                if (cmd.InterfereCheck(actionRoleSet))
                {
                    break;
                }
                else
                {
                    m_LuanList.Add(cmd);
                    m_CmdQueue.Dequeue();
                }
            }

            int cnt = 0;
            foreach (var cmd in m_LuanList)
            {
                m_CurCmds.Add(cmd.Id, cmd);
                // Such commands wait until backShining is clear and then set it, so only one of
                // them holds the flag at a time; this method never clears it.
                if (cmd.CheckShineBack())
                {
                    yield return new WaitUntil(() => !MonoSingleton<MapManager>.instance.backShining);
                    MonoSingleton<MapManager>.instance.backShining = true;
                }
                // FromCoroutine emits once when Execute finishes, so the callback below runs once
                // per command. It counts the command, removes its bookkeeping and destroys it.
                var obs = Observable.FromCoroutine(cmd.Execute);
                var _id = obs.GetHashCode();
                var complete = false;
                var d = obs.Subscribe((_) =>
                {
                    cnt++;
                    complete = true;
                    if (m_IDisposables.ContainsKey(_id))
                    {
                        m_IDisposables.Remove(_id);
                    }
                    if (m_CurCmds.ContainsKey(cmd.Id))
                    {
                        m_CurCmds.Remove(cmd.Id);
                    }
                    cmd.Destroy();
                });
                // If Execute completed synchronously inside Subscribe, the callback has already
                // run, and storing the disposable would leave a stale entry.
                if (!complete)
                {
                    m_IDisposables[_id] = d;
                }
            }
            
            // A command counts as done when its coroutine ends, not when it sets IsFinished. Work
            // a command does after setting IsFinished still holds the batch.
            yield return new WaitUntil(()=> cnt == m_LuanList.Count || runningStatus == RunningStatus.Stop || BattleDataHolder.forceQuitBattle);
            Manager<BattleManager>.Instance.BattleLog("回合行动播放完成");
            if(BattleDataHolder.forceQuitBattle || runningStatus == RunningStatus.Stop) break;
        }

        OnCompleted?.Invoke();

    }

    /// <summary>
    /// Only reaches the commands of the most recent batch.
    /// </summary>
    public void SetGlobalTimeScale(float value)
    {
        foreach (var item in m_LuanList)
        {
            item.SetGlobalTimeScale(value);
        }
    }
}
