/*
 * Plays one combatant's escape attempt. ParseCommand reads the actor index and an outcome flag
 * from the sub-command tokens, and finds the paired unit five slots away. The Execute coroutine
 * waits for the actor to finish returning, turns it around and walks it while a 0.1-second timer
 * spawns fading effects at its position. With flg 1 or 2 the actor, and on the left side its pair,
 * slides 2.5 units away and is destroyed; any other flag plays Dead and restores idle. Tweens, the
 * timer and effects are kept in fields so OnDestroy can stop them and SetGlobalTimeScale can
 * rescale them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UniRx;
using UnityEngine;

public class EscapeCommand : BattleCommandBase
{
    /// <summary>
    /// Slot of the escaping role; set to -1 once the role has been destroyed, so OnDestroy skips
    /// destroying it again.
    /// </summary>
    public int index;
    /// <summary>
    /// Outcome flag: 1 or 2 takes the move-away-and-destroy path; any other value takes the
    /// Dead-then-idle path.
    /// </summary>
    public int flg;
    BattleRole petUnit = null;
    private List<Tweener> m_Tweeners = new List<Tweener>();
    /// <summary>
    /// Effects spawned by the timer, keyed by hash code; each entry removes itself when its
    /// animation completes.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Live timer subscriptions keyed by the observable's hash code; Execute waits for this to
    /// empty before finishing.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();
    int petIndex = -1;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        // Consumes two tokens in order, advancing the shared cursor so the next parser starts
        // after them.
        index = int.Parse(subCmdArr[++subCmdIndex]);
        flg = int.Parse(subCmdArr[++subCmdIndex]);
        actionRoleSet.Add(index);
        // Pairs slots whose last digit is 0–4 with the slot five higher, and others with five
        // lower, e.g. 12 → 17 and 17 → 12.
        if (index % 10 < 5)
            petIndex = index + 5;
        else
            petIndex = index - 5;
        // The pair joins the action set only if a unit currently occupies that slot.
        if (BattleRoleContainer.BattleRoleDic.TryGetValue(petIndex, out petUnit))
            actionRoleSet.Add(petIndex);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        // This local shadows the field and stays -1 unless the left-side branch below sets it.
        int petIndex = -1;
        Manager<BattleManager>.Instance.BattleLog("EscapeCommand 逃跑 开始执行");
        BattleRole role;
        if (unitDic.TryGetValue(index, out role))
        {
            if (!role.IsDead)
            {
                Manager<BattleManager>.Instance.BattleLog("等待 role.returnCompleted");
                // Starts the escape only after the role's previous move back has finished, so the
                // two motions don't overlap.
                yield return new WaitUntil(() => role.returnCompleted);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
                role.ShowEffectIcon(22320);
                Direction direction = role.InitDirection.Reverse();
                role.CurrentDirection = direction;
                role.Play(ActionType.Walk);

                Manager<BattleManager>.Instance.BattleLog("启用 时钟");
                // Every 0.1 s spawns a one-shot effect at 60% alpha at the role's current
                // position, until the subscription is disposed.
                var interval = Observable.Interval(TimeSpan.FromSeconds(0.1f));
                int _id = interval.GetHashCode();
                var d = interval.Subscribe(
                    x =>
                    {
                        var effectEntity = EffectFactory.Spawn<EffectEntity>(role.CurrentPosition, "Top")
                            .SetAnimationDataID(110006)
                            .SetSpeed(1)
                            .SetLoop(false)
                            .SetAlpha(0.6f);
                        var effect = effectEntity.OnCompleted(n =>
                        {
                            int hashCode = n.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(hashCode))
                                m_AnimationEffects.Remove(hashCode);
                        });
                        m_AnimationEffects[effect.GetHashCode()] = effect;
                    }
                );
                m_IDisposables[_id] = d;
                Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.3f) 1");
                // Waits are divided by the battle time scale, e.g. 0.3 s at scale 2 becomes 0.15
                // s.
                yield return new WaitForSeconds(0.3f / Manager<BattleManager>.Instance.BattleTimeScale);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
                // Plays the role's animation at double speed for the next wait, then returns it to
                // normal.
                role.SetTimeScale(2);
                Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.3f) 2");
                yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
                role.SetTimeScale(1);
                bool isPlayer = role.IsPlayer;

                //播放逃跑音效
                AudioUtil.Instance.PlaySE(211);
                if (flg == 1 || flg == 2)
                {
                    bool complete = false;
                    Tweener t = null;
                    // Relative, speed-based move of 2.5 units in the facing direction at the
                    // role's MoveSpeed; its completion sets the flag the coroutine waits on.
                    t = role.EntityTransform.DOMove(direction.ToNormalizedVector2() * 2.5f, role.MoveSpeed).
                        SetRelative().SetSpeedBased().SetEase(Ease.Linear).
                        OnComplete(() => { complete = true; });
                    m_Tweeners.Add(t);
                    // Starts at the current global time scale; SetGlobalTimeScale updates it
                    // later.
                    t.timeScale = BattleRoleContainer.GlobalTimeScale;
                    if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P && role.Side == EntrySide.Left || role.Side == EntrySide.Left)
                    {
                        if (role.Index % 10 < 5)
                            petIndex = role.Index + 5;
                        else
                            petIndex = role.Index - 5;
                        // The pair's tween has no completion callback, so only the actor's tween
                        // decides when the coroutine continues.
                        if (petUnit != null)
                        {
                            if (!petUnit.IsDead)
                            {
                                petUnit.Play(ActionType.Walk);
                                petUnit.CurrentDirection = direction;
                            }
                            Tweener t1 = null;
                            t1 = petUnit.EntityTransform.DOMove(direction.ToNormalizedVector2() * 2.5f, petUnit.MoveSpeed).
                            SetRelative().SetSpeedBased().SetEase(Ease.Linear);
                            m_Tweeners.Add(t1);
                            t1.timeScale = BattleRoleContainer.GlobalTimeScale;
                        }
                    }
                    Manager<BattleManager>.Instance.BattleLog("等待 complete");
                    yield return new WaitUntil(() => complete);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;

                    // The battle is flagged for forced exit when the escaper is the player, or
                    // when the replay manager's flag is set.
                    if (isPlayer || Manager<BattleRelpayManager>.Instance.faceQuiteBattle)
                        BattleDataHolder.forceQuitBattle = true;

                    // Removing the entry lets the final wait on an empty dictionary pass.
                    if (m_IDisposables.ContainsKey(_id))
                        m_IDisposables.Remove(_id);
                    d.Dispose();

                    //删除角色
                    BattleRoleContainer.DestoryRole(index);
                    // Destroys the slot held in the local, which is -1 unless the left-side branch
                    // set it.
                    BattleRoleContainer.DestoryRole(petIndex);
                    index = -1;
                    petIndex = -1;
                }
                else
                {
                    if (m_IDisposables.ContainsKey(_id))
                        m_IDisposables.Remove(_id);
                    d.Dispose();

                    role.Play(ActionType.Dead);
                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(1f)");
                    yield return new WaitForSeconds(1 / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;
                    role.ResetDirection();
                    role.PlayIdle();
                    // Advances the role's action count once the failed escape has played out.
                    role.ActionSequence++;
                }
            }

            // Scales the role back to 1 only when it stays on the field.
            if (role.ChangeScale && flg != 1 && flg != 2)
            {
                yield return role.DoScale(1f);
            }
        }
        // Also passes at once when the role was missing or dead, since then no subscription was
        // added.
        yield return new WaitUntil(() => m_IDisposables.Count == 0);

        Manager<BattleManager>.Instance.BattleLog("EscapeCommand 逃跑 完毕");
        IsFinished = true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Runs each active tween's completion callback before killing it without completion, so a
        // coroutine waiting on the completion flag sees it set.
        foreach (var tweener in m_Tweeners)
            if (tweener.IsActive())
            {
                tweener.onComplete?.Invoke();
                tweener.Kill(false);
            }
        m_Tweeners.Clear();

        // Iterates copies so that callbacks removing entries can't break the enumeration.
        foreach (var disposable in m_IDisposables.ToList())
        {
            disposable.Value.Dispose();
        }
        m_IDisposables.Clear();

        foreach (var animatorController in m_AnimationEffects.ToList())
        {
            // Stopped effects are marked to despawn themselves.
            animatorController.Value.autoDespawn = true;
            animatorController.Value.Stop();
        }
        m_AnimationEffects.Clear();
        // Destroys the escaper only if Execute has not already done so; the pair is destroyed here
        // only in P_vs_P or PVP_WATCH modes, and only if petIndex is still set.
        if (flg == 1 || flg == 2)
        {
            //删除角色
            if (index != -1)
            {
                BattleRoleContainer.DestoryRole(index);
                index = -1;
            }
            if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
            {
                if (petIndex != -1)
                {
                    BattleRoleContainer.DestoryRole(petIndex);
                    petIndex = -1;
                }
            }
        }
    }

    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);
        // Only effects that are EffectEntity instances take the new scale; finished tweens are
        // skipped.
        foreach (var animatorController in m_AnimationEffects.ToList())
        {
            (animatorController.Value as EffectEntity)?.SetGlobalTimeScale(value);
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
