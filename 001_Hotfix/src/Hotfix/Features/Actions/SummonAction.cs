/*
 * Plays a summon skill: the caster sings and plays its cast animation, then one Summon coroutine
 * per SummonList entry runs in parallel. Each Summon builds a new BattleRole from its entry and
 * puts it into BattleRoleContainer in place of any role at that index. The new role grows from
 * zero scale while a looping effect plays at its spot until the grow tween sets IsInPosition.
 * DoAction waits for every summon and every tracked subscription. Tweeners, effects, subscriptions
 * and replaced roles are kept in fields so OnDestroy can finish or release them if the action is
 * cut short.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

public class SummonAction : BaseAction
{
    private List<Tweener> m_Tweeners = new List<Tweener>();
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();
    /// <summary>
    /// Handler for the caster's DisplaySys.OnStopped, kept so it can be unsubscribed after the
    /// cast.
    /// </summary>
    private Action stopAction;
    /// <summary>
    /// Roles being replaced by a summon; each is disposed once its successor has appeared, or in
    /// OnDestroy.
    /// </summary>
    private List<BattleRole> m_LastRoles = new List<BattleRole>();

    public override cfg.SKILLACTION_CONFIG AttackMode => cfg.SKILLACTION_CONFIG.SUMMON;

    public override IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("SummonAction DoAction 开始");

        var attacker = topEntry.attacker;

        Manager<BattleManager>.Instance.BattleLog("SkillSinging");
        yield return SkillSinging(attacker);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        var complete = false;
        stopAction = () => { complete = true; };
        // Subscribing before Play means a stop during the cast is not missed; a PlaySpeed of zero
        // is taken as already stopped.
        attacker.Entity.DisplaySys.OnStopped += stopAction;
        if (attacker.Entity.DisplaySys.PlaySpeed == 0f)
            complete = true;

        attacker.Play(ActionType.CAST_1);
        attacker.AutoBackToIdle();
        attacker.ShowEffectIcon(22338);

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        attacker.Entity.DisplaySys.OnStopped -= stopAction;

        // Counts down as each summon completes; with an empty SummonList it starts at zero and the
        // wait below passes at once.
        var cnt = topEntry.SummonList.Count;

        Manager<BattleManager>.Instance.BattleLog("遍历启用 Summon 协程");

        foreach (var entry in topEntry.SummonList)
        {
            // The foreach variable is fresh per iteration, so each lambda summons its own entry.
            // FromCoroutine emits once when the coroutine ends, which removes the subscription and
            // decrements cnt.
            var obs = Observable.FromCoroutine(() => this.Summon(entry));
            // The observable's hash code is the key that lets the callback remove its own
            // subscription.
            var id = obs.GetHashCode();
            var disposable = obs.Subscribe(_ =>
            {
                if (m_IDisposables.ContainsKey(id))
                    m_IDisposables.Remove(id);
                cnt--;
            });
            m_IDisposables[id] = disposable;
        }

        Manager<BattleManager>.Instance.BattleLog("等待 cnt == 0");
        yield return new WaitUntil(() => cnt == 0);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        yield return new WaitUntil(() => m_IDisposables.Count == 0 && this.GetIDisposablesNum() == 0);

        Manager<BattleManager>.Instance.BattleLog("SummonAction DoAction 完毕");
    }

    private IEnumerator ShowInOutEffect(uint effectNo, BattleRole role)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("ShowInOutEffect 开始");

        // The effect loops, so it keeps playing until Stop is called once the role reports
        // IsInPosition. OnCompleted removes it from m_AnimationEffects by its hash code.
        var effect = EffectFactory.Spawn<EffectEntity>(role.InitPosition, "Top")
            .SetAnimationDataID(effectNo).SetSpeed(1)
            .SetAlpha(0.6f)
            .SetLoop(true)
            .OnCompleted(a =>
            {
                var id = a.GetHashCode();
                if (m_AnimationEffects.ContainsKey(id))
                    m_AnimationEffects.Remove(id);
            });

        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog("等待 role.IsInPosition");
        yield return new WaitUntil(() => role.IsInPosition);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        effect.Stop();

        Manager<BattleManager>.Instance.BattleLog("ShowInOutEffect 完毕");
    }

    public IEnumerator Summon(EntryInfo entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("Summon 开始");

        // The new role's data is copied field by field from the summon entry, and its status takes
        // the entry's flags.
        var roleData = new BattleRoleData();
        roleData.Char = new Proto_BattleChar();
        roleData.Char.Index = entry.index;
        roleData.Char.Name = entry.name;
        roleData.Char.AnimationId = entry.baseimageNo;
        roleData.Char.Level = entry.lv;
        roleData.Char.Hp = entry.hp;
        roleData.Char.MaxHp = entry.maxhp;
        roleData.Char.Mp = entry.mp;
        roleData.Char.MaxMp = entry.maxmp;
        roleData.status = entry.flg;

        BattleRole prevRole;
        // A role already at this index is kept in m_LastRoles until the new one has finished
        // appearing.
        BattleRoleContainer.BattleRoleDic.TryGetValue(entry.index, out prevRole);
        if (prevRole != null)
            m_LastRoles.Add(prevRole);

        var entity = EntityFactory.CreateBattleCharacterEntity(roleData);
        var role = new BattleRole(entity);
        role.Index = entry.index;
        // The new role replaces the old one in the shared dictionary straight away.
        BattleRoleContainer.BattleRoleDic[role.Index] = role;
        role.RefreshData(roleData);
        role.CurrentPosition = role.InitPosition;
        role.CurrentDirection = role.InitDirection;
        role.IsInPosition = true;
        role.RefreshAnimator();

        // The health bar and name are hidden for the new role.
        role.WorldUI.SetSliderEnabled(false);
        role.WorldUI.SetNameEnabled(false);

        role.Hide();
        var dir = (role.InitPosition - role.CurrentPosition).normalized;
        role.CurrentDirection = ((Vector2)dir).Vector2ToDirection();
        // Setting IsInPosition to false keeps ShowInOutEffect running until the grow tween
        // finishes.
        role.IsInPosition = false;

        Manager<BattleManager>.Instance.BattleLog("启用 ShowInOutEffect 协程");
        var obs = Observable.FromCoroutine(() => ShowInOutEffect(110096, role));
        var id = obs.GetHashCode();
        var completeob = false;
        var disposable = obs.Subscribe(_ =>
        {
            completeob = false;
            if (m_IDisposables.ContainsKey(id))
                m_IDisposables.Remove(id);
        });
        if (!completeob) m_IDisposables[id] = disposable;

        Singleton<AudioUtil>.Instance.PlaySE(204);

        var complete = false;
        var targetScale = Vector3.one;
        // Grows from zero to full size over 1.2 s at 0.6 alpha. The tween's timeScale follows the
        // current global battle speed, and its OnComplete ends both this wait and the effect.
        role.EntityTransform.localScale = Vector3.zero;
        role.Show();
        role.SetAlpha(0.6f);
        var tweener = role.EntityTransform.DOScale(targetScale, 1.2f).SetEase(Ease.Linear).OnComplete(() =>
        {
            complete = true;
            role.IsInPosition = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 complete 1");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        role.SetAlpha(1f);
        role.returnCompleted = true;

        // The replaced role is disposed only after the new one is in place. It is removed from
        // m_LastRoles first, so OnDestroy does not dispose it a second time.
        if (prevRole != null)
        {
            m_LastRoles.Remove(prevRole);
            prevRole.Dispose();
            prevRole = null;
        }

        Manager<BattleManager>.Instance.BattleLog("Summon 完毕");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
            {
                // Running onComplete sets the flags that pending summon coroutines and effects
                // wait on, before the tween is killed.
                tweener.onComplete?.Invoke();
                tweener.Kill();
            }
        }

        m_Tweeners.Clear();

        foreach (var item in m_IDisposables.ToList())
            item.Value.Dispose();
        m_IDisposables.Clear();

        foreach (var item in m_AnimationEffects.ToList())
        {
            item.Value.Stop();
            if (!item.Value.autoDespawn) EffectFactory.Despawn(item.Value);
        }

        m_AnimationEffects.Clear();

        // Roles still waiting to be replaced are disposed here.
        foreach (var item in m_LastRoles.ToList())
            item.Dispose();
        m_LastRoles.Clear();
    }

    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);
        foreach (var item in m_AnimationEffects.ToList())
            (item.Value as EffectEntity)?.SetGlobalTimeScale(value);

        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
                tweener.timeScale = value;
        }
    }
}
