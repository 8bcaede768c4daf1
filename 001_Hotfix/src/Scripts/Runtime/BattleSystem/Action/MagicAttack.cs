/*
 * Plays a magic skill in battle as a chain of coroutines. DoAction waits for the caster to be back
 * in place, plays the chant and an optional full-screen effect, then starts DoMagicAttack for each
 * target entry 0.05 s apart; each of these runs Attack, OnAttack and EndAttack. Attack picks an
 * element visual from topEntry.Perform.SkillFunc, OnAttack spawns absorb, nullify and guard
 * effects, and EndAttack applies HP changes, hit poses, knockback, death or a side-step, and
 * replays the chain with roles swapped when the spell is reflected. Each effect spawned through
 * EffectFactory, each tweener and each detached coroutine subscription is tracked in one of three
 * collections. DoAction waits for the subscriptions to drain, and OnDestroy and SetGlobalTimeScale
 * reach whatever is still running; most steps return early once BattleCommandRunner.runningStatus
 * is Stop.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using cfg;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

public class MagicAttack : BaseAction
{
    /// <summary>
    /// Every DOTween tweener started here, for the full-screen move and the fly-out, is kept so
    /// SetGlobalTimeScale can rescale it and OnDestroy can finish and kill it; entries are not
    /// removed until OnDestroy clears the list.
    /// </summary>
    private List<DG.Tweening.Tweener> m_Tweeners = new List<DG.Tweening.Tweener>();
    /// <summary>
    /// Effects spawned through EffectFactory, keyed by their GetHashCode. Each OnCompleted callback
    /// removes the key of its argument, so the dictionary holds the effects that have not reported
    /// completion; OnDestroy stops and despawns what is left, and SetGlobalTimeScale rescales it.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Subscriptions to coroutines wrapped by Observable.FromCoroutine, keyed by the observable's
    /// hash code; each subscriber removes its own key when its coroutine finishes. DoAction's last
    /// wait needs this dictionary empty, so a coroutine that never finishes keeps the whole action
    /// open.
    /// </summary>
    private Dictionary<int, System.IDisposable> m_IDisposables = new Dictionary<int, System.IDisposable>();

    public override cfg.SKILLACTION_CONFIG AttackMode => cfg.SKILLACTION_CONFIG.MAGIC;

    // 动作开始
    public override IEnumerator DoAction()
    {
        // Each coroutine checks runningStatus on entry and again after every suspension, so
        // stopping the runner unwinds the chain at its next resume without applying further HP
        // changes or spawning more effects.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicAttack DoAction 开始");
        
        // 等待 topEntry.attacker.returnCompleted
        if (!topEntry.attacker.returnCompleted)
        {
            Manager<BattleManager>.Instance.BattleLog("等待 topEntry.attacker.returnCompleted");
            // The caster may still be moving back from an earlier action; returnCompleted is also
            // set true by the side-step path in EndAttack once a dodging defender is back.
            yield return new WaitUntil(() => topEntry.attacker.returnCompleted);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

        // 施法开始
        Manager<BattleManager>.Instance.BattleLog("BeginAttack");
        // BeginAttack runs once for the whole action, not per target, so the chant plays a single
        // time before any target is hit.
        yield return BeginAttack(topEntry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // 全屏特效
        if (topEntry.Perform.SkillFunc == SKILLFUNC_CONFIG.FULLSCREEN)
        {
            // The full-screen effect plays before the per-target loop; because needFlyOut is true,
            // its fly-out keeps running as a tracked subscription while the targets are processed.
            yield return ShowFullScreenEffect(true);
        }
        
        // 攻击表现实现
        Manager<BattleManager>.Instance.BattleLog("遍历开启 DoMagicAttack 协程");
        foreach (var entry in topEntry.EntryList)
        {
            // The skill id and level are copied from topEntry before the target's coroutine
            // starts, because MagicEarth reads SkillLevel from the sub-entry rather than from
            // topEntry.
            entry.SkillId = topEntry.SkillId;
            entry.SkillLevel = topEntry.SkillLevel;
            // Each target runs as its own coroutine, so targets play in parallel and start one
            // after another; the subscriber fires when DoMagicAttack ends and drops its key from
            // m_IDisposables.
            var observable = Observable.FromCoroutine(() => DoMagicAttack(entry));
            var _id = observable.GetHashCode();
            var disposable = observable
                .Subscribe(_ =>
                {
                    if (m_IDisposables.ContainsKey(_id))
                    {
                        m_IDisposables.Remove(_id);
                    }
                })
                .AddTo(entry.attacker.Entity);
            m_IDisposables[_id] = disposable;
            
            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.05f)");
            // Dividing by BattleTimeScale keeps the gap constant in battle time: at scale 2 the
            // real wait is 0.025 s, at scale 0.5 it is 0.1 s. The other timed waits use the same
            // division.
            yield return new WaitForSeconds(0.05f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

        // 等待 CheckActionEnd()
        Manager<BattleManager>.Instance.BattleLog("等待 CheckActionEnd()");
        // CheckActionEnd comes from the base class. Once it passes, the caster's ActionSequence
        // advances before the final drain of background coroutines.
        yield return new UnityEngine.WaitUntil(() => CheckActionEnd());
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        topEntry.attacker.ActionSequence += 1;

        // 等待 m_IDisposables 为空
        yield return new UnityEngine.WaitUntil(() =>
        {
            // Requires both this class's subscriptions (per-target coroutines, Dead,
            // MagicBloodAbsorb and the fly-out) and the base class's count to be zero, so the
            // action ends only after trailing coroutines such as Dead finish.
            return m_IDisposables.Count == 0 && GetIDisposablesNum() == 0;
        });
        Manager<BattleManager>.Instance.BattleLog("MagicAttack DoAction 完毕");
    }

    // 施法表现
    private IEnumerator DoMagicAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicAttack DoMagicAttack 开始");
        
        // 施法攻击表现
        Manager<BattleManager>.Instance.BattleLog("Attack");
        // Attack yields the element visual. For BLOOD it also resets SkillEnd and may leave
        // MagicBloodAbsorb running in the background, waiting for the IsHit that EndAttack sets.
        yield return Attack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("OnAttack");
        // OnAttack spawns its effects without waiting on them, so it returns within the same
        // frame.
        yield return OnAttack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("EndAttack");
        // When the spell is reflected, EndAttack calls DoMagicAttack again with the roles swapped,
        // so this method recurses once for each reflection.
        yield return EndAttack(entry);

        Manager<BattleManager>.Instance.BattleLog("MagicAttack DoMagicAttack 完毕");
    }

    // 施法开始
    public override IEnumerator BeginAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicAttack BeginAttack 开始");
        
        // 吟唱
        Manager<BattleManager>.Instance.BattleLog("SkillSinging");
        // The chant plays on the attacker of the entry passed in, which DoAction supplies as
        // topEntry.
        yield return SkillSinging(entry.attacker);

        Manager<BattleManager>.Instance.BattleLog("MagicAttack BeginAttack 完毕");
    }

    // 施法攻击表现
    public override IEnumerator Attack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicAttack Attack 开始");

        // The switch reads topEntry.Perform rather than the sub-entry, so every target of one
        // action uses the same element. A SkillFunc not listed, such as FULLSCREEN, plays nothing
        // here; the full-screen visual is handled once in DoAction.
        switch (topEntry.Perform.SkillFunc)
        {
            // 地属性攻击
            case SKILLFUNC_CONFIG.EARTH:
                Manager<BattleManager>.Instance.BattleLog("MagicEarth");
                yield return MagicEarth(entry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            // 水属性攻击
            case SKILLFUNC_CONFIG.ICE:
                Manager<BattleManager>.Instance.BattleLog("MagicIce");
                yield return MagicIce(entry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            // 火属性攻击
            case SKILLFUNC_CONFIG.FIRE:
                Manager<BattleManager>.Instance.BattleLog("MagicFire");
                yield return MagicFire(entry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            // 风属性攻击
            case SKILLFUNC_CONFIG.WIND:
                Manager<BattleManager>.Instance.BattleLog("MagicWind");
                yield return MagicWind(entry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            // 吸血魔法
            case SKILLFUNC_CONFIG.BLOOD:
                Manager<BattleManager>.Instance.BattleLog("MagicBloodAttack");
                yield return MagicBloodAttack(entry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            // 巡航魔法
            case SKILLFUNC_CONFIG.SPIRITATTACK:
                Manager<BattleManager>.Instance.BattleLog("MagicSpiritAttack");
                yield return MagicSpiritAttack(entry);
                break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicAttack Attack 完毕");
    }
    
    // 施法附加表现
    public override IEnumerator OnAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicAttack OnAttack 开始");
        
        // showGuardEffect decides whether the defender shakes on a positive num. Absorbed and
        // nullified spells turn it off, so those show their own animation without the shake.
        var showGuardEffect = true;
        var defender = entry.defender;
        var guardAnimationID = 0u;
        // A reflected spell returns before spawning anything here; its shield and replay are
        // handled in EndAttack.
        if (entry.IsReflectionMagic)
        {
            showGuardEffect = false;
            Manager<BattleManager>.Instance.BattleLog("MagicAttack OnAttack 完毕 1");
            yield break;
        }
        else if (entry.IsAbsorbMagic)
        {
            // 魔法吸收动画 防御方中咒显示
            guardAnimationID = 110121;
            // Effects spawned here are not awaited. Each is registered by hash code and removes
            // itself when its OnCompleted fires, so OnDestroy can stop any that are still playing.
            var effect = EffectFactory.Spawn<EffectEntity>(defender.Center)
                .SetAnimationDataID(guardAnimationID)
                .OnCompleted(a =>
                {
                    var _id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(_id))
                    {
                        m_AnimationEffects.Remove(_id);
                    }
                });
            m_AnimationEffects[effect.GetHashCode()] = effect;
            showGuardEffect = false;
        }
        else if (entry.IsIneffectiveMagic)
        {
            // 魔法无效动画 防御方中咒显示
            guardAnimationID = 110129;
            var effect = EffectFactory.Spawn<EffectEntity>(defender.Center)
                .SetAnimationDataID(guardAnimationID)
                .OnCompleted(a =>
                {
                    var _id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(_id))
                    {
                        m_AnimationEffects.Remove(_id);
                    }
                });
            m_AnimationEffects[effect.GetHashCode()] = effect;
            showGuardEffect = false;
        }
        
        // Shake and guard effects apply only when num is positive; with num 0 or below nothing
        // more is shown. Special guard and magic guard are checked independently, so both
        // animations play at alpha 0.6 if both flags are set.
        if (entry.num > 0)
        {
            if (showGuardEffect)
            {
                defender.StartShake();
            }
            // 特殊防御效果
            if (entry.IsSpecialGuard)
            {
                guardAnimationID = 110098;

                var effect = EffectFactory.Spawn<EffectEntity>(defender.Center)
                    .SetAnimationDataID(guardAnimationID)
                    .SetAlpha(0.6f)
                    .OnCompleted(a =>
                    {
                        var _id = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(_id))
                        {
                            m_AnimationEffects.Remove(_id);
                        }
                    });
                m_AnimationEffects[effect.GetHashCode()] = effect;
            }
            // 魔法防御效果
            if (entry.IsMagicGuard)
            {
                guardAnimationID = 110099;

                var effect = EffectFactory.Spawn<EffectEntity>(defender.Center)
                    .SetAnimationDataID(guardAnimationID)
                    .SetAlpha(0.6f)
                    .OnCompleted(a =>
                    {
                        var _id = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(_id))
                        {
                            m_AnimationEffects.Remove(_id);
                        }
                    });
                m_AnimationEffects[effect.GetHashCode()] = effect;
            }
        }
        Manager<BattleManager>.Instance.BattleLog("MagicAttack OnAttack 完毕 2");
        yield break;
    }

    public override IEnumerator EndAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicAttack EndAttack 开始");
        
        BattleRole attacker = entry.attacker;
        BattleRole defender = entry.defender;

        // The hit branch runs when num is positive, or when num is 0 and the defender did not
        // dodge. The else branch covers a negative num, or a dodge with num 0. For example, num 0
        // with IsMikawashi false still plays a hit with zero damage, while num 0 with IsMikawashi
        // true plays the side-step.
        if (entry.num > 0 || (!entry.IsMikawashi && entry.num == 0))
        {
            // 魔法反射
            if (entry.IsReflectionMagic)
            {
                var complete = false;

                // ANDing with this mask keeps only the listed flags and clears every other bit of
                // CommandFlag before the entry is replayed; of the reflection flags, only
                // REFLECTION_PHYSICS is in the list.
                entry.CommandFlag &= BM_FLAG.NORMAL
                     | BM_FLAG.CRITICAL
                     | BM_FLAG.GUARD
                     | BM_FLAG.AVOIDANCE
                     | BM_FLAG.COUNTER
                     | BM_FLAG.DEATH
                     | BM_FLAG.AKO1
                     | BM_FLAG.STONE
                     | BM_FLAG.MIKAWASHI
                     | BM_FLAG.BODYGUARD
                     | BM_FLAG.SPECIAL_GUARD
                     | BM_FLAG.MAGIC_GUARD
                     | BM_FLAG.CROSS_COUNTER
                     | BM_FLAG.REFLECTION_PHYSICS
                     | BM_FLAG.ABSORB_PHYSICS
                     | BM_FLAG.INEFFECTIVE_PHYSICS
                     | BM_FLAG.ABSORB_MAGIC
                     | BM_FLAG.INEFFECTIVE_MAGIC
                     | BM_FLAG.SUCCESS
                     | BM_FLAG.WAKE_UP
                     | BM_FLAG.INJURY
                     | BM_FLAG.WEAPON_DAMAGE
                     | BM_FLAG.WEAPON_BROKEN
                     | BM_FLAG.EQUIP_DAMAGE
                     | BM_FLAG.EQUIP_BROKEN
                     | BM_FLAG.EQUIP_HURT
                     | BM_FLAG.PET_EXDAGAGE
                     | BM_FLAG.REBIRTH_GUARD
                     | BM_FLAG.BARRIER
                     | BM_FLAG.DAMAGE_UP
                     | BM_FLAG.DAMAGE_DOWN;

                // Swapping the roles on the entry makes the replayed DoMagicAttack land on the
                // original caster. The locals attacker and defender keep the original roles, so
                // the shield below spawns on the role that reflected the spell.
                var t = entry.attacker;
                entry.attacker = entry.defender;
                entry.defender = t;

                var defenderShield = EffectFactory.Spawn<EffectEntity>(defender.Center)
                .SetAnimationDataID(110113)
                .OnCompleted(a =>
                    {
                        var _id = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(_id))
                        {
                            m_AnimationEffects.Remove(_id);
                        }
                        complete = true;
                    });
                m_AnimationEffects[defenderShield.GetHashCode()] = defenderShield;

                Manager<BattleManager>.Instance.BattleLog("等待 complete");
                // The replay starts only after the shield animation completes, since complete is
                // set in the shield's OnCompleted; an effect that never completes stalls here.
                yield return new UnityEngine.WaitUntil(() => complete);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }

                Manager<BattleManager>.Instance.BattleLog("DoMagicAttack");
                // The replay runs Attack, OnAttack and EndAttack with the swapped entry, including
                // the HP change, IsHit and the SkillEnd wait, so this invocation returns right
                // afterwards without repeating them.
                yield return DoMagicAttack(entry);
                
                Manager<BattleManager>.Instance.BattleLog("MagicAttack EndAttack 完毕 1");
                yield break;
            }

            // 魔法吸收
            if (entry.IsAbsorbMagic)
            {
                // num is passed unnegated here, unlike the damage path below, which passes -num.
                // The hit pose, knockback and stone handling are all skipped for absorbed magic.
                defender.ModifyHp(entry.num, true);
                entry.IsHit = true;
                Manager<BattleManager>.Instance.BattleLog("等待 entry.SkillEnd 1");
                // In this class SkillEnd is written only on the BLOOD path: false at its start,
                // then true when MagicBloodAbsorb ends, or at once for skill 300. Other paths wait
                // on the value the entry already holds or that other code sets.
                yield return new UnityEngine.WaitUntil(() => entry.SkillEnd);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                entry.ActionEnd = true;
                Manager<BattleManager>.Instance.BattleLog("MagicAttack EndAttack 完毕 2");
                yield break;
            }

            // 魔法无效
            if (entry.IsIneffectiveMagic)
            {
                // Nullified magic changes no HP; it only marks the hit and waits for SkillEnd,
                // like the absorb case.
                entry.IsHit = true;
                Manager<BattleManager>.Instance.BattleLog("等待 entry.SkillEnd 2");
                yield return new UnityEngine.WaitUntil(() => entry.SkillEnd);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                entry.ActionEnd = true;
                Manager<BattleManager>.Instance.BattleLog("MagicAttack EndAttack 完毕 3");
                yield break;
            }

            //技能为超魔法时播放的音效
            if (topEntry.SkillId == 300 && topEntry.SkillLevel >= 9)
            {
                Singleton<AudioUtil>.Instance.PlaySE(282);
            }

            // 扣血
            if (entry.exnum > 0)
            {
                // With bonus damage the total is still num, split over two calls: num 120 with
                // exnum 20 applies -100, then -20 with the third argument true.
                defender.ModifyHp(-(entry.num - entry.exnum), true);
                defender.ModifyHp(-entry.exnum, true, true);
            }
            else
            {
                // Without exnum the whole num is removed in one call, and the second argument that
                // the other calls pass as true is omitted.
                defender.ModifyHp(-entry.num);
            }

            // 反射不显示击打受害者
            // 魔吸不显示击打受害者
            if (!entry.IsReflectionMagic && !entry.IsAbsorbMagic && !entry.IsIneffectiveMagic && topEntry.Perform.SkillFunc != SKILLFUNC_CONFIG.ICE)
            {
                // 被击打
                var Count = topEntry.Perform.HitEffect.Count;
                // Random.Range with int arguments excludes the upper bound, so the index runs from
                // 0 to Count-1 and HitEffect must hold at least one id; with three ids, each is
                // picked with chance one in three.
                var animationID = (uint)topEntry.Perform.HitEffect[UnityEngine.Random.Range(0, Count)];
                entry.defender.ShowAttackEffect(animationID);
            }
            
            if (entry.IsCritical)
            {
                // A critical hit layers two effects on the defender, an animation id at alpha 0.6
                // and a prefab spawned by the name CriticalEffect; both stay tracked until they
                // complete.
                var criticalEffect = EffectFactory.Spawn<EffectEntity>(defender.Center)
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
                m_AnimationEffects[criticalEffect.GetHashCode()] = criticalEffect;

                var effect = EffectFactory.Spawn("CriticalEffect", defender.Center)
                    .OnCompleted(a =>
                    {
                        var _id = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(_id))
                        {
                            m_AnimationEffects.Remove(_id);
                        }
                    });
                m_AnimationEffects[effect.GetHashCode()] = effect;
            }

            // 受害者开始变速
            defender.SetTimeScale(1f);

            // 解除睡眠特效
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
            {
                // A sleeping defender has its sleep debuff visuals cleared when this hit lands.
                defender.debuffEffectManager.ClearNormalDebuffEffect();
            }

            // 停止抖动
            defender.StopShake();

            // 被石化
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            {
                // 已经死亡
                if (entry.IsDeath)
                {
                    // A defender already turned to stone gets no wound pose and no knockback. On
                    // death, every role is slowed to 0.125 speed for 0.5 s of battle time, and
                    // full speed is restored before Dead begins.
                    var complete = false;
                    BattleRoleContainer.SetAllRoleTimeScale(0.125f);
                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(DeathTimeDuration);");
                    yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    BattleRoleContainer.SetAllRoleTimeScale(1f);
                    Manager<BattleManager>.Instance.BattleLog("启用 Dead 协程");
                    // Dead runs as a tracked coroutine that is not awaited here, so EndAttack goes
                    // on while the death plays, and DoAction's final wait holds until it ends.
                    var observable = Observable.FromCoroutine(() => Dead(entry));
                    var _id = observable.GetHashCode();
                    complete = false;
                    var disposable = observable.Subscribe(_ =>
                        {
                            complete = true;
                            if (m_IDisposables.ContainsKey(_id))
                            {
                                m_IDisposables.Remove(_id);
                            }
                        });
                    // complete becomes true only if the coroutine finished during Subscribe. In
                    // that case the subscriber has already run, and storing the disposable would
                    // leave a key that nothing removes, so DoAction's final wait would never pass.
                    if (!complete)
                    {
                        m_IDisposables[_id] = disposable;
                    }
                }
                // This branch returns after its SkillEnd wait, so the stone debuff display at the
                // end of the method is not reached for a defender that was already stone.
                entry.IsHit = true;
                Manager<BattleManager>.Instance.BattleLog("entry.SkillEnd");
                yield return new UnityEngine.WaitUntil(() => entry.SkillEnd);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                entry.ActionEnd = true;
                Manager<BattleManager>.Instance.BattleLog("MagicAttack EndAttack 完毕 4");
                yield break;
            }
            else
            {
                if (entry.IsKickOff01)
                {
                    // A KickOff01 hit holds the defender on one frame of WOUNDED3_0 for
                    // int.MaxValue, and later skips the knockback on death. Guarded hits use
                    // WOUNDED3_1, all others WOUNDED3_0.
                    defender.PlaySingleFrame(ActionType.WOUNDED3_0, int.MaxValue);
                }
                else if (entry.IsMagicGuard || entry.IsSpecialGuard)
                {
                    defender.Play(ActionType.WOUNDED3_1);
                } 
                else
                {
                    defender.Play(ActionType.WOUNDED3_0);
                }           
                // Both roles are frozen for the hit. Without a death they are set back to 1 in the
                // same frame; with a death, the reset to 1 comes after the 0.5 s pause below.
                attacker.SetTimeScale(0f);
                defender.SetTimeScale(0f);

                // 死亡
                if (entry.IsDeath)
                {
                    // During the pause every role runs at 0.125 speed. The wait is 0.5 s of battle
                    // time, which is 0.5 s of real time at BattleTimeScale 1.
                    BattleRoleContainer.SetAllRoleTimeScale(0.125f);
                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(DeathTimeDuration)");
                    yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    BattleRoleContainer.SetAllRoleTimeScale(1f);
                }

                attacker.SetTimeScale(1f);
                defender.SetTimeScale(1f);

                if (entry.IsDeath)
                {
                    var complete = false;
                    if (!entry.IsKickOff01)
                    {
                        if (entry.IsCritical)
                        {
                            Manager<BattleManager>.Instance.BattleLog("CriticalBack 1");
                            // CriticalBack takes the attacker, while AttackBack takes
                            // entry.AttackPosition. MagicWind sets that to the last spiral point
                            // and MagicSpiritAttack to the curve's control point; other elements
                            // leave the value the entry already holds.
                            yield return CriticalBack(defender, attacker);
                        }
                        else
                        {
                            Manager<BattleManager>.Instance.BattleLog("AttackBack 2");
                            yield return AttackBack(defender, entry.AttackPosition);
                        }
                        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        {
                            yield break;
                        }
                        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.3f)");
                        // A 0.3 s battle-time pause separates the knockback from the start of
                        // Dead.
                        yield return new WaitForSeconds(0.3f / Manager<BattleManager>.Instance.BattleTimeScale);
                        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        {
                            yield break;
                        }
                    }
                    Manager<BattleManager>.Instance.BattleLog("启用 Dead 协程");
                    var observable = Observable.FromCoroutine(() => Dead(entry));
                    var _id = observable.GetHashCode();
                    complete = false;
                    var disposable = observable.Subscribe(_ =>
                    {
                        complete = true;
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                    });
                    if (!complete)
                    {
                        m_IDisposables[_id] = disposable;
                    }
                }
                else if (!entry.IsReflectionMagic && !entry.IsAbsorbMagic && !entry.IsIneffectiveMagic)
                {
                    if (entry.IsCritical)
                    {
                        Manager<BattleManager>.Instance.BattleLog("CriticalBack 2");
                        yield return CriticalBack(defender, attacker);
                    }
                    else
                    {
                        Manager<BattleManager>.Instance.BattleLog("AttackBack 2");
                        yield return AttackBack(defender, entry.AttackPosition);
                    }
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.3f)");
                    yield return new WaitForSeconds(0.3f / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    Manager<BattleManager>.Instance.BattleLog("defender.Return");
                    // A surviving defender is knocked back, waits 0.3 s of battle time and is then
                    // returned. This is the same order as the death path, but it ends with Return
                    // instead of Dead.
                    yield return defender.Return(null, false);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
            }
        }
        else
        {
            // mika被防御
            if (entry.IsMikawashi)
            {
                // The side-step moves the defender 0.9 units further along the line from the
                // attacker's start position to its own, facing the attacker. With the attacker at
                // (0,0) and the defender at (3,4), origin is (0.6,0.8), so the step adds
                // (0.54,0.72) to the current position.
                var direction = (defender.InitPosition - entry.attacker.InitPosition);
                var origin = direction.normalized;
                var targetPos = defender.CurrentPosition + origin * 0.9F;
                Manager<BattleManager>.Instance.BattleLog("defender.EchoesMove 1");
                yield return defender.EchoesMove(targetPos, -origin, defender.MoveSpeed);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
            }
            // This pause runs for every else-branch case, so a negative num without a dodge just
            // waits 0.2 s of battle time.
            yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            // 回到原位
            if (entry.IsMikawashi)
            {
                // The move back targets InitPosition rather than reversing the first step. Setting
                // returnCompleted releases a DoAction that waits for this role to be back in
                // place.
                var backDirection = (defender.InitPosition - attacker.InitPosition).normalized;
                Manager<BattleManager>.Instance.BattleLog("defender.EchoesMove 2");
                yield return defender.EchoesMove(defender.InitPosition, -backDirection, defender.MoveSpeed);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                defender.returnCompleted = true;
            }
        }

        // IsHit releases MagicBloodAbsorb, which waits for it before healing. SkillEnd is then
        // awaited, so the entry does not end before the drain finishes.
        entry.IsHit = true;
        Manager<BattleManager>.Instance.BattleLog("等待 entry.SkillEnd");
        yield return new UnityEngine.WaitUntil(() => entry.SkillEnd);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        entry.ActionEnd = true;
        // A stone result that did not kill shows a debuff effect and sets AnimationSpeed to 0, so
        // the defender stays frozen.
        if (entry.IsStone && !defender.IsDead)
        {
            defender.debuffEffectManager.ShowNormalDebuffEffect(110077, false);
            defender.AnimationSpeed = 0;
        }

        Manager<BattleManager>.Instance.BattleLog("MagicAttack EndAttack 结束");
    }

    private IEnumerator MagicEarth(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicEarth 开始");
        
        // One effect number is picked at random from SkillEffectNos (index 0 to Count-1), so the
        // list must be non-empty. The defender plays it at the entry's SkillLevel, which DoAction
        // copied from topEntry.
        var index = UnityEngine.Random.Range(0, topEntry.Perform.SkillEffectNos.Count);
        var no = (uint)topEntry.Perform.SkillEffectNos[index];

        Manager<BattleManager>.Instance.BattleLog("entry.defender.SkillEffectEarth");
        yield return entry.defender.SkillEffectEarth(no, entry.SkillLevel);
        Manager<BattleManager>.Instance.BattleLog("MagicEarth 结束");
    }

    private IEnumerator MagicIce(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicIce 开始");
        
        bool complete = false;

        var index = UnityEngine.Random.Range(0, topEntry.Perform.SkillEffectNos.Count);
        var no = (uint)topEntry.Perform.SkillEffectNos[index];

        Manager<BattleManager>.Instance.BattleLog("entry.defender.SkillEffectSingle");
        // The third argument is true when the spell is absorbed, nullified or reflected. Each
        // callback spawns a random hit effect; a callback with endDamage true then ends the wait,
        // while one with false shakes the defender, poses it and pushes it back.
        yield return entry.defender.SkillEffectSingle(entry.defender.CurrentPosition, no, entry.IsAbsorbMagic || entry.IsIneffectiveMagic || entry.IsReflectionMagic, endDamage =>
        {
            var Count = topEntry.Perform.HitEffect.Count;
            var animationID = (uint)topEntry.Perform.HitEffect[UnityEngine.Random.Range(0, Count)];
            // The hit effect is spawned at Center offset by -Vector3.forward (one unit lower on
            // z), with alpha 0.9 and looping off.
            var effect = EffectFactory.Spawn<EffectEntity>(entry.defender.Center - Vector3.forward)
            .SetAnimationDataID(animationID)
            .SetAlpha(0.9f)
            .SetLoop(false)
            .OnCompleted(a =>
            {
                var _id = a.GetHashCode();
                if (m_AnimationEffects.ContainsKey(_id))
                {
                    m_AnimationEffects.Remove(_id);
                }
            });
            m_AnimationEffects[effect.GetHashCode()] = effect;
            if (endDamage)
            {
                complete = true;
                return;
            }
            entry.defender.StartShake();
            if (entry.IsMagicGuard || entry.IsSpecialGuard)
            {
                entry.defender.Play(ActionType.WOUNDED1_1);
            }
            else
            {
                entry.defender.PlaySingleFrame(ActionType.WOUNDED1_0, int.MaxValue);
            }
            // 冰冻击退一帧
            entry.defender.PlaySingleFrame(ActionType.WOUNDED1_0, int.MaxValue);
            // The push follows the attacker-to-defender direction. The defender faces the reverse
            // of that direction and moves 0.08 units away on each call, so five non-final
            // callbacks against a still attacker move it 0.4 units.
            var vec = (entry.defender.CurrentPosition - entry.attacker.CurrentPosition).normalized;
            var dir = DirectionExtension.Vector2ToDirection(vec);
            entry.defender.CurrentDirection = dir.Reverse();
            var pos = entry.defender.CurrentPosition + vec * 0.08f;
            entry.defender.CurrentPosition = pos;
        });
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        // complete is set only by a callback with endDamage true, so the wait goes on after
        // SkillEffectSingle returns until such a callback arrives.
        yield return new WaitUntil(() =>
        {
            return complete;
        });
        Manager<BattleManager>.Instance.BattleLog("MagicIce 结束");
    }

    private IEnumerator MagicFire(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicFire 开始");
        
        var index = UnityEngine.Random.Range(0, topEntry.Perform.SkillEffectNos.Count);
        var no = (uint)topEntry.Perform.SkillEffectNos[index];

        Manager<BattleManager>.Instance.BattleLog("entry.defender.SkillEffectSingle");
        // Fire plays at the defender's Center, whereas ice uses CurrentPosition.
        yield return entry.defender.SkillEffectSingle(entry.defender.Center, no);
        Manager<BattleManager>.Instance.BattleLog("MagicFire 结束");
    }

    /// <summary>
    /// Builds the path in a frame whose start is (0,0). A pivot is chosen on the line to targetPos
    /// at 60% to 100% of its length; each step then places a point on a circle around the pivot
    /// whose radius shrinks by 10% while the angle turns 18°, which draws an inward spiral.
    /// </summary>
    private Vector3[] CalcMagicMovePath(Vector2 targetPos)
    {
        var paths = new List<Vector3>();
        var startPos = Vector2.zero;
        paths.Add(startPos);
        Quaternion rotation;
        
        // 起始点和目标点构成的长度
        float distance = Vector2.Distance(startPos, targetPos);
        // 起始点到目标点的归一化方向
        Vector2 normalizedDirection = (targetPos - startPos).normalized;
        // 随机获取一个长度 在目标点的前方60%-100%处 作为S线向右结束点
        float randomLength = Random.Range(distance * 0.6f, distance * 1f);
        Vector2 randomPosition = (normalizedDirection * randomLength) + startPos;
        // 当前位置与终点的距离
        float currDistance = Vector2.Distance(startPos, randomPosition);
        // 随机旋转方向
        int offsetDirec = Random.Range(0, 2);
        
        var reached = false;
        while (!reached)
        {
            // 转向角度 18°
            rotation = Quaternion.AngleAxis(18, offsetDirec == 1 ? Vector3.back : Vector3.forward);
            // Steps come in batches of 8 to 14, since Random.Range excludes 15, and a batch of 10
            // becomes 11. The stop test runs after every single step, and a new batch starts
            // whenever one runs out.
            var stepCount =  Random.Range(8, 15);
            if (stepCount % 5 == 0)
            {
                stepCount++;
            }
            
            for (int j = 0; j < stepCount; j++)
            {
                // Worked example: target (5,0) with randomLength 4 gives pivot (4,0) and radius 4.
                // After n steps the radius is 4×0.9^n, which first drops below 0.24 at n = 27,
                // after about 486° of turning.
                currDistance *= 0.9f;
                // 获取当前点的归一化方向向量
                normalizedDirection = (randomPosition - startPos).normalized;
                // 反方向 基于偏移目标点旋转向量 获得当前要偏移的点
                var newVector = (Vector2)(rotation * (-normalizedDirection) * currDistance) + randomPosition;
                startPos = newVector;
                paths.Add(newVector);
                var currToTargetDistance = Vector2.Distance(startPos, targetPos);
                // The spiral stops when the radius falls below 0.24 or the point comes within 0.24
                // of targetPos. The test follows at least one added point, so the returned path
                // always has at least three points, even when targetPos is (0,0).
                if (currDistance < 0.24f
                    || currToTargetDistance < 0.24f)
                {
                    reached = true;
                    break;
                }
            }
        }
        // targetPos is appended last, so the spiral ends with a straight hop to the target.
        paths.Add(targetPos);
        return paths.ToArray();
    }
    
    private IEnumerator MagicWind(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicWind 开始");
        
        var paths = CalcMagicMovePath(entry.defender.CurrentPosition);
        // The path always has at least three points, so Length-2 is the last spiral point before
        // the target; it is stored for the AttackBack call in EndAttack.
        entry.AttackPosition = paths[paths.Length - 2];

        // Sound 268 plays below level 7 and sound 269 from level 7 up, once at launch and again
        // when the wind effect finishes.
        if (topEntry.SkillLevel < 7)
        {
            Singleton<AudioUtil>.Instance.PlaySE(268);
        }
        else
        {
            Singleton<AudioUtil>.Instance.PlaySE(269);
        }
 
        Manager<BattleManager>.Instance.BattleLog("entry.attacker.SkillEffectWind");
        // The wind effect travels from the attacker along the computed path and uses only the
        // first entry of SkillEffectNos.
        yield return entry.attacker.SkillEffectWind(paths, (uint)topEntry.Perform.SkillEffectNos[0], topEntry.SkillLevel);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        if (topEntry.SkillLevel < 7)
        {
            Singleton<AudioUtil>.Instance.PlaySE(268);
        }
        else
        {
            Singleton<AudioUtil>.Instance.PlaySE(269);
        }
        Manager<BattleManager>.Instance.BattleLog("MagicWind 完毕");
    }

    private IEnumerator MagicBloodAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicBloodAttack 开始");
        
        // SkillEnd is reset first, so EndAttack's wait on it cannot pass before this blood path
        // has finished.
        entry.SkillEnd = false;
        bool complete = false;

        var conversionNo = (uint)topEntry.Perform.SkillEffectNos[0];
        var conversionEffect = EffectFactory.Spawn<EffectEntity>(entry.defender.CurrentPosition)
        .SetAnimationDataID(conversionNo)
        .SetAlpha(0.6f)
        .SetSpeed(1f)
        .SetLoop(false)
        .OnCompleted(a =>
        {
            complete = true;
            var _id = a.GetHashCode();
            if (m_AnimationEffects.ContainsKey(_id))
            {
                m_AnimationEffects.Remove(_id);
            }
        });
        m_AnimationEffects[conversionEffect.GetHashCode()] = conversionEffect;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new UnityEngine.WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        // With reflection, only ReflectionBloodMagicFlag is set here and SkillEnd stays false.
        // MagicBloodAbsorb later reads the flag to heal entry.defender instead of entry.attacker.
        if (entry.IsReflectionMagic)
        {
            entry.ReflectionBloodMagicFlag = true;
        }
        else if (topEntry.SkillId != 300)
        {
            Manager<BattleManager>.Instance.BattleLog("协程 MagicBloodAbsorb 开启");
            // MagicBloodAbsorb runs detached, and Attack returns without waiting for it. It can
            // only finish after EndAttack sets IsHit.
            var observable = Observable.FromCoroutine(() => MagicBloodAbsorb(entry));
            var _id = observable.GetHashCode();
            
            complete = false;
            var disposable = observable.Subscribe(_ =>
                {
                    complete = true;
                    if (m_IDisposables.ContainsKey(_id))
                    {
                        m_IDisposables.Remove(_id);
                    }
                });
            if (!complete)
            {
                m_IDisposables[_id] = disposable;
            }
        }
        else
        {
            // Skill 300 skips the drain entirely and ends the skill at once.
            entry.SkillEnd = true;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicBloodAttack 完毕");
    }

    private IEnumerator MagicBloodAbsorb(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("MagicBloodAbsorb 开始");
        Manager<BattleManager>.Instance.BattleLog("entry.IsHit");
        // Together with EndAttack this forms a handshake: this coroutine waits for IsHit from
        // EndAttack, and EndAttack waits for the SkillEnd set at the end here, so the heal always
        // follows the damage.
        yield return new WaitUntil(() => entry.IsHit);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        if (!entry.IsAbsorbMagic && !entry.IsIneffectiveMagic)
        {
            // When ReflectionBloodMagicFlag is set, entry.defender receives the heal and the
            // effect instead of entry.attacker.
            var attacker = entry.ReflectionBloodMagicFlag ? entry.defender : entry.attacker;
            var complete = false;

            // This uses the second entry of SkillEffectNos, so BLOOD skills need at least two
            // effect numbers.
            var conversionNo = (uint)topEntry.Perform.SkillEffectNos[1];
            var conversionEffect = EffectFactory.Spawn<EffectEntity>(attacker.CurrentPosition)
            .SetAnimationDataID(conversionNo)
            .SetAlpha(0.6f)
            .SetSpeed(1f)
            .SetLoop(false)
            .OnCompleted(a =>
                {
                    var _id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(_id))
                    {
                        m_AnimationEffects.Remove(_id);
                    }
                    complete = true;
                });
            m_AnimationEffects[conversionEffect.GetHashCode()] = conversionEffect;

            Manager<BattleManager>.Instance.BattleLog("complete");
            yield return new WaitUntil(() => complete);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            
            if (entry.num > 0)
            {
                // The drained amount is half of num, applied as a positive change: num 80 restores
                // 40. Absorbed or nullified spells skip both the effect and the heal.
                attacker.ModifyHp(entry.num / 2, true);
            }
        }

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f)");
        // The 0.2 s battle-time pause before SkillEnd runs on every path, including absorbed and
        // nullified spells.
        yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        entry.SkillEnd = true;
        Manager<BattleManager>.Instance.BattleLog("MagicBloodAbsorb 完毕");
    }
    
    private IEnumerator MagicSpiritAttack(CommandEntry entry)
    {
        Manager<BattleManager>.Instance.BattleLog("MagicWind 开始");
        // The control point lies 1 to 8 units along x and -4 to 6 units in height from the caster,
        // so each cast curves differently. The same point is stored as AttackPosition for the
        // knockback in EndAttack.
        var xOffset = Random.Range(1f, 8f);
        var heightOffset = Random.Range(-4f, 6f);
        Vector3 magicPos = entry.attacker.CurrentPosition;
        Vector3 magicTargetPos = entry.defender.CurrentPosition;
        Vector3 middlePos = magicPos + new Vector3(xOffset, heightOffset, 0);
        // The 0.05 argument is passed to the curve sampler in Util as its step.
        var bezierPaths = Util.GetBezierStep2(magicPos, magicTargetPos, middlePos, 0.05f).ToArray();
        entry.AttackPosition = middlePos;
        // As with wind, only the first entry of SkillEffectNos is used.
        yield return entry.attacker.SkillEffectBezier(bezierPaths, (uint)topEntry.Perform.SkillEffectNos[0]);
    }
    
    // 运行时的全屏特效形变+移动
    private IEnumerator ShowFullScreenEffect(bool needFlyOut = false)
    {
        // The full-screen effect always belongs to topEntry's attacker, not to a sub-entry.
        var attacker = topEntry.attacker;

        // effectSpeed is read as units per second, because both tweens below are speed-based.
        float effectSpeed = 6.0f;
        bool rotate = false;
        Vector3 pos;
        Vector3 desPos;
        // 是超科技
        if (topEntry.SkillId == 300)
        {
            attacker.Play(ActionType.MAGIC4_0);
            Singleton<AudioUtil>.Instance.PlaySE(268);
            // For skill 300 the effect flies from (-1.78,0.45) to (2.2,-0.5), turned 180°, when
            // the caster is on the left and not mirrored, or on the right and mirrored; all other
            // cases fly the reverse way without rotation.
            if (!attacker.isMirrorSide && attacker.Side == EntrySide.Left)
            {
                pos = new Vector3(-1.78f, 0.45f, 0);
                desPos = new Vector3(2.2f, -0.5f, 0);
                rotate = true;
            }
            else if (!attacker.isMirrorSide && attacker.Side == EntrySide.Right)
            {
                pos = new Vector3(2.2f, -0.5f, 0);
                desPos = new Vector3(-1.78f, 0.45f, 0);
            }
            else if (attacker.isMirrorSide && attacker.Side == EntrySide.Right)
            {
                pos = new Vector3(-1.78f, 0.45f, 0);
                desPos = new Vector3(2.2f, -0.5f, 0);
                rotate = true;
            }
            else
            {
                pos = new Vector3(2.2f, -0.5f, 0);
                desPos = new Vector3(-1.78f, 0.45f, 0);
            }
        }
        else
        {
            attacker.Play(ActionType.MAGIC6_0);
            // Other full-screen skills always fly from (1.2,-0.65) to (-0.65,1.2), whatever the
            // side or mirroring.
            pos = new Vector3(1.2f, -0.65f, 0);
            desPos = new Vector3(-0.65f, 1.2f, 0);
        }

        attacker.AutoBackToIdle();
        // 等待主体攻击抬手
        yield return new WaitForSeconds(0.6f);
        // The 0.6 s wait just above is the only timed wait in this class that is not divided by
        // BattleTimeScale.
        var animationNo = (uint)topEntry.Perform.SkillEffectNos[0];
        // The effect loops, so it stays on screen until Stop is called, either at the end of this
        // method or when the fly-out tween completes.
        var effect = EffectFactory.Spawn<EffectEntity>(pos)
        .SetAnimationDataID(animationNo)
        .SetLoop(true)
        .OnCompleted(a =>
        {
            var _id = a.GetHashCode();
            if (m_AnimationEffects.ContainsKey(_id))
            {
                m_AnimationEffects.Remove(_id);
            }
        });
        m_AnimationEffects[effect.GetHashCode()] = effect;
        if (rotate)
        {
            effect.transform.localRotation = Quaternion.Euler(0, 0, 180);
        }
        // dir is the unit travel direction, reused below to aim the fly-out.
        var dir = (desPos - pos).normalized;

        var moveComplete = false;
        // 是超科技 额外音效
        if (topEntry.SkillId == 300)
        {
            Singleton<AudioUtil>.Instance.PlaySE(429);
        }
        // SetSpeedBased makes effectSpeed a speed of 6 units per second. The skill 300 flight of
        // about 4.09 units takes about 0.68 s, and the other flight of about 2.62 units about 0.44
        // s. OnComplete stops sound 429, plays sound 255 and releases the wait below.
        var tweener = effect.transform.DOMove(desPos, effectSpeed).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() =>
        {
            Singleton<AudioUtil>.Instance.StopSE(429);
            moveComplete = true;
            Singleton<AudioUtil>.Instance.PlaySE(255);
        });
        // Registering the tweener lets SetGlobalTimeScale change its speed, and lets OnDestroy
        // invoke its OnComplete so that moveComplete still gets set.
        m_Tweeners.Add(tweener);
        yield return new WaitUntil(() => moveComplete);
        if (needFlyOut)
        {
            // The fly-out continues in the same direction with the vector scaled by 10. It runs as
            // a tracked subscription, so DoAction can start the per-target coroutines while it
            // plays.
            var observable = Observable.FromCoroutine(() => EffectFlyOut(effect, dir * 10f, effectSpeed));
            var _id = observable.GetHashCode();

            bool complete = false;
            var disposable = observable.Subscribe(_ =>
            {
                complete = true;
                if (m_IDisposables.ContainsKey(_id))
                {
                    m_IDisposables.Remove(_id);
                }
            });
            if (!complete)
            {
                m_IDisposables[_id] = disposable;
            }
        }
        else
        {
            // Without a fly-out, the effect is stopped where the move ended.
            effect.Stop();
        }
    }

    // 特效飞出
    private IEnumerator EffectFlyOut(EffectEntityBase effect, Vector3 dir, float speed)
    {
        var complete = false;
        // DOMove takes dir itself as the world target. With the vector scaled by 10 in
        // ShowFullScreenEffect, the effect heads for the point 10 units from the world origin in
        // its direction of travel, again at 6 units per second.
        var tweener = effect.transform.DOMove(dir * 1f, speed).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() =>
        {
            effect.Stop();
            complete = true;
        });
        // The tweener starts at the current global time scale, because SetGlobalTimeScale reaches
        // only the tweeners present when it is called.
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;
        m_Tweeners.Add(tweener);
        yield return new UnityEngine.WaitUntil(() => complete);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        foreach (var item in m_Tweeners)
        {
            if (item.IsActive())
            {
                // Kill alone does not run OnComplete, so it is invoked first. This sets the
                // moveComplete and complete flags, plays the closing sound and stops the fly-out
                // effect, releasing any coroutines that wait on those flags.
                item.onComplete?.Invoke();
                item.Kill();
            }
        }
        m_Tweeners.Clear();
        // Iterates over a snapshot of the entries, and the dictionary is cleared afterwards
        // instead of relying on each subscriber to remove its own key.
        foreach (var item in m_IDisposables.ToList())
        {
            item.Value.Dispose();
        }
        m_IDisposables.Clear();
        // Iterates over a copy because Stop may fire OnCompleted callbacks that remove keys from
        // m_AnimationEffects during the loop. Only effects with autoDespawn false are despawned
        // here.
        foreach (var item in m_AnimationEffects.ToList())
        {
            item.Value.Stop();
            if (!item.Value.autoDespawn)
            {
                EffectFactory.Despawn(item.Value, true);
            }
        }
        m_AnimationEffects.Clear();
    }
    
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);
        // Only EffectEntity instances receive the new scale; other EffectEntityBase types are
        // skipped by the as cast. A copy is iterated because effects may complete and remove
        // themselves during the call.
        foreach (var item in m_AnimationEffects.ToList())
        {
            (item.Value as EffectEntity)?.SetGlobalTimeScale(value);
        }
        foreach (var item in m_Tweeners)
        {
            // Killed or finished tweeners are skipped; active ones take the value directly as
            // their timeScale.
            if (item.IsActive())
            {
                item.timeScale = value;
            }
        }
    }
}
