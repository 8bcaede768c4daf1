/*
 * Plays a combo attack in which several attackers hit one defender. Parsing builds a top
 * CommandEntry for the defender with one child entry per attacker, and claims all of those roles
 * for batching. Execute resolves the indices to roles, runs a COMBO action from ActionFactory and
 * returns it to the factory. It then starts scale-back coroutines for attackers whose scale
 * changed and waits for all of them. OnDestroy returns the action to the factory if Execute was
 * stopped mid-action.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

/// <summary>
/// 合击攻击曾用名 MIX
///
/// CMB|10003|70|
///
///CMBS|10|70|4|1|40|0|4|1|41|M1d4417fc|TFF|FF|
///CMBS|0A|46|04|01|2A|00|04|01|29|M1D128080|TFF|FF|0|
/// 
///CMBS|10|70|4|1|40|0|4|1|41|M1d4417fc|TFF|FF|

///CMBS|10|70|4|1|1B|0|4|1|1C|M1d418028|TFF|FF|0|
///CMBS|07|1C|04|01|1B|0|04|01|1C|M1D126E52|TFF|FF|0|
///CMBS|07|1D|04|01|1B|0|04|01|1C|M1D126E52|TFF|FF|0|
///CMBS|07|1E|04|01|1B|0|04|01|1C|M1D126E52|TFF|FF|
///CMBS|07|1F|04|01|1B|0|04|01|1C|M1D126E52|TFF|FF|0|
///
///CMBS|10|64|4|1|28|0|4|1|29|M1d418d7e|TFF|FF|0|
///CMBS|07|25|04|01|28|0|04|01|29|M1D128080|TFF|FF|0|
/// </summary>
public class ComboAttackCommand : BattleCommandBase
{
    private BaseAction action;
    
    /// <summary>
    /// Pending scale-back subscriptions keyed by observable hash code; Execute waits until this is
    /// empty.
    /// </summary>
    private Dictionary<int, System.IDisposable> m_IDisposables = new Dictionary<int, System.IDisposable>();

    protected override void ParseCommand(ref int subCmdIndex)
    {
        this.topEntry = new CommandEntry();
        // Every combo uses the first tech mapped to the basic attack skill.
        topEntry.Perform = Manager<SkillManager>.Instance.SkillToTechMaps[BattleManager.BATTLE_ATTACK][0];
        topEntry.IsComboAttack = true;
        topEntry.EntryList = new List<CommandEntry>();
        
        // Each field token carries a one-character prefix that is dropped before hex parsing, so
        // "X1F" yields 31.
        this.topEntry.defenderindex = int.Parse(this.subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.HexNumber);
        actionRoleSet.Add(topEntry.defenderindex);
        
        while (true)
        {
            // Reads attacker entries until the next token is "FF". The FF is not consumed, so the
            // runner's next step lands on it and skips it because it does not start with "@".
            if (subCmdIndex < this.subCmdArr.Length && this.subCmdArr[subCmdIndex + 1] != "FF")
            {
                var entry = new CommandEntry();
                entry.vicariousIndex = -1;
                entry.panicflg = -1;
                entry.defenderindex = this.topEntry.defenderindex;

                entry.attackerIndex = int.Parse(this.subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.HexNumber);
                actionRoleSet.Add(entry.attackerIndex);
                
                entry.CommandFlag = (BM_FLAG) int.Parse(this.subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.HexNumber);
                entry.num = int.Parse(this.subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.HexNumber);
                // An extra damage value follows only when the flags just read mark extra damage.
                // getIntNum accepts that value with or without a prefix.
                if (entry.IsExDamage)
                {
                    entry.exnum = getIntNum(this.subCmdArr[++subCmdIndex]);
                }

                topEntry.EntryList.Add(entry);
            }
            else
            {
                break;
            }
        }
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("ComboAttackCommand 合击 开始执行");

        // Fills attacker, defender and vicarious roles for the top entry and every child, leaving
        // null where unitDic has no match; null attackers are skipped below.
        CheckBattleRole(topEntry);
        
        // 合击处理
        action = ActionFactory.Create(cfg.SKILLACTION_CONFIG.COMBO, topEntry);
        Manager<BattleManager>.Instance.BattleLog(" action.DoAction");
        yield return action.DoAction();
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        // Setting action to null after returning it keeps OnDestroy from returning it a second
        // time.
        ActionFactory.Collect(action);
        action = null;
        
        // 处理回到原位扣血动作
        foreach (var entry in topEntry.EntryList)
        {
            if (entry.attacker != null && entry.attacker.ChangeScale)
            {
                var obs = Observable.FromCoroutine(()=>entry.attacker.DoScale(1));
                var _id = obs.GetHashCode();
                var complete = false;
                var d = obs.Subscribe((_) =>
                {
                    complete = true;
                    if (m_IDisposables.ContainsKey(_id))
                    {
                        m_IDisposables.Remove(_id);
                    }
                });
                // The same synchronous-completion guard as in the runner: a scale-back that has
                // already finished is never stored.
                if (!complete)
                {
                    m_IDisposables[_id] = d;
                }
            }
        }
        
        // All scale-backs run at once. This waits for the last one and passes immediately when
        // none were started.
        yield return new WaitUntil(()=> m_IDisposables.Count == 0);

        IsFinished = true;
        
        Manager<BattleManager>.Instance.BattleLog("ComboAttackCommand 合击 完毕");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (action != null)
        {
            ActionFactory.Collect(action);
            action = null;
        }
    }

    /// <summary>
    /// Has an effect only while the combo action is playing.
    /// </summary>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);
        if (action != null)
        {
            action.SetGlobalTimeScale(value);
        }
    }
}
