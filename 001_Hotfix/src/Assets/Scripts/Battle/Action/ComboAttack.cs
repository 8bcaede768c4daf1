/*
 * Plays a combo in which several attackers hit one defender in turn. All attackers first move to
 * the defender at the same time. Once every one has arrived, each entry but the last runs
 * ComBoAttackBehavier in the background, starting only after the previous attacker hits plus a
 * short scaled gap. The last entry carries the summed damage, shows a combo counter and runs in
 * the foreground. Subscriptions and effects are tracked in dictionaries keyed by hash code and
 * removed by their callbacks, and OnDestroy cleans up whatever remains.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using cfg;
using DG.Tweening;

public class ComboAttack : BaseAction
{
    private List<Tweener> m_Tweeners = new List<Tweener>();
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();

    public override SKILLACTION_CONFIG AttackMode { get { return SKILLACTION_CONFIG.COMBO; } }

    public override IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("ComboAttack DoAction 开始");

        // First counts attackers that have arrived, then is reused as a one-based position in
        // EntryList.
        int attackCount = 0;
        var finalDamage = 0;
        var exDamage = 0;

        // Every entry attacks this same defender, taken from topEntry.
        BattleRole defender = topEntry.defender;

        if (defender.returnCompleted == false)
        {
            Manager<BattleManager>.Instance.BattleLog("等待 defender.returnCompleted");
            yield return new WaitUntil(() => defender.returnCompleted);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("遍历 开启 entry.attacker.MoveToDestination 协程");

        foreach (var entry in topEntry.EntryList)
        {
            // Unlike the hit subscriptions later, these move subscriptions are not tied to an
            // entity with AddTo.
            var obs = Observable.FromCoroutine(() => entry.attacker.MoveToDestination(defender));
            int _id = obs.GetHashCode();

            bool complete = false;
            var disposable = obs.Subscribe(_ =>
            {
                attackCount++;

                complete = true;

                if (m_IDisposables.ContainsKey(_id))
                    m_IDisposables.Remove(_id);
            });

            if (complete == false)
            {
                m_IDisposables[_id] = disposable;
            }

            // Totals entry.num across all entries, and exnum only for entries flagged IsExDamage.
            // For example, nums 30, 40 and 50 give finalDamage 120.
            finalDamage += entry.num;
            if (entry.IsExDamage)
            {
                exDamage += entry.exnum;
            }
        }

        Manager<BattleManager>.Instance.BattleLog("等待 attackCount == topEntry.EntryList.Count");
        // With an empty EntryList, 0 equals 0 and the wait ends at once.
        yield return new WaitUntil(() => attackCount == topEntry.EntryList.Count);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        attackCount = 1;

        foreach (var entry in topEntry.EntryList)
        {
            // Only the last entry reaches this branch. With three entries, the first two run in
            // the background and the third receives the totals.
            if (attackCount == topEntry.EntryList.Count)
            {
                entry.IsComboAttack = false;
                entry.attacker.IsHit = false;
                entry.num = finalDamage;
                entry.exnum = exDamage;
                // Only the final hit may play the defender's death; earlier entries set
                // dontPlayDead to true.
                entry.dontPlayDead = false;

                { // 在屏幕上提示第几段连击
                    // No counter is shown when the final hit is guarded. The position is derived
                    // from the main camera's orthographic half-extents.
                    if (entry.IsGuard == false)
                    {
                        Bounds b = MonoSingleton<CameraManager>.instance.MainCamera.OrthographicBounds();
                        Vector3 size = b.extents;

                        var effect = EffectFactory.Spawn("ComboEffect", new Vector3(-size.x + 0.6f, size.y - 1.53f), "Top")
                            .OnCompleted(a =>
                            {
                                int id = a.GetHashCode();
                                if (m_AnimationEffects.ContainsKey(id))
                                {
                                    m_AnimationEffects.Remove(id);
                                }
                            });

                        m_AnimationEffects[effect.GetHashCode()] = effect;

                        (effect as ComboEffect).SetComboCount(attackCount);
                    }
                }

                Manager<BattleManager>.Instance.BattleLog("ComBoAttackBehavier");
                yield return ComBoAttackBehavier(entry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

                Manager<BattleManager>.Instance.BattleLog("ComboAttack DoAction 完毕 1");
                // The final entry ends the loop after its foreground sequence completes.
                break;
            }

            entry.IsComboAttack = true;
            entry.attacker.IsHit = false;

            Manager<BattleManager>.Instance.BattleLog("开启 ComBoAttackBehavier 协程)");

            entry.dontPlayDead = true;
            var obs = Observable.FromCoroutine(() => ComBoAttackBehavier(entry));
            int _id = obs.GetHashCode();
            bool complete = false;
            var disposable = obs.Subscribe(_ =>
            {
                complete = true;

                if (m_IDisposables.ContainsKey(_id))
                    m_IDisposables.Remove(_id);
            });

            if (complete == false)
            {
                m_IDisposables[_id] = disposable;
            }

            // Reflected, absorbed or ineffective physical hits are removed from the total. For
            // example, nums 30, 40 and 50 with the second one reflected leave 80 for the last
            // entry.
            if (entry.IsReflectionPhysics || entry.IsAbsorbPhysics || entry.IsIneffectivePhysics)
            {
                finalDamage -= entry.num;
            }

            Manager<BattleManager>.Instance.BattleLog("等待 entry.attacker.IsHit || (entry.IsReflectionPhysics && entry.attacker.IsContinueHit)");
            // The next attacker starts only once this one has hit, or once a reflected hit lets
            // the attacker continue.
            yield return new WaitUntil(() => entry.attacker.IsHit
            || ((entry.IsReflectionPhysics && entry.attacker.IsContinueHit)));

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f)");
            // Spaces out consecutive hits by 0.2 seconds, scaled by battle speed.
            yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

            attackCount++;
        }

        yield return new WaitUntil(() => m_IDisposables.Count == 0 && GetIDisposablesNum() == 0);

        Manager<BattleManager>.Instance.BattleLog("ComboAttack DoAction 完毕 2");
    }

    /// <summary>
    /// Runs the attacker at four times speed during Attack, then back at normal speed for EndAttack
    /// and EndAction.
    /// </summary>
    IEnumerator ComBoAttackBehavier(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        Manager<BattleManager>.Instance.BattleLog("ComboAttack ComBoAttackBehavier 开始");

        entry.attacker.SetTimeScale(4f);
        Manager<BattleManager>.Instance.BattleLog("Attack");
        yield return Attack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        entry.attacker.SetTimeScale(1f);

        Manager<BattleManager>.Instance.BattleLog("EndAttack");
        yield return EndAttack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("EndAction");
        yield return EndAction(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        // HasSecondAction is set by ACTCommand when the command stream names this role.
        if (entry.attacker.HasSecondAction == true)
        {
            entry.attacker.ActionSequence++;
        }

        Manager<BattleManager>.Instance.BattleLog("ComboAttack ComBoAttackBehavier 完毕");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
            {
                tweener.onComplete?.Invoke();
                tweener.Kill();
            }
        }
        m_Tweeners.Clear();

        foreach (var disposable in m_IDisposables.ToList())
        {
            disposable.Value.Dispose();
        }
        m_IDisposables.Clear();

        foreach (var animationEffect in m_AnimationEffects.ToList())
        {
            animationEffect.Value.Stop();

            if (!animationEffect.Value.autoDespawn)
                EffectFactory.Despawn(animationEffect.Value);
        }

        m_AnimationEffects.Clear();
    }

    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);

        // Retimes both EffectEntity and ComboEffect instances, so the combo counter follows the
        // battle speed.
        foreach (var animationEffect in m_AnimationEffects.ToList())
        {
            (animationEffect.Value as EffectEntity)?.SetGlobalTimeScale(value);
            (animationEffect.Value as ComboEffect)?.SetGlobalTimeScale(value);
        }

        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
                tweener.timeScale = value;
        }
    }
}
