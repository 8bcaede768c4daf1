/*
 * Plays a steal skill as a coroutine: optional casting, then the attacker turns two steps each
 * way, dashes through the defender to the mirror point beyond it, and runs back. It then shows a
 * success or failure icon and sound, and returns to its place. After every wait the coroutine
 * exits if the battle command runner has stopped. Tweeners, effects and subscriptions held in the
 * three collections are finished and released in OnDestroy, and follow the battle speed through
 * SetGlobalTimeScale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UniRx;
using UnityEngine;

public class StealAction : BaseAction
{
    private List<Tweener> m_Tweeners = new List<Tweener>();
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Subscriptions keyed by hash code; DoAction does not finish until both this dictionary and
    /// the base class count are empty.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();

    public override cfg.SKILLACTION_CONFIG AttackMode => cfg.SKILLACTION_CONFIG.STEAL;

    public override IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("StealAction DoAction 开始");

        if (topEntry.attacker != null)
        {
            Manager<BattleManager>.Instance.BattleLog("SkillSinging");
            yield return this.SkillSinging(topEntry.attacker);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
        }

        // Only the first entry of EntryList is played, so the list must hold at least one entry.
        var firstEntry = topEntry.EntryList[0];
        Manager<BattleManager>.Instance.BattleLog("BeginAttack");
        yield return BeginAttack(firstEntry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("Attack");
        yield return Attack(firstEntry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        topEntry.attacker.ActionSequence++;

        // Blocks until every tracked subscription, here and in the base action, has been removed.
        yield return new WaitUntil(() => m_IDisposables.Count == 0 && this.GetIDisposablesNum() == 0);

        Manager<BattleManager>.Instance.BattleLog("StealAction DoAction 完毕");
    }

    public override IEnumerator Attack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("StealAction Attack 开始");

        var attacker = entry.attacker;
        var defender = entry.defender; // 攻击者本体持有的目标
        var attackerPos = attacker.CurrentPosition;
        // The dash target is the defender's position mirrored beyond it: attacker at (0,0,0) and
        // defender at (3,0,0) give dis 6 and a target of (6,0,0).
        var dir = (defender.CurrentPosition - attackerPos).normalized;
        var dis = Vector3.Distance(defender.CurrentPosition, attackerPos) * 2;
        var attackerPosition = attackerPos + dir * dis;

        // Directions are treated as eight steps: +6 mod 8 turns two steps one way and +2 mod 8 two
        // steps the other. For example, InitDirection 7 gives 5 and then 1, before snapping back
        // to 7.
        attacker.CurrentDirection = (Direction)(byte)(((byte)attacker.InitDirection + 6) % 8);

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.5f) 1");
        // The delay is divided by BattleTimeScale, so it shrinks when the battle is sped up: at
        // scale 2 it lasts 0.25 s.
        yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        attacker.CurrentDirection = (Direction)(byte)(((byte)attacker.InitDirection + 2) % 8);

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.5f) 2");
        yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        attacker.CurrentDirection = attacker.InitDirection;
        Singleton<AudioUtil>.Instance.PlaySE(110);

        Manager<BattleManager>.Instance.BattleLog("attacker.EchoesMove 1");
        yield return attacker.EchoesMove(attackerPosition, dir, attacker.MoveSpeed, ActionType.RUN);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // The defender's hit reaction runs at normal speed. A sleeping defender loses its normal
        // debuff effects, and a stoned one keeps its pose instead of playing DAMAGE.
        defender.SetTimeScale(1f);
        if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
            defender.debuffEffectManager.ClearNormalDebuffEffect();
        if (!defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
        {
            defender.Play(ActionType.DAMAGE);
            defender.AutoBackToIdle();
        }

        // Turns around before running back to the start position along -dir.
        attacker.CurrentDirection = attacker.CurrentDirection.Reverse();
        Singleton<AudioUtil>.Instance.PlaySE(110);

        Manager<BattleManager>.Instance.BattleLog("attacker.EchoesMove 2");
        yield return attacker.EchoesMove(attackerPos, -dir, attacker.MoveSpeed, ActionType.RUN);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        attacker.SetAsActionTargetForLookAt(true);
        // IsSuccess picks the success or failure icon and its matching sound.
        if (entry.IsSuccess)
        {
            attacker.ShowEffectIcon(22332);
            Singleton<AudioUtil>.Instance.PlaySE(257);
        }
        else
        {
            attacker.ShowEffectIcon(22333);
            Singleton<AudioUtil>.Instance.PlaySE(258);
        }

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.5f)");
        yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("attacker.Return");
        yield return attacker.Return();

        Manager<BattleManager>.Instance.BattleLog("StealAction Attack 完毕");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Active tweeners have their completion callback run before being killed, so anything
        // waiting on that callback is released.
        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
            {
                tweener.onComplete?.Invoke();
                tweener.Kill();
            }
        }

        m_Tweeners.Clear();

        // Iterates over a copy because disposing may run callbacks that remove entries from the
        // same dictionary.
        foreach (var item in m_IDisposables.ToList())
            item.Value.Dispose();
        m_IDisposables.Clear();

        foreach (var item in m_AnimationEffects.ToList())
        {
            item.Value.Stop();
            // Effects flagged autoDespawn are left to despawn themselves; the others are returned
            // to EffectFactory here.
            if (!item.Value.autoDespawn) EffectFactory.Despawn(item.Value);
        }

        m_AnimationEffects.Clear();
    }

    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);
        // Only effects that are EffectEntity take the new scale; each active tweener gets it as
        // its timeScale.
        foreach (var item in m_AnimationEffects.ToList())
            (item.Value as EffectEntity)?.SetGlobalTimeScale(value);

        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
                tweener.timeScale = value;
        }
    }
}
