/*
 * Removes one unit from the battle. Execute waits for the unit's returnCompleted flag and shows an
 * icon. A living unit then turns away from its initial direction, pauses and runs. The unit slides
 * five units in that direction and is destroyed after a further second. Waits are divided by
 * BattleTimeScale, and a stop check after each wait ends the coroutine early. m_TargetIndex also
 * marks a pending destroy, so OnDestroy still removes the unit if Execute never got that far.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class Quit : BattleCommandBase
{
    /// <summary>
    /// -1 means no unit is waiting to be destroyed.
    /// </summary>
    public int m_TargetIndex = -1;
    public BattleRole target;

    List<Tweener> m_Tweeners = new List<Tweener>();
    Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("Quit 开始");

        // The indexer throws KeyNotFoundException when the index is missing from unitDic.
        target = unitDic[m_TargetIndex];
        // With battlePlayerIndex 2, a target index of 7 sets the current account's battlePetID to
        // -1.
        if (BattleDataHolder.battlePlayerIndex + 5 == m_TargetIndex)
            PlayerDataHolder.GetPlayerFromUid(BattleDataHolder.CurrentAccount).battlePetID = -1;

        if (!target.returnCompleted)
        {
            Manager<BattleManager>.Instance.BattleLog("等待 target.returnCompleted");
            yield return new WaitUntil(() => target.returnCompleted);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
        }

        target.ShowEffectIcon(26513);//逃跑

        Direction direction = target.InitDirection.Reverse();
        // A dead unit neither turns nor runs, but it is still slid and destroyed.
        if (!target.IsDead)
        {
            target.CurrentDirection = direction;
            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.5f)");
            // At a BattleTimeScale of 2 this waits 0.25 seconds.
            yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;

            target.Play(ActionType.Run);
        }

        Tweener tweenSpeed = null;
        // SetRelative makes the end point the current position plus five units along the
        // direction. SetSpeedBased treats MoveSpeed as a speed rather than a duration. The tween
        // is tracked so time scaling and OnDestroy can reach it.
        tweenSpeed = target.EntityTransform.DOMove(direction.ToNormalizedVector2() * 5, target.MoveSpeed)
            .SetSpeedBased()
            .SetRelative();
        m_Tweeners.Add(tweenSpeed);
        tweenSpeed.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(1f)");
        yield return new WaitForSeconds(1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // Resetting the index after destroying the unit keeps OnDestroy from destroying it a
        // second time.
        BattleRoleContainer.DestoryRole(m_TargetIndex);
        m_TargetIndex = -1;

        IsFinished = true;
        yield return new WaitUntil(() => m_IDisposables.Count == 0);
        Manager<BattleManager>.Instance.BattleLog("Quit 完毕");
    }

    protected override void ParseCommand(ref int subCmdIndex)
    {
        m_TargetIndex = int.Parse(subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.AllowHexSpecifier);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Active tweens, including the movement tween, run their onComplete before being killed.
        foreach (Tweener _ in m_Tweeners)
        {
            if (_.IsActive())
            {
                _.onComplete?.Invoke();
                _.Kill();
            }
        }
        m_Tweeners.Clear();

        foreach (var _ in m_IDisposables.ToList())
            _.Value.Dispose();
        m_IDisposables.Clear();

        foreach (var _ in m_AnimationEffects.ToList())
        {
            _.Value.autoDespawn = true;
            _.Value.Stop();
        }
        m_AnimationEffects.Clear();

        // Destroys the unit when Execute stopped before reaching DestoryRole.
        if (m_TargetIndex != -1)
        {
            BattleRoleContainer.DestoryRole(m_TargetIndex);
            m_TargetIndex = -1;
        }
    }
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);

        foreach (var _effect in m_AnimationEffects.ToList())
            (_effect.Value as EffectEntity)?.SetGlobalTimeScale(value);

        foreach (Tweener _ in m_Tweeners)
        {
            if (_.IsActive())
                _.timeScale = value;
        }
    }
}
