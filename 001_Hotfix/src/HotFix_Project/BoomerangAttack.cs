/*
 * Plays a thrown-boomerang skill. The attacker sings the skill and throws, then a looping effect
 * curves out to the first target, flies straight to each target in turn and curves back to where
 * it started. OnAttack and EndAttack run for each target while the flight goes on. OnAttack
 * applies damage, guard, reflect or absorb effects, hurt reactions, dodges and petrification.
 * Spawned effects, tweens and Rx subscriptions are tracked in three collections so OnDestroy can
 * finish and release them and SetGlobalTimeScale can retune them, and a stop check after each wait
 * ends the coroutines early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using cfg;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

public class BoomerangAttack : BaseAction
{
    public override SKILLACTION_CONFIG AttackMode => SKILLACTION_CONFIG.BOOMERANG;

    /// <summary>
    /// Every tween this action starts is added here and only removed by the Clear in OnDestroy, so
    /// OnDestroy and SetGlobalTimeScale reach each one still active.
    /// </summary>
    private List<DG.Tweening.Tweener> m_Tweeners = new List<DG.Tweening.Tweener>();
    /// <summary>
    /// Effects keyed by GetHashCode; each entry is removed by the effect's own OnCompleted handler
    /// or, for the boomerang, when it lands back; leftovers are stopped in OnDestroy.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Subscriptions still running, keyed by their observable's hash code; each removes itself in
    /// its OnNext, and the last wait in DoAction needs this to be empty.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();

    public override IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        if (topEntry.attacker != null)
        {
            yield return SkillSinging(topEntry.attacker);

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            
            // For skill id 1002 the attacker first moves to the world origin and pauses 0.2 s
            // before the throw.
            if (topEntry.SkillId == 1002)
            {
                yield return topEntry.attacker.MoveToDestination(Vector3.zero, Vector3.zero);
                yield return new WaitForSeconds(0.2f);
            }
        }

        Manager<BattleManager>.Instance.BattleLog($"BoomerangAttack DoAction 开始");
        int cnt = 0;

        var attacker = topEntry.attacker;
        var srcPos = attacker.Entity.DisplaySys.GetCenterWorldPos();
        // The outbound arc aims at the first entry's defender, so EntryList must hold at least one
        // entry.
        var targetPos = topEntry.EntryList[0].defender.CurrentPosition;
        var dir = (targetPos - srcPos).normalized;
        // Curve control point: 80% of the way to the target, pushed 1.2 units along the negated
        // perpendicular. E.g. src (0,0), target (5,0): dir (1,0), 0.8*5 gives (4,0), Perpendicular
        // is (0,1), negated (0,-1), so pos1 is (4,-1.2).
        var pos1 = srcPos + dir * Vector2.Distance(srcPos, targetPos) * 0.8f +
                   (Vector3)(-Vector2.Perpendicular(dir)) * 1.2f;
        var path = new Vector3[3] {srcPos, pos1, targetPos};

        attacker.SetAttackCallback(null);
        Manager<BattleManager>.Instance.BattleLog($"attacker.Throw");
        yield return attacker.Throw();
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        
        // Auto-despawn is turned off, so this effect is despawned by hand when it lands back or by
        // OnDestroy.
        var boomerang = EffectFactory.Spawn<EffectEntity>(srcPos)!
            .SetAnimationDataID(103000)
            .SetLoop(true)
            .OnCompleted(a =>
            {
                var _id = a.GetHashCode();
                if (m_AnimationEffects.ContainsKey(_id))
                    m_AnimationEffects.Remove(_id);
            });
        boomerang.SetAutoDespawn(false);
        m_AnimationEffects[boomerang.GetHashCode()] = boomerang;

        bool doPathComplete = false;
        BattleDataHolder.SetActionTarget(attacker.Index, boomerang.transform);
        DG.Tweening.Tweener tweener = null;
        // A 0.5 s Catmull-Rom path through the three points at path resolution 10; timeScale is
        // set right after creation so the flight follows the current global battle speed.
        tweener = boomerang.transform.DOPath(path, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                doPathComplete = true;
            });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 doPathComplete 1");
        // The stop check after each wait ends the coroutine once the runner has stopped, even
        // though tweens may have completed.
        yield return new WaitUntil(() => doPathComplete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        
        // Targets are visited one after another: a speed-based move at 13 units per second to each
        // defender's current position, with the hit started only on arrival.
        for (int i = 0; i < topEntry.EntryList.Count; i++)
        {
            var entry = topEntry.EntryList[i];
            bool endFlag = false;
            DG.Tweening.Tweener tweener3 = null;
            tweener3 = boomerang.transform.DOMove(entry.defender.CurrentPosition, 13f)
                .SetSpeedBased()
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    endFlag = true;
                });
            m_Tweeners.Add(tweener3);
            tweener3.timeScale = BattleRoleContainer.GlobalTimeScale;

            Manager<BattleManager>.Instance.BattleLog($"等待 endFlag");
            yield return new WaitUntil(() => endFlag);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            
            entry.Weapon = WeaponType.BOOMERANG;
            Manager<BattleManager>.Instance.BattleLog($"开启 OnAttack 协程");
            // OnAttack then EndAttack run as one Rx sequence that is not awaited here, so the
            // boomerang flies on while each hit plays out; cnt counts the finished sequences for
            // the wait further down.
            var attackRx = Observable.FromCoroutine(() => OnAttack(entry))
                .SelectMany(() => EndAttack(entry));
            var _id = attackRx.GetHashCode();
            bool complete = false;
            // If the sequence finishes inside Subscribe, its callback runs before the dictionary
            // insert; the complete flag then skips the insert so no finished entry is left behind.
            // AddTo ties the subscription to the attacker entity.
            var disposable = attackRx.Subscribe(_ =>
            {
                cnt++;
                complete = true;
                if (m_IDisposables.ContainsKey(_id))
                    m_IDisposables.Remove(_id);
            }).AddTo(entry.attacker.Entity);
            if (!complete)
                m_IDisposables[_id] = disposable;
        }

        // Return curve starts where the boomerang is now. Its control point lies 20% of the
        // source-to-last-target distance back toward the source, plus 1.3 units along the negated
        // perpendicular, and it ends at srcPos. E.g. src (0,0), last target (5,0): dir (-1,0),
        // offset (0,1.3), so the control point is (4,1.3), giving a loop with the outbound arc.
        var pos = topEntry.EntryList[topEntry.EntryList.Count - 1].defender.CurrentPosition;
        dir = (srcPos - pos).normalized;
        pos1 = -Vector2.Perpendicular(dir);
        var destance = Vector2.Distance(srcPos, pos);
        path = new Vector3[3] { boomerang.transform.position,
            boomerang.transform.position + dir * destance * 0.2f + pos1 * 1.3f, srcPos };
        doPathComplete = false;
        DG.Tweening.Tweener tweener2 = null;
        tweener2 = boomerang.transform.DOPath(path, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                doPathComplete = true;
            });
        m_Tweeners.Add(tweener2);
        tweener2.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 doPathComplete 2");
        yield return new WaitUntil(() => doPathComplete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        
        // The tracking entry is removed before the despawn so OnDestroy cannot stop and despawn
        // the same boomerang again.
        Singleton<AudioUtil>.Instance.PlaySE(216);
        if (m_AnimationEffects.ContainsKey(boomerang.GetHashCode()))
            m_AnimationEffects.Remove(boomerang.GetHashCode());
        boomerang.Stop();
        EffectFactory.Despawn(boomerang);

        Manager<BattleManager>.Instance.BattleLog($"等待 cnt == topEntry.EntryList.Count");
        // Waits until every target's OnAttack/EndAttack sequence has reported, which can be after
        // the boomerang has already returned.
        yield return new WaitUntil(() => cnt == topEntry.EntryList.Count);
        if(BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        
        topEntry.attacker.ActionSequence++;

        if (topEntry.attacker.CurrentPosition != topEntry.attacker.InitPosition)
            yield return topEntry.attacker.Return();

        // Also waits for the Dead and EchoesMove subscriptions that OnAttack registers, plus
        // whatever the base class counts.
        yield return new WaitUntil(() => m_IDisposables.Count == 0 && GetIDisposablesNum() == 0);
        Manager<BattleManager>.Instance.BattleLog($"BoomerangAttack DoAction 完毕");
    }

    public override IEnumerator OnAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog($"BoomerangAttack OnAttack 开始");
        bool flag = true;
        BattleRole defender = null;

        if (entry.IsBodyGuard)
            defender = entry.vicarious;
        else
            defender = entry.defender;
        // Only the first matching case of reflection, absorption or ineffectiveness shows its
        // effect; each clears flag, which suppresses the shake and hurt animation later.
        if (entry.IsReflectionPhysics)
        {
            var reflect = EffectFactory.Spawn<EffectEntity>(defender.Center)!
                .SetAnimationDataID(110109)
                .OnCompleted(a =>
                {
                    var _id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(_id))
                        m_AnimationEffects.Remove(_id);
                });
            m_AnimationEffects[reflect.GetHashCode()] = reflect;
            flag = false;
        }
        else if (entry.IsAbsorbPhysics)
        {
            var absorb = EffectFactory.Spawn<EffectEntity>(defender.Center)!
                .SetAnimationDataID(110117)
                .OnCompleted(a =>
                {
                    var _id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(_id))
                        m_AnimationEffects.Remove(_id);
                });
            m_AnimationEffects[absorb.GetHashCode()] = absorb;
            flag = false;
        }
        else if (entry.IsIneffectivePhysics)
        {
            var ineffective = EffectFactory.Spawn<EffectEntity>(defender.Center)!
                .SetAnimationDataID(110125)
                .OnCompleted(a =>
                {
                    var _id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(_id))
                        m_AnimationEffects.Remove(_id);
                });
            m_AnimationEffects[ineffective.GetHashCode()] = ineffective;
            flag = false;
        }
        // A positive num takes the damage branch; otherwise the miss branch handles dodges.
        if (entry.num > 0)
        {
            Singleton<AudioUtil>.Instance.PlaySE(143);

            // Absorbed or ineffective hits deal no damage, but reflected ones still do. With an
            // extra part the damage is split into two calls, e.g. num 100, exnum 30 gives
            // ModifyHp(-70) then ModifyHp(-30, true, true).
            if (!entry.IsAbsorbPhysics & !entry.IsIneffectivePhysics)
            {
                if (entry.exnum > 0)
                {
                    defender.ModifyHp(-(entry.num - entry.exnum));
                    defender.ModifyHp(-entry.exnum, true, true);
                }
                else
                {
                    defender.ModifyHp(-entry.num);
                }
            }
            // Guard visuals are skipped for reflected hits. A special guard wins over a normal
            // guard; otherwise a random HitEffect is shown unless the attacker hit itself, and
            // that list must not be empty.
            if (!entry.IsReflectionPhysics)
            {
                if (entry.IsSpecialGuard)
                {
                    var guard2 = EffectFactory.Spawn<EffectEntity>(defender.Center)!
                        .SetAnimationDataID(110098)
                        .SetAlpha(0.6f)
                        .OnCompleted(a =>
                        {
                            var _id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(_id))
                                m_AnimationEffects.Remove(_id);
                        });
                    m_AnimationEffects[guard2.GetHashCode()] = guard2;
                }
                else if (entry.IsGuard)
                {
                    var guard = EffectFactory.Spawn<EffectEntity>(defender.Center)!
                        .SetAnimationDataID(110000)
                        .SetAlpha(0.6f)
                        .OnCompleted(a =>
                        {
                            var _id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(_id))
                                m_AnimationEffects.Remove(_id);
                        });
                    m_AnimationEffects[guard.GetHashCode()] = guard;
                }
                else
                {
                    if (entry.attacker.Index != entry.defender.Index)
                    {
                        var actionEffect = topEntry.Perform.HitEffect;
                        entry.defender.ShowAttackEffect((uint)actionEffect[Random.Range(0, actionEffect.Count)]);
                    }
                }
            }

            // A hit on a sleeping defender clears its normal debuff effect.
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
                defender.debuffEffectManager.ClearNormalDebuffEffect();

            // A petrified defender gets no hurt reaction. If the hit kills it, Dead runs as a
            // tracked subscription with the same early-completion guard, and the method returns
            // before the IsStone check at the end.
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            {
                if (entry.IsDeath)
                {
                    Manager<BattleManager>.Instance.BattleLog($"开启 Dead 协程");
                    defender.NeedWaitDeadAction = true;
                    var deadRx = Observable.FromCoroutine(() => Dead(entry));
                    var _id = deadRx.GetHashCode();
                    bool complete = false;
                    var disposable = deadRx.Subscribe(_ => { complete = true; if (m_IDisposables.ContainsKey(_id)) m_IDisposables.Remove(_id); });
                    if(!complete)
                        m_IDisposables[_id] = disposable;
                }
                Manager<BattleManager>.Instance.BattleLog($"BoomerangAttack OnAttack 完毕 1");
                yield break;
            }

            // Only unblocked hits shake the defender; the guard animation is not awaited, but the
            // ACTION_TYPE.ATTACK animation is awaited before OnAttack finishes.
            if (flag)
            {
                defender.StartShake();
                defender.SetTimeScale(1);
                if (entry.IsGuard == true)
                {
                    defender.Play(ActionType.GUARD, false);
                }
                else
                {
                    defender.Play(ActionType.ATTACK, false);
                    Manager<BattleManager>.Instance.BattleLog($"defender.WaitForAnimationComplete()");
                    yield return defender.WaitForAnimationComplete();
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;
                }
            }
        }
        else
        {
            // A miss on a petrified or sleeping defender ends with no reaction and no sound.
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            {
                Manager<BattleManager>.Instance.BattleLog($"BoomerangAttack OnAttack 完毕 2");
                yield break;
            }
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
            {
                Manager<BattleManager>.Instance.BattleLog($"BoomerangAttack OnAttack 完毕 3");
                yield break;
            }
            // Dodge: the defender turns to face the attacker, records HitPos and slides 0.65 units
            // away over 0.15 s. Its transform's running tweens are killed first so they cannot
            // fight this move, and on completion it goes idle and HitBack becomes 2.
            if (entry.IsAvoidance)
            {
                Vector3 vector = (defender.CurrentPosition - entry.attacker.CurrentPosition).normalized;
                Direction direction = ((Vector2)vector).Vector2ToDirection();
                defender.CurrentDirection = direction.Reverse();
                entry.HitPos = defender.CurrentPosition;
                Vector3 end = defender.CurrentPosition + vector * 0.65f;
                defender.Play(ActionType.AVOIDANCE_BACK, false);
                
                defender.EntityTransform.DOKill();
                DG.Tweening.Tweener tweener = null;
                tweener = defender.EntityTransform.DOMove(end, 0.15f).OnComplete(delegate
                {
                    defender.PlayIdle();
                    entry.HitBack = 2;
                });
                m_Tweeners.Add(tweener);
                tweener.timeScale = BattleRoleContainer.GlobalTimeScale;
            }
            else if (entry.IsMikawashi)
            {
                Manager<BattleManager>.Instance.BattleLog($"开启 defender.EchoesMove 协程");
                // Direction comes from the initial positions and not the current ones; the echo
                // move goes 0.9 units and gets -dir, with a wall check, and sets HitBack to 2 when
                // it finishes.
                var dir = (defender.InitPosition - entry.attacker.InitPosition).normalized;
                var pos = defender.CurrentPosition + dir * 0.9f;
                var echoMoveRx = Observable.FromCoroutine(() => defender.EchoesMove(pos, -dir, defender.MoveSpeed, checkWall: true));
                var _id = echoMoveRx.GetHashCode();
                bool complete = false;
                var disposable = echoMoveRx.Subscribe(_ =>
                {
                    complete = true;
                    if (m_IDisposables.ContainsKey(_id))
                        m_IDisposables.Remove(_id);
                    entry.HitBack = 2;
                }).AddTo(entry.defender.Entity);
                if (!complete)
                    m_IDisposables[_id] = disposable;
            }
            Singleton<AudioUtil>.Instance.PlaySE(102);
        }
        // Reached after an unpetrified hit or any miss, apart from the early returns; a living
        // defender newly turned to stone shows the debuff effect and its animation is frozen at
        // speed 0.
        if (entry.IsStone && !defender.IsDead)
        {
            defender.debuffEffectManager.ShowNormalDebuffEffect(110077);
            defender.AnimationSpeed = 0;
        }
        Manager<BattleManager>.Instance.BattleLog($"BoomerangAttack OnAttack 完毕 4");
        yield break;
    }

    /// <summary>
    /// Active tweens get their onComplete invoked before Kill, since killing alone leaves flags
    /// like doPathComplete and endFlag unset. Dictionaries are walked over snapshots because the
    /// effects' handlers remove entries, and only effects without auto-despawn are despawned here.
    /// </summary>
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
        foreach (var item in m_IDisposables.ToList())
        {
            item.Value.Dispose();
        }
        m_IDisposables.Clear();
        foreach (var effect in m_AnimationEffects.ToList())
        {
            effect.Value.Stop();
            if (!effect.Value.autoDespawn)
                EffectFactory.Despawn(effect.Value);
        }

        m_AnimationEffects.Clear();
    }

    /// <summary>
    /// Pushes a new global speed to tracked effects that are EffectEntity instances and to tweens
    /// still active; tweens made later read BattleRoleContainer.GlobalTimeScale themselves.
    /// </summary>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);

        foreach (var kv in m_AnimationEffects.ToList())
        {
            (kv.Value as EffectEntity)?.SetGlobalTimeScale(value);
        }
        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
            {
                tweener.timeScale = value;
            }
        }
    }
}
