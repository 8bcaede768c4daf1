/*
 * Plays a buff-type skill action as a coroutine. It waits for the attacker to finish returning,
 * runs the singing phase, and then either changes HP once or runs Attack, OnAttack and EndAttack
 * for each target. Attribute skills run that sequence once, for topEntry. Other skills start one
 * sequence per entry in EntryList at the same time, each wrapped as a UniRx observable whose
 * subscription stays in m_IDisposables until it finishes. Spawned effects are kept in
 * m_AnimationEffects until their completion callbacks remove them, so OnDestroy can stop leftovers
 * and SetGlobalTimeScale can retime them. After each yield, the code checks
 * BattleCommandRunner.runningStatus again and exits on Stop.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using cfg;
using UniRx;

public class BufferAttack : BaseAction
{
    /// <summary>
    /// Tweens that OnDestroy finishes and kills, and that SetGlobalTimeScale retimes; only entries
    /// still active are touched.
    /// </summary>
    private List<Tweener> m_Tweeners = new List<Tweener>();
    /// <summary>
    /// Effects still playing, keyed by the effect's GetHashCode. Each OnCompleted callback removes
    /// its own key, so only unfinished effects are left for OnDestroy to stop.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Subscriptions to running DoBuffAttack observables, keyed by the observable's hash code.
    /// DoAction does not finish until this dictionary is empty.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();
    /// <summary>
    /// Sprite renderers whose transforms OnDestroy hands back to EntityFactory.
    /// </summary>
    private Dictionary<int, SpriteRenderer> m_SpriteRenderers = new Dictionary<int, SpriteRenderer>();

    /// <summary>
    /// 中心技能列表
    /// </summary>
    uint[] center = new uint[] { 110153U, // 枯萎
                                110179U, // 纠缠
                                110178U, // 困毒
                                110177U, // 空虚
                                110176U }; // 迟钝

    /// <summary>
    /// Effect names for FRAMEFFECT skills, indexed by SkillEffectNos[0] minus one, so only effect
    /// numbers 1 and 2 select anything.
    /// </summary>
    string[] frameEffects = new string[] { "CleanEffect", "RebirthEffect" };
    /// <summary>
    /// Sound IDs matched by position to frameEffects; a negative entry would make OnAttack skip the
    /// sound.
    /// </summary>
    int[] effectSEs = new int[] { 281, 280 };

    public override SKILLACTION_CONFIG AttackMode { get { return SKILLACTION_CONFIG.BUFF; } }

    /// <summary>
    /// Order: wait for the attacker's return, BeginAttack, a skill-specific branch, the per-target
    /// sequences, the ActionSequence increment, and a final wait until every tracked subscription
    /// has ended.
    /// </summary>
    public override IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("BufferAttack DoAction 开始");

        // Waits so the cast does not begin while the attacker is still moving back from a previous
        // action.
        if (topEntry.attacker.returnCompleted == false)
        {
            Manager<BattleManager>.Instance.BattleLog("等待 topEntry.attacker.returnCompleted");
            yield return new WaitUntil(() => topEntry.attacker.returnCompleted);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("BeginAttack");
        yield return BeginAttack(topEntry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        // Skill 12 only changes the attacker's own HP by topEntry.num and returns early, skipping
        // the target sequences, the ActionSequence increment and the final subscription wait.
        if (topEntry.SkillId == 12)
        {
            AudioUtil.Instance.PlaySE(256);
            topEntry.attacker.ModifyHp(topEntry.num);
            Manager<BattleManager>.Instance.BattleLog("BufferAttack DoAction 完毕 1");
            yield break;
        }
        else if (topEntry.SkillId >= 61 && topEntry.SkillId <= 63)
        {
            AudioUtil.Instance.PlaySE(278);
        }
        else if (topEntry.SkillId >= 64 && topEntry.SkillId <= 66)
        {
            AudioUtil.Instance.PlaySE(291);
        }

        // Attribute skills change the battlefield once, so a single sequence runs for topEntry.
        // Completion is signalled by topEntry.ActionEnd, which EndAttack sets.
        if (topEntry.Perform.SkillFunc == SKILLFUNC_CONFIG.ATTR)
        {
            Manager<BattleManager>.Instance.BattleLog("开启 DoBuffAttack 协程 1");
            var obs = Observable.FromCoroutine(() => DoBuffAttack(topEntry));
            // The observable's hash code is the key, captured so the subscription callback can
            // remove its own entry.
            int _id = obs.GetHashCode();
            bool complete = false;
            // The callback runs when the coroutine finishes. AddTo ties the subscription to the
            // attacker's entity, so it is disposed with that entity.
            var disposable = obs.Subscribe(_ =>
            {
                complete = true;

                if (m_IDisposables.ContainsKey(_id))
                    m_IDisposables.Remove(_id);
            })
                .AddTo(topEntry.attacker.Entity);

            // If the coroutine finished inside Subscribe, the callback has already run and found
            // no key. Storing the disposable then would leave it in m_IDisposables forever and
            // block the final wait.
            if (complete == false)
            {
                m_IDisposables[_id] = disposable;
            }

            Manager<BattleManager>.Instance.BattleLog("等待 topEntry.ActionEnd");
            yield return new WaitUntil(() => topEntry.ActionEnd);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }
        else
        {
            Manager<BattleManager>.Instance.BattleLog("遍历 开启 DoBuffAttack 协程 2");
            foreach (var entry in topEntry.EntryList)
            {
                // Copies topEntry's SkillId onto each entry before its sequence starts.
                entry.SkillId = topEntry.SkillId;

                var obs = Observable.FromCoroutine(() => DoBuffAttack(entry));
                int _id = obs.GetHashCode();
                bool complete = false;
                var disposable = obs.Subscribe(_ =>
                {
                    complete = true;

                    if (m_IDisposables.ContainsKey(_id))
                        m_IDisposables.Remove(_id);
                })
                    .AddTo(entry.attacker.Entity);

                if (complete == false)
                {
                    m_IDisposables[_id] = disposable;
                }
            }

            Manager<BattleManager>.Instance.BattleLog("等待 CheckActionEnd()");
            // In this branch, DoAction relies on the base class's CheckActionEnd instead of a
            // single ActionEnd flag.
            yield return new WaitUntil(() => CheckActionEnd());
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }

        // Runs once per DoAction on both the attribute and the per-entry path, but not for skill
        // 12.
        topEntry.attacker.ActionSequence++;

        // Both this class's subscriptions and the count from GetIDisposablesNum must reach zero
        // before the action counts as done.
        yield return new WaitUntil(() => m_IDisposables.Count == 0 && GetIDisposablesNum() == 0);

        Manager<BattleManager>.Instance.BattleLog("BufferAttack DoAction 完毕 2");
    }

    /// <summary>
    /// Per-target sequence. If a Stop interrupts it before EndAttack, entry.ActionEnd stays false.
    /// </summary>
    IEnumerator DoBuffAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        Manager<BattleManager>.Instance.BattleLog("BufferAttack DoBuffAttack 开始");

        Manager<BattleManager>.Instance.BattleLog("Attack");
        yield return Attack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("OnAttack");
        yield return OnAttack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("EndAttack");
        yield return EndAttack(entry);

        Manager<BattleManager>.Instance.BattleLog("BufferAttack DoBuffAttack 完毕");
    }

    /// <summary>
    /// Called only from DoAction for topEntry, so the attacker sings once per action whatever the
    /// number of targets.
    /// </summary>
    public override IEnumerator BeginAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        Manager<BattleManager>.Instance.BattleLog("BufferAttack BeginAttack 开始");

        Manager<BattleManager>.Instance.BattleLog("SkillSinging");
        yield return SkillSinging(entry.attacker);

        Manager<BattleManager>.Instance.BattleLog("BufferAttack BeginAttack 完毕");
    }

    public override IEnumerator Attack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("BufferAttack Attack 开始");

        // Cleared at the start of each target's sequence.
        entry.SkillEnd = false;

        // Uses topEntry's Perform for every target, so all targets get the same effect, each at
        // its own defender's position. This requires SkillEffectNos to hold at least one element.
        if (topEntry.Perform.SkillFunc == SKILLFUNC_CONFIG.BUFF)
        { // 放在最上面，避免播放多个特效
            // The OnCompleted callback sets this flag, and the wait below keeps OnAttack from
            // starting until the animation has ended.
            bool complete = false;
            uint skillEffectNo = (uint)topEntry.Perform.SkillEffectNos[0];
            var effect = EffectFactory.Spawn<EffectEntity>(entry.defender.CurrentPosition, "Top")
                .SetAnimationDataID(skillEffectNo)
                .SetAlpha(0.8f)
                .SetSpeed(1f)
                .SetLoop(false)
                .OnCompleted(a =>
                {
                    complete = true;

                    int id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(id))
                    {
                        m_AnimationEffects.Remove(id);
                    }
                });

            m_AnimationEffects[effect.GetHashCode()] = effect;

            Manager<BattleManager>.Instance.BattleLog("等待 complete");
            yield return new WaitUntil(() => complete);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("BufferAttack Attack 完毕");
    }

    /// <summary>
    /// Branches on topEntry.Perform.SkillFunc, applies the result to entry.defender, and always
    /// ends with a short scaled delay.
    /// </summary>
    public override IEnumerator OnAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("BufferAttack OnAttack 开始");

        switch (topEntry.Perform.SkillFunc)
        {
            case SKILLFUNC_CONFIG.BUFF:

                // Buff results are shown only for targets whose entry reports success.
                if (entry.IsSuccess)
                {
                    // This one Buff value calls ReverseAttr on the defender instead of showing a
                    // debuff effect.
                    if (topEntry.Perform.Buff == 110152L)
                    {
                        entry.defender.debuffEffectManager.ReverseAttr();
                    }
                    else
                    {
                        entry.defender.debuffEffectManager.ShowNormalDebuffEffect((uint)topEntry.Perform.Buff, isAOE: false);

                        // These two Buff values also freeze the defender's animation by setting
                        // AnimationSpeed to 0.
                        if (topEntry.Perform.Buff == 110076 || topEntry.Perform.Buff == 110077)
                            entry.defender.AnimationSpeed = 0;
                    }
                }

                break;
            case SKILLFUNC_CONFIG.ATTR:

                {
                    // Uses no data from entry, which is why DoAction runs the attribute path only
                    // once, through topEntry.
                    AudioUtil.Instance.PlaySE(275);
                    MonoSingleton<MapManager>.instance.SetBattleAttr((uint)topEntry.Perform.Buff);
                }

                break;
            case SKILLFUNC_CONFIG.RECOVERY:

                {
                    // At skill level 10, skills 61 to 63 spawn an extra effect that nothing waits
                    // on; it plays alongside the main effect below.
                    if (topEntry.SkillLevel == 10 && topEntry.SkillId >= 61 && topEntry.SkillId <= 63)
                    {
                        var effect = EffectFactory.Spawn<EffectEntity>(entry.defender.CurrentPosition, "Top")
                            .SetAnimationDataID(110184U)
                            .SetAlpha(0.8f)
                            .SetSpeed(1f)
                            .SetLoop(false)
                            .OnCompleted(a =>
                            {
                                int id = a.GetHashCode();
                                if (m_AnimationEffects.ContainsKey(id))
                                {
                                    m_AnimationEffects.Remove(id);
                                }
                            });

                        m_AnimationEffects[effect.GetHashCode()] = effect;
                    }

                    bool complete = false;

                    // With an empty SkillEffectNos, this branch spawns nothing and changes no HP.
                    if (topEntry.Perform.SkillEffectNos.Count > 0)
                    {
                        uint skillEffectNo = (uint)topEntry.Perform.SkillEffectNos[0];
                        // Effect numbers listed in center spawn at the defender's Center; all
                        // others spawn at CurrentPosition.
                        var effect = EffectFactory.Spawn<EffectEntity>(
                             center.Contains(skillEffectNo) ? entry.defender.Center : entry.defender.CurrentPosition,
                             "Top")
                            .SetAnimationDataID(skillEffectNo)
                            .SetAlpha(0.8f)
                            .SetSpeed(1f)
                            .SetLoop(false)
                            .OnCompleted(a =>
                            {
                                complete = true;

                                int id = a.GetHashCode();
                                if (m_AnimationEffects.ContainsKey(id))
                                {
                                    m_AnimationEffects.Remove(id);
                                }
                            });

                        m_AnimationEffects[effect.GetHashCode()] = effect;

                        Manager<BattleManager>.Instance.BattleLog("等待 complete");
                        yield return new WaitUntil(() => complete);
                        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

                        // HP changes are applied only after the effect has finished playing.
                        if (topEntry.SkillId >= 61 && topEntry.SkillId <= 63)
                        {
                            entry.defender.ModifyHp(entry.num);
                        }

                        if (topEntry.SkillId == 180)
                        {
                            // Skill 180 heals only on odd levels or at level 10. For example,
                            // level 3 gives 3 % 2 == 1 and heals, level 4 is skipped, and level 10
                            // heals.
                            if (topEntry.SkillLevel % 2 == 1 || topEntry.SkillLevel == 10)
                            {
                                entry.defender.ModifyHp(entry.num);
                            }
                        }
                    }
                }

                break;
            case SKILLFUNC_CONFIG.FRAMEFFECT:

                {
                    // One-based selector into frameEffects and effectSEs. For example, 2 picks
                    // frameEffects[1] and effectSEs[1]; any value outside 1..2 skips the whole
                    // branch.
                    int skillEffectNo = topEntry.Perform.SkillEffectNos[0];

                    if (skillEffectNo > 0 && skillEffectNo <= frameEffects.Length)
                    {
                        int seid = effectSEs[skillEffectNo - 1];
                        
                        if (seid >= 0)
                        {
                            AudioUtil.Instance.PlaySE(seid);
                        }

                        bool completed = false;

                        var effect = EffectFactory.Spawn(frameEffects[skillEffectNo - 1], entry.defender.Center, "Top")
                            .OnCompleted(a =>
                            {
                                completed = true;

                                int id = a.GetHashCode();
                                if (m_AnimationEffects.ContainsKey(id))
                                {
                                    m_AnimationEffects.Remove(id);
                                }
                            });

                        m_AnimationEffects[effect.GetHashCode()] = effect;

                        if (topEntry.SkillId == 68 || topEntry.SkillId == 302 || topEntry.SkillId == 180) // 复活
                        {
                            // Revival runs only for a defender that is dead; a living defender
                            // just gets the effect.
                            if (entry.defender.IsDead)
                            {
                                // Plays the Huixue animation twice, waiting for each play to
                                // complete (with an argument of 10) before the next.
                                for (var i = 0; i < 2; i++)
                                {
                                    entry.defender.Play(ActionType.Huixue, true);
                                    Manager<BattleManager>.Instance.BattleLog("entry.defender.WaitForAnimationComplete");
                                    yield return entry.defender.WaitForAnimationComplete(10);
                                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
                                }

                                entry.defender.debuffEffectManager.ClearDeadEffect();
                                entry.defender.PlayIdle();
                                entry.defender.ModifyHp(entry.num);
                                entry.defender.RoleData.status &= ~BC_FLAG.REBIRTH;
                                // Setting returnCompleted releases actions that wait on this
                                // role's return, such as the WaitUntil at the start of DoAction
                                // and ComboAttack.
                                entry.defender.returnCompleted = true;
                            }
                        }
                        else if (topEntry.SkillId == 67 && entry.IsSuccess) // 驱散
                        {
                            entry.defender.debuffEffectManager.ClearNormalDebuffEffect();
                            entry.defender.PlayIdle();
                        }

                        // The frame effect was spawned before the revive or dispel handling, so
                        // the animations run during the effect, and only then does this wait for
                        // the effect to end.
                        yield return new WaitUntil(() => completed);
                        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
                    }
                }

                break;
        }

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.1f)");
        // Real delay shrinks with battle speed: at BattleTimeScale 2 it is 0.05 seconds.
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);

        Manager<BattleManager>.Instance.BattleLog("BufferAttack OnAttack 完毕");
    }

    public override IEnumerator EndAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        Manager<BattleManager>.Instance.BattleLog("BufferAttack EndAttack 开始");

        // The attribute path of DoAction waits on this flag.
        entry.ActionEnd = true;

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.1f)");
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);

        Manager<BattleManager>.Instance.BattleLog("BufferAttack EndAttack 完毕");
    }

    /// <summary>
    /// Active tweens have onComplete invoked before Kill so code listening for completion still
    /// runs. The dictionaries are walked through ToList copies because completion callbacks remove
    /// keys from them.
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

        foreach (var disposable in m_IDisposables.ToList())
        {
            disposable.Value.Dispose();
        }
        m_IDisposables.Clear();

        foreach (var animationEffect in m_AnimationEffects.ToList())
        {
            animationEffect.Value.Stop();

            // Effects flagged autoDespawn return themselves; the rest are handed back to
            // EffectFactory here.
            if (!animationEffect.Value.autoDespawn)
                EffectFactory.Despawn(animationEffect.Value);
        }
        m_AnimationEffects.Clear();

        foreach (var renderer in m_SpriteRenderers.ToList())
        {
            EntityFactory.Despawn(renderer.Value.transform);
        }
        m_SpriteRenderers.Clear();
    }

    /// <summary>
    /// Only effects that are EffectEntity instances are retimed; the as-cast skips any other type.
    /// </summary>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);

        foreach (var animationEffect in m_AnimationEffects.ToList())
        {
            (animationEffect.Value as EffectEntity)?.SetGlobalTimeScale(value);
        }

        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
                tweener.timeScale = value;
        }
    }
}
