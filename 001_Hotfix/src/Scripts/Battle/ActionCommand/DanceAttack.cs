/*
 * Plays a "dance" battle skill command as a chain of Unity coroutines. DoAction waits for the
 * attacker to return to its place and runs the casting motion. For skill 98 with the BOMB or
 * SACRIFICE dance type, it then runs one whole-command routine (SelfExplode or Sacrifice).
 * Otherwise it starts one DoDanceAttack coroutine per entry, and each runs Attack, OnAttack and
 * EndAttack in turn. Child coroutines, spawned effects and DOTween tweens are recorded in three
 * collections while they run; DoAction finishes only after the coroutine collection empties, and
 * OnDestroy and SetGlobalTimeScale walk all three. Most steps re-check
 * BattleCommandRunner.runningStatus and leave as soon as it is Stop.
 */
using cfg;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

/// <summary>
/// Uses state inherited from BaseAction, mainly topEntry (the command with its EntryList of
/// per-target entries) and timeScaleFlag; every coroutine here reads topEntry for the skill, dance
/// type and buff, while the per-target details come from the entry passed in.
/// </summary>
public class DanceAttack : BaseAction
{
    public override SKILLACTION_CONFIG AttackMode => SKILLACTION_CONFIG.DANCE;

    /// <summary>
    /// Tweens started by PetReturn and SelfExplode. Entries are never removed when a tween
    /// finishes, so OnDestroy and SetGlobalTimeScale check IsActive before touching one.
    /// </summary>
    private List<Tweener> m_Tweeners = new List<Tweener>();
    /// <summary>
    /// Effects still playing, keyed by the effect's hash code. Every OnCompleted callback in this
    /// class removes its own key, so what is left are effects that have not completed yet;
    /// OnDestroy stops and despawns those, and SetGlobalTimeScale rescales them.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Subscription handles of coroutines started through Observable.FromCoroutine, keyed by the
    /// observable's hash code. Each subscription's OnNext removes its key when the coroutine ends,
    /// and DoAction's final wait needs this dictionary to be empty.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();


    /// <summary>
    /// 执行指令
    /// </summary>
    /// <returns></returns>
    public override IEnumerator DoAction()
    {
        // A stopped runner ends the command before anything is logged, played or spawned.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("DanceAttack DoAction 开始");

        // 等待返回本阵
        if (!topEntry.attacker.returnCompleted)
        {
            Manager<BattleManager>.Instance.BattleLog("等待 topEntry.attacker.returnCompleted");
            // The attacker may still be walking back from an earlier action; the stop check is
            // repeated after the wait because the runner can be stopped while waiting.
            yield return new WaitUntil(() => topEntry.attacker.returnCompleted);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
        }

        // 攻击开始
        Manager<BattleManager>.Instance.BattleLog("BeginAttack");
        // The casting motion runs once for the whole command, before any target is handled.
        yield return SkillShake(topEntry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;


        //反给执行列表里的每个对象开启协程
        Manager<BattleManager>.Instance.BattleLog("遍历开启 DoDanceAttack 协程");
        // Set when a POWER dance of skill 98 targets its own caster (attackerIndex equals
        // defenderindex). OnAttack scales that role to 1.2, and this flag stops the reset to scale
        // 1 further down from undoing it.
        var scaleFlg = false;
        //特殊处理
        if (topEntry.SkillId == 98 && topEntry.danceType == B_DANCE.BOMB)
        {
            // 等待移动到位
            Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 开始");
            // Only topEntry.defender, the role that explodes, must be in position. The per-target
            // entries are handled inside SelfExplode itself rather than through DoDanceAttack.
            yield return new WaitUntil(() => topEntry.defender.IsInPosition);
            Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 结束");
            //死亡指令
            Manager<BattleManager>.Instance.BattleLog("DanceAttack SelfExplode 开始");
            yield return SelfExplode();
            Manager<BattleManager>.Instance.BattleLog("DanceAttack SelfExplode 结束");
        }
        else if (topEntry.SkillId == 98 && topEntry.danceType == B_DANCE.SACRIFICE)
        {
            // 等待移动到位
            Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 开始");
            // Same wait as the BOMB case; here topEntry.defender is the role that Sacrifice moves
            // and uses.
            yield return new WaitUntil(() => topEntry.defender.IsInPosition);
            Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 结束");
            Manager<BattleManager>.Instance.BattleLog("DanceAttack Sacrifice 开始");
            yield return Sacrifice();
            Manager<BattleManager>.Instance.BattleLog("DanceAttack Sacrifice 结束");
        }
        else
        {
            // Each entry is handled in its own concurrent coroutine, so DoAction does not wait for
            // one target to finish before starting the next.
            foreach (var entry in topEntry.EntryList)
            {
                {
                    // Skill id and level are copied onto each entry before its coroutine starts,
                    // so the per-entry phases and anything reading the entry see the command's
                    // skill.
                    entry.SkillId = topEntry.SkillId;
                    entry.SkillLevel = topEntry.SkillLevel;
                    if (topEntry.SkillId == 98 && topEntry.danceType == B_DANCE.POWER && entry.attackerIndex == entry.defenderindex)
                    {
                        scaleFlg = true;
                    }
                    // FromCoroutine runs DoDanceAttack once subscribed; OnNext fires when the
                    // coroutine ends and drops the tracking key. AddTo ties the subscription to
                    // the attacker's Entity, so destroying that object disposes it.
                    IObservable<Unit> subs = Observable.FromCoroutine(() => DoDanceAttack(entry));
                    var _id = subs.GetHashCode();
                    IDisposable subsID = subs.Subscribe(
                        _ =>
                        {
                            if (m_IDisposables.ContainsKey(_id))
                            {
                                m_IDisposables.Remove(_id);
                            }
                        }).AddTo(entry.attacker.Entity);
                    // The handle is registered after Subscribe; until OnNext removes it,
                    // DoAction's final WaitUntil keeps waiting.
                    m_IDisposables[_id] = subsID;
                }

                Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.05f)");
                // Staggers the start of each target by 0.05 s. For example, with four entries the
                // coroutines start at 0, 0.05, 0.10 and 0.15 s, and there is one more 0.05 s pause
                // after the last.
                yield return new WaitForSeconds(0.05f);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
            }
        }


        // Attackers with ChangeScale set are scaled back to 1 here, before waiting for the
        // targets, unless scaleFlg was set.
        if (!scaleFlg)
        {
            if (topEntry.attacker.ChangeScale)
            {
                yield return topEntry.attacker.DoScale(1f);
            }
        }

        // 攻击完毕
        yield return new WaitUntil(() => m_IDisposables.Count == 0 && GetIDisposablesNum() == 0);
        // Reached only after the WaitUntil above sees an empty m_IDisposables and a zero
        // GetIDisposablesNum, so every tracked child coroutine has ended.
        Manager<BattleManager>.Instance.BattleLog("DanceAttack DoAction 完毕");
    }

    // 舞动技艺前的抖动处理
    public IEnumerator SkillShake(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("DanceAttack SkillShake 开始");
        // 有前摇
        Manager<BattleManager>.Instance.BattleLog("SkillSinging");
        // SkillShake only adds logging around the inherited SkillSinging for the attacker of the
        // entry passed in.
        yield return SkillSinging(entry.attacker);

        Manager<BattleManager>.Instance.BattleLog("DanceAttack SkillShake 完毕");
    }



    /// <summary>
    /// 执行攻击
    /// </summary>
    /// <returns></returns>
    private IEnumerator DoDanceAttack(CommandEntry entry)
    {
        // Runs the three phases for one target in a fixed order; a stop after Attack or OnAttack
        // skips the remaining phases, including EndAttack, which sets ActionEnd.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("DanceAttack DoDanceAttack 开始");

        Manager<BattleManager>.Instance.BattleLog("Attack");
        yield return Attack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("OnAttack");
        yield return OnAttack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("EndAttack");
        yield return EndAttack(entry);

        Manager<BattleManager>.Instance.BattleLog("DanceAttack DoDanceAttack 完毕");
    }

    /// <summary>
    /// 攻击
    /// </summary>
    public override IEnumerator Attack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("DanceAttack Attack 开始");
        // Only BUFF skills play an effect in this phase; for any other SkillFunc, Attack logs and
        // returns at once. The check reads topEntry, so all entries of one command take the same
        // branch.
        if (topEntry.Perform.SkillFunc == SKILLFUNC_CONFIG.BUFF)
        {
            // A local flag per call, so concurrent per-entry coroutines each wait for their own
            // effect.
            var complete = false;
            // 化解和复活内置一个动画
            if (topEntry.danceType == B_DANCE.STATUS_RECOVER)
            {
                // STATUS_RECOVER and REVIVE play a named prefab plus a sound effect; every other
                // buff uses the skill's configured effect number.
                Singleton<AudioUtil>.Instance.PlaySE(281);

                // Spawned at the defender's Center on the "Top" layer. The callback both releases
                // the wait below and drops the effect from m_AnimationEffects, so OnDestroy will
                // not stop it again.
                var effect = EffectFactory.Spawn("CleanEffect", entry.defender.Center, "Top").OnCompleted(a =>
                {
                    complete = true;
                    m_AnimationEffects.Remove(a.GetHashCode());
                });
                m_AnimationEffects[effect.GetHashCode()] = effect;
            }
            else if (topEntry.danceType == B_DANCE.REVIVE)
            {
                Singleton<AudioUtil>.Instance.PlaySE(280);

                var effect = EffectFactory.Spawn("RebirthEffect", entry.defender.Center, "Top").OnCompleted(a =>
                {
                    complete = true;
                    m_AnimationEffects.Remove(a.GetHashCode());
                });
                m_AnimationEffects[effect.GetHashCode()] = effect;
            }
            else
            {
                // 获取本技能的特效编号
                var effectNo = (uint)topEntry.Perform.SkillEffectNos[0];
                // Uses only the first element of SkillEffectNos, so this branch expects that list
                // to have at least one entry. The effect is placed at CurrentPosition instead of
                // Center, and SetLoop(false) lets it end and fire OnCompleted.
                var effect = EffectFactory.Spawn<EffectEntity>(entry.defender.CurrentPosition, "Top")
                                                        .SetAnimationDataID(effectNo)
                                                        .SetAlpha(0.8f)
                                                        .SetSpeed(1f)
                                                        .SetLoop(false)
                                                        .OnCompleted(a =>
                                                        {
                                                            complete = true;
                                                            m_AnimationEffects.Remove(a.GetHashCode());
                                                        });
                m_AnimationEffects[effect.GetHashCode()] = effect;
            }
            Manager<BattleManager>.Instance.BattleLog("等待 complete");
            // If the effect never fires OnCompleted, this entry stays here and DoAction's final
            // wait never ends.
            yield return new WaitUntil(() => complete);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("DanceAttack Attack 完毕");
    }

    /// <summary>
    /// 攻击
    /// </summary>
    /// <returns></returns>
    public override IEnumerator OnAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("DanceAttack OnAttack 开始");
        // Skill 98 branches on danceType; every other skill falls to the else branch at the end,
        // which only applies a buff on success.
        if (topEntry.SkillId == 98)        //图腾特性需特别处理 
        {
            switch (topEntry.danceType)
            {
                case B_DANCE.POSITION:
                    {
                        // 等待移动到位
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 开始");
                        // A swap started while the defender is still moving could fight with that
                        // movement, so it begins only once the defender reports IsInPosition.
                        yield return new WaitUntil(() => entry.defender.IsInPosition);
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 结束");
                        //位置指令
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack 开始ChangePos");
                        yield return ChangePos(entry);
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack ChangePos结束");
                        break;
                    }
                case B_DANCE.PET_RETURN:
                    {
                        // 等待移动到位
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 开始");
                        yield return new WaitUntil(() => entry.defender.IsInPosition);
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 结束");
                        //宠物退场指令
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack 开始PetReturn");
                        // PetReturn is started but not awaited: this case breaks right after
                        // subscribing, and DoAction's final wait on m_IDisposables covers its
                        // completion.
                        IObservable<Unit> subs = Observable.FromCoroutine(() => PetReturn(entry));
                        var _id = subs.GetHashCode();
                        bool complete = false;
                        IDisposable subsID = subs.Subscribe(
                            _ =>
                            {
                                complete = true;
                                if (m_IDisposables.ContainsKey(_id))
                                {
                                    m_IDisposables.Remove(_id);
                                }
                            });
                        // If PetReturn completes during Subscribe, OnNext has already run, so the
                        // handle is not stored and cannot leave a stale key that blocks DoAction.
                        if (!complete)
                        {
                            m_IDisposables[_id] = subsID;
                        }
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack PetReturn结束");
                        break;
                    }
                case B_DANCE.DEATH:
                    {
                        // 等待移动到位
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 开始");
                        yield return new WaitUntil(() => entry.defender.IsInPosition);
                        bool complete = false;
                        // The DEATH case plays a one-shot effect on the defender and waits for it
                        // to finish before the death routine starts.
                        var effect = EffectFactory.Spawn<EffectEntity>(entry.defender.CurrentPosition, "Top")
                                                                .SetAnimationDataID(110156)
                                                                .SetLoop(false)
                                                                .OnCompleted(a =>
                                                                {
                                                                    complete = true;
                                                                    m_AnimationEffects.Remove(a.GetHashCode());
                                                                });
                        m_AnimationEffects[effect.GetHashCode()] = effect;
                        yield return new WaitUntil(() => complete);
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack Wait Defender InPosition 结束");
                        //死亡指令
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack 开始DEATH");
                        // Dead, like PetReturn, is tracked in m_IDisposables but not awaited here.
                        IObservable<Unit> subs = Observable.FromCoroutine(() => Dead(entry));
                        var _id = subs.GetHashCode();
                        // The flag is reused and reset so that it now reflects only the Dead
                        // subscription, not the effect above.
                        complete = false;
                        IDisposable subsID = subs.Subscribe(
                                _ =>
                                {
                                    complete = true;
                                    if (m_IDisposables.ContainsKey(_id))
                                    {
                                        m_IDisposables.Remove(_id);
                                    }
                                });
                        if (!complete)
                        {
                            m_IDisposables[_id] = subsID;
                        }
                        Manager<BattleManager>.Instance.BattleLog("DanceAttack DEATH结束");
                        break;
                    }
                // These status dance types share the generic buff logic used for non-98 skills,
                // and apply it only when the entry succeeded.
                case B_DANCE.POISON:
                case B_DANCE.SLEEP:
                case B_DANCE.STONE:
                case B_DANCE.INEBRIETY:
                case B_DANCE.CONFUSION:
                case B_DANCE.FORGET:
                    {
                        if (entry.IsSuccess)
                        {
                            if (topEntry.Perform.Buff == 110152L) //反转
                            {
                                entry.defender.debuffEffectManager.ReverseAttr();
                            }
                            else
                            {
                                entry.defender.debuffEffectManager.ShowNormalDebuffEffect((uint)topEntry.Perform.Buff, false);
                                // AnimationSpeed 0 freezes the defender's animation; the
                                // STATUS_RECOVER case below sets it back to 1.
                                if (topEntry.Perform.Buff == 110076L || topEntry.Perform.Buff == 110077L)//昏睡、石化
                                    entry.defender.AnimationSpeed = 0;
                            }
                        }
                        break;
                    }
                case B_DANCE.STATUS_RECOVER:
                    {
                        if (entry.IsSuccess)
                        {
                            // Clears the shown debuffs, sets the animation speed back to normal
                            // and returns the role to idle, in that order.
                            entry.defender.debuffEffectManager.ClearNormalDebuffEffect();
                            entry.defender.AnimationSpeed = 1f;
                            entry.defender.PlayIdle();
                        }
                        break;
                    }
                case B_DANCE.REVIVE:
                    {
                        // Only dead defenders are handled; for a living one this case does
                        // nothing.
                        if (entry.defender.IsDead)
                        {
                            // 2次死亡动作播放完成再更新状态
                            for (int i = 0; i < 2; i++)
                            {
                                // Each pass plays the DEATH action and waits for it with the
                                // argument 10f; a stop during either wait returns before the role
                                // is restored.
                                entry.defender.Play(ActionType.DEATH, true);
                                Manager<BattleManager>.Instance.BattleLog("entry.defender.WaitForAnimationComplete");
                                yield return entry.defender.WaitForAnimationComplete(10f);
                                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                                    yield break;
                            }

                            entry.defender.debuffEffectManager.ClearDeadEffect();
                            entry.defender.PlayIdle();
                            // HP is raised by entry.num, and only the DEATH bit is cleared, so
                            // other status flags stay set. returnCompleted is set so a later
                            // DoAction waiting for this role does not block.
                            entry.defender.ModifyHp(entry.num, true);
                            entry.defender.RoleData.status &= ~BC_FLAG.DEATH;
                            entry.defender.returnCompleted = true;
                        }
                        break;
                    }
                case B_DANCE.POWER:
                    {
                        var role = entry.defender;
                        // The buff effect is shown even when IsSuccess is false, unlike the status
                        // cases above. The 1.2 scale stays on a self-targeted role because of
                        // scaleFlg in DoAction.
                        role.debuffEffectManager.ShowNormalDebuffEffect((uint)topEntry.Perform.Buff, false);
                        Manager<BattleManager>.Instance.BattleLog("等待 DoScale");
                        yield return role.DoScale(1.2f);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }
        else
        {
            // Non-98 skills only apply the configured buff, and only on success.
            if (entry.IsSuccess)
            {
                if (topEntry.Perform.Buff == 110152L) //反转
                {
                    entry.defender.debuffEffectManager.ReverseAttr();
                }
                else
                {
                    entry.defender.debuffEffectManager.ShowNormalDebuffEffect((uint)topEntry.Perform.Buff, false);
                    if (topEntry.Perform.Buff == 110076L || topEntry.Perform.Buff == 110077L)//昏睡、石化
                        entry.defender.AnimationSpeed = 0;
                }
            }
        }
        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.1f)");
        // Every branch that does not leave early ends with this 0.1 s pause before EndAttack.
        yield return new WaitForSeconds(0.1f);
        Manager<BattleManager>.Instance.BattleLog("DanceAttack OnAttack 完毕");
    }

    /// <summary>
    /// Removes a pet from the field: it shrinks the role to nothing, hides it, and passes its index
    /// to BattleRoleContainer.DestoryRole. If no role is stored under the defender index, the
    /// coroutine does nothing.
    /// </summary>
    private IEnumerator PetReturn(CommandEntry entry)
    {
        var petIndex = entry.defenderindex;

        BattleRole targetPet;
        if (BattleRoleContainer.BattleRoleDic.TryGetValue(petIndex, out targetPet))
        {
            // Cleared first so that ShowPetOutEffect, started next, keeps its effect alive until
            // the shrink tween sets this flag back to true.
            targetPet.IsInPosition = false;

            //特效
            Manager<BattleManager>.Instance.BattleLog("启用 ShowInOutEffect 协程");
            // The exit effect runs as its own tracked coroutine while this one drives the shrink.
            IObservable<Unit> subs = Observable.FromCoroutine(() => ShowPetOutEffect(110097, targetPet));
            var _id = subs.GetHashCode();
            bool complete2 = false;
            IDisposable subsID = subs.Subscribe(
                    _ =>
                    {
                        complete2 = true;
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                    });
            if (!complete2)
            {
                m_IDisposables[_id] = subsID;
            }

            // 声效
            Singleton<AudioUtil>.Instance.PlaySE(205);

            var complete = false;
            // The original scale is saved so the role object can be given back its size after it
            // has shrunk to zero.
            var startScale = targetPet.EntityTransform.localScale;
            targetPet.debuffEffectManager.ClearAllEffect();
            targetPet.SetAlpha(0.6f);

            Tweener tweener = null;
            // Shrinks to zero over 1.2 s. OnComplete releases the wait below and sets
            // IsInPosition, which also lets ShowPetOutEffect stop its looping effect.
            tweener = targetPet.EntityTransform.DOScale(Vector3.zero, 1.2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                complete = true;
                targetPet.IsInPosition = true;
            });

            // Registered so OnDestroy can force its onComplete. The tween takes the current global
            // time scale; for example, a scale of 2 makes the 1.2 s shrink last 0.6 s.
            m_Tweeners.Add(tweener);
            tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

            Manager<BattleManager>.Instance.BattleLog("等待 complete 3");
            yield return new WaitUntil(() => complete);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;

            // 退场完毕
            targetPet.SetAlpha(1f);
            targetPet.Entity.gameObject.SetActive(false);  // 临时处理
            // Alpha and scale are restored after the role is deactivated, and all of this happens
            // before DestoryRole is called with the pet's index.
            targetPet.EntityTransform.localScale = startScale;
            BattleRoleContainer.DestoryRole(petIndex);
        }
        Manager<BattleManager>.Instance.BattleLog("PetReturn 结束");
        yield break;
    }

    private IEnumerator ShowPetOutEffect(uint effectNo, BattleRole role)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("ShowInOutEffect 开始");

        // A looping effect at the role's InitPosition: it only ends when effect.Stop is called
        // below, after the role reports IsInPosition.
        var effect = EffectFactory.Spawn<EffectEntity>(role.InitPosition, "Top")
                                                .SetAnimationDataID(effectNo)
                                                .SetSpeed(1f)
                                                .SetAlpha(0.6f)
                                                .SetLoop(true)
                                                .OnCompleted(a =>
                                                {
                                                    m_AnimationEffects.Remove(a.GetHashCode());
                                                });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog("等待 role.IsInPosition");
        yield return new WaitUntil(() => role.IsInPosition);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        effect.Stop();

        Manager<BattleManager>.Instance.BattleLog("ShowInOutEffect 完毕");
    }

    /// <summary>
    /// Swaps the defender with the role at the paired position in the same column. The ones digit
    /// of the index selects the row: 0–4 pairs with index + 5, and 5–9 pairs with index − 5. For
    /// example, pos 12 pairs with 17 and pos 17 pairs with 12. If only one of the pair exists, it
    /// moves alone and its old key is removed from BattleRoleDic.
    /// </summary>
    private IEnumerator ChangePos(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("POSCommand 位置 开始执行");

        //变更前的位置编号
        var pos = entry.defenderindex;
        var ep = pos % 10;
        // Counts the moves still running: it goes up for each move started and down in that move's
        // OnNext, and the final wait needs it back at 0.
        var completeCnt = 0;
        var opponents = BattleRoleContainer.BattleRoleDic;

        if (ep < 5)
        {
            //获取前后两个位置的战斗对象
            BattleRole r1, r2;
            opponents.TryGetValue(pos, out r1);
            opponents.TryGetValue(pos + 5, out r2);

            if (r1 != null)
            {
                // With both roles present, both keys are overwritten below; with r2 missing, r1
                // leaves pos empty, so that key must be removed.
                if (r2 == null) //原位置没有可出战对象则清空原位置
                    opponents.Remove(pos);

                //通知执行下标对象开始后移动
                completeCnt++;
                // Index is updated before ChangePostion starts, so the move goes to the new index
                // and BattleRoleDic matches it at once.
                r1.Index = pos + 5;
                opponents[r1.Index] = r1;
                // Only the role the command targets shows this icon; its partner moves without
                // one.
                r1.ShowEffectIcon(22322u, false, 0.6f);

                Manager<BattleManager>.Instance.BattleLog("启用 r1.ChangePostion 1 协程");
                IObservable<Unit> subs = Observable.FromCoroutine(() => r1.ChangePostion(r1.Index));
                var _id = subs.GetHashCode();
                bool complete = false;
                IDisposable subsID = subs.Subscribe(
                    _ =>
                    {
                        complete = true;
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                        completeCnt--;
                    });
                if (!complete)
                {
                    m_IDisposables[_id] = subsID;
                }
            }
            if (r2 != null)
            {
                // Mirror of the r1 case: when only r2 exists, it leaves pos + 5 empty.
                if (r1 == null) //原位置没有可出战对象则清空原位置
                    opponents.Remove(pos + 5);

                completeCnt++;
                r2.Index = pos;
                opponents[r2.Index] = r2;

                Manager<BattleManager>.Instance.BattleLog("启用 r1.ChangePostion 2 协程");
                IObservable<Unit> subs = Observable.FromCoroutine(() => r2.ChangePostion(r2.Index));
                var _id = subs.GetHashCode();
                bool complete = false;
                IDisposable subsID = subs.Subscribe(
                    _ =>
                    {
                        complete = true;
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                        completeCnt--;
                    });
                if (!complete)
                {
                    m_IDisposables[_id] = subsID;
                }
            }
        }
        else
        {
            //获取前后两个位置的战斗对象
            BattleRole r1, r2;
            // Back-row case: the partner is at pos − 5; for example, pos 7 pairs with 2 and the
            // roles trade places in the same way.
            opponents.TryGetValue(pos, out r1);
            opponents.TryGetValue(pos - 5, out r2);

            if (r1 != null)
            {
                if (r2 == null) //原位置没有可出战对象则清空原位置
                    opponents.Remove(pos);


                //通知执行下标对象开始后移动
                completeCnt++;
                r1.Index = pos - 5;
                opponents[r1.Index] = r1;
                r1.ShowEffectIcon(22322u, false, 0.6f);

                Manager<BattleManager>.Instance.BattleLog("启用 r1.ChangePostion 3 协程");
                IObservable<Unit> subs = Observable.FromCoroutine(() => r1.ChangePostion(r1.Index));
                var _id = subs.GetHashCode();
                bool complete = false;
                IDisposable subsID = subs.Subscribe(
                    _ =>
                    {
                        complete = true;
                        completeCnt--;
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                    });
                if (!complete)
                {
                    m_IDisposables[_id] = subsID;
                }
            }
            if (r2 != null)
            {
                if (r1 == null) //原位置没有可出战对象则清空原位置
                    opponents.Remove(pos - 5);

                completeCnt++;
                r2.Index = pos;
                opponents[r2.Index] = r2;

                Manager<BattleManager>.Instance.BattleLog("启用 r1.ChangePostion 4 协程");
                IObservable<Unit> subs = Observable.FromCoroutine(() => r2.ChangePostion(r2.Index));
                var _id = subs.GetHashCode();
                bool complete = false;
                IDisposable subsID = subs.Subscribe(
                    _ =>
                    {
                        complete = true;
                        completeCnt--;
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                    });
                if (!complete)
                {
                    m_IDisposables[_id] = subsID;
                }
            }
        }

        Manager<BattleManager>.Instance.BattleLog("等待 (completeCnt == 0)");
        // Both moves run in parallel, and the swap ends only after each one's OnNext has lowered
        // completeCnt.
        yield return new WaitUntil(() => completeCnt == 0);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("POSCommand 位置 完毕");
    }

    /// <summary>
    /// The role that explodes is topEntry.defender, not the attacker; if it is missing, nothing
    /// happens.
    /// </summary>
    private IEnumerator SelfExplode()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        var bomber = topEntry.defender;
        if (bomber == null)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("SelfExplode 开始");

        Vector3 startPos, targetPos, depth;
        // The two stored positions 0 and 5 (left side) or 10 and 15 (other side) are looked up;
        // their midpoint becomes the blast point.
        if (bomber.Side == EntrySide.Left)
        {
            BattleRole.GetPositionByIndex(0, out startPos, out depth);
            BattleRole.GetPositionByIndex(5, out targetPos, out depth);
        }
        else
        {
            BattleRole.GetPositionByIndex(10, out startPos, out depth);
            BattleRole.GetPositionByIndex(15, out targetPos, out depth);
        }

        var centerPos = Vector3.Lerp(startPos, targetPos, 0.5f);
        // The depth variable is overwritten with the map position for the midpoint, and that value
        // is passed as both arguments of MoveToDestination.
        depth = MapManager.GetPositionWithDepth(centerPos);

        // 自爆者移动到战场正中央
        Manager<BattleManager>.Instance.BattleLog("bomber.MoveToDestination");
        yield return bomber.MoveToDestination(depth, depth);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // 播放蓄力动作
        bomber.Play(ActionType.ATTACK | ActionType.MAGIC, false);
        //旋转角色
        bomber.RotateLoop(30);

        // 爆炸范围
        var complete = false;
        Tweener tweener = null;
        // Grows the bomber to scale 2 over 1 s while it spins. When the tween ends, the spin
        // stops, the bomber faces its start direction and the explosion effect plays. complete
        // turns true only when that effect ends, so the wait below covers both.
        tweener = bomber.EntityTransform.DOScale(2, 1).OnComplete(() =>
        {
            bomber.StopRotateLoop();
            bomber.Play(ActionType.ATTACK | ActionType.MAGIC, false);
            // 转正方向
            bomber.CurrentDirection = bomber.InitDirection;

            var effect = EffectFactory.Spawn<EffectEntity>(bomber.Center, "Top").SetAnimationDataID(110154)
                                                                    .SetAlpha(0.7f)
                                                                    .OnCompleted(a =>
                                                                    {
                                                                        complete = true;
                                                                        m_AnimationEffects.Remove(a.GetHashCode());
                                                                    });
            m_AnimationEffects[effect.GetHashCode()] = effect;

        });

        // Registered so OnDestroy can force the growth's completion, and made to follow the
        // current global time scale.
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // 自爆者不可见
        bomber.IsHit = true;
        // The bomber is hidden and marked as hit before the damage loop runs.
        bomber.Hide();
        // 摄像头抖动
        MonoSingleton<CameraManager>.instance.Shake(1f);
        topEntry.attacker.IsHit = true;
        //暂停时间动画
        timeScaleFlag = false;

        Manager<BattleManager>.Instance.BattleLog("遍历开启 协程");
        foreach (var entry in topEntry.EntryList)
        {
            // Entries with num 0 take no shake, hit motion or damage, but still get EndExplode
            // below.
            if (entry.num > 0)
            {
                entry.defender.StartShake();
                entry.defender.Play(ActionType.HIT, false);
                if (entry.exnum > 0)
                {//固定伤害
                    // The damage is split into two calls. For example, num 100 and exnum 30 give
                    // ModifyHp(-70), then ModifyHp(-30, true, true).
                    entry.defender.ModifyHp(-(entry.num - entry.exnum));
                    entry.defender.ModifyHp(-(entry.exnum), true, true);
                }
                else
                    entry.defender.ModifyHp(-entry.num);
            }

            // EndExplode runs per entry in tracked coroutines that are not awaited here;
            // DoAction's final wait covers them.
            IObservable<Unit> subs = Observable.FromCoroutine(() => EndExplode(entry));
            var _id = subs.GetHashCode();
            complete = false;
            IDisposable subsID = subs.Subscribe(
                _ =>
                {
                    complete = true;
                    if (m_IDisposables.ContainsKey(_id))
                    {
                        m_IDisposables.Remove(_id);
                    }
                });
            if (!complete)
            {
                m_IDisposables[_id] = subsID;
            }
        }

        Manager<BattleManager>.Instance.BattleLog("等待 WaitForSeconds(1f)");
        // One second after the blast the bomber's scale goes back to one, time animation resumes
        // and the camera is reset; then another second passes before the end check.
        yield return new WaitForSeconds(1f);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // 大小恢复
        bomber.EntityTransform.localScale = Vector3.one;
        //正常时间动画
        timeScaleFlag = true;
        // 摄像头抖动恢复
        MonoSingleton<CameraManager>.instance.StopShake();
        MonoSingleton<CameraManager>.instance.SetBattleCamera();

        Manager<BattleManager>.Instance.BattleLog("等待 WaitForSeconds(1f)");
        yield return new WaitForSeconds(1);

        // 自爆后检测战斗是否结束
        if (topEntry.attacker.IsPlayer || Manager<BattleRelpayManager>.Instance.faceQuiteBattle)
        {
            // Set only when the attacker is the player or the replay manager's faceQuiteBattle
            // flag is on; this coroutine only sets the flag.
            BattleDataHolder.forceQuitBattle = true;
        }

    }

    /// <summary>
    /// 自爆技结束处理
    /// </summary>
    /// <param name="entry"></param>
    /// <returns></returns>
    private IEnumerator EndExplode(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("EndExplode 开始");

        // The vector points from defender to attacker, so each target turns to face the attacker.
        Vector3 outDir = (entry.attacker.CurrentPosition - entry.defender.CurrentPosition).normalized;
        entry.defender.CurrentDirection = DirectionExtension.Vector2ToDirection(outDir);


        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.8f)");
        yield return new WaitForSeconds(0.8f);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;


        // 解冻，干净了
        if (entry.IsWakeUp)
            entry.defender.debuffEffectManager.ClearNormalDebuffEffect();

        Manager<BattleManager>.Instance.BattleLog("base.EndAttack");
        // Calls the inherited EndAttack directly, skipping this class's override and its ActionEnd
        // and 0.1 s step.
        yield return base.EndAttack(entry);

        Manager<BattleManager>.Instance.BattleLog("EndExplode 完毕");
    }

    private IEnumerator Sacrifice()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // The role that charges through the targets is topEntry.defender; it first runs to the
        // world origin.
        var sacrificer = topEntry.defender;
        Manager<BattleManager>.Instance.BattleLog("Sacrifice 开始");

        //沿与目标相反方向移动到中心位置
        var outDir = (Vector3.zero - sacrificer.CurrentPosition).normalized;

        Manager<BattleManager>.Instance.BattleLog("sacrificer.MoveToDestination");
        // The origin is passed as both arguments of MoveToDestination.
        yield return sacrificer.MoveToDestination(Vector3.zero, Vector3.zero);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        //播静止动作，等特效
        var complete = false;
        // A one-shot effect on the sacrificer at the origin; nothing moves until it finishes.
        var effect = EffectFactory.Spawn<EffectEntity>(sacrificer.Center, "Top").SetAnimationDataID(110157)
                                                        .SetAlpha(0.6f)
                                                        .OnCompleted(a =>
                                                        {
                                                            complete = true;
                                                            m_AnimationEffects.Remove(a.GetHashCode());
                                                        });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        //设置移动路线
        foreach (var entry in topEntry.EntryList)
        {
            // Targets are visited one at a time: the sacrificer runs to each defender's position
            // along the attacker-to-defender direction.
            outDir = (entry.defender.CurrentPosition - entry.attacker.CurrentPosition).normalized;
            //角色移动
            Manager<BattleManager>.Instance.BattleLog("topEntry.attacker.EchoesMove 1");
            yield return sacrificer.EchoesMove(entry.defender.CurrentPosition, outDir, entry.attacker.MoveSpeed, ActionType.RUN);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;

            //播碰撞表现，等特效
            var effectHit = EffectFactory.Spawn<EffectEntity>(entry.defender.CurrentPosition, "Top").SetAnimationDataID(110085)
                                                    .SetAlpha(0.6f).OnCompleted(a =>
                                                    {
                                                        m_AnimationEffects.Remove(a.GetHashCode());
                                                        //播伤害
                                                        entry.defender.ModifyHp(-entry.num);
                                                    });
            m_AnimationEffects[effectHit.GetHashCode()] = effectHit;
        }
        //继续前进完成最后动作
        Manager<BattleManager>.Instance.BattleLog("sacrificer.EchoesMove 2");
        // Moves 7.5 units further along the last outDir. With an empty EntryList, outDir is still
        // the direction toward the origin computed before the first move.
        yield return topEntry.attacker.EchoesMove(sacrificer.CurrentPosition + 7.5f * outDir, outDir, sacrificer.MoveSpeed, ActionType.RUN);

        Manager<BattleManager>.Instance.BattleLog("Sacrifice 完毕");

        // 牺牲后检测战斗是否结束
        if (topEntry.attacker.IsPlayer || Manager<BattleRelpayManager>.Instance.faceQuiteBattle)
        {
            BattleDataHolder.forceQuitBattle = true;
        }

        // The attacker's index is passed to DestoryRole last, after the forceQuitBattle check.
        BattleRoleContainer.DestoryRole(topEntry.attacker.Index);
    }

    public override IEnumerator EndAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("DanceAttack EndAttack 开始");

        // The entry is marked ActionEnd before the closing 0.1 s pause.
        entry.ActionEnd = true;
        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.1f)");
        yield return new WaitForSeconds(0.1f);

        Manager<BattleManager>.Instance.BattleLog("DanceAttack EndAttack 完毕");
    }

    /// <summary>
    /// Finishes tweens, subscriptions and effects that are still running when this action is
    /// destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        foreach (var t in m_Tweeners)
            if (t.IsActive())
            {
                // onComplete is invoked before Kill so that flags the tween sets (such as complete
                // or IsInPosition) still change, and waits on them can end.
                t.onComplete?.Invoke();
                t.Kill();
            }
        m_Tweeners.Clear();

        // 销毁携程
        foreach (var obj in m_IDisposables.ToList())
        {
            obj.Value.Dispose();
        }
        m_IDisposables.Clear();

        // 销毁动画
        foreach (var animationEffectObj in m_AnimationEffects.ToList())
        {
            animationEffectObj.Value.Stop();
            // Effects marked autoDespawn are only stopped; the others are also handed back with
            // EffectFactory.Despawn.
            if (!animationEffectObj.Value.autoDespawn)
                EffectFactory.Despawn(animationEffectObj.Value, true);
        }
        m_AnimationEffects.Clear();
    }

    /// <summary>
    /// Applies a new global time scale to running effects and active tweens. Only effects that are
    /// EffectEntity are rescaled. Tweens created later read BattleRoleContainer.GlobalTimeScale
    /// when they are made.
    /// </summary>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);

        foreach (var animationEffectObj in m_AnimationEffects.ToList())
        {
            (animationEffectObj.Value as EffectEntity)?.SetGlobalTimeScale(value);
        }

        foreach (var t in m_Tweeners)
            if (t.IsActive())
                t.timeScale = value;
    }
}
