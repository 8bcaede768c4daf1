/*
 * Plays one normal battle action as a coroutine. DoAction sings the skill, then either runs a
 * hand-built sequence for skill IDs 82, 83, 86, 97 and 1004, or walks each entry through
 * BeginAttack, Attack and EndAttack before EndAction. The runner's Stop status is checked after
 * most yields. The hand-built sequences run tweens, spawned effects and per-target coroutines in
 * parallel, and register each in one of three collections. Effects and coroutine subscriptions
 * remove themselves when they finish, and DoAction does not return until the subscription map is
 * empty. OnDestroy and SetGlobalTimeScale reach live items only through these collections, so
 * anything started here must be registered there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UniRx;
using UnityEngine;

public class NormalAttack : BaseAction
{
    /// <summary>
    /// Tweens started by the skill sequences. Finished ones are never removed, so OnDestroy and
    /// SetGlobalTimeScale skip any that IsActive reports as inactive.
    /// </summary>
    private List<Tweener> m_Tweeners = new List<Tweener> ();
    /// <summary>
    /// Live spawned effects keyed by their hash code. Each effect's OnCompleted callback removes
    /// its own key, so what remains is what OnDestroy must stop. Indexer assignment means an equal
    /// hash overwrites an earlier entry.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Subscriptions to per-target coroutines, keyed by the observable's hash code. FromCoroutine
    /// emits once when its coroutine ends, and that callback removes the key, so an empty map means
    /// every tracked coroutine has finished.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable> ();

    public override cfg.SKILLACTION_CONFIG AttackMode => cfg.SKILLACTION_CONFIG.NORMAL;

    /// <summary>
    /// 执行攻击行为
    /// </summary>
    public override IEnumerator DoAction()
    {
        // Each runningStatus check after a yield ends the whole action at once when the runner
        // stops. An early exit also skips the ActionSequence increment and the final wait.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("NormalAttack DoAction 开始");

        if (topEntry.attacker != null)
        {
            // Singing runs before every branch below, including the hand-built skills, and is
            // skipped only when there is no attacker.
            yield return SkillSinging(topEntry.attacker);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

        // Five skill IDs get hand-built sequences; every other ID takes the generic per-entry path
        // in default.
        switch (topEntry.SkillId)
        {
            case 82:
            {
                Manager<BattleManager>.Instance.BattleLog("DoSkill82");
                yield return DoSkill82();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            }
            case 83:
            {
                Manager<BattleManager>.Instance.BattleLog("DoSkill83");
                yield return DoSkill83();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            }
            case 86:
            {
                Manager<BattleManager>.Instance.BattleLog("DoSkill86");
                yield return DoSkill86();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            }
            case 97:
            {
                Manager<BattleManager>.Instance.BattleLog("DoSkill97");
                yield return DoSkill97();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            }
            case 1004:
            {
                Manager<BattleManager>.Instance.BattleLog("DoSkill1004");
                yield return DoSkill1004();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            }
            default:
            {
                // Targets are handled one at a time, each through BeginAttack, Attack and
                // EndAttack in turn. EndAction runs once after the last target.
                foreach (var entry in topEntry.EntryList)
                {

                    Manager<BattleManager>.Instance.BattleLog("BeginAttack");
                    yield return BeginAttack(entry);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }

                    Manager<BattleManager>.Instance.BattleLog("Attack");
                    yield return Attack(entry);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }

                    Manager<BattleManager>.Instance.BattleLog("EndAttack");
                    yield return EndAttack(entry);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
                Manager<BattleManager>.Instance.BattleLog("EndAction");
                yield return EndAction(topEntry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            }
        }

        // Reached only when no branch was stopped; counts one more finished action for the
        // attacker.
        topEntry.attacker.ActionSequence++;

        // Coroutines started with FromCoroutine in the skill sequences may still be running here.
        // This waits until all of them have removed themselves and the base class's
        // GetIDisposablesNum also reports zero. Spawned effects are not part of this wait.
        yield return new WaitUntil(() => (m_IDisposables.Count == 0 && GetIDisposablesNum() == 0));

        Manager<BattleManager>.Instance.BattleLog("NormalAttack DoAction 完毕");
    }



    /// <summary>
    /// 预言I
    /// </summary>
    private IEnumerator DoSkill82() 
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("DoSkill82 开始");

        // Left-side attackers aim between positions 0 and 5, right-side ones between 10 and 15.
        // Lerp at 0.5 takes the midpoint, so (0,0) and (4,2) give (2,1), and MapManager then adds
        // depth.
        Vector3 lefttPosition, rightPosition;
        if (topEntry.attacker.Side == EntrySide.Left)
        {
            BattleRole.GetPositionByIndex(0, out lefttPosition, out _);
            BattleRole.GetPositionByIndex(5, out rightPosition, out _);
        }
        else
        {
            BattleRole.GetPositionByIndex(10, out lefttPosition, out _);
            BattleRole.GetPositionByIndex(15, out rightPosition, out _);
        }

        var fixedPosition = MapManager.GetPositionWithDepth(Vector3.Lerp(lefttPosition, rightPosition, 0.5f));
        Manager<BattleManager>.Instance.BattleLog("topEntry.attacker.MoveToDestination");
        yield return topEntry.attacker.MoveToDestination(fixedPosition, fixedPosition);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // The attacker spins while growing to twice its scale over one second. The tween's
        // OnComplete stops the spin, turns it back to InitDirection and spawns the effect.
        topEntry.attacker.Play(ActionType.Skill, false);
        topEntry.attacker.RotateLoop();

        // Set only when the effect spawned in OnComplete finishes, so the wait below covers the
        // tween and the effect together.
        var complete = false;
        Tweener tween = null;
        tween = topEntry.attacker.EntityTransform.DOScale(2, 1).OnComplete(() =>
        {
            topEntry.attacker.StopRotateLoop();
            topEntry.attacker.Play(ActionType.Skill, false);
            topEntry.attacker.CurrentDirection = topEntry.attacker.InitDirection;
            var effect1 = EffectFactory.Spawn<EffectEntity>(topEntry.attacker.Center, "Top")
                .SetAnimationDataID(110154)
                .SetAlpha(.7f)
                .OnCompleted(a =>
                {
                    complete = true;
                    var hashCode = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(hashCode))
                    {
                        m_AnimationEffects.Remove(hashCode);
                    }
                    
                });
            m_AnimationEffects[effect1.GetHashCode()] = effect1;
        });
        // Registered so SetGlobalTimeScale can rescale it and OnDestroy can run its OnComplete
        // before killing it. The starting timeScale matches the current global speed.
        m_Tweeners.Add(tween);
        tween.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);
        
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        topEntry.attacker.Hide();
        MonoSingleton<CameraManager>.instance.Shake(1);

        // IsHit and timeScaleFlag are set before damage is applied; timeScaleFlag is restored
        // after the first scaled one-second wait.
        topEntry.attacker.IsHit = true;
        timeScaleFlag = false;

        Manager<BattleManager>.Instance.BattleLog("遍历开启 EndSkill82 协程");
        foreach (var entry in topEntry.EntryList)
        {
            // Entries with num of zero or less get no shake, hurt animation or damage, but they
            // still get EndSkill82. A positive exnum splits the damage into two ModifyHp calls,
            // and only the exnum part is flagged true: num 100 with exnum 30 gives -70, then -30.
            if (entry.num > 0){
                entry.defender.StartShake();
                entry.defender.Play(ActionType.Hurt,false);
                if (entry.exnum > 0)
                {
                    entry.defender.ModifyHp(-(entry.num - entry.exnum), true,false);
                    entry.defender.ModifyHp(-entry.exnum,true,true);
                }else{
                    entry.defender.ModifyHp(-entry.num, true,false);
                }
            }
            // Each EndSkill82 runs in parallel. Its subscription removes its own key when it ends,
            // and DoAction's final wait covers any that are still running after this method
            // returns.
            var observables = Observable.FromCoroutine(() => EndSkill82(entry));
            var id = observables.GetHashCode();
            var disposable = observables.Subscribe(_ =>
            {
                if (m_IDisposables.ContainsKey(id))
                {
                    m_IDisposables.Remove(id);
                }
            });
            m_IDisposables[id] = disposable;
        }
        Manager<BattleManager>.Instance.BattleLog("等待 WaitForSeconds(1f)");
        // Dividing by BattleTimeScale keeps the pause in battle time: at a scale of 2, the 1f wait
        // becomes 0.5 real seconds.
        yield return new WaitForSeconds(1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // Undoes the DOScale to 2 from the tween above.
        topEntry.attacker.EntityTransform.localScale = Vector3.one;
        timeScaleFlag = true;
        MonoSingleton<CameraManager>.instance.StopShake();

        

        MonoSingleton<CameraManager>.instance.SetBattleCamera();
        //等待所有人的特效完成
        Manager<BattleManager>.Instance.BattleLog("等待 WaitForSeconds(1f)");
        yield return new WaitForSeconds(1f / Manager<BattleManager>.Instance.BattleTimeScale);
        
        Manager<BattleManager>.Instance.BattleLog("DoSkill82 完毕");
    }

    /// <summary>
    /// Per-target follow-up shared by skills 82 and 97. It turns the defender toward the attacker,
    /// waits 0.8 scaled seconds, clears normal debuffs when IsWakeUp is set, then runs EndAttack.
    /// </summary>
    private IEnumerator EndSkill82(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("EndSkill82 开始");
        // The vector points from defender to attacker, so the defender ends up facing its
        // attacker.
        var dir = (entry.attacker.CurrentPosition - entry.defender.CurrentPosition).normalized;
        entry.defender.CurrentDirection = DirectionExtension.Vector2ToDirection(dir);

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.8f)");
        yield return new WaitForSeconds(0.8f / Manager<BattleManager>.Instance.BattleTimeScale);
        
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        if (entry.IsWakeUp)
        {
            entry.defender.debuffEffectManager.ClearNormalDebuffEffect();
        }
        Manager<BattleManager>.Instance.BattleLog("EndAttack");
        yield return EndAttack(entry);
        Manager<BattleManager>.Instance.BattleLog("EndSkill82 完毕");
    }

    /// <summary>
    /// Moves the attacker to the world origin and plays one effect there. It then dashes to each
    /// target in turn, and finally 7.5 units past the last one.
    /// </summary>
    private IEnumerator DoSkill83()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("DoSkill83 开始");
        // This value survives only if EntryList is empty. The final dash then carries on 7.5 units
        // along the approach to the origin; an attacker already at the origin gives a zero vector
        // and no dash distance.
        var outDir = (Vector3.zero - topEntry.attacker.CurrentPosition).normalized;

        Manager<BattleManager>.Instance.BattleLog("topEntry.attacker.MoveToDestination");
        yield return topEntry.attacker.MoveToDestination(Vector3.zero, Vector3.zero);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        var complete = false;
        var effect1 = EffectFactory.Spawn<EffectEntity>(topEntry.attacker.Center, "Top")
            .SetAnimationDataID(110157)
            .SetAlpha(.6f).OnCompleted(a =>
            {
                complete = true;
                var hashCode = a.GetHashCode();
                if (m_AnimationEffects.ContainsKey(hashCode))
                {
                    m_AnimationEffects.Remove(hashCode);
                }
            });
        // Registered so OnDestroy can stop the effect if the action is destroyed while it plays.
        m_AnimationEffects[effect1.GetHashCode()] = effect1;
        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);
        
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        foreach (var entry in topEntry.EntryList)
        {
            // Recomputed from the attacker's current position for each target. The last value also
            // sets the direction of the final dash.
            outDir = (entry.defender.CurrentPosition - entry.attacker.CurrentPosition).normalized;
            Manager<BattleManager>.Instance.BattleLog("topEntry.attacker.EchoesMove 1");
            yield return topEntry.attacker.EchoesMove(entry.defender.CurrentPosition, outDir, entry.attacker.MoveSpeed,ActionType.Skill_2);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            // Damage is applied in this effect's OnCompleted, and the loop does not wait for it.
            // Hits therefore land while the attacker dashes on, and a stopped runner skips the
            // damage.
            var effect2 = EffectFactory.Spawn<EffectEntity>(entry.defender.CurrentPosition, "Top")
                .SetAnimationDataID(110088)
                .SetAlpha(.6f).OnCompleted(a =>
                {
                    var hashCode = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(hashCode))
                    {
                        m_AnimationEffects.Remove(hashCode);
                    }
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        return;
                    }

                    // Same two-part split as in DoSkill82: num 100 with exnum 30 gives -70, then
                    // -30.
                    if (entry.exnum > 0)
                    {
                        entry.defender.ModifyHp(-(entry.num - entry.exnum), true,false);
                        entry.defender.ModifyHp(-entry.exnum,true,true);
                    }
                    else
                    {
                        entry.defender.ModifyHp(-entry.num, true,false);
                    }
                });
            m_AnimationEffects[effect2.GetHashCode()] = effect2;
        }


        Manager<BattleManager>.Instance.BattleLog("topEntry.attacker.EchoesMove 2");
        // Continues from wherever the last dash ended, along the last outDir.
        yield return topEntry.attacker.EchoesMove(topEntry.attacker.CurrentPosition + outDir * 7.5f, outDir, topEntry.attacker.MoveSpeed,ActionType.Skill_2);
        Manager<BattleManager>.Instance.BattleLog("DoSkill83 完毕");
    }

    /// <summary>
    /// Per-target part of skill 86. It plays an effect on the defender and waits for it. On
    /// IsSuccess or IsDeath it clears normal debuffs and runs Dead; otherwise it shows an effect
    /// icon. ActionEnd then marks the entry as done.
    /// </summary>
    private IEnumerator EndSkill86(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("EndSkill86 开始");
        var complete = false;
        var effect1 = EffectFactory.Spawn<EffectEntity>(entry.defender.Center, "Top")
            .SetAnimationDataID(110156)
            .SetAlpha(.7f).OnCompleted(a =>
            {
                complete = true;
                var hashCode = a.GetHashCode();
                if (m_AnimationEffects.ContainsKey(hashCode))
                {
                    m_AnimationEffects.Remove(hashCode);
                }
            });
        m_AnimationEffects[effect1.GetHashCode()] = effect1;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);


        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        if (entry.IsSuccess || entry.IsDeath)
        {
            entry.defender.debuffEffectManager.ClearNormalDebuffEffect();
            Manager<BattleManager>.Instance.BattleLog("Dead");
            yield return Dead(entry);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }
        else
        {
            entry.defender.ShowEffectIcon(22331, true, .6f);
        }
        entry.ActionEnd = true;
        Manager<BattleManager>.Instance.BattleLog("EndSkill86 结束");
    }

    /// <summary>
    /// 智虑核验
    /// </summary>
    private IEnumerator DoSkill86()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("DoSkill86 开始");
        // Unlike skill 82, there is no movement or tween: every target's EndSkill86 starts at
        // once, and the wait relies on CheckActionEnd.
        topEntry.attacker.IsHit = true;
        timeScaleFlag = false;
        foreach (var entry in topEntry.EntryList)
        {
            var observables = Observable.FromCoroutine(() => EndSkill86(entry));
            var id = observables.GetHashCode();
            var disposable = observables.Subscribe(_ =>
            {
                if (m_IDisposables.ContainsKey(id))
                {
                    m_IDisposables.Remove(id);
                }
                // Also set here because an EndSkill86 that leaves early on Stop never reaches its
                // own ActionEnd line, while FromCoroutine still emits when that coroutine ends.
                entry.ActionEnd = true;
            });
            m_IDisposables[id] = disposable;
        }
        Manager<BattleManager>.Instance.BattleLog("CheckActionEnd()");
        // CheckActionEnd comes from the base class; each entry's ActionEnd is set both by
        // EndSkill86 and by its subscription.
        yield return new WaitUntil(() => CheckActionEnd());
        
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(1f)");
        yield return new WaitForSeconds(1f / Manager<BattleManager>.Instance.BattleTimeScale);
        timeScaleFlag = true;
    }

    /// <summary>
    /// Background effect for skill 97. Every 0.5 scaled seconds it spawns a 10 by 5 grid of 50
    /// effects, repeating until the runner stops or its subscription is disposed.
    /// </summary>
    private IEnumerator ShowEarth()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("ShowEarth 开始");
        var X_interval = Manager<BattleManager>.Instance.X_interval;
        var Y_interval = Manager<BattleManager>.Instance.Y_interval;
        // Left attackers anchor the grid at position 4 and right ones at 13; the two branches
        // mirror the diagonal offsets.
        if (topEntry.attacker.Side == EntrySide.Left)
        {
            BattleRole.GetPositionByIndex(4, out var initPosition, out _);
            do
            {
                for (var i = 0; i < 10; ++i)
                {
                    for (var j = 0; j < 5; ++j)
                    {
                        // Each cell is jittered by up to 0.3 units, then offset along two
                        // diagonals. For example, i=2 and j=1 give x = 0.5 × X_interval and y =
                        // 1.5 × Y_interval.
                        var position = (Vector3)UnityEngine.Random.insideUnitCircle * 0.3f;
                        position += initPosition +
                                    new Vector3(X_interval * 0.5f * (i - j), Y_interval * 0.5f * (i + j));
                        // Random.Range with int bounds excludes the upper bound, so this picks
                        // 110006 or 110007.
                        var effectNo = (uint)(110006 + UnityEngine.Random.Range(0, 2));

                        var effect4 = EffectFactory.Spawn<EffectEntity>(position, "Top").SetAnimationDataID(effectNo)
                            .SetSpeed(0.2f)
                            .SetAlpha(.6f).SetLoop(false).OnCompleted(a =>
                            {
                                var hashCode = a.GetHashCode();
                                if (m_AnimationEffects.ContainsKey(hashCode))
                                {
                                    m_AnimationEffects.Remove(hashCode);
                                }
                            });
                        m_AnimationEffects[effect4.GetHashCode()] = effect4;
                    }
                }
                Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.5f) 1");
                yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
            } while (BattleCommandRunner.runningStatus != RunningStatus.Stop);
            yield break;
        }

        BattleRole.GetPositionByIndex(13, out var initPosition2, out _);
        do
        {
            for (var i = 0; i < 10; ++i)
            {
                for (var j = 0; j < 5; ++j)
                {
                    var position = (Vector3)UnityEngine.Random.insideUnitCircle * 0.3f;
                    // Mirror of the left grid: here i=2 and j=1 give x = 1.5 × X_interval and y =
                    // 0.5 × Y_interval.
                    position += initPosition2 +
                                new Vector3(X_interval * 0.5f * (i + j), Y_interval * 0.5f * (i - j));
                    var effectNo = (uint)(110006 + UnityEngine.Random.Range(0, 2));
                    var effect5 = EffectFactory.Spawn<EffectEntity>(position, "Top").SetAnimationDataID(effectNo)
                        .SetSpeed(0.2f)
                        .SetAlpha(.6f).SetLoop(false).OnCompleted(a =>
                        {
                            var hashCode = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(hashCode))
                            {
                                m_AnimationEffects.Remove(hashCode);
                            }
                        });
                    m_AnimationEffects[effect5.GetHashCode()] = effect5;
                }
            }
            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.5f) 2");
            yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
        } while (BattleCommandRunner.runningStatus != RunningStatus.Stop);
    }
    /// <summary>
    /// 神鉴执行.
    /// </summary>
    private IEnumerator DoSkill97()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("DoSkill97 开始");
        topEntry.attacker.Play(ActionType.Skill_1);
        topEntry.attacker.AutoBackToIdle();

        Manager<BattleManager>.Instance.BattleLog("topEntry.attacker.PrevSkillEffect");
        yield return topEntry.attacker.PrevSkillEffect(110054);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        MonoSingleton<CameraManager>.instance.Shake(4);

        Manager<BattleManager>.Instance.BattleLog("启用 ShowEarth 协程");
        // ShowEarth loops until Stop, so during a normal run its subscription never emits on its
        // own. It is tracked here so OnDestroy can dispose it.
        var disposables = Observable.FromCoroutine(ShowEarth);
        var _id1 = disposables.GetHashCode();
        var disposable1 =disposables.Subscribe(_ =>
        {
            if (m_IDisposables.ContainsKey(_id1))
            {
                m_IDisposables.Remove(_id1);
            }
        });
        m_IDisposables[_id1] = disposable1;

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(4)");
        // The earth effects and the camera shake run for four scaled seconds.
        yield return new WaitForSeconds(4f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // Removed by hand because ShowEarth never completes on its own; left in the map,
        // DoAction's wait for an empty map would never end. Disposing the subscription ends the
        // coroutine.
        if (m_IDisposables.ContainsKey(_id1))
        {
            m_IDisposables.Remove(_id1);
        }
        disposable1?.Dispose();
        MonoSingleton<CameraManager>.instance.StopShake();
        MonoSingleton<CameraManager>.instance.SetBattleCamera();

        // The damage and EndSkill82 step below matches DoSkill82, except that each subscription
        // also sets ActionEnd so CheckActionEnd can release the wait.
        timeScaleFlag = false;
        Manager<BattleManager>.Instance.BattleLog("遍历 启用 EndSkill82 协程");
        foreach (var entry in topEntry.EntryList)
        {
            if (entry.num > 0){
                entry.defender.StartShake();
                entry.defender.Play(ActionType.Hurt,false);
                if (entry.exnum > 0)
                {
                    entry.defender.ModifyHp(-(entry.num - entry.exnum), true,false);
                    entry.defender.ModifyHp(-entry.exnum,true,true);
                }else{
                    entry.defender.ModifyHp(-entry.num, true,false);
                }
            }
            var observables = Observable.FromCoroutine(() => EndSkill82(entry));
            var id = observables.GetHashCode();
            var disposable = observables.Subscribe(_ =>
            {
                if (m_IDisposables.ContainsKey(id))
                {
                    m_IDisposables.Remove(id);
                }
                entry.ActionEnd = true;
            });
            m_IDisposables[id] = disposable;
        }
        Manager<BattleManager>.Instance.BattleLog("等待 CheckActionEnd()");
        yield return new WaitUntil(() => CheckActionEnd());
        
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(1f)");
        yield return new WaitForSeconds(1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        timeScaleFlag = true;
        Manager<BattleManager>.Instance.BattleLog("DoSkill97 完毕");
    }

    /// <summary>
    /// Group attack: BeginAttack runs once for the first entry, every entry then gets Attack and
    /// EndAttack, and EndAction runs once. An empty EntryList does nothing.
    /// </summary>
    private IEnumerator DoSkill1004()
    {
        if (topEntry.EntryList.Count > 0)
        {
            var entry = topEntry.EntryList[0];

            Manager<BattleManager>.Instance.BattleLog("BeginAttack");
            yield return BeginAttack(entry);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }

            var count = 0;
            foreach (var commandEntry in topEntry.EntryList)
            {
                Manager<BattleManager>.Instance.BattleLog("Attack");
                // needPlayAttack is true only for the first entry (count 0) and false for every
                // later one; it is set on each entry before its Attack.
                commandEntry.needPlayAttack = count == 0;
                yield return Attack(commandEntry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }

                Manager<BattleManager>.Instance.BattleLog("EndAttack");
                yield return EndAttack(commandEntry);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }

                count++;
            }

            Manager<BattleManager>.Instance.BattleLog("EndAction");
            yield return EndAction(topEntry);
        }
    }

    /// <summary>
    /// Cleans up tweens first, because running an active tween's onComplete can spawn an effect
    /// into m_AnimationEffects, which the last loop then stops.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        foreach (var tweener in m_Tweeners)
        {
            if(tweener.IsActive()){
                // Kill alone does not fire onComplete, so it is invoked by hand to stop the spin
                // and restore InitDirection.
                tweener.onComplete?.Invoke();
                tweener.Kill();
            }
        }
        m_Tweeners.Clear();

        // ToList takes a snapshot, so any change to the dictionary during the loop cannot break
        // the enumeration.
        foreach (var kv in m_IDisposables.ToList())
        {
            kv.Value.Dispose();
        }
        m_IDisposables.Clear();

        foreach (var kv in m_AnimationEffects.ToList())
        {
            kv.Value.Stop();
            // Effects with autoDespawn set are only stopped; the others are handed back through
            // EffectFactory.Despawn.
            if (!kv.Value.autoDespawn)
            {
                EffectFactory.Despawn(kv.Value);
            }
        }
        m_AnimationEffects.Clear();
        
    }

    /// <summary>
    /// Pushes a new speed to the base action, to every tracked effect that is an EffectEntity and
    /// to every still-active tween. The waits in the skill sequences read BattleTimeScale
    /// separately.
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
            if(tweener.IsActive()){
                tweener.timeScale = value;
            }
        }
    }
}
