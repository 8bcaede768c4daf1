/*
 * Plays a bomb-style ranged attack as a chain of Unity coroutines. DoAction sings the skill and
 * plays the attacker's throw animation, then starts one DoRangedAttack per target entry and waits
 * for all of them to finish. Each DoRangedAttack runs Attack, which tweens a projectile effect to
 * the defender, and then OnAttack, which applies HP changes, spawns hit effects and plays dodge,
 * knockback, death or return movement. Tweeners, pending Rx subscriptions and spawned effects are
 * tracked in three fields, so OnDestroy can finish and clean them up and SetGlobalTimeScale can
 * retime them. Each coroutine rechecks BattleCommandRunner.runningStatus after its waits and exits
 * early on Stop.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 爆弹攻击动作
/// </summary>
public class BombAttack : BaseAction
{
    /// <summary>
    /// Every tweener created by Attack and ArrowFlyOut is appended here and stays until OnDestroy
    /// clears the list. SetGlobalTimeScale retimes the active ones, and OnDestroy completes and
    /// kills them.
    /// </summary>
    private List<DG.Tweening.Tweener> m_Tweeners = new List<DG.Tweening.Tweener>();
    /// <summary>
    /// Spawned effects keyed by their GetHashCode. Each effect's OnCompleted callback removes its
    /// own key, so the entries left are effects that have not completed, which OnDestroy stops and
    /// despawns. Assigning through the indexer means an equal hash replaces the old entry instead
    /// of throwing.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Pending subscriptions keyed by the hash code of the observable that produced them. Each
    /// subscriber removes its own key when it fires, and DoAction does not finish until this
    /// dictionary is empty.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();
    public override cfg.SKILLACTION_CONFIG AttackMode
    {
        get
        {
            return cfg.SKILLACTION_CONFIG.BOMB;
        }
    }

    /// <summary>
    /// When MultiplayAttack is false, no per-target work starts and cnt stays 0, so the first wait
    /// releases at once and only ActionSequence advances.
    /// </summary>
    public override IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("BombAttack DoAction 开始");

        // Counts target coroutines still running. Each completion callback decrements it once:
        // with three entries it starts at 3 and reaches 0 after the third DoRangedAttack ends.
        int cnt = 0;
        // An attacker whose character data has Dragon above zero gets animation 107212 set before
        // singing starts.
        if(topEntry.attacker.RoleData.Char.Dragon > 0)
        {
            topEntry.attacker.SetAnim(107212);
        }
        if (topEntry.MultiplayAttack)
        {
            cnt = topEntry.EntryList.Count;

            Manager<BattleManager>.Instance.BattleLog("SkillSinging");
            yield return SkillSinging(topEntry.attacker);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;

            topEntry.attacker.SetSEAutoPlay(false);

            Manager<BattleManager>.Instance.BattleLog("BeginAttack");
            yield return BeginAttack(topEntry);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;

            Manager<BattleManager>.Instance.BattleLog("遍历开启 DoRangedAttack 协程");
            // The loop does not yield, so all targets' coroutines are started back to back and run
            // concurrently.
            foreach (var entry in topEntry.EntryList)
            {
                entry.SkillId = topEntry.SkillId;
                entry.Weapon = topEntry.Weapon;

                // FromCoroutine is cold, so DoRangedAttack starts only when Subscribe runs. AddTo
                // ties the subscription's lifetime to the attacker's Entity.
                var ienumerator = Observable.FromCoroutine(() => DoRangedAttack(entry));
                var _id = ienumerator.GetHashCode();
                var iDisposable = ienumerator.Subscribe(_ =>
                {
                    if (m_IDisposables.ContainsKey(_id))
                    {
                        m_IDisposables.Remove(_id);
                    }
                    --cnt;
                }).AddTo(entry.attacker.Entity);
                m_IDisposables[_id] = iDisposable;
            }
        }

        Manager<BattleManager>.Instance.BattleLog("等待 cnt == 0");
        yield return new WaitUntil(() => cnt == 0);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        topEntry.attacker.SetSEAutoPlay(true);
        // Advanced once per DoAction, only after every target's Attack and OnAttack have returned.
        topEntry.attacker.ActionSequence++;

        // Attack and OnAttack leave follow-up work running (fly-out, a delayed stop, Dead
        // coroutines) that outlives DoRangedAttack. The action ends only after those subscriptions
        // have fired and removed themselves, and GetIDisposablesNum also reports zero.
        yield return new WaitUntil(() => m_IDisposables.Count == 0 && GetIDisposablesNum() == 0);
        Manager<BattleManager>.Instance.BattleLog("BombAttack DoAction 完毕");
    }

    /// <summary>
    /// Runs Attack and then OnAttack for one target. OnAttack is skipped when the run stopped
    /// during Attack.
    /// </summary>
    private IEnumerator DoRangedAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("BombAttack DoRangedAttack 开始");

        // 遠隔物理攻撃
        Manager<BattleManager>.Instance.BattleLog("Attack");
        yield return Attack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // 攻撃時の処理
        Manager<BattleManager>.Instance.BattleLog("OnAttack");
        yield return OnAttack(entry);

        Manager<BattleManager>.Instance.BattleLog("BombAttack DoRangedAttack 完毕");
    }

    /// <summary>
    /// Used when the target dodges: the projectile keeps flying past the defender along its
    /// original direction, and then the effect is stopped.
    /// </summary>
    private IEnumerator ArrowFlyOut(EffectEntity effect, Vector3 dir, float speed)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("BombAttack ArrowFlyOut 开始");

        // end is set by either completion or kill, so a tween killed elsewhere still releases the
        // wait below.
        var end = false;
        Tweener tw_arrow = null;
        // SetRelative makes dir * 10 an offset from the current position, and SetSpeedBased turns
        // speed into units per second. With the normalized arrowDir and speed 6, the 10-unit
        // flight lasts about 10 / 6 ≈ 1.67 s at time scale 1.
        tw_arrow = effect.transform.DOMove(dir * 10, speed)
            .SetRelative()
            .SetSpeedBased()
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                end = true;
            }).OnKill(() =>
            {
                end = true;
            });
        m_Tweeners.Add(tw_arrow);
        // Applied right after creation so the flight follows battle speed. SetGlobalTimeScale
        // updates it later while the tween is active.
        tw_arrow.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 end");
        yield return new WaitUntil(() => end);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // When the run has stopped this is skipped, and the effect is left to OnDestroy.
        effect.Stop();

        Manager<BattleManager>.Instance.BattleLog("BombAttack ArrowFlyOut 完毕");
    }

    /// <summary>
    /// Clears the attack callback and IsHit, plays BATTLE_N and waits for IsHit to turn true again.
    /// Because IsHit is reset first, a true value left from an earlier action cannot release the
    /// wait early.
    /// </summary>
    public override IEnumerator BeginAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("BombAttack BeginAttack 开始");

        entry.attacker.SetAttackCallback(null);
        entry.attacker.IsHit = false;
        entry.attacker.SetSEAutoPlay(false);
        entry.attacker.Play(ActionType.BATTLE_N, true);
        entry.attacker.AutoBackToIdle();

        Manager<BattleManager>.Instance.BattleLog("等待 entry.attacker.IsHit");
        yield return new WaitUntil(() => entry.attacker.IsHit);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // Two sound effects play at the hit moment, and automatic sound effects are re-enabled.
        Singleton<AudioUtil>.Instance.PlaySE(101);
        Singleton<AudioUtil>.Instance.PlaySE(254);
        entry.attacker.SetSEAutoPlay(true);

        Manager<BattleManager>.Instance.BattleLog("BombAttack BeginAttack 完毕");
    }

    public override IEnumerator Attack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("BombAttack Attack 开始");

        // Units per second, since the tweens use SetSpeedBased. The same speed is reused for the
        // fly-out on a dodge.
        var arrowSpeed = 6f;
        var isCompleted = false;
        var bowSrcPos = entry.attacker.Center;
        var bowDstPos = entry.defender.Center;

        // Default effect ID. Skill 2005 picks a direction-dependent ID, and any other skill uses
        // the first effect number listed for its level in SkillToTechMaps, if that list is
        // non-empty. These checks read topEntry's skill, not the per-target entry.
        var EffectID = 110016u;
        if (topEntry.SkillId == 2005)
        {
            // Destination is passed first, so inside GetEffectId the vector att - def points from
            // attacker to defender, the direction of flight.
            EffectID = (uint)GetEffectId(bowDstPos, bowSrcPos);
        }
        else
        {
            // SkillLevel is 1-based: level 1 reads index 0 of the level list.
            var technicalMode = Manager<SkillManager>.Instance.SkillToTechMaps[topEntry.SkillId][topEntry.SkillLevel - 1];
            if (technicalMode.SkillEffectNos.Count > 0)
                EffectID = (uint)technicalMode.SkillEffectNos[0];
        }
        // The looping effect starts at the attacker's center without auto-play. Play is deferred
        // to the tween's OnStart, so the animation begins with the movement.
        var effect = (EffectEntity)(EffectFactory.Spawn<EffectEntity>(bowSrcPos, "Top")
                .SetAnimationDataID(EffectID)
                .SetSpeed(1f)
                .SetLoop(true)
                .SetAutoPlay(false)
                .OnCompleted(a =>
                {
                    var b = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(b))
                    {
                        m_AnimationEffects.Remove(b);
                    }

                }));
        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog("等待 effect.isReady");
        yield return new WaitUntil(() => effect.isReady);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // Computed from the starting centers and kept for ArrowFlyOut, which continues the
        // projectile along this direction on a dodge.
        var arrowDir = (bowDstPos - bowSrcPos).normalized;
        Tweener tw_bow = null;
        // An absolute move at 6 units per second: a defender 3 units away is reached in 0.5 s at
        // time scale 1.
        tw_bow = effect.transform.DOMove(bowDstPos, arrowSpeed)
            .SetSpeedBased()
            .SetEase(Ease.Linear)
            .OnStart(() =>
            {
                effect.Play();
            })
            .OnComplete(() =>
            {
                isCompleted = true;
            });
        m_Tweeners.Add(tw_bow);
        tw_bow.timeScale = BattleRoleContainer.GlobalTimeScale;
        Manager<BattleManager>.Instance.BattleLog("等待 isCompleted");
        // Only OnComplete sets isCompleted. OnDestroy invokes onComplete on every active tweener
        // before killing it, and that is what releases this wait during teardown.
        yield return new WaitUntil(() => isCompleted);
        Manager<BattleManager>.Instance.BattleLog("等待 isCompleted 完成");
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // A dodge sends the projectile onward. Otherwise the impact sound plays and the effect is
        // stopped 0.4 s later. In both cases Attack returns without waiting, and DoAction's final
        // wait covers the follow-up.
        if (entry.IsAvoidance)
        {
            Manager<BattleManager>.Instance.BattleLog("开启 ArrowFlyOut 协程");
            var ienumerator = Observable.FromCoroutine(() => ArrowFlyOut(effect, arrowDir, arrowSpeed)); ;
            var _id = ienumerator.GetHashCode();
            // If ArrowFlyOut ends during Subscribe (for example, on an immediate Stop), the
            // callback has already run, so the disposable is not stored. A stored key would never
            // be removed, and DoAction's final wait would never release.
            var complete = false;
            var iDisposable = ienumerator.Subscribe(_ =>
            {
                complete = true;
                if (m_IDisposables.ContainsKey(_id))
                {
                    m_IDisposables.Remove(_id);
                }
            }).AddTo(entry.attacker.Entity);
            if (!complete)
            {
                m_IDisposables[_id] = iDisposable;
            }
        }
        else
        {
            Manager<BattleManager>.Instance.BattleLog("开启 DelaySecondDoAction 延迟");
            Singleton<AudioUtil>.Instance.PlaySE(255);
            // MainThreadIgnoreTimeScale makes the 0.4 s real time, unaffected by Unity's time
            // scale or battle speed. This subscription is not tied to the attacker's Entity;
            // OnDestroy disposes it through m_IDisposables.
            var ienumerator = Observable.Timer(TimeSpan.FromSeconds(0.4f), Scheduler.MainThreadIgnoreTimeScale);
            var _id = ienumerator.GetHashCode();
            var iDisposable = ienumerator.Subscribe(_ =>
            {
                effect.Stop();
                if (m_IDisposables.ContainsKey(_id))
                {
                    m_IDisposables.Remove(_id);
                }
            });
            m_IDisposables[_id] = iDisposable;
        }

        Manager<BattleManager>.Instance.BattleLog("BombAttack Attack 完毕");
    }

    public override IEnumerator OnAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("BombAttack OnAttack 开始");
        var attacker = entry.attacker;
        var defender = entry.defender;
        // needReturn only decides whether the defender starts shaking. Reflection, absorption,
        // ineffective hits and a stoned defender clear it.
        var needReturn = true;
        // With IsBodyGuard, the vicarious unit receives the effects, HP change and reactions
        // below.
        if (entry.IsBodyGuard)
        {
            defender = entry.vicarious;
        } else
        {
            defender = entry.defender;
        }

        // At most one of these three effects spawns, checked in the order reflection, absorption,
        // ineffective.
        if(entry.IsReflectionPhysics)
        {
            var effectEntity = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top")
                    .SetAnimationDataID(110109)
                    .OnCompleted(a =>
                    {
                        var _id = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(_id))
                        {
                            m_AnimationEffects.Remove(_id);
                        }
                    });
            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
            needReturn = false;
        }
        else if (entry.IsAbsorbPhysics)
        {
            var effectEntity = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top")
                    .SetAnimationDataID(110117)
                    .OnCompleted(a =>
                    {
                        var _id = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(_id))
                        {
                            m_AnimationEffects.Remove(_id);
                        }
                    });
            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
            needReturn = false;
        }
        else if (entry.IsIneffectivePhysics)
        {
            var effectEntity = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top")
                    .SetAnimationDataID(110125)
                    .OnCompleted(a =>
                    {
                        var _id = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(_id))
                        {
                            m_AnimationEffects.Remove(_id);
                        }
                    });
            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
            needReturn = false;
        }

        if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE)) {
            needReturn = false;
        }

        // Damage handling runs only for num above zero. A zero-damage entry goes straight to the
        // death or avoidance handling.
        if (entry.num > 0)
        {
            // 揺れ開始
            if (needReturn)
            {
                defender.StartShake();
            }

            // Absorption heals by num, an ineffective hit changes nothing, and reflection
            // subtracts num. Each returns at once, so no guard or critical effects, death sequence
            // or return movement runs for these entries.
            if (entry.IsAbsorbPhysics)
            {
                defender.ModifyHp(entry.num);
                Manager<BattleManager>.Instance.BattleLog("BombAttack OnAttack 完毕 1");
                yield break;
            }
            else if (entry.IsIneffectivePhysics)
            {
                Manager<BattleManager>.Instance.BattleLog("BombAttack OnAttack 完毕 2");
                yield break;
            }
            else if (entry.IsReflectionPhysics)
            {
                defender.ModifyHp(-entry.num);
                Manager<BattleManager>.Instance.BattleLog("BombAttack OnAttack 完毕 3");
                yield break;
            }

            // exnum splits the damage into two calls. With num 100 and exnum 30, 70 is applied
            // normally and 30 with the two extra flags, still 100 in total.
            if (entry.exnum > 0)
            {
                defender.ModifyHp(-(entry.num - entry.exnum));
                defender.ModifyHp(-entry.exnum, true, true);
            } else
            {
                defender.ModifyHp(-entry.num);
            }

            // Reflected entries have already returned, so this block runs for every remaining
            // damaged entry.
            if (!entry.IsReflectionPhysics)
            {
                if (entry.IsSpecialGuard)
                {
                    var effectEntity = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top")
                        .SetAnimationDataID(110098)
                        .SetAlpha(0.6f)
                        .OnCompleted(a =>
                        {
                            var _id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(_id))
                            {
                                m_AnimationEffects.Remove(_id);
                            }
                        });
                    m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
                } else if (entry.IsGuard)
                {
                    var effectEntity = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top")
                        .SetAnimationDataID(110000)
                        .SetAlpha(0.6f)
                        .OnCompleted(a =>
                        {
                            var _id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(_id))
                            {
                                m_AnimationEffects.Remove(_id);
                            }
                        });
                    m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
                }
                else
                {
                    // Random.Range with ints excludes the upper bound, so a list of 3 yields index
                    // 0, 1 or 2. The list must not be empty.
                    var HitEffects = topEntry.Perform.HitEffect;
                    entry.defender.ShowAttackEffect((uint)HitEffects[UnityEngine.Random.Range(0, HitEffects.Count)]);
                }

                // A critical hit adds two more effects on top of the guard or hit effect, and both
                // are tracked for cleanup.
                if (entry.IsCritical)
                {
                    var effectEntity = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top")
                        .SetAnimationDataID(110008)
                        .SetAlpha(0.6f)
                        .OnCompleted(a =>
                        {
                            var _id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(_id))
                            {
                                m_AnimationEffects.Remove(_id);
                            }
                        });
                    m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
                    var effectEntity1 = EffectFactory.Spawn("CriticalEffect", defender.Center, "Top")
                        .OnCompleted(a =>
                        {
                        var _id = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(_id))
                        {
                            m_AnimationEffects.Remove(_id);
                        }
                    });
                    m_AnimationEffects[effectEntity1.GetHashCode()] = effectEntity1;
                }
            }
            
            // A sleeping defender that takes damage has its normal debuff effect cleared.
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
            {
                defender.debuffEffectManager.ClearNormalDebuffEffect();
            }
            
            // A stoned defender gets no facing change, damage animation, slowdown or knockback. If
            // the hit kills it, NeedWaitDeadAction is set and Dead runs as a tracked subscription
            // before the method returns.
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE)){
                if (entry.IsDeath)
                {
                    Manager<BattleManager>.Instance.BattleLog("开启 Dead 协程");
                    defender.NeedWaitDeadAction = true;
                    var ienumerator = Observable.FromCoroutine(() => Dead(entry));
                    var _id = ienumerator.GetHashCode();
                    var complete = false;
                    var iDisposable = ienumerator.Subscribe(_ =>
                    {
                        complete = true;
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                    });
                    if (!complete)
                    {
                        m_IDisposables[_id] = iDisposable;
                    }
                }
                Manager<BattleManager>.Instance.BattleLog("BombAttack OnAttack 完毕 4");
                yield break;
            } else
            {
                // The defender turns opposite to the attacker's facing, so the two face each
                // other, before the guard or damage animation.
                defender.CurrentDirection = entry.attacker.CurrentDirection.Reverse();

                if (entry.IsGuard || entry.IsSpecialGuard)
                {
                    defender.Play(ActionType.GUARD, false);
                } else
                {
                    defender.Play(ActionType.DAMAGE_SHORT, false);
                }
            }

            
        }

        // For the death pause, attacker and defender freeze at time scale 0 while every role runs
        // at 1/8. The wait is 0.5 s divided by BattleTimeScale: at BattleTimeScale 2 it lasts 0.25
        // s.
        if (entry.IsDeath)
        {
            // 死亡等待时间
            attacker.SetTimeScale(0);
            defender.SetTimeScale(0);
            BattleRoleContainer.SetAllRoleTimeScale(1f / 8);

            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(DeathTimeDuration)");
            yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;

            BattleRoleContainer.SetAllRoleTimeScale(1f);
            attacker.SetTimeScale(1);
            defender.SetTimeScale(1);

            defender.StopShake();

            // IsKickOff01 skips the knockback. Otherwise a critical hit uses CriticalBack, and any
            // other hit is pushed 0.65 away from the attacker's position.
            if (!entry.IsKickOff01)
            {
                if (entry.IsCritical)
                {
                    Manager<BattleManager>.Instance.BattleLog("CriticalBack 1");
                    yield return CriticalBack(defender, attacker);
                }
                else
                {
                    Manager<BattleManager>.Instance.BattleLog("AttackBack 1");
                    yield return AttackBack(defender, attacker.CurrentPosition, 0.65f, true);
                }
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
            }

            Manager<BattleManager>.Instance.BattleLog("开启 Dead 协程");
            // Dead is not awaited here. It is tracked so that DoAction's final wait covers it,
            // with the same guard against a synchronous finish as in Attack.
            var ienumerator = Observable.FromCoroutine(() => Dead(entry));
            var _id = ienumerator.GetHashCode();
            var complete = false;
            var iDisposable = ienumerator.Subscribe(_ =>
            {
                complete = true;
                if (m_IDisposables.ContainsKey(_id))
                {
                    m_IDisposables.Remove(_id);
                }
            });
            if (!complete)
            {
                m_IDisposables[_id] = iDisposable;
            }

        }
        else
        {
            // A dodge steps the defender 0.65 along the attacker-to-defender line, facing back
            // toward the attacker. With the attacker at (0,0) and the defender at (2,0), dir is
            // (1,0) and dstPos is (2.65,0).
            if (entry.IsAvoidance)
            {
                var dir = (defender.CurrentPosition - entry.attacker.CurrentPosition).normalized;
                var dirType = dir.Vector2ToDirection();
                defender.CurrentDirection = dirType.Reverse();
                var dstPos = defender.CurrentPosition + dir * 0.65f;
                Manager<BattleManager>.Instance.BattleLog("Avoidance");
                yield return Avoidance(defender, dstPos);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
            }
            else if (entry.IsMikawashi)
            {
                // Mikawashi takes its direction from the initial positions rather than the current
                // ones and moves 0.9 while facing -dir.
                var dir = (defender.InitPosition - entry.attacker.InitPosition).normalized;
                var dstPos = defender.CurrentPosition + dir * 0.9f;
                Manager<BattleManager>.Instance.BattleLog("defender.EchoesMove 1");
                yield return defender.EchoesMove(dstPos, -dir, defender.MoveSpeed, ActionType.BATTLE_N);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
            } else
            {
                // A plain hit shakes for 0.2 s, divided by BattleTimeScale, then stops the shake
                // and is knocked back.
                Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f)");
                yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;

                defender.StopShake();

                // 3.4追加 クリティカルバック処理
                if (entry.IsCritical)
                {
                    Manager<BattleManager>.Instance.BattleLog("CriticalBack 2");
                    yield return CriticalBack(defender, attacker);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;
                }
                else
                {
                    Manager<BattleManager>.Instance.BattleLog("AttackBack 2");
                    yield return AttackBack(defender, attacker.CurrentPosition, 0.65f, true);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;
                }
            }

            // Mikawashi walks back to InitPosition itself and sets returnCompleted. Every other
            // case goes through defender.Return.
            if (entry.IsMikawashi)
            {
                var dir = (defender.InitPosition - attacker.InitPosition).normalized;
                Manager<BattleManager>.Instance.BattleLog("defender.EchoesMove 2");
                yield return defender.EchoesMove(defender.InitPosition, -dir, defender.MoveSpeed, ActionType.BATTLE_N);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
                defender.returnCompleted = true;
            }
            else
            {
                Manager<BattleManager>.Instance.BattleLog("defender.Return");
                yield return defender.Return();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
            }

            // A surviving defender hit by stone shows the debuff effect and freezes with animation
            // speed 0.
            if(entry.IsStone && !defender.IsDead)
            {
                defender.debuffEffectManager.ShowNormalDebuffEffect(110077);
                defender.AnimationSpeed = 0;
            }
        }
        Manager<BattleManager>.Instance.BattleLog("BombAttack OnAttack 完毕 5");
    }

    /// <summary>
    /// 获取特效id
    /// </summary>
    int GetEffectId(Vector2 att, Vector2 def)
    {
        // The angle of att - def is in degrees, shifted from Atan2's range into [0, 360). If both
        // points coincide, the normalized vector is zero and Atan2(0,0) gives 0, so index 0 is
        // used.
        var normal = (att - def).normalized;
        var ang = Mathf.Atan2(normal.y, normal.x) * Mathf.Rad2Deg;
        if (ang < 0) ang += 360;

        int res = 0;
        // The 16-entry table is built on the first call and reused afterwards.
        if (effectId == null)
            effectId = new int[] { 104237, 104236, 104235, 104234, 104233, 104232, 104231, 104230, 104229, 104228, 104227, 104225, 104224, 104223, 104222, 104237 };
        // The quadrants use different step sizes. 0–90 uses 22.5 (index 0–4), 90–180 uses 18 plus
        // 3 (3–8), 180–270 uses 22.5 plus 7 (7–11), and 270–360 uses 15 plus 10. For example, 45°
        // gives 2, 100° gives 3, 200° gives 7 and 300° gives 12.
        if (ang >= 0 && ang <= 90)
        {
            res = (int)(ang / 22.5f);
        }
        else if (ang > 90 && ang <= 180)
        {
            res = (int)((ang - 90) / 18f);
            res = res + 3;
        }
        else if (ang > 180 && ang <= 270)
        {
            res = (int)((ang - 180) / 22.5f);
            res = res + 7;
        }
        else if (ang >= 270 && ang <= 360)
        {
            res = (int)((ang - 270) / 15f);
            res = res + 10;
        }

        return effectId[res];
    }

    /// <summary>
    /// Filled lazily by GetEffectId and indexed by its direction bucket.
    /// </summary>
    private int[] effectId;

    /// <summary>
    /// Active tweeners get onComplete invoked before Kill, so coroutines waiting on completion
    /// flags see them finish. Every pending subscription is then disposed. Every tracked effect is
    /// stopped, and those without autoDespawn are also despawned here.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        foreach (var tw in m_Tweeners)
        {
            if (!tw.IsActive())
            {
                continue;
            }

            tw.onComplete?.Invoke();
            tw.Kill();
        }
        m_Tweeners.Clear();

        // The loop runs over a snapshot, so callbacks that remove keys cannot break the
        // enumeration.
        foreach (var iDisposable in m_IDisposables.ToList())
        {
            iDisposable.Value.Dispose();
        }
        m_IDisposables.Clear();

        foreach (var effect in m_AnimationEffects.ToList())
        {
            effect.Value.Stop();
            if (!effect.Value.autoDespawn)
            {
                EffectFactory.Despawn(effect.Value);
            }
        }
        m_AnimationEffects.Clear();
    }


    /// <summary>
    /// Propagates battle speed to tracked effects that are EffectEntity instances and to active
    /// tweeners. The as-cast skips other effects, such as ones spawned by name.
    /// </summary>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);

        foreach(var p in m_AnimationEffects.ToList())
        {
            (p.Value as EffectEntity)?.SetGlobalTimeScale(value);
        }

        foreach (var tw in m_Tweeners)
        {
            if (tw.IsActive())
                tw.timeScale = value;
        }
    }
}
