/*
 * Plays an assassination skill. After the attacker's skill singing, each command entry is handled
 * in turn: the attacker runs Shine, appears half a unit from the defender on the side its facing
 * direction points away from, and runs Shine again. It then dashes through to the opposite side
 * while the defender's Dead coroutine runs in parallel through a UniRx subscription. Every wait is
 * followed by a check of BattleCommandRunner.runningStatus, so a Stop ends the coroutine at its
 * next step. m_Disposable holds the pending Dead subscription so OnDestroy can dispose it.
 */
using System;
using System.Collections;
using UniRx;
using UnityEngine;

//暗殺
public class AssassinateAction : BaseAction
{
    /// <summary>
    /// Set when Dead starts and cleared by the subscription's callback once Dead completes, so it
    /// is non-null only while a Dead coroutine is still running.
    /// </summary>
    IDisposable m_Disposable = null;

    public override cfg.SKILLACTION_CONFIG AttackMode
    {
        get
        {
            return cfg.SKILLACTION_CONFIG.ASSASS;
        }
    }

    /// <summary>
    /// 执行
    /// </summary>
    /// <returns></returns>
    public override IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("DoAction 开始执行");

        Manager<BattleManager>.Instance.BattleLog("SkillSinging");

        yield return SkillSinging(topEntry.attacker);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("遍历 Attack");
        foreach (var entry in topEntry.EntryList)
        {
            // Masks CommandFlag down to the listed result flags, so any other bits are cleared
            // before Attack reads the entry.
            entry.CommandFlag &= BM_FLAG.NORMAL | BM_FLAG.CRITICAL | BM_FLAG.GUARD | BM_FLAG.AVOIDANCE
                | BM_FLAG.COUNTER | BM_FLAG.DEATH | BM_FLAG.STONE | BM_FLAG.MIKAWASHI
                | BM_FLAG.BODYGUARD | BM_FLAG.SPECIAL_GUARD | BM_FLAG.MAGIC_GUARD | BM_FLAG.CROSS_COUNTER
                | BM_FLAG.REFLECTION_PHYSICS | BM_FLAG.ABSORB_PHYSICS | BM_FLAG.INEFFECTIVE_PHYSICS
                | BM_FLAG.REFLECTION_MAGIC | BM_FLAG.ABSORB_MAGIC | BM_FLAG.INEFFECTIVE_MAGIC
                | BM_FLAG.SUCCESS | BM_FLAG.WAKE_UP | BM_FLAG.INJURY | BM_FLAG.WEAPON_DAMAGE
                | BM_FLAG.WEAPON_BROKEN | BM_FLAG.EQUIP_DAMAGE | BM_FLAG.EQUIP_BROKEN | BM_FLAG.EQUIP_HURT
                | BM_FLAG.PET_EXDAGAGE | BM_FLAG.REBIRTH_GUARD
                | BM_FLAG.BARRIER | BM_FLAG.DAMAGE_UP | BM_FLAG.DAMAGE_DOWN;

            yield return Attack(entry);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        }

        // Waits for the base class's disposable count to reach zero before logging completion.
        yield return new WaitUntil(() => GetIDisposablesNum() == 0);

        Manager<BattleManager>.Instance.BattleLog("DoAction 完毕");
    }

    /// <summary>
    /// 攻撃
    /// </summary>
    /// <returns></returns>
    public override IEnumerator Attack(CommandEntry entry)
    {
        // 死亡完毕
        bool complete = false;

        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        Manager<BattleManager>.Instance.BattleLog("Attack 开始");

        var defender = entry.defender;
        var attacker = entry.attacker;

        Singleton<AudioUtil>.Instance.PlaySE(62);

        defender.SetAsActionTargetForLookAt(false);

        Manager<BattleManager>.Instance.BattleLog("attacker.Shine 1");
        yield return attacker.Shine(BattleRole.ShineType.battle_step1_alpha_time);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        // 设定攻击者面向
        var serialNormalVector2 = defender.CurrentDirection.Reverse().ToNormalizedVector2();
        // Offset of half a unit opposite the defender's facing. For example, a reversed normalized
        // direction of (1, 0) gives (0.5, 0, 0), so the attacker is placed at the defender's
        // position plus (0.5, 0).
        var serialScale = new Vector3(serialNormalVector2.x, serialNormalVector2.y, 0f) * 0.5f;
        attacker.CurrentPosition = defender.CurrentPosition + serialScale;
        // Copying the defender's direction makes the attacker face the same way as its target.
        attacker.CurrentDirection = defender.CurrentDirection;

        Manager<BattleManager>.Instance.BattleLog("attacker.Shine 2");
        yield return attacker.Shine(BattleRole.ShineType.battle_step1_alpha_time);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        // The wait is scaled by battle speed: at BattleTimeScale 2, it lasts 0.25 seconds.
        yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Singleton<AudioUtil>.Instance.PlaySE(210);

        Manager<BattleManager>.Instance.BattleLog("attacker.EchoesMove");
        // The target is the mirror point on the defender's far side, so the dash covers one unit
        // through the defender, moving along the negated offset vector.
        yield return attacker.EchoesMove(defender.CurrentPosition - serialScale
            , -serialNormalVector2
            , attacker.MoveSpeed
            , ActionType.Run);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Singleton<AudioUtil>.Instance.PlaySE(133);

        // Only the sleep and stone states clear the defender's normal debuff effects here.
        defender.SetTimeScale(1f);
        if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP) ||
            defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            defender.debuffEffectManager.ClearNormalDebuffEffect();

        //增加图标特效
        defender.ShowEffectIcon(22403, false, 0.6f, new Vector3(0f, 0f, 0f));

        Manager<BattleManager>.Instance.BattleLog("启用 Dead 协程开始");
        complete = false;
        // Dead runs alongside the attacker's return. Its completion callback sets complete and
        // releases m_Disposable.
        m_Disposable = Observable.FromCoroutine(() => Dead(entry)).Subscribe(_ => { complete = true; m_Disposable = null; });

        yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("attacker.Return");
        yield return attacker.Return();
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        Manager<BattleManager>.Instance.BattleLog("等待 complete ");
        // Holds the attack until Dead has finished, even if the return ended first. Only then is
        // ActionSequence advanced.
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;

        attacker.ActionSequence++;

        Manager<BattleManager>.Instance.BattleLog("Attack 完毕");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Disposes a Dead subscription that is still pending when this action is destroyed.
        if (m_Disposable != null)
        {
            m_Disposable.Dispose();
            m_Disposable = null;
        }
    }

    public override void SetGlobalTimeScale(float value)
    {
        // Only forwards to the base implementation.
        base.SetGlobalTimeScale(value);
    }
}
