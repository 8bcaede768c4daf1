/*
 * Plays the on-screen side of one battle command. It is an abstract base whose subclasses
 * implement DoAction using the shared coroutines here for the phases of a strike: SkillSinging for
 * the wind-up, BeginAttack for the approach, Attack (which hooks OnDamage to the attacker's hit
 * callback), EndAttack for the aftermath (which can start Dead, knockback and return moves) and
 * EndAction for the return home. InitAction must run first, because these steps read topEntry.
 * Most steps recheck BattleCommandRunner.runningStatus after each wait and stop on Stop. Roles
 * coordinate through flags on shared objects: defender.returnCompleted, NeedWaitDeadAction,
 * entry.HitBack, attacker.IsHit and entry.ActionEnd, which CheckActionEnd and AllReturn summarize.
 * Tweens, effects and Rx subscriptions started in the background are tracked so that Destroy can
 * finish or dispose them and SetGlobalTimeScale can retime them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using System.Linq;
using cfg;
public abstract class BaseAction
{
    // 定义常量
    protected const float DeathTimeScale = 0.125f; // 死亡时间缩放比例
    protected const float DeathTimeDelay = 0.5f; // 死亡时间延迟
    protected const float DeathTimeDuration = 0.12f; // 死亡时间持续时间
    /// <summary>
    /// Set by InitAction. SkillId, SkillName, Perform and EntryList are read from here, while the
    /// per-target CommandEntry passed into BeginAttack, Attack and EndAttack supplies attacker,
    /// defender and the hit flags. BeginAttack overwrites the skill fields here when the entry is a
    /// counter, and every later reader then sees the basic attack.
    /// </summary>
    protected CommandEntry topEntry; // 顶级命令条目
    /// <summary>
    /// When true, EndAttack applies its hit-stop on a landed blow. It starts true, is protected so
    /// a subclass can clear it, and InitAction does not reset it.
    /// </summary>
    protected bool timeScaleFlag = true; // 时间缩放标志
    /// <summary>
    /// Holds the last-frame handler that Attack installs for the sped-up animations, so the handler
    /// can remove itself from OnLastFrame and restore the previous AnimationSpeed once.
    /// </summary>
    private Action onAttAnimStop;
    /// <summary>
    /// Defaults to NONE; a subclass overrides it to report which skill-action config it plays.
    /// </summary>
    public virtual cfg.SKILLACTION_CONFIG AttackMode
    {
        get { return cfg.SKILLACTION_CONFIG.NONE; }
    }
    // 存储所有缓动动画实例
    private List<Tweener> m_Tweeners = new List<Tweener>();
    // 动画特效实例列表
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Together with m_Tweeners and m_AnimationEffects this map is the cleanup registry used by
    /// OnDestroy and SetGlobalTimeScale. Tweeners are only appended, never pruned, until OnDestroy
    /// clears them. Effects and subscriptions are keyed by the GetHashCode of the effect,
    /// observable or subscription and remove themselves in their completion callbacks, so what
    /// remains is work still in flight; GetIDisposablesNum reports this map's count.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();
    // 全屏闪烁颜色
    private static Color[] ShineColors = new Color[]
    {
        new Color(0, 1, 0, 1),
        new Color(0, 0, 1, 1),
        new Color(1, 0, 0, 1),
        new Color(1, 1, 0, 1),
        Color.clear
    };

    /// <summary>
    ///   说明：战斗表现类虚基类
    ///   使用： 新建战斗表现类型 集成与该类
    /// </summary>


    /// <summary>
    /// 执行动作
    /// </summary>
    /// <returns></returns>
    public abstract IEnumerator DoAction();

    /// <summary>
    /// 初始化动作
    /// </summary>
    /// <param name="entry"></param>
    public void InitAction(CommandEntry entry)
    {
        // Rebinding to a new entry also clears isDestroyed, so an instance that was destroyed can
        // be initialized and run again; the tracked collections are left as they are.
        topEntry = entry;
        isDestroyed = false;
    }

    /// <summary>
    /// 技能吟唱
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    protected virtual IEnumerator SkillSinging(BattleRole role)
    {
        // Plays the pre-skill show on the casting role according to topEntry.Perform.PrevEffect. A
        // value matched by no case falls through the switch and nothing is played. Most waits are
        // followed by a runningStatus check, so a stopped battle ends the wind-up at the next
        // wait.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("SkillSinging 开始执行");
        // Skill ids 55 through 60 inclusive all display under one shared name. The override is
        // written into topEntry, so later readers of SkillName see it too.
        if (topEntry.SkillId >= 55 && topEntry.SkillId <= 60)
        {
            topEntry.SkillName = "制御巫术";
        }

        switch (topEntry.Perform.PrevEffect)
        {
            case cfg.PREVEFFECT_CONFIG.SHINE: //全屏闪烁
                role.ShowSkillName(topEntry.SkillName);
                role.Play(ActionType.atk2, false);
                role.AutoBackToIdle();
                Singleton<AudioUtil>.Instance.PlaySE(259);
                Manager<BattleManager>.Instance.BattleLog("role.PrevSkillEffectShine 1");
                // ShineColor indexes ShineColors, so it must lie in 0–4. The last argument is true
                // for 0–3, the four opaque colors, and false for 4, Color.clear. The same flash
                // call runs twice in a row, each time followed by a Stop check.
                yield return role.PrevSkillEffectShine((uint)topEntry.Perform.PrevEffectNo, ShineColors[topEntry.Perform.ShineColor], topEntry.Perform.ShineColor < 4);

                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }

                Manager<BattleManager>.Instance.BattleLog("role.PrevSkillEffectShine 2");
                yield return role.PrevSkillEffectShine((uint)topEntry.Perform.PrevEffectNo, ShineColors[topEntry.Perform.ShineColor], topEntry.Perform.ShineColor < 4);

                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                Manager<BattleManager>.Instance.BattleLog("role.WaitForAnimationComplete  等待状态");
                yield return role.WaitForAnimationComplete(0.1f);

                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                // backShining is cleared only after both flashes and the animation wait have
                // finished. An early Stop return skips this line; OnDestroy clears the flag as
                // well.
                MapManager.instance.backShining = false;
                break;
            case cfg.PREVEFFECT_CONFIG.SINGLE: //单人移动特效
                role.ShowSkillName(topEntry.SkillName);
                // For this effect-number range the atk2 pose is played on topEntry.attacker while
                // AutoBackToIdle is applied to role. SINGLE entries outside the range play no pose
                // here, only the effect.
                if (topEntry.Perform.PrevEffectNo >= 110180 && topEntry.Perform.PrevEffectNo <= 110183)//决斗发送者出现红光
                {
                    Singleton<AudioUtil>.Instance.PlaySE(261);
                    topEntry.attacker.Play(ActionType.atk2, false);
                    role.AutoBackToIdle();
                    Manager<BattleManager>.Instance.BattleLog("role.PrevSkillEffect 1");
                    yield return role.PrevSkillEffect((uint)topEntry.Perform.PrevEffectNo, false, false);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
                else
                {
                    Manager<BattleManager>.Instance.BattleLog("role.PrevSkillEffect 2");
                    // Only this number range adds sound 251; the effect call below runs for every
                    // SINGLE entry outside the first range.
                    if (topEntry.Perform.PrevEffectNo >= 110100 && topEntry.Perform.PrevEffectNo <= 110103)
                    {
                        Singleton<AudioUtil>.Instance.PlaySE(251);
                    }
                    yield return role.PrevSkillEffect((uint)topEntry.Perform.PrevEffectNo, false, false);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
                break;
            case cfg.PREVEFFECT_CONFIG.BOTTOM: //脚底
                role.ShowSkillName(topEntry.SkillName);
                // The two number ranges choose different sounds, and any other number plays none.
                // The pose, effect and pause below run for every BOTTOM entry.
                if (topEntry.Perform.PrevEffectNo >= 110056 && topEntry.Perform.PrevEffectNo <= 110059)
                {
                    Singleton<AudioUtil>.Instance.PlaySE(260);
                }
                else if (topEntry.Perform.PrevEffectNo >= 110081 && topEntry.Perform.PrevEffectNo <= 110084)
                {
                    Singleton<AudioUtil>.Instance.PlaySE(261);
                }
                role.Play(ActionType.atk2, false);
                role.AutoBackToIdle();
                Manager<BattleManager>.Instance.BattleLog("role.PrevSkillEffect 3");
                yield return role.PrevSkillEffect((uint)topEntry.Perform.PrevEffectNo, true, true);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }

                Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f)");
                // The pause is scaled by battle speed: with BattleTimeScale 2 it lasts 0.1 s, and
                // with 0.5 it lasts 0.4 s.
                yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
            case cfg.PREVEFFECT_CONFIG.DANCE: //舞蹈
                // After the effect the role turns through four facings, each time playing damage1
                // then damage2 with sounds. The eight 0.4 s waits, 3.2 s in total, are not divided
                // by BattleTimeScale, and runningStatus is checked only once the whole sequence
                // has finished.
                role.ShowSkillName(topEntry.SkillName);

                Manager<BattleManager>.Instance.BattleLog("role.PrevSkillEffect 4");
                yield return role.PrevSkillEffect((uint)topEntry.Perform.PrevEffectNo, false, false);

                Singleton<AudioUtil>.Instance.PlaySE(473);
                role.Play(ActionType.damage1, false); // 左
                yield return new WaitForSeconds(0.4f);
                Singleton<AudioUtil>.Instance.PlaySE(474);
                role.Play(ActionType.damage2, false);
                yield return new WaitForSeconds(0.4f);

                role.CurrentDirection = Direction.RightUp; // 右上
                Singleton<AudioUtil>.Instance.PlaySE(473);
                role.Play(ActionType.damage1, false);
                yield return new WaitForSeconds(0.4f);
                Singleton<AudioUtil>.Instance.PlaySE(474);
                role.Play(ActionType.damage2, false);
                yield return new WaitForSeconds(0.4f);

                role.CurrentDirection = Direction.RightDown; // 右下
                Singleton<AudioUtil>.Instance.PlaySE(473);
                role.Play(ActionType.damage1, false);
                yield return new WaitForSeconds(0.4f);
                Singleton<AudioUtil>.Instance.PlaySE(474);
                role.Play(ActionType.damage2, false);
                yield return new WaitForSeconds(0.4f);

                role.CurrentDirection = Direction.LeftDown; // 左下
                Singleton<AudioUtil>.Instance.PlaySE(473);
                role.Play(ActionType.damage1, false);
                yield return new WaitForSeconds(0.4f);
                Singleton<AudioUtil>.Instance.PlaySE(474);
                role.Play(ActionType.damage2, false);
                yield return new WaitForSeconds(0.4f);

                role.CurrentDirection = role.InitDirection;//回到初始方向 
                Singleton<AudioUtil>.Instance.PlaySE(475);
                role.PlayIdle();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f)");
                // This 0.2 s pause is a fixed wait, unlike the scaled one in the BOTTOM case.
                yield return new WaitForSeconds(0.2f);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                break;
        }

        Manager<BattleManager>.Instance.BattleLog("SkillSinging 完毕");
    }

    /// <summary>
    /// 开始攻击
    /// </summary>
    /// <returns></returns>
    public virtual IEnumerator BeginAttack(CommandEntry entry)
    {
        // Moves the attacker into striking position and sets up the body-guard and guard-break
        // visuals. For a counter the attacker is not moved here; only the skill data is rewritten.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        var attacker = entry.attacker;
        var defender = entry.defender;

        Manager<BattleManager>.Instance.BattleLog("BeginAttack 开始");
        if (entry.IsCounter)
        {
            // Counters always play as the basic attack: topEntry's skill id, level, name and
            // Perform are replaced. Level 1 selects index 0 of the SkillToTechMaps row.
            topEntry.SkillId = BattleManager.BATTLE_ATTACK;
            var skillCfg = Manager<cfg.ConfigManager>.Instance.GetTbSkillConfig().GetOrDefault(topEntry.SkillId);
            topEntry.SkillLevel = 1;
            topEntry.SkillName = skillCfg.Name;
            topEntry.Perform = Manager<SkillManager>.Instance.SkillToTechMaps[topEntry.SkillId][topEntry.SkillLevel - 1];
        }
        else {
            // 等待目标返回到原位置
            Manager<BattleManager>.Instance.BattleLog("defender.returnCompleted 等待");
            // Waits until the defender is back from an earlier knockback or evasive step.
            // AttackBack, AttrAttack and the body-guard code below clear returnCompleted, and
            // EndAttack's return paths set it again. If nothing sets it, this wait does not end.
            yield return new WaitUntil(() => (defender.returnCompleted));

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            Manager<BattleManager>.Instance.BattleLog("attacker.MoveToDestination");
            // Skill 1001 slides the attacker with an echo move to a point 0.7 units short of the
            // defender along the line between them. Example: attacker at (0,0) and defender at
            // (3,4) give toward (0.6,0.8) and a stop at (2.58,3.44).
            if (topEntry.SkillId == 1001)
            {
                //执行回音
                var dir = defender.CurrentPosition - attacker.CurrentPosition;
                Vector3 toward = dir.normalized;
                var pos = defender.CurrentPosition - toward * 0.7f;
                yield return attacker.EchoesMove(pos, toward, attacker.MoveSpeed, ActionType.zfcast, true);
            }
            else if (topEntry.SkillId == 1006)
            {
                yield return attacker.MoveToTargetFast(defender);
            }
            else
            {
                yield return attacker.MoveToDestination(defender);
            }


            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }
        // Under body guard, the vicarious role moves onto the defender's current position. The
        // defender is then shoved 0.5 units along the line from the vicarious role's home position
        // to its own, and turned to face back toward the vicarious role. Clearing returnCompleted
        // makes a later BeginAttack wait for this defender.
        if (entry.IsBodyGuard)
        {
            entry.vicarious.ShowEffectIcon(22344, false, 0.6f, default);

            var toward = (defender.CurrentPosition - entry.vicarious.CurrentPosition).normalized;
            Manager<BattleManager>.Instance.BattleLog("entry.vicarious.EchoesMove");
            yield return entry.vicarious.EchoesMove(defender.CurrentPosition, toward, entry.vicarious.MoveSpeed, ActionType.zfcast, true);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            defender.returnCompleted = false;

            var dir = (entry.defender.InitPosition - entry.vicarious.InitPosition).normalized;
            Direction firstDir = ((Vector2)dir).Vector2ToDirection();
            defender.CurrentDirection = firstDir.Reverse();
            var to = defender.CurrentPosition + dir * 0.5f;
            Singleton<AudioUtil>.Instance.PlaySE(131);
            // Killing any tween already on the transform stops an earlier move from competing with
            // this one. The new tween is tracked so Destroy and SetGlobalTimeScale can reach it,
            // and it starts at the current global time scale.
            DOTween.Kill(defender.EntityTransform);
            Tweener tween = null;
            tween = defender.EntityTransform.DOMove(to, 0.15f).SetEase(Ease.OutSine);
            m_Tweeners.Add(tween);
            tween.timeScale = BattleRoleContainer.GlobalTimeScale;
        }

        if (entry.IsGuardBreak)
        {
            attacker.ShowEffectIcon(22341, true, 0.6f, default);
        }
        Manager<BattleManager>.Instance.BattleLog("BeginAttack 完毕");
    }

    /// <summary>
    /// 受伤
    /// </summary>
    /// <param name="damageFlag"></param>
    /// <param name="entry"></param>
    /// <returns></returns>
    private void OnDamage(bool damageFlag, CommandEntry entry, List<int> effects)
    {
        // Applies the visible and numeric result of one blow. It is called from the attacker's
        // attack callback with the flag that callback passes, or directly with true when no attack
        // animation is played. Under body guard the struck role is the vicarious one. A dead
        // target or a reflected blow gets nothing here; EndAttack handles reflection.
        bool showDamage = true;
        BattleRole defender = null;
        if (entry.IsBodyGuard)
        {
            defender = entry.vicarious;
        }
        else
        {
            defender = entry.defender;
        }
        
        if (defender.IsDead)
        {
            return;
        }

        if (entry.IsReflectionPhysics)
        {
            return;
        }
        else if (entry.IsAbsorbPhysics)
        {
            // Absorbed and ineffective blows show their own marker and suppress the shake and
            // damage pose below. Their HP and MP changes are made in EndAttack rather than here.
            var ee = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top").SetAnimationDataID(110117).OnCompleted(a =>
            {
                // Each spawned effect removes itself from m_AnimationEffects when it completes,
                // using the same hash it was stored under, so only effects still playing remain
                // for OnDestroy to stop.
                var __hashCode = a.GetHashCode();
                if (m_AnimationEffects.ContainsKey(__hashCode))
                {
                    m_AnimationEffects.Remove(__hashCode);
                }
            });
            m_AnimationEffects[ee.GetHashCode()] = ee;
            showDamage = false;
        }
        else if (entry.IsIneffectivePhysics)
        {
            var ee = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top").SetAnimationDataID(110125).OnCompleted(a =>
            {
                var __hashCode = a.GetHashCode();
                if (m_AnimationEffects.ContainsKey(__hashCode))
                {
                    m_AnimationEffects.Remove(__hashCode);
                }
            });
            m_AnimationEffects[ee.GetHashCode()] = ee;
            showDamage = false;
        }

        // A blow counts as landed only when neither IsAvoidance nor IsMikawashi is set and num is
        // positive. Otherwise, including num 0 or below, the else branch handles the evasive step
        // and the miss sound.
        if (!entry.IsAvoidance && !entry.IsMikawashi && entry.num > 0)
        {
            if (showDamage)
            {
                // A stoned target neither shakes nor turns, but its time scale is reset to 1 in
                // every case. A sleeping target has its ordinary debuff effect cleared when it is
                // hit.
                if (!defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
                {
                    defender.StartShake();
                }
                defender.SetTimeScale(1);
                if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))//睡眠以下画面
                {
                    defender.debuffEffectManager.ClearNormalDebuffEffect();
                }

                if (!defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
                {
                    defender.CurrentDirection = entry.attacker.CurrentDirection.Reverse();
                    // Pose choice: a guard that was not broken plays damage2; a KickOff01 blow
                    // holds damage1 through PlaySingleFrame with int.MaxValue; anything else plays
                    // damage1.
                    if ((entry.IsGuard || entry.IsSpecialGuard) && !entry.IsGuardBreak)
                    {
                        defender.Play(ActionType.damage2);
                    }
                    else if (entry.IsKickOff01)
                    {
                        defender.PlaySingleFrame(ActionType.damage1, int.MaxValue);
                    }
                    else
                    {
                        defender.Play(ActionType.damage1);
                    }
                }
            }
            // Combo hits change no values here. Skill 6 drains MP instead of HP, and skills 84, 85
            // and 87 change neither.
            if (damageFlag && !entry.IsReflectionPhysics && !entry.IsAbsorbPhysics && !entry.IsIneffectivePhysics)
            {
                if (!entry.IsComboAttack)
                {
                    if (topEntry.SkillId == 6)
                    {
                        defender.ModifyMp(-entry.num);
                    }
                    else if (topEntry.SkillId != 84 && topEntry.SkillId != 85 && topEntry.SkillId != 87)
                    {
                        // When part of the damage is exnum, the two parts are applied separately
                        // so the extra part can pass ModifyHp's two extra flags. Example: num 100
                        // and exnum 30 subtract 70, then 30 with both flags true, 100 in total.
                        if (entry.exnum > 0)
                        {
                            defender.ModifyHp(-(entry.num - entry.exnum));
                            defender.ModifyHp(-entry.exnum, true,true);
                        }
                        else
                        {
                        defender.ModifyHp(-entry.num);
                        }
                    }
                }
            }

            // Only one hit effect plays per blow. A special guard, a guard, a guard break or a
            // critical (for any skill but 3) each spawn a fixed effect and return, so the random
            // pick from effects runs only when none of these applied. A critical with skill 3
            // falls through to the random pick.
            if (!entry.IsReflectionPhysics && !entry.IsIneffectivePhysics && !entry.IsAbsorbPhysics)
            {
                EffectEntityBase ee;
                if (entry.IsSpecialGuard)
                {
                    ee = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top").SetAnimationDataID(110098).SetAlpha(0.6f).OnCompleted(a =>
                    {
                        var __hashCode = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(__hashCode))
                        {
                            m_AnimationEffects.Remove(__hashCode);
                        }
                    });
                    m_AnimationEffects[ee.GetHashCode()] = ee;
                    return;
                }
                else if (entry.IsGuard)
                {
                    if (entry.IsGuardBreak)
                    {
                        ee = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top").SetAnimationDataID(110139).SetAlpha(0.6f).OnCompleted(a =>
                        {
                            var __hashCode = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(__hashCode))
                            {
                                m_AnimationEffects.Remove(__hashCode);
                            }
                        });
                        m_AnimationEffects[ee.GetHashCode()] = ee;
                        return;
                    }
                    else
                    {
                        ee = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top").SetAnimationDataID(110000).SetAlpha(0.6f).OnCompleted(a =>
                        {
                            var __hashCode = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(__hashCode))
                            {
                                m_AnimationEffects.Remove(__hashCode);
                            }
                        });
                        m_AnimationEffects[ee.GetHashCode()] = ee;
                        return;
                    }
                }
                else if (entry.IsCritical)
                {
                    if (topEntry.SkillId != 3)
                    {
                        ee = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top").SetAnimationDataID(110008).SetAlpha(0.6f).OnCompleted(a =>
                        {
                            var __hashCode = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(__hashCode))
                            {
                                m_AnimationEffects.Remove(__hashCode);
                            }
                        });
                        m_AnimationEffects[ee.GetHashCode()] = ee;
                        return;
                    }
                }

                if (effects.Count > 0)
                {
                    // Random.Range with integer bounds excludes the upper bound, so any index from
                    // 0 to Count-1 can be chosen; with three effects the index is 0, 1 or 2.
                    defender.ShowAttackEffect((uint)effects[UnityEngine.Random.Range(0, effects.Count)]);
                }
            }
        }
        else
        {
            // When the blow misses, a stoned or sleeping target neither moves nor plays the miss
            // sound.
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            {
                return;
            }
            else if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
            {
                return;
            }

            // HitBack is a small state machine shared with EndAttack: 0 is idle, 1 means the
            // evasive step is running, 2 means it has finished. Only state 0 starts a step, so
            // repeated calls for the same entry do not stack. EndAttack waits for 2 and then
            // resets it to 0.
            if (entry.IsAvoidance)
            {
                if (entry.HitBack == 0)
                {
                    entry.HitBack = 1;

                    entry.defender.returnCompleted = false;
                    // HitPos records where the defender stood, so EndAttack can tween it back
                    // there after the 0.65-unit step away from the attacker. Example: defender at
                    // (1,0) and attacker at (0,0) step to (1.65,0).
                    entry.HitPos = defender.CurrentPosition;
                    var backDir = (defender.CurrentPosition - entry.attacker.CurrentPosition).normalized;
                    var dir = ((Vector2)backDir).Vector2ToDirection();
                    defender.CurrentDirection = dir.Reverse();
                    var backPos = defender.CurrentPosition + backDir * 0.65f;
                    var observable = Observable.FromCoroutine(() => Avoidance(defender, backPos));
                    var _id = observable.GetHashCode();
                    var complete = false;
                    var iDisposable = observable.Subscribe(_ =>
                   {
                       entry.HitBack = 2;
                       complete = true;
                       if (m_IDisposables.ContainsKey(_id))
                       {
                           m_IDisposables.Remove(_id);
                       }
                   });
                    // The coroutine may finish while Subscribe is still running, in which case the
                    // callback has already run and nothing should be stored. Otherwise the
                    // subscription is kept so OnDestroy can dispose it. Every Subscribe below in
                    // this class uses the same guard.
                    if (!complete)
                    {
                        m_IDisposables[_id] = iDisposable;
                    }
                }
            }
            else if (entry.IsMikawashi)
            {
                if (entry.HitBack == 0)
                {
                    entry.HitBack = 1;
                    entry.defender.returnCompleted = false;

                    // Unlike the IsAvoidance case, the direction comes from the two home
                    // positions. The defender moves 0.9 units with an echo move while facing back
                    // along -dir.
                    var dir = (defender.InitPosition - entry.attacker.InitPosition).normalized;
                    var pos = defender.CurrentPosition + dir * 0.9f;
                    var observable = Observable.FromCoroutine(() => defender.EchoesMove(pos, -dir, defender.MoveSpeed, ActionType.none, true));
                    var _id = observable.GetHashCode();
                    var complete = false;
                    var iDisposable = observable.Subscribe(_ =>
                   {
                       entry.HitBack = 2;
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
            }
            // Every miss that gets this far plays this sound, including one whose evasive step is
            // already running.
            Singleton<AudioUtil>.Instance.PlaySE(102);
        }
    }

    /// <summary>
    /// Plays the status visuals of a BUFF skill on its target. For skills 76 and 77, and for 94
    /// with panicflg 2 or 3, it also sets the matching status once the target is back in place.
    /// Attack runs it as a background subscription and shows the debuff icon when it completes. The
    /// coroutine ends when the attacker's IsHit or IsContinueHit is set.
    /// </summary>
    private IEnumerator AttrAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("AttrAttack 开始");
        var defender = entry.IsBodyGuard ? entry.vicarious : entry.defender;

        // Index 0 of SkillEffectNos must exist; Attack starts this coroutine only when that value
        // is above 0.
        var effectId = (uint)topEntry.Perform.SkillEffectNos[0];
        // Clearing returnCompleted makes BeginAttack and AllReturn wait for this target until a
        // return path sets the flag again.
        defender.returnCompleted = false;

        // Skill 76, or 94 with panicflg 2, sets the sleep flag; skill 77, or 94 with panicflg 3,
        // sets the stone flag. Both freeze the animation at speed 0. The flag is applied only
        // after WaitForReturnPosition finishes, and AddTo ties the subscription's lifetime to
        // defender.Entity.
        if (topEntry.SkillId == 76 || topEntry.SkillId == 77 || (topEntry.SkillId == 94 && (entry.panicflg == 2 || entry.panicflg == 3)))
        {
            if (entry.IsSuccess)
            {
                Manager<BattleManager>.Instance.BattleLog("启用 defender.WaitForReturnPosition() 协程");
                var observable = Observable.FromCoroutine(() => defender.WaitForReturnPosition());
                var _id = observable.GetHashCode();
                var complete = false;
                var iDisposable = observable.Subscribe(_ =>
                {
                    if (topEntry.SkillId == 76 || (topEntry.SkillId == 94 && entry.panicflg == 2))
                    {
                        defender.RoleData.status |= BC_FLAG.ABNORMAL_SLEEP;
                        defender.AnimationSpeed = 0;
                    }
                    else if (topEntry.SkillId == 77 || (topEntry.SkillId == 94 && entry.panicflg == 3))
                    {
                        defender.RoleData.status |= BC_FLAG.ABNORMAL_STONE;
                        defender.AnimationSpeed = 0;
                    }
                    complete = true;
                    if (m_IDisposables.ContainsKey(_id))
                    {
                        m_IDisposables.Remove(_id);
                    }
                }).AddTo(defender.Entity);
                if (!complete)
                {
                    m_IDisposables[_id] = iDisposable;
                }
            }
        }
        if (!entry.IsGuard)
        {
            // The effect is spawned at CurrentPosition rather than at Center as in OnDamage, and
            // it is skipped for guarded blows.
            var ee = EffectFactory.Spawn<EffectEntity>(defender.CurrentPosition, "Top").SetAnimationDataID(effectId).SetAlpha(0.8f).SetSpeed(1).OnCompleted((a) =>
            {
                var __hashCode = a.GetHashCode();
                if (m_AnimationEffects.ContainsKey(__hashCode))
                {
                    m_AnimationEffects.Remove(__hashCode);
                }
            });
            m_AnimationEffects[ee.GetHashCode()] = ee;
        }
        Manager<BattleManager>.Instance.BattleLog("entry.attacker.IsHit 等待");
        yield return new WaitUntil(() => entry.attacker.IsHit || entry.attacker.IsContinueHit);
        Manager<BattleManager>.Instance.BattleLog("AttrAttack 完毕");
    }

    /// <summary>
    /// 攻击
    /// </summary>
    /// <returns></returns>
    public virtual IEnumerator Attack(CommandEntry entry)
    {
        // Starts the strike animation and wires OnDamage to it. IsHit is cleared first, so the
        // final wait passes only once IsHit or IsContinueHit is set again; the direct path below
        // sets IsHit itself.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("Attack 开始");
        var attacker = entry.attacker;

        attacker.IsHit = false;
        var effects = topEntry.Perform.HitEffect;

        // Attackers whose animation id is in 110350–110373 take their hit effect from element 5 of
        // their variant data row instead of the skill's HitEffect list.
        if (attacker.RoleData.Char.AnimationId >= 110350 && attacker.RoleData.Char.AnimationId <= 110373)
        {
            var variantData = BattleDataHolder.GetVariantData(attacker.RoleData.Char.AnimationId);
            uint hitEffectNo = variantData[5];
            List<int> list = new List<int>();
            list.Add((int)hitEffectNo);
            effects = list;
        }

        // Sound auto-play is switched off for zero-damage or reflected strikes. EndAttack switches
        // it back on in its miss branch, and when a reflected blow has entry.Weapon NONE.
        if (entry.num <= 0 || entry.IsReflectionPhysics)
        {
            entry.attacker.SetSEAutoPlay(false);
        }
        // OnDamage is hooked only when the first hit effect is non-zero or the skill is a BUFF.
        // Without the hook the animation still plays, but OnDamage is not called unless the direct
        // path below calls it. The callback argument becomes OnDamage's damageFlag.
        if ((effects.Count > 0 && effects[0] != 0) || topEntry.Perform.SkillFunc == cfg.SKILLFUNC_CONFIG.BUFF)
        {
            attacker.SetAttackCallback((dam) =>
                {
                    OnDamage(dam, entry, effects);
                });
        }

        if (entry.IsCounter)
        {
            // A counter waits for the current animation (with 0.5 passed), freezes the attacker at
            // speed 0 while the counter flash plays over the atk1 pose, and pauses 0.2 s scaled by
            // BattleTimeScale. It then resumes at speed 1, whatever the speed was before. Cross
            // counters use a different flash effect number.
            yield return attacker.WaitForAnimationComplete(0.5f);
            attacker.AnimationSpeed = 0;

            attacker.Play(ActionType.atk1, true);
            Manager<BattleManager>.Instance.BattleLog("attacker.PrevSkillEffect");
            yield return attacker.PrevSkillEffect((uint)(entry.IsCrossCounter ? 110153 : 110009), false, false);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }

            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f)");
            yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            attacker.AnimationSpeed = 1;
        }
        else if (!entry.needPlayAttack)
        {
            // With no attack animation the hit resolves at once: IsHit is set so the final wait
            // passes immediately, the callback is cleared so nothing calls OnDamage a second time,
            // and OnDamage runs with damageFlag true.
            attacker.IsHit = true;
            attacker.SetAttackCallback(null);
            OnDamage(true, entry, effects);
        }
        else
        {
            //弱点突き播放3次 弱血乱舞特殊在ChangeAnimatorNo做重载
            if (entry.attacker.RoleData.Char.AnimationId == 107914
            || entry.attacker.RoleData.Char.AnimationId == 107904
            || entry.attacker.RoleData.Char.AnimationId == 120060)
            {
                // These three animation ids play atk1 faster and restore the earlier speed on the
                // animation's last frame. Example: speed 1 becomes 3 (or 2 for 120060) and returns
                // to 1. The handler is kept in onAttAnimStop so it can unsubscribe itself.
                var aniSpeed_x = 3.0f;
                if (entry.attacker.RoleData.Char.AnimationId == 120060)
                {//反色弱点,速度更慢
                    aniSpeed_x = 2.0f;
                }

                var aniSpeed = attacker.AnimationSpeed;
                attacker.AnimationSpeed = aniSpeed * aniSpeed_x;

                onAttAnimStop = () =>
                {
                    attacker.AnimationSpeed = aniSpeed;
                    attacker.Entity.DisplaySys.OnLastFrame -= onAttAnimStop;
                    onAttAnimStop = null;
                };

                attacker.Entity.DisplaySys.OnLastFrame += onAttAnimStop;

                attacker.Play(ActionType.atk1, true);
            }
            else
            {

                attacker.Play(ActionType.atk1, true);
            }
        }

        if (topEntry.Perform.SkillFunc == cfg.SKILLFUNC_CONFIG.BUFF)
        {
            // For BUFF skills with an effect number, AttrAttack runs in the background. Its
            // completion shows the debuff icon on whoever was affected: the attacker when the blow
            // was reflected, the vicarious role under body guard, and the defender otherwise.
            // Nothing is shown when IsSuccess is false.
            if (topEntry.Perform.SkillEffectNos[0] > 0)
            {
                Manager<BattleManager>.Instance.BattleLog("启用 AttrAttack 协程");
                var observable = Observable.FromCoroutine(() => AttrAttack(entry));
                var _id = observable.GetHashCode();
                var complete = false;
                var iDisposable = observable.Subscribe(_ =>
                {
                    if (entry.IsSuccess)
                    {
                        if (entry.IsReflectionPhysics)
                        {
                            if (entry.SkillId == 94)//狂乱
                            {
                                // For skill 94 the icon number is 110074 plus panicflg, and it is
                                // shown only for panicflg 1 to 6; panicflg 3 gives 110077. Other
                                // skills show the number in Perform.Buff.
                                if (entry.panicflg > 0 && entry.panicflg <= 6)
                                {
                                    entry.attacker.debuffEffectManager.ShowNormalDebuffEffect((uint)(110074 + entry.panicflg), true);
                                }
                            }
                            else
                            {
                                entry.attacker.debuffEffectManager.ShowNormalDebuffEffect((uint)topEntry.Perform.Buff, true);
                            }
                        }
                        else if (entry.IsBodyGuard)
                        {
                            if (entry.SkillId == 94)//狂乱
                            {
                                if (entry.panicflg > 0 && entry.panicflg <= 6)
                                {
                                    entry.vicarious.debuffEffectManager.ShowNormalDebuffEffect((uint)(110074 + entry.panicflg), true);
                                }
                            }
                            else
                            {
                                entry.vicarious.debuffEffectManager.ShowNormalDebuffEffect((uint)topEntry.Perform.Buff, true);
                            }
                        }
                        else
                        {
                            if (entry.SkillId == 94)//狂乱
                            {
                                if (entry.panicflg > 0 && entry.panicflg <= 6)
                                {
                                    entry.defender.debuffEffectManager.ShowNormalDebuffEffect((uint)(110074 + entry.panicflg), true);
                                }
                            }
                            else
                            {
                                entry.defender.debuffEffectManager.ShowNormalDebuffEffect((uint)topEntry.Perform.Buff, true);
                            }
                        }
                    }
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
        }

        Manager<BattleManager>.Instance.BattleLog("等待 attacker.IsHit || attacker.IsContinueHit");
        yield return new WaitUntil((() => attacker.IsHit || attacker.IsContinueHit));
        Manager<BattleManager>.Instance.BattleLog("Attack 完毕");
    }

    /// <summary>
    /// Hook for subclasses; the base version finishes at once and does nothing.
    /// </summary>
    public virtual IEnumerator OnAttack(CommandEntry entry)
    {
        yield break;
    }

    /// <summary>
    /// 攻击结束
    /// </summary>
    /// <param name="entry"></param>
    /// <returns></returns>
    public virtual IEnumerator EndAttack(CommandEntry entry)
    {
        // Settles the aftermath of one blow once the hit has landed. For a landed blow that covers
        // reflection, absorption, the hit-stop, knockback, death and moving the defender back. For
        // IsAvoidance, IsMikawashi or no damage, it waits for the evasive step started in OnDamage
        // and brings the defender back. Several paths set defender.returnCompleted directly, which
        // BeginAttack and AllReturn wait on.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("EndAttack 开始");
        var attacker = entry.attacker;
        BattleRole defender = null;

        if (entry.IsBodyGuard)
        {
            defender = entry.vicarious;
        }
        else
        {
            defender = entry.defender;
        }

        Manager<BattleManager>.Instance.BattleLog("attacker.IsHit || (entry.IsReflectionPhysics && attacker.IsContinueHit) 等待");
        // A reflected blow may also continue on IsContinueHit; any other blow waits for IsHit
        // alone.
        yield return new WaitUntil((() => attacker.IsHit || (entry.IsReflectionPhysics && attacker.IsContinueHit)));
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        if (!entry.IsAvoidance && !entry.IsMikawashi && entry.num > 0)
        {
            if (entry.IsReflectionPhysics)
            {
                // A reflected blow shows its effect on the defender, but the attacker takes the
                // damage. Only when entry.Weapon is NONE does the attacker play damage1, lose num
                // HP (MP for skill 6), regain sound auto-play, get knocked back from the defender
                // and pause 0.2 s scaled by battle speed.
                Singleton<AudioUtil>.Instance.PlaySE(285);
                var ee1 = EffectFactory.Spawn<EffectEntity>(defender.Center, "Top").SetAnimationDataID(110109).OnCompleted(a =>
                {
                    var __hashCode = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(__hashCode))
                    {
                        m_AnimationEffects.Remove(__hashCode);
                    }
                });
                m_AnimationEffects[ee1.GetHashCode()] = ee1;
                if (entry.Weapon == WeaponType.NONE)
                {
                    entry.attacker.Play(ActionType.damage1);
                    if (topEntry.SkillId == 6)
                    {
                        entry.attacker.ModifyMp(-entry.num);
                    }
                    else
                    {
                        entry.attacker.ModifyHp(-entry.num);
                    }

                    entry.attacker.SetSEAutoPlay(true);
                    Manager<BattleManager>.Instance.BattleLog("AttackBack 1");
                    yield return AttackBack(entry.attacker, defender.CurrentPosition);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f)");
                    yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
            }
            else if (entry.IsAbsorbPhysics)
            {
                // Absorbed damage heals the defender by num, except with skill 6, which still
                // drains num MP.
                if (topEntry.SkillId == 6)
                {
                    defender.ModifyMp(-entry.num);
                }
                else
                {
                    defender.ModifyHp(entry.num);
                }
            }

            else if (entry.IsIneffectivePhysics)
            {
                // An ineffective blow changes a value only for skill 6, which still drains MP.
                if (topEntry.SkillId == 6)
                {
                    defender.ModifyMp(-entry.num);
                }
            }

            // The critical overlay is spawned by prefab name here, on top of the effect OnDamage
            // spawned; combo hits skip it.
            if (entry.IsCritical && !entry.IsComboAttack)
            {
                var ee1 = EffectFactory.Spawn("CriticalEffect", defender.Center, "Top").OnCompleted(a =>
                {
                    var __hashCode = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(__hashCode))
                    {
                        m_AnimationEffects.Remove(__hashCode);
                    }
                });
                m_AnimationEffects[ee1.GetHashCode()] = ee1;

            }

            //反射没有暴击到来停顿，会导致技能红光与动画不对应
            if (timeScaleFlag && !entry.dontPlayDead)
            {
                // Hit-stop: both roles freeze at time scale 0. On a death every role runs at
                // DeathTimeScale, one eighth speed, for 0.5 s divided by BattleTimeScale (0.25 s
                // at battle speed 2) before everything is restored; without a death the two roles
                // go back to 1 in the same step. dontPlayDead skips the whole stop.
                attacker.SetTimeScale(0f);
                defender.SetTimeScale(0f);
                if (entry.IsDeath)
                {
                    BattleRoleContainer.SetAllRoleTimeScale(DeathTimeScale);
                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(DeathTimeDuration)");
                    yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    BattleRoleContainer.SetAllRoleTimeScale(1);
                }
                attacker.SetTimeScale(1);
                defender.SetTimeScale(1);
            }
            // Ends the shake OnDamage started; this runs on every landed-blow path, before the
            // early exits below.
            defender.StopShake();

            // Reflected, absorbed and ineffective blows end here, with no knockback or stone
            // handling. The attacker finishes its atk1 pose, a death starts Dead in the
            // background, body-guard and counter returns run, and then the defender is marked
            // returned.
            if (entry.IsReflectionPhysics || entry.IsAbsorbPhysics || entry.IsIneffectivePhysics)
            {
                if (attacker.CurrentAnimationType == ActionType.atk1)
                {
                    Manager<BattleManager>.Instance.BattleLog("entry.attacker.WaitForAnimationComplete 1");
                    yield return entry.attacker.WaitForAnimationComplete(10);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    attacker.PlayIdle();
                }

                if (entry.IsDeath)
                {
                    //等待角色动画播放完毕再显示
                    var observable = Observable.FromCoroutine(() => Dead(entry));
                    var _id = observable.GetHashCode();
                    var complete = false;
                    var iDisposable = observable.Subscribe(_ =>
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

                // Under body guard the original defender walks back first and this coroutine waits
                // for it; the vicarious role's return runs in the background, tied to its entity.
                if (entry.IsBodyGuard)
                {
                    Manager<BattleManager>.Instance.BattleLog("entry.defender.Return 1");
                    yield return entry.defender.Return(null, false);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    var observable = Observable.FromCoroutine(() => entry.vicarious.Return(null, true));
                    var _id = observable.GetHashCode();
                    var complete = false;
                    var iDisposable = observable.Subscribe(_ =>
                    {
                        complete = true;
                        if (m_IDisposables.ContainsKey(_id))
                        {
                            m_IDisposables.Remove(_id);
                        }
                    }).AddTo(entry.vicarious.Entity);
                    if (!complete)
                    {
                        m_IDisposables[_id] = iDisposable;
                    }
                }
                if (entry.IsCounter)
                {
                    Manager<BattleManager>.Instance.BattleLog("entry.attacker.Return 2");
                    yield return entry.attacker.Return(null, false);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }

                // entry.defender is marked returned here, whichever role took the blow.
                entry.defender.returnCompleted = true;
                Manager<BattleManager>.Instance.BattleLog("EndAttack 完毕 1");
                yield break;
            }

            // A stoned defender does not move. A death hands over to Dead, with NeedWaitDeadAction
            // raised first so AllReturn waits. Otherwise equipment or weapon damage is shown, and
            // a ChangeAnimatorNo of 100000 or more switches the role to that character animation.
            // The method then ends without the body-guard return or stone effect at the bottom.
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            {
                if (entry.IsDeath)
                {
                    defender.NeedWaitDeadAction = true;
                    Manager<BattleManager>.Instance.BattleLog("开启 Dead 协程");
                    var observable = Observable.FromCoroutine(() => Dead(entry));
                    var _id = observable.GetHashCode();
                    var complete = false;
                    var iDisposable = observable.Subscribe(_ =>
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
                    if (entry.IsEquipDamage || entry.IsWeaponDamage)
                    {
                        defender.ShowEffectIcon(22328, true, 0.6f, Vector3.up * 0.6f - Vector3.right * 0.5f);
                        
                        if (entry.ChangeAnimatorNo >= 100000)
                        {
                            defender.RoleData.Char.AnimationId = entry.ChangeAnimatorNo;
                            defender.Entity.DisplaySys.SetCharacter((uint)entry.ChangeAnimatorNo, 0, 0);
                            defender.RefreshAnimator();
                        }

                    }
                    defender.returnCompleted = true;
                }
                Manager<BattleManager>.Instance.BattleLog("EndAttack 完毕 2");
                yield break;
            }

            // Saved before any knockback, so the counter path below can slide the defender back to
            // this spot.
            Vector3 lastDefenderPos = defender.CurrentPosition;

            // Knockback applies only to blows that are not KickOff01 and not combo, with
            // entry.Weapon NONE or BOOMERANG. A critical spins the defender during the push
            // through CriticalBack. Otherwise the defender's damage animation finishes first and
            // it is then pushed 0.65 units away from the attacker.
            if (!entry.IsKickOff01)
            {
                if (entry.Weapon == WeaponType.NONE || entry.Weapon == WeaponType.BOOMERANG)
                {
                    if (!entry.IsComboAttack)
                    {
                        if (entry.IsCritical)
                        {
                            Manager<BattleManager>.Instance.BattleLog("CriticalBack");
                            yield return CriticalBack(defender, attacker);
                            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                            {
                                yield break;
                            }
                        }
                        else
                        {
                            Manager<BattleManager>.Instance.BattleLog("defender.WaitForAnimationComplete");
                            yield return defender.WaitForAnimationComplete(defender.Entity.DisplaySys.GetAnimDuration());
                            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                            {
                                yield break;
                            }
                            Manager<BattleManager>.Instance.BattleLog("AttackBack 2");
                            yield return AttackBack(defender, attacker.CurrentPosition);
                            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                            {
                                yield break;
                            }
                        }
                    }
                }
            }

            // The attacker finishes its atk1 pose and goes idle; a death adds 0.3 s, scaled by
            // battle speed, before the death sequence starts.
            if (attacker.CurrentAnimationType == ActionType.atk1)
            {
                Manager<BattleManager>.Instance.BattleLog("entry.attacker.WaitForAnimationComplete 2");
                yield return entry.attacker.WaitForAnimationComplete(10);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                attacker.PlayIdle();
                if (entry.IsDeath)
                {
                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.3f) 1");
                    yield return new WaitForSeconds(0.3f / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
            }

            // Per-skill extras after the blow: 81 waits 0.3 s, heals the attacker by recoverNum
            // with a sound and waits 0.5 s more, both waits scaled by BattleTimeScale. 84 and 87
            // show their icon on the defender. Other skills add nothing.
            switch (topEntry.SkillId)
            {
                case 81://吞食
                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.3f) 2");
                    yield return new WaitForSeconds(0.3f / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }

                    Singleton<AudioUtil>.Instance.PlaySE(279);
                    attacker.ModifyHp(entry.recoverNum);

                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.5f)");
                    yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                    break;
                case 84://渴望疼痛
                    defender.ShowEffectIcon(22343, true, 0.6f, Vector3.up * 0.6f - Vector3.right * 0.5f);
                    break;
                case 87://药
                    defender.ShowEffectIcon(22342, true, 0.6f, Vector3.up * 0.6f - Vector3.right * 0.5f);
                    break;
            }

            if (entry.IsEquipDamage || entry.IsWeaponDamage)
            {
                // The icon is offset 0.6 up and 0.5 left of the role's anchor, the same offset
                // used for the skill icons above.
                defender.ShowEffectIcon(22328, true, 0.6f, Vector3.up * 0.6f - Vector3.right * 0.5f);

                //战斗技能改变角色动画 主角战斗技能ID，目前主角和角色共用一套动画ID
                if (entry.ChangeAnimatorNo >= 100000)
                {
                    defender.RoleData.Char.AnimationId = entry.ChangeAnimatorNo;
                    defender.Entity.DisplaySys.SetCharacter((uint)entry.ChangeAnimatorNo, 0, 0);
                    defender.RefreshAnimator();
                }
            }

            // Death runs in the background so EndAttack can finish. NeedWaitDeadAction is set
            // before it starts, so AllReturn reports false for this entry until Dead clears the
            // flag at its end.
            if (entry.IsDeath && !entry.dontPlayDead)
            {
                defender.NeedWaitDeadAction = true;
                Manager<BattleManager>.Instance.BattleLog("开启 Dead 协程 2");
                var observable = Observable.FromCoroutine(() => Dead(entry));
                var _id = observable.GetHashCode();
                var complete = false;
                var iDisposable = observable.Subscribe(_ =>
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
            else if (!entry.IsComboAttack)
            {
                // A countered defender slides back to lastDefenderPos in 0.15 s with a dodge pose,
                // facing the way it moves, and is marked returned in the tween's completion. Other
                // non-combo survivors walk home through Return; combo blows leave the defender
                // where it stands.
                if (entry.IsCounter)
                {
                    //被反击不能干扰之后伤害计算
                    bool complete = false;
                    var dir = lastDefenderPos - defender.CurrentPosition;
                    Direction firstDir = ((Vector2)dir.normalized).Vector2ToDirection();
                    defender.CurrentDirection = firstDir;
                    defender.Play(ActionType.dodge, false);

                    DOTween.Kill(defender.EntityTransform);
                    Tweener tween = null;
                    tween = defender.EntityTransform.DOMove(lastDefenderPos, 0.15f).OnComplete(() =>
                    {
                        defender.PlayIdle();
                        defender.returnCompleted = true;
                        complete = true;
                    });
                    m_Tweeners.Add(tween);
                    tween.timeScale = BattleRoleContainer.GlobalTimeScale;
                    Manager<BattleManager>.Instance.BattleLog("等待 complete 1");
                    yield return new WaitUntil(() => complete);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
                else
                {
                    Manager<BattleManager>.Instance.BattleLog("defender.Return 2");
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
            // Miss branch: the sound auto-play turned off in Attack is restored first. A sleeping
            // or stoned target returns at once; OnDamage started no evasive step for such a
            // target.
            entry.attacker.SetSEAutoPlay(true);
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
            {
                Manager<BattleManager>.Instance.BattleLog("EndAttack 完毕 3");
                yield break;
            }
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            {
                Manager<BattleManager>.Instance.BattleLog("EndAttack 完毕 4");
                yield break;
            }

            if (entry.IsAvoidance)
            {
                if (attacker.CurrentAnimationType == ActionType.atk1)
                {
                    Manager<BattleManager>.Instance.BattleLog("entry.attacker.WaitForAnimationComplete 3");
                    yield return entry.attacker.WaitForAnimationComplete(10);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }

                // 阻塞，直到微动完成
                Manager<BattleManager>.Instance.BattleLog("等待 entry.HitBack == 2");
                // Blocks until OnDamage's evasive step reports 2. If OnDamage never reached that
                // step for this entry, HitBack stays 0 and this wait does not end.
                yield return new WaitUntil(() => entry.HitBack == 2);
                Manager<BattleManager>.Instance.BattleLog("等待 entry.HitBack == 2 完成");
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                // Resetting HitBack to 0 lets a later blow on the same entry start a new step. The
                // defender then tweens back to HitPos in 0.15 s, and HitPos is zeroed once it
                // arrives.
                entry.HitBack = 0;
                bool complete2 = false;
                defender.Play(ActionType.dodge, false);
                DOTween.Kill(defender.EntityTransform);
                Tweener tween2 = null;
                tween2 = defender.EntityTransform.DOMove(entry.HitPos, 0.15f).OnComplete(() =>
               {
                   defender.PlayIdle();
                   entry.HitPos = Vector3.zero;
                   defender.returnCompleted = true;
                   complete2 = true;
               });
                m_Tweeners.Add(tween2);
                tween2.timeScale = BattleRoleContainer.GlobalTimeScale;
                Manager<BattleManager>.Instance.BattleLog("等待 complete 2");
                yield return new WaitUntil(() => complete2);
                Manager<BattleManager>.Instance.BattleLog("等待 complete 2 完成");
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
            }
            else if (entry.IsMikawashi)
            {
                if (attacker.CurrentAnimationType == ActionType.atk1)
                {
                    Manager<BattleManager>.Instance.BattleLog("entry.attacker.WaitForAnimationComplete 4");
                    yield return entry.attacker.WaitForAnimationComplete(10);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
                Manager<BattleManager>.Instance.BattleLog("等待 entry.HitBack == 2");
                yield return new WaitUntil(() => entry.HitBack == 2);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }

                entry.HitBack = 0;
                // For IsMikawashi the defender returns with an echo move all the way to
                // InitPosition, rather than to the spot it stood on before stepping aside.
                var dir = (defender.InitPosition - attacker.InitPosition).normalized;
                Manager<BattleManager>.Instance.BattleLog("defender.EchoesMove");
                yield return defender.EchoesMove(defender.InitPosition, -dir, defender.MoveSpeed, ActionType.none, true);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                defender.returnCompleted = true;
            }
            else
            {
                // A blow that was not dodged but carries num 0 or below only shows an icon; the
                // defender never moved, so it is marked returned at once.
                defender.ShowEffectIcon(22331, true, 0.6f, default);

                defender.returnCompleted = true;
            }
        }

        if (entry.IsBodyGuard)
        {
            //开启才有归还动画
            Manager<BattleManager>.Instance.BattleLog("开启 entry.defender.Return 协程");
            // The original defender's return runs in the background, tied to its entity. Only
            // paths that did not exit early reach this point.
            var complete = false;
            var observable = Observable.FromCoroutine(() => entry.defender.Return(null, true));
            var _id = observable.GetHashCode();
            var iDisposable = observable.Subscribe(_ =>
          {
              complete = true;
              if (m_IDisposables.ContainsKey(_id))
              {
                  m_IDisposables.Remove(_id);
              }
          }).AddTo(entry.defender.Entity);
            if (!complete)
            {
                m_IDisposables[_id] = iDisposable;
            }
        }
        // A stone result that did not kill shows the stone debuff and freezes the animation at
        // speed 0.
        if (entry.IsStone && !defender.IsDead)
        {
            defender.debuffEffectManager.ShowNormalDebuffEffect(110077, false);
            defender.AnimationSpeed = 0;
        }

        Manager<BattleManager>.Instance.BattleLog("EndAttack 完毕 5");
    }

    public IEnumerator EndAction(CommandEntry entry)
    {
        // Brings the attacker home and marks the entry finished; a dead attacker stays where it
        // is. ActionEnd is set only when the coroutine runs to the end, so a Stop leaves it false
        // and CheckActionEnd keeps returning false.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("EndAction 开始");
        if (!entry.attacker.IsDead)
        {
            Manager<BattleManager>.Instance.BattleLog("entry.attacker.Return");
            // Skill 1001 goes back the way it came: after any atk1 pose it echo-moves to
            // InitPosition, then restores its initial facing and idles. Other skills use Return.
            if (entry.SkillId == 1001)
            {
                if (entry.attacker.CurrentAnimationType == ActionType.atk1)
                {
                    Manager<BattleManager>.Instance.BattleLog("WaitForAnimationComplete 1");
                    yield return entry.attacker.WaitForAnimationComplete(10);
                }
                //执行回音
                var dir = (entry.attacker.InitPosition - entry.attacker.CurrentPosition).normalized;
                yield return entry.attacker.EchoesMove(entry.attacker.InitPosition, dir, entry.attacker.MoveSpeed, ActionType.zfcast, true);
                entry.attacker.CurrentDirection = entry.attacker.InitDirection;
                entry.attacker.PlayIdle();
            }
            else
            {
                yield return entry.attacker.Return(null, true);
            }

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

        // Clearing the callback means no later hit event from this attacker can reach OnDamage
        // through it.
        entry.attacker.SetAttackCallback(null);

        entry.ActionEnd = true;
        Manager<BattleManager>.Instance.BattleLog("EndAction 完毕");
    }

    /// <summary>
    /// True when every entry in topEntry.EntryList has ActionEnd set, which EndAction does at its
    /// end; an empty list counts as finished.
    /// </summary>
    protected bool CheckActionEnd()
    {
        foreach (var item in topEntry.EntryList)
        {
            if (!item.ActionEnd)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when every target has settled: a surviving defender must have returnCompleted set, and
    /// a dying one must have finished Dead (NeedWaitDeadAction false). An empty list returns true.
    /// Each check uses entry.defender, even under body guard.
    /// </summary>
    protected bool AllReturn()
    {
        foreach (var item in topEntry.EntryList)
        {
            if (!item.IsDeath && !item.defender.returnCompleted)
            {
                return false;
            }
            else if (item.IsDeath && item.defender.NeedWaitDeadAction)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 战败
    /// </summary>
    /// <returns></returns>
    protected IEnumerator KickOff(BattleRole role, Vector3 dir)
    {
        // Sends a defeated role flying across the screen while it spins. Each frame it moves along
        // dir at four times its MoveSpeed; when its viewport position passes within 5% of an edge,
        // dir is mirrored off that edge with a camera shake and a sound. The wait ends after three
        // edge contacts or 6 s of summed deltaTime; the role is then hidden and the battle camera
        // restored.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // In replay mode the fly-out is saved by role index.
        if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            Manager<BattleRelpayManager>.Instance.SaveFlyOut(role.Index);
        }

        Manager<BattleManager>.Instance.BattleLog("KickOff 开始");
        Singleton<AudioUtil>.Instance.PlaySE(207);
        var direction = role.CurrentDirection;
        role.RotateLoop(40);
        int count = 0;
        float timmer = 0;
        var ee = EffectFactory.Spawn("KOEffect", role.Center, "Top").OnCompleted(a =>
        {
            var __hashCode = a.GetHashCode();
            if (m_AnimationEffects.ContainsKey(__hashCode))
            {
                m_AnimationEffects.Remove(__hashCode);
            }
        });
        m_AnimationEffects[ee.GetHashCode()] = ee;

        Manager<BattleManager>.Instance.BattleLog("启用 时钟");
        var observable = Observable.EveryUpdate();
        var disposable = observable.Subscribe(_ =>
            {
                // Example: MoveSpeed 2 at 60 fps moves 2 × 4 / 60, about 0.133 units, along dir
                // each frame.
                role.CurrentPosition += dir * role.MoveSpeed * 4 * Time.deltaTime;
                timmer += Time.deltaTime;
                var result = Camera.main.WorldToViewportPoint(role.CurrentPosition);
                // count rises on every frame the role spends beyond an edge, not only the first,
                // so staying outside the 0.05–0.95 band can reach three quickly; only the first
                // three contacts reflect dir. Reflecting off Vector3.right flips the x component:
                // (-1,0.5,0) becomes (1,0.5,0).
                if (result.x < 0.05f)
                {
                    if (count < 3)
                    {
                        dir = Vector3.Reflect(dir, Vector3.right);
                        MonoSingleton<CameraManager>.instance.Shake(0.2f);
                        Singleton<AudioUtil>.Instance.PlaySE(208);
                    }
                    count++;
                }
                if (result.x > 0.95f)
                {
                    if (count < 3)
                    {
                        dir = Vector3.Reflect(dir, Vector3.left);
                        MonoSingleton<CameraManager>.instance.Shake(0.2f);
                        Singleton<AudioUtil>.Instance.PlaySE(208);
                    }
                    count++;
                }
                if (result.y < 0.05f)
                {
                    if (count < 3)
                    {
                        dir = Vector3.Reflect(dir, Vector3.down);
                        MonoSingleton<CameraManager>.instance.Shake(0.2f);
                        Singleton<AudioUtil>.Instance.PlaySE(208);
                    }
                    count++;
                }
                if (result.y > 0.95f)
                {
                    if (count < 3)
                    {
                        dir = Vector3.Reflect(dir, Vector3.up);
                        MonoSingleton<CameraManager>.instance.Shake(0.2f);
                        Singleton<AudioUtil>.Instance.PlaySE(208);
                    }
                    count++;
                }
            });
        var _id = disposable.GetHashCode();
        // The per-frame subscription is registered so OnDestroy can stop it if the action is torn
        // down mid-flight. On a Stop return below it stays registered until then.
        m_IDisposables[_id] = disposable;

        Manager<BattleManager>.Instance.BattleLog("等待 count >= 3 || timmer >= 6f");
        yield return new WaitUntil(() => count >= 3 || timmer >= 6f);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        role.StopRotateLoop();
        role.Hide();
        if (m_IDisposables.ContainsKey(_id))
        {
            m_IDisposables.Remove(_id);
        }
        disposable?.Dispose();
        MonoSingleton<CameraManager>.instance.SetBattleCamera();
        Manager<BattleManager>.Instance.BattleLog("KickOff 完毕");
    }

    /// <summary>
    /// 战败
    /// </summary>
    /// <returns></returns>
    protected IEnumerator KickOff2(BattleRole role, Vector3 dir)
    {
        // A fly-out driven by one tween instead of a per-frame update. SetRelative makes dir * 30
        // an offset from the current position, and SetSpeedBased makes MoveSpeed * 4 a speed in
        // units per second, so with a unit dir and MoveSpeed 2 the 30-unit trip takes 3.75 s.
        // OnKill and OnComplete both release the wait, so a killed tween still ends the coroutine.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            Manager<BattleRelpayManager>.Instance.SaveFlyOut(role.Index);
        }

        Manager<BattleManager>.Instance.BattleLog("KickOff2 开始");
        var direction = role.CurrentDirection;
        role.RotateLoop(40);

        bool end = false;
        DOTween.Kill(role.EntityTransform);
        Tweener tween = null;
        tween = role.EntityTransform.DOMove(dir * 30, role.MoveSpeed * 4).SetRelative().SetSpeedBased().SetEase(Ease.Linear).OnKill(() =>
            {
                end = true;
            }).OnComplete(() =>
            {
                end = true;
            });
        m_Tweeners.Add(tween);
        tween.timeScale = BattleRoleContainer.GlobalTimeScale;
        Singleton<AudioUtil>.Instance.PlaySE(11);
        Manager<BattleManager>.Instance.BattleLog("等待 end");
        yield return new WaitUntil(() => end);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        role.StopRotateLoop();
        role.Hide();
        Manager<BattleManager>.Instance.BattleLog("KickOff2 完毕");
    }

    /// <summary>
    /// 暴击反击
    /// </summary>
    /// <returns></returns>
    protected IEnumerator CriticalBack(BattleRole defender, BattleRole attacker)
    {
        // Pushes the defender back while it spins, then gives it the facing opposite to the one it
        // had before; this replaces the facing AttackBack set during the push.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("CriticalBack 开始");
        Direction dir = defender.CurrentDirection;
        defender.RotateLoop(40);
        Manager<BattleManager>.Instance.BattleLog("AttackBack");
        yield return AttackBack(defender, attacker.CurrentPosition);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        defender.StopRotateLoop();
        defender.CurrentDirection = dir.Reverse();
        Manager<BattleManager>.Instance.BattleLog("CriticalBack 完毕");
    }

    /// <summary>
    /// 微动
    /// </summary>
    /// <param name="defender"></param>
    /// <returns></returns>
    protected IEnumerator Avoidance(BattleRole defender, Vector3 backPos)
    {
        // The evasive step OnDamage starts: play dodge, tween to backPos in 0.15 s, then go idle.
        // Both completion and kill end the wait, so a killed tween cannot leave the step hanging;
        // a Stop after the wait skips the idle pose.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("Avoidance 开始");
        bool complete = false;
        defender.Play(ActionType.dodge);
        DOTween.Kill(defender.EntityTransform);
        Tweener tween = null;
        tween = defender.EntityTransform.DOMove(backPos, 0.15f).OnComplete(() =>
            {
                complete = true;
            }).OnKill(() =>
            {
                complete = true;
            });
        m_Tweeners.Add(tween);
        tween.timeScale = BattleRoleContainer.GlobalTimeScale;
        Manager<BattleManager>.Instance.BattleLog("complete 等待");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        defender.PlayIdle();
        Manager<BattleManager>.Instance.BattleLog("Avoidance 完毕");
    }

    /// <summary>
    /// 攻击返回
    /// </summary>
    /// <returns></returns>
    protected IEnumerator AttackBack(BattleRole defender, Vector3 from, float backDis = 0.65f, bool showEarth = true)
    {
        // Knocks a role straight away from the point from, over 0.3 s with OutSine easing, leaving
        // it facing that point. Example: a role at (2,0) with from (0,0) and the default backDis
        // 0.65 ends at (2.65,0). returnCompleted is cleared and not set again here.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("AttackBack 开始");
        defender.returnCompleted = false;
        var backDir = (defender.CurrentPosition - from).normalized;
        var dir = ((Vector2)backDir).Vector2ToDirection();
        defender.CurrentDirection = dir.Reverse();
        var backPos = defender.CurrentPosition + backDir * backDis;
        // last throttles the dust trail: with showEarth, a ground effect spawns at start and then
        // at most once every 0.05 s of Time.time. Each one appears slightly below and behind the
        // role, offset 2 units along -z.
        float last = 0;
        bool complete = false;
        DOTween.Kill(defender.EntityTransform);
        Tweener tween = null;
        tween = defender.EntityTransform.DOMove(backPos, 0.3f).SetEase(Ease.OutSine).OnStart(() =>
        {
            if (showEarth)
            {
                if (last + 0.05f <= Time.time)
                {
                    var ee1 = EffectFactory.Spawn<EffectEntity>(defender.CurrentPosition - Vector3.up * 0.2f - backDir * 0.2f - Vector3.forward * 2, "Tile").SetAnimationDataID(110006).SetSpeed(1).SetAlpha(0.6f).OnCompleted(a =>
                    {
                        var __hashCode = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(__hashCode))
                        {
                            m_AnimationEffects.Remove(__hashCode);
                        }
                    });
                    m_AnimationEffects[ee1.GetHashCode()] = ee1;
                    last = Time.time;
                }
            }
        }).OnUpdate(() =>
            {
                if (showEarth)
                {
                    if (last + 0.05f <= Time.time)
                    {
                        var ee1 = EffectFactory.Spawn<EffectEntity>(defender.CurrentPosition - Vector3.up * 0.2f - backDir * 0.2f - Vector3.forward * 2, "Tile").SetAnimationDataID(110006).SetSpeed(1).SetAlpha(0.6f).OnCompleted(a =>
                        {
                            var __hashCode = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(__hashCode))
                            {
                                m_AnimationEffects.Remove(__hashCode);
                            }
                        });
                        m_AnimationEffects[ee1.GetHashCode()] = ee1;
                        last = Time.time;
                    }
                }
            }).OnComplete(() =>
            {
                complete = true;
            }).OnKill(() =>
            {
                complete = true;
            });
        m_Tweeners.Add(tween);
        tween.timeScale = BattleRoleContainer.GlobalTimeScale;
        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        // Either completion or kill releases this wait.
        yield return new WaitUntil(() => complete);

        Manager<BattleManager>.Instance.BattleLog("AttackBack 完毕");
    }

    protected void AttackBackNotWait(BattleRole defender, Vector3 from, float backDis = 0.65f)
    {
        // The same push as AttackBack, but it returns at once and has no completion flag, so the
        // caller cannot wait on it. Dust spawns only from OnUpdate, at most every 0.1 s, at
        // playback speed 0.2 with a 1-unit z offset. returnCompleted is cleared here and left for
        // other code to set.
        defender.returnCompleted = false;
        var backDir = (defender.CurrentPosition - from).normalized;
        var dir = ((Vector2)backDir).Vector2ToDirection();
        defender.CurrentDirection = dir.Reverse();
        var backPos = defender.CurrentPosition + backDir * backDis;
        float last = 0;
        DOTween.Kill(defender.EntityTransform);
        Tweener tween = null;
        tween = defender.EntityTransform.DOMove(backPos, 0.3f).SetEase(Ease.OutSine).OnUpdate(() =>
            {
                if (last + 0.1f <= Time.time)
                {
                    var ee1 = EffectFactory.Spawn<EffectEntity>(defender.CurrentPosition - Vector3.up * 0.2f - Vector3.forward * 1, "Tile").SetAnimationDataID(110006).SetSpeed(0.2f).SetAlpha(0.6f).OnCompleted(a =>
                    {
                        var __hashCode = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(__hashCode))
                        {
                            m_AnimationEffects.Remove(__hashCode);
                        }
                    });
                    m_AnimationEffects[ee1.GetHashCode()] = ee1;
                    last = Time.time;
                }
            });
        m_Tweeners.Add(tween);
        tween.timeScale = BattleRoleContainer.GlobalTimeScale;
    }

    /// <summary>
    /// 请求死亡，播放死亡动作，并且隐藏节点
    /// </summary>
    /// <param name="entry"></param>
    /// <returns></returns>
    protected IEnumerator Dead(CommandEntry entry)
    {
        // Plays the death of the losing role: normally the defender (or the vicarious role under
        // body guard), but the original attacker when the blow was reflected. It marks the role
        // dead with HP 0, clears its effects and hides its name and bar, then sends it flying
        // (KickOff01) or plays the collapse. NeedWaitDeadAction stays true for the whole sequence
        // and is cleared at the end; AllReturn relies on this.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("Dead 开始");
        BattleRole attacker;
        BattleRole defender;
        if (entry.IsReflectionPhysics)
        {
            if (entry.IsBodyGuard)
            {
                attacker = entry.vicarious;
            }
            else
            {
                attacker = entry.defender;
            }
            defender = entry.attacker;
        }
        else
        {
            attacker = entry.attacker;
            if (entry.IsBodyGuard)
            {
                defender = entry.vicarious;
            }
            else
            {
                defender = entry.defender;
            }
        }
        defender.NeedWaitDeadAction = true;
        defender.RoleData.status |= BC_FLAG.DEATH;

        defender.SetHp(0);
        defender.debuffEffectManager?.ClearAllEffect();

        defender.WorldUI.SetNameEnabled(false);
        defender.WorldUI.SetSliderEnabled(false);
        // The fall direction points away from the other role and is snapped to a Direction and
        // back to that direction's unit vector. If both roles stand on the same spot the
        // normalized vector is zero, so the opposite of the role's initial facing is used instead.
        var tempDIR = (defender.CurrentPosition - attacker.CurrentPosition);
        tempDIR = tempDIR.normalized;
        if (tempDIR == Vector3.zero)
        {
            tempDIR = -defender.InitDirection.ToNormalizedVector2();
        }
        tempDIR = ((Vector2)tempDIR).Vector2ToDirection().ToNormalizedVector2();
        DOTween.Kill(defender.EntityTransform);

        if (entry.IsKickOff01)
        {
            Manager<BattleManager>.Instance.BattleLog("KickOff");
            yield return KickOff(defender, tempDIR);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }
        else
        {
            //不是Player的第一方不允许播放死亡动作
            if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.P_vs_P && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH &&
                defender.Side == EntrySide.Left)
            {
                //反击直接显示Idle不刷新Fx
                if (entry.IsCounter)
                {
                    Manager<BattleManager>.Instance.BattleLog("defender.Return 1");
                    yield return defender.Return(3f, true);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }

                // Outside PvP and PvP watching, a left-side role collapses, waits the animation's
                // length, then disappears in a background coroutine. That coroutine is registered
                // in BattleCommandRunner.DeadIDisposables rather than in this action's map, so
                // this action's OnDestroy does not cancel it.
                defender.Play(ActionType.crushidle);
                Manager<BattleManager>.Instance.BattleLog("defender.WaitForAnimationDuration 1");
                yield return defender.WaitForAnimationDuration();
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                Singleton<AudioUtil>.Instance.PlaySE(218);

                Manager<BattleManager>.Instance.BattleLog("开启 defender.Disappear 协程");
                var observable = Observable.FromCoroutine(() => defender.Disappear());
                var _id = observable.GetHashCode();
                var iDisposable = observable.Subscribe(_ =>
                {
                    if (BattleCommandRunner.DeadIDisposables.ContainsKey(_id))
                    {
                        BattleCommandRunner.DeadIDisposables.Remove(_id);
                    }
                });
                BattleCommandRunner.DeadIDisposables[_id] = iDisposable;

            }
            else
            {
                if (entry.IsCounter)
                {
                    Manager<BattleManager>.Instance.BattleLog("defender.Return 2");
                    yield return defender.Return(3f, true);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }
                else
                {
                    Manager<BattleManager>.Instance.BattleLog("defender.Return 3");
                    // Every other role first returns with Return(3f, true), then collapses and
                    // shows the death effect; it is not made to disappear.
                    yield return defender.Return(3f, true);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    {
                        yield break;
                    }
                }

                defender.Play(ActionType.crushidle);
                Manager<BattleManager>.Instance.BattleLog("defender.WaitForAnimationComplete 2");
                yield return defender.WaitForAnimationComplete(10);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                {
                    yield break;
                }
                defender.ShowDeadEffect();
            }

        }

        // A player that was knocked out of the field, or faceQuiteBattle on the replay manager,
        // sets the battle's force-quit flag.
        if ((defender.IsPlayer && entry.IsKickOff01) || Manager<BattleRelpayManager>.Instance.faceQuiteBattle)
        {
            BattleDataHolder.forceQuitBattle = true;
        }
        defender.NeedWaitDeadAction = false;
        Manager<BattleManager>.Instance.BattleLog("Dead 完毕");
    }

    /// <summary>
    /// Set by Destroy and cleared by InitAction; subclasses can read it to skip work after
    /// teardown.
    /// </summary>
    protected bool isDestroyed { get; private set; }

    public void Destroy()
    {
        // Repeated calls run OnDestroy only once per InitAction cycle.
        if (isDestroyed)
            return;

        OnDestroy();
        isDestroyed = true;
    }

    public int GetIDisposablesNum()
    {
        // Number of background subscriptions still registered, that is, started but not yet
        // completed or torn down.
        return m_IDisposables.Count;
    }

    protected virtual void OnDestroy()
    {
        // Tears down everything still tracked. Active tweens first have their onComplete run by
        // hand and are then killed without completing, so waiters on completion flags (complete,
        // end, returnCompleted) are released although the role stays where the tween left it.
        // Subscriptions are disposed, and effects are stopped and returned to the factory unless
        // they despawn themselves. Iterating over ToList copies means a callback that removes its
        // own entry cannot break the loop.
        MapManager.instance.backShining = false;
        foreach (var item in m_Tweeners)
        {
            if (item.IsActive())
            {
                item.onComplete?.Invoke();
                item.Kill(false);
            }
        }
        m_Tweeners.Clear();
        foreach (var item in m_IDisposables.ToList())
        {
            item.Value.Dispose();
        }
        m_IDisposables.Clear();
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

    public virtual void SetGlobalTimeScale(float value)
    {
        // Applies a new time scale to every tracked effect that is an EffectEntity and to every
        // active tween; finished tweens are skipped. Tweens created later take
        // BattleRoleContainer.GlobalTimeScale when they are created.
        foreach (var item in m_AnimationEffects.ToList())
        {
            (item.Value as EffectEntity)?.SetGlobalTimeScale(value);
        }
        foreach (var item in m_Tweeners)
        {
            if (item.IsActive())
            {
                item.timeScale = value;
            }
        }
    }
}
