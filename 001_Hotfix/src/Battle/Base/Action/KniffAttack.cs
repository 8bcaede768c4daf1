/*
 * Plays a thrown-projectile skill as a chain of coroutines. DoAction runs the attacker's singing
 * and throw pose, then starts one DoRangedAttack per target entry at once; each runs Attack
 * (projectile and shadow flight) and then OnAttack (HP change, hit effects, wound, knockback,
 * death and return). Work that outlives these coroutines is tracked in four dictionaries or lists:
 * tweens, UniRx subscriptions, effect entities and sprite renderers. Each entry is removed by its
 * own completion callback, and DoAction waits for the subscriptions to drain. OnDestroy forcibly
 * finishes or despawns whatever is left, and SetGlobalTimeScale retimes the live tweens and
 * effects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using cfg;
using DG.Tweening;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

public class KniffAttack : BaseAction
{
    public override SKILLACTION_CONFIG AttackMode => SKILLACTION_CONFIG.KNIFF;

    /// <summary>
    /// Every tween started here, added when created and never removed before OnDestroy. OnDestroy
    /// completes and kills the active ones, and SetGlobalTimeScale retimes the active ones.
    /// </summary>
    private List<Tweener> m_Tweeners = new List<Tweener>();
    /// <summary>
    /// Effect entities spawned in OnAttack, keyed by the entity's hash code. Each removes itself in
    /// its OnCompleted callback, so whatever is left at OnDestroy is still playing and gets stopped
    /// there.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Pending UniRx subscriptions keyed by the hash code of their observable. The subscription
    /// callbacks remove their own key, and DoAction's final wait needs this dictionary to be empty,
    /// so an entry that is never removed keeps the action from finishing.
    /// </summary>
    private Dictionary<int, System.IDisposable> m_IDisposables = new();
    /// <summary>
    /// Projectile and shadow renderers created in Attack, keyed by renderer hash code. Code that
    /// despawns a renderer removes it from here first, so OnDestroy only despawns renderers that
    /// are still live.
    /// </summary>
    private Dictionary<int, SpriteRenderer> m_SpriteRenderers = new();

    /// <summary>
    /// Entry point of the action. It runs the shared opening once, fans out the per-target
    /// coroutines, then waits twice: first for the per-target count, then for every background
    /// subscription.
    /// </summary>
    public override IEnumerator DoAction()
    {
        // 如果战斗运行状态为停止，则直接返回
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack DoAction 开始");

        // 预期对象数量统计
        var cnt = 0;

        // 用于预期对象的多目标攻击，统计
        if (topEntry.MultiplayAttack)
        {
            // cnt counts unfinished per-target coroutines, and each one's subscription callback
            // decrements it. When MultiplayAttack is false, cnt stays 0, so the wait below passes
            // at once and only the closing steps run.
            cnt = topEntry.EntryList.Count;

            Manager<BattleManager>.Instance.BattleLog($"SkillSinging");

            // 执行技能释放时随机的动作
            yield return SkillSinging(topEntry.attacker);

            // 如果战斗运行状态为停止，则直接返回
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            { yield break; }

            // 禁用声音自动播放
            topEntry.attacker.SetSEAutoPlay(false);

            // For this one skill id the attacker is first moved with
            // MoveToDestination(Vector3.zero, ...), followed by a 0.2 second pause before the
            // throw pose.
            if (topEntry.SkillId == 1002)
            {
                //返回原点
                yield return topEntry.attacker.MoveToDestination(Vector3.zero, Vector3.zero, false);
                yield return new WaitForSeconds(0.2f);
            }

            Manager<BattleManager>.Instance.BattleLog($"BeginAttack");

            // 负责攻击的发起方执行所有攻击的入口动作
            yield return BeginAttack(topEntry);

            // 如果战斗运行状态为停止，则直接返回
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            { yield break; }

            Manager<BattleManager>.Instance.BattleLog($"遍历开启 DoRangedAttack 协程");

            // 像对于多目标攻击，挨个执行攻击的逻辑，伤害的计算，被攻击目标受击动作的播放等
            foreach (var entry in topEntry.EntryList)
            {
                // Sub-entries get the top entry's skill id and weapon, because Attack and OnAttack
                // read only the entry they are given.
                entry.SkillId = topEntry.SkillId;
                entry.Weapon = topEntry.Weapon;

                // The loop never yields, so every target's DoRangedAttack starts in the same frame
                // and all the projectiles fly together rather than one after another.
                var coroutine = Observable
                               .FromCoroutine(() => DoRangedAttack(entry));

                // The observable's hash code is the dictionary key. The callback captures it, so
                // it removes exactly the entry stored below.
                var id = coroutine.GetHashCode();

                // For FromCoroutine, OnNext fires once the wrapped coroutine has finished, so this
                // callback is the completion signal that drops the key and decrements cnt. AddTo
                // ties the subscription's lifetime to the attacker's entity.
                var disposable = coroutine
                                .Subscribe(_ =>
                                 {
                                     if (m_IDisposables.ContainsKey(id))
                                     {
                                         m_IDisposables.Remove(id);
                                     }

                                     cnt--;
                                 })
                                .AddTo(entry.attacker.Entity);

                m_IDisposables[id] = disposable;
            }
        }

        Manager<BattleManager>.Instance.BattleLog($"等待 cnt == 0");

        // 等待统计数量归0
        yield return new WaitUntil(() => cnt == 0);

        // 如果战斗运行状态为停止，则直接返回
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }

        // 启用声音自动播放
        topEntry.attacker.SetSEAutoPlay(true);

        // 攻击发起者的动作结束
        topEntry.attacker.ActionSequence++;

        // The attacker returns only if it has moved away from its initial position, for example
        // after the skill-1002 move above.
        if (topEntry.attacker.CurrentPosition != topEntry.attacker.InitPosition)
        {
            // 攻击发起者返回原点
            yield return topEntry.attacker.Return(null, true);
        }

        // 等待统计数量归0
        yield return new WaitUntil(() => m_IDisposables.Count == 0 && GetIDisposablesNum() == 0);

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack DoAction 完毕");
    }

    /// <summary>
    /// Runs one target's hit. Attack returns once the projectile reaches the target and leaves the
    /// fly-out or despawn work running in the background, so OnAttack's dodge or wound plays while
    /// that work continues.
    /// </summary>
    private IEnumerator DoRangedAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack DoRangedAttack 开始");

        Manager<BattleManager>.Instance.BattleLog($"Attack");
        // 投掷飞镖、飞镖飞行动画
        yield return Attack(entry);

        // 如果战斗运行状态为停止，则直接返回
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }

        Manager<BattleManager>.Instance.BattleLog($"OnAttack");
        // 飞镖命中后的伤害计算与受击表现
        yield return OnAttack(entry);

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack DoRangedAttack 完毕");
    }

    /// <summary>
    /// Moves the transform by a relative offset of dir * 10 at speed units per second. With a
    /// normalized dir and speed 12, that is 10 units in about 0.83 seconds at time scale 1. Both
    /// OnComplete and OnKill set end, so a tween killed early still releases the wait.
    /// </summary>
    private IEnumerator ArrowFlyOut(Transform transform, Vector3 dir, float speed)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }


        Manager<BattleManager>.Instance.BattleLog($"KniffAttack ArrowFlyOut 开始");

        var end = false;

        Tweener tweener = null;

        // 前往一定距离
        tweener = transform.DOMove(dir * 10, speed)
                        .SetEase(Ease.Linear)
                        .SetRelative()
                        .SetSpeedBased()
                        .OnComplete(() => { end = true; })
                        .OnKill(() => { end = true; });

        m_Tweeners.Add(tweener);
        // The tween starts at the current global battle speed. Later speed changes reach it
        // through SetGlobalTimeScale, because it is in m_Tweeners.
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 end");

        // 等待飞行动画结束
        yield return new WaitUntil(() => end);

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack ArrowFlyOut 完毕");
    }

    /// <summary>
    /// Maps an angle in degrees to a sprite id, using 16 sectors of 22.5 degrees. Shifting the
    /// angle back by half a sector centres each sector on its direction. For example, 0 becomes
    /// 348.75, then 15.5, then 15, giving 22090. 30 becomes 18.75, then 0, giving 22105. 180
    /// becomes 168.75, then 7, giving 22098. Attack passes 0 to 360, so the result stays between
    /// 22090 and 22105.
    /// </summary>
    public uint getWeaponGraphic(float angle)
    {
        float space = 22.5f;
        angle -= space / 2;
        if (angle < 0)
        {
            angle += 360;
        }

        return 22105u - (uint)(angle / space);
    }

    #region KniffAttack Action

    /// <summary>
    /// Runs once for all targets before any projectile is launched. It clears the attacker's attack
    /// callback, so damage comes from OnAttack rather than from an animation event.
    /// </summary>
    public override IEnumerator BeginAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack BeginAttack 开始");

        // 禁用伤害计算逻辑（播放被攻击者的受击动画时执行的回调）
        entry.attacker.SetAttackCallback(null);

        Manager<BattleManager>.Instance.BattleLog($"entry.attacker.Throw");

        // 攻击发起者的投掷飞镖架势
        yield return entry.attacker.Throw();

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack BeginAttack 完毕");
    }

    /// <summary>
    /// 投掷攻击
    /// </summary>
    /// <param name="entry"></param>
    /// <returns></returns>
    public override IEnumerator Attack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack Attack 开始");

        // Units per second, because both projectile tweens are speed-based. Flight time therefore
        // grows with the distance to the target.
        float arrowSpeed = 12f;
        // Set only by the projectile tween's OnComplete. OnDestroy invokes onComplete before
        // killing tweens so that this wait is released.
        bool isCompleted = false;

        var shootOrigin = entry.attacker.Center;
        var hitPoint = entry.defender.Center;

        // The shadow's start and end points are both 0.3 units below the projectile's, so the
        // shadow travels a parallel path of the same length.
        var shootOriginShadow = shootOrigin - Vector3.up * 0.3f;
        var hitPointShadow = hitPoint - Vector3.up * 0.3f;

        var arrow = EntityFactory.CreateEmptySimpleEntity(shootOrigin);
        var arrowShadow = EntityFactory.CreateEmptySimpleEntity(shootOriginShadow);

        // Both renderers are registered as soon as they exist, so OnDestroy can despawn them even
        // if the coroutine is stopped during the flight.
        var id1 = arrow.GetHashCode();
        if (m_SpriteRenderers.ContainsKey(id1) == false)
        {
            m_SpriteRenderers.Add(id1, arrow);
        }

        var id2 = arrowShadow.GetHashCode();
        if (m_SpriteRenderers.ContainsKey(id2) == false)
        {
            m_SpriteRenderers.Add(id2, arrowShadow);
        }

        // Vector3.Angle returns an unsigned 0 to 180 degrees. Measured from Vector3.left and
        // shifted by 180, the result covers 180 to 360; measured from Vector3.right, it covers 0
        // to 180. For example, a target straight left on the left-facing branch gives 0 + 180 =
        // 180, which getWeaponGraphic turns into 22098.
        float angle = 0;
        if ((entry.attacker.isMirrorSide && entry.attacker.Side == EntrySide.Right)
         || (!entry.attacker.isMirrorSide && entry.attacker.Side == EntrySide.Left))
        {
            angle = Vector3.Angle(Vector3.left, hitPoint - shootOrigin) + 180;
        }
        else
        {
            angle = Vector3.Angle(Vector3.right, hitPoint - shootOrigin);
        }

        var graphic = getWeaponGraphic(angle);

        ExternalAbManager.LoadSpriteAsync(arrow, graphic);
        // The shadow uses the id 16 above the projectile's, the same count as the number of
        // sectors getWeaponGraphic produces.
        ExternalAbManager.LoadSpriteAsync(arrowShadow, graphic + 16);

        // The directions are kept so that a dodged projectile and its shadow can continue along
        // the same line past the target.
        var arrowDir = (hitPoint - shootOrigin).normalized;
        var arrowDirShadow = (hitPointShadow - shootOriginShadow).normalized;

        arrow.sortingLayerName = "Top";
        arrowShadow.sortingLayerName = "Top";

        Tweener arrowTween, arrowShadowTween;

        // 飞镖前往目标的移动逻辑
        arrowTween = arrow.transform
                          .DOMove(hitPoint, arrowSpeed)
                          .SetEase(Ease.Linear)
                          .SetSpeedBased()
                          .OnComplete(() => isCompleted = true); // 当飞镖抵达时，表示投掷攻击结束，停止等待

        m_Tweeners.Add(arrowTween);
        arrowTween.timeScale = BattleRoleContainer.GlobalTimeScale;

        // 飞镖影子前往目标的移动逻辑
        arrowShadowTween = arrowShadow.transform
                                      .DOMove(hitPointShadow, arrowSpeed)
                                      .SetEase(Ease.Linear)
                                      .SetSpeedBased();

        m_Tweeners.Add(arrowShadowTween);
        arrowShadowTween.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 isCompleted");

        // 等待飞镖抵达目标
        yield return new WaitUntil(() => isCompleted);

        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }

        // 如果攻击被闪避，则需要判断飞镖的飞行逻辑
        if (entry.IsAvoidance)
        {
            Manager<BattleManager>.Instance.BattleLog($"开启 ArrowFlyOut 协程 1");

            var coroutine1 = Observable
                            .FromCoroutine(() => ArrowFlyOut(arrow.transform, arrowDir, arrowSpeed ));

            var id3 = coroutine1.GetHashCode();

            var disposable1 = coroutine1
                             .Subscribe(_ =>
                              {
                                  if (m_SpriteRenderers.ContainsKey(arrow.GetHashCode()))
                                  {
                                      m_SpriteRenderers.Remove(arrow.GetHashCode());
                                  }

                                  EntityFactory.Despawn(arrow.transform);

                                  if (m_IDisposables.ContainsKey(id3))
                                  {
                                      m_IDisposables.Remove(id3);
                                  }
                              })
                             .AddTo(entry.attacker.Entity);

            m_IDisposables[id3] = disposable1;

            Manager<BattleManager>.Instance.BattleLog($"开启 ArrowFlyOut 协程 2");

            var coroutine2 = Observable
                            .FromCoroutine(() => ArrowFlyOut(arrowShadow.transform, arrowDirShadow, arrowSpeed));

            var id4 = coroutine2.GetHashCode();

            var disposable2 = coroutine2
                             .Subscribe(_ =>
                              {
                                  if (m_SpriteRenderers.ContainsKey(arrowShadow.GetHashCode()))
                                  {
                                      m_SpriteRenderers.Remove(arrowShadow.GetHashCode());
                                  }

                                  EntityFactory.Despawn(arrowShadow.transform);

                                  if (m_IDisposables.ContainsKey(id4))
                                  {
                                      m_IDisposables.Remove(id4);
                                  }
                              })
                             .AddTo(entry.attacker.Entity);

            m_IDisposables[id4] = disposable2;
        }
        else
        {
            // On a hit, the shadow is despawned at once, while the projectile stays at the target
            // until the timer below removes it.
            Singleton<AudioUtil>.Instance.PlaySE(141);

            if (m_SpriteRenderers.ContainsKey(arrowShadow.GetHashCode()))
            {
                m_SpriteRenderers.Remove(arrowShadow.GetHashCode());
            }

            EntityFactory.Despawn(arrowShadow.transform);

            // 计算飞镖的消失延迟
            var delay = 0.4f;
            // The projectile lingers 0.4 seconds, or 1 second when the hit is fatal.
            // Scheduler.MainThreadIgnoreTimeScale makes this delay independent of Unity's time
            // scale.
            if (entry.IsDeath)
            {
                delay = 1;
            }

            Manager<BattleManager>.Instance.BattleLog($"开启 DelaySecondDoAction 协程");

            var coroutine = Observable
                           .Timer(System.TimeSpan.FromSeconds(delay), Scheduler.MainThreadIgnoreTimeScale);

            var id = coroutine.GetHashCode();

            // This subscription has no AddTo, so it ends only when its timer fires or when
            // OnDestroy disposes it.
            var disposable  = coroutine
                             .Subscribe(_ =>
                              {
                                  if (m_IDisposables.ContainsKey(id))
                                  {
                                      m_IDisposables.Remove(id);
                                  }

                                  // 飞镖消失
                                  if (m_SpriteRenderers.ContainsKey(arrow.GetHashCode()))
                                  {
                                      m_SpriteRenderers.Remove(arrow.GetHashCode());
                                  }

                                  EntityFactory.Despawn(arrow.transform);
                              });

            m_IDisposables[id] = disposable;
        }

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack Attack 完毕");
    }

    /// <summary>
    /// 飞镖打中目标以后
    /// </summary>
    public override IEnumerator OnAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        { yield break; }

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack OnAttack 开始");

        var atk = entry.attacker;
        var def = entry.defender;

        var showAlphaHitEffect = true;

        // 有护卫时由代替者承受攻击
        if (entry.IsBodyGuard)
        {
            def = entry.vicarious;
        }
        else
        {
            def = entry.defender;
        }

        // Only the first matching flag (reflection, then absorb, then ineffective) spawns its
        // effect. Each of them suppresses the shake.
        if (entry.IsReflectionPhysics)
        {
            var effectEntity = EffectFactory.Spawn<EffectEntity>(def.Center, "Top")
                                            .SetAnimationDataID(110109) // CV_BT_Protect_Crawl_Reflection_01
                                            .OnCompleted((entity) =>
                                             {
                                                 var id = entity.GetHashCode();
                                                 if (m_AnimationEffects.ContainsKey(id))
                                                 {
                                                     m_AnimationEffects.Remove(id);
                                                 }
                                             });

            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
            showAlphaHitEffect = false;
        }
        else if (entry.IsAbsorbPhysics)
        {
            var effectEntity = EffectFactory.Spawn<EffectEntity>(def.Center, "Top")
                                            .SetAnimationDataID(110117) // CV_BT_Protect_Crawl_Absorb_01
                                            .OnCompleted((entity) =>
                                             {
                                                 var id = entity.GetHashCode();
                                                 if (m_AnimationEffects.ContainsKey(id))
                                                 {
                                                     m_AnimationEffects.Remove(id);
                                                 }
                                             });

            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
            showAlphaHitEffect = false;

        }
        else if (entry.IsIneffectivePhysics)
        {
            var effectEntity = EffectFactory.Spawn<EffectEntity>(def.Center, "Top")
                                            .SetAnimationDataID(110125) // CV_BT_Protect_Crawl_Invalid_01
                                            .OnCompleted((entity) =>
                                             {
                                                 var id = entity.GetHashCode();
                                                 if (m_AnimationEffects.ContainsKey(id))
                                                 {
                                                     m_AnimationEffects.Remove(id);
                                                 }
                                             });

            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
            showAlphaHitEffect = false;
        }

        // 石化状态不抖动
        if (def.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
        {
            showAlphaHitEffect = false;
        }

        // Everything in this block runs only when entry.num is positive. With a num of 0 or less,
        // execution goes straight to the death or dodge handling below.
        if (entry.num > 0)
        {
            if (showAlphaHitEffect)
            {
                def.StartShake();
            }

            // 伤害计算

            if (entry.IsAbsorbPhysics == true)
            {
                // An absorbed hit adds num to HP instead of subtracting it, then ends OnAttack
                // with no wound, knockback or death handling.
                def.ModifyHp(entry.num);

                Manager<BattleManager>.Instance.BattleLog($"KniffAttack OnAttack 完毕 1");
                yield break;
            }

            if (entry.IsIneffectivePhysics == true)
            {
                Manager<BattleManager>.Instance.BattleLog($"KniffAttack OnAttack 完毕 2");
                yield break;
            }

            // A reflected hit subtracts num from def's HP and also ends OnAttack here.
            if (entry.IsReflectionPhysics == true)
            {
                def.ModifyHp(-entry.num);

                Manager<BattleManager>.Instance.BattleLog($"KniffAttack OnAttack 完毕 3");
                yield break;
            }

            // 普通伤害计算，如果有爆击，会伴随一个暴击掉血动画
            if (entry.exnum > 0)
            {
                def.ModifyHp(-(entry.num - entry.exnum));
                def.ModifyHp(-entry.exnum, exdamage:true);
            }
            else
            {
                def.ModifyHp(-entry.num);
            }

            if (entry.IsReflectionPhysics == false)
            {
                if (entry.IsSpecialGuard)
                {
                    var effectEntity = EffectFactory.Spawn<EffectEntity>(def.Center, "Top")
                                                    .SetAnimationDataID(110098) // CV_BT_Protect_Unit_MP_Guard_03
                                                    .SetAlpha(0.6f)
                                                    .OnCompleted((entity) =>
                                                     {
                                                         var id = entity.GetHashCode();
                                                         if (m_AnimationEffects.ContainsKey(id))
                                                         {
                                                             m_AnimationEffects.Remove(id);
                                                         }
                                                     });

                    m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
                }
                else if (entry.IsGuard)
                {
                    var effectEntity = EffectFactory.Spawn<EffectEntity>(def.Center, "Top")
                                                       .SetAnimationDataID(110000) // CV_BT_Protect_Unit_Guard_01
                                                       .SetAlpha(0.6f) // 设置透明度
                                                       .OnCompleted((entity) =>
                                                        {
                                                            var id = entity.GetHashCode();
                                                            if (m_AnimationEffects.ContainsKey(id))
                                                            {
                                                                m_AnimationEffects.Remove(id);
                                                            }
                                                        });

                    m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
                }
                else
                {
                    // Picks one id uniformly from the skill's HitEffect list. Random.Range with
                    // ints excludes the upper bound, so every index from 0 to Count - 1 can be
                    // chosen.
                    var hitEffects = topEntry.Perform.HitEffect;
                    entry.defender.ShowAttackEffect((uint)hitEffects[Random.Range(0, hitEffects.Count)]);
                }

                // A critical hit adds two effects on top of the guard or hit effect. Both are
                // tracked, so OnDestroy can stop them.
                if (entry.IsCritical)
                {
                    var effectEntity = EffectFactory.Spawn<EffectEntity>(def.Center, "Top")
                                               .SetAnimationDataID(110008) // CV_BT_Protect_Unit_Critical_02
                                               .SetAlpha(0.6f) // 设置透明度
                                               .OnCompleted((entity) =>
                                                {
                                                    var id = entity.GetHashCode();
                                                    if (m_AnimationEffects.ContainsKey(id))
                                                    {
                                                        m_AnimationEffects.Remove(id);
                                                    }
                                                });

                    m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;

                    var effectEntity1 = EffectFactory.Spawn("CriticalEffect", def.Center, "Top")
                                               .OnCompleted((entity) =>
                                                {
                                                    var id = entity.GetHashCode();
                                                    if (m_AnimationEffects.ContainsKey(id))
                                                    {
                                                        m_AnimationEffects.Remove(id);
                                                    }
                                                });

                    m_AnimationEffects[effectEntity1.GetHashCode()] = effectEntity1;
                }
            }

            // When def carries the sleep flag, its normal debuff effect is cleared when it is hit.
            if (def.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
            {
                def.debuffEffectManager.ClearNormalDebuffEffect();
            }

            if (def.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE)) // 如果角色身上存在石化状态，不播放受击反馈
            {
                if (entry.IsDeath)
                {
                    // A petrified defender that dies skips the wound and knockback.
                    // NeedWaitDeadAction is set before Dead starts, and Dead then runs in the
                    // background while OnAttack returns.
                    var id = 0;
                    var complete = false;

                    Manager<BattleManager>.Instance.BattleLog($"开启 Dead 协程");

                    def.NeedWaitDeadAction = true;

                    var coroutine = Observable
                                   .FromCoroutine(() => Dead(entry));

                    id = coroutine.GetHashCode();

                    var disposable  = coroutine.Subscribe(_ =>
                     {
                         complete = true;

                         if (m_IDisposables.ContainsKey(id))
                         {
                             m_IDisposables.Remove(id);
                         }
                     });

                    // If Dead finishes during Subscribe itself, the callback has already run. The
                    // complete flag keeps that finished subscription out of m_IDisposables, where
                    // it would otherwise block DoAction's final wait forever.
                    if (complete == false)
                    {
                        m_IDisposables[id] = disposable;
                    }
                }

                Manager<BattleManager>.Instance.BattleLog($"KniffAttack OnAttack 完毕 4");
                yield break;
            }

            // 不是保持石化状态，而是角色受伤反馈，被击退+受击动画
            def.CurrentDirection = entry.attacker.CurrentDirection.Reverse();

            // A guarded hit plays WoundB without waiting. An unguarded hit plays WoundA and waits
            // for it to finish before continuing.
            if (entry.IsGuard || entry.IsSpecialGuard)
            {
                def.Play(ActionType.WoundB);
            }
            else
            {
                def.Play(ActionType.WoundA);

                Manager<BattleManager>.Instance.BattleLog($"defender.WaitForAnimationComplete");

                yield return def.WaitForAnimationComplete(10);

                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                { yield break; }
            }
        }

        // Hit-stop on a kill: the attacker and defender freeze at time scale 0 while every other
        // role slows to 0.125. Afterwards all of them are set back to 1, not to their earlier
        // values.
        if (entry.IsDeath)
        {
            // 战斗死亡停顿一下
            atk.SetTimeScale(0f);
            def.SetTimeScale(0f);
            BattleRoleContainer.SetAllRoleTimeScale(0.125f);

            Manager<BattleManager>.Instance.BattleLog($"WaitForSeconds(DeathTimeDuration)");

            // 停顿死亡持续时间 / 战斗时间比例的秒数，实现战斗暂停的效果
            yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            { yield break; }

            BattleRoleContainer.SetAllRoleTimeScale(1f);
            atk.SetTimeScale(1f);
            def.SetTimeScale(1f);

            // 停止抖动
            def.StopShake();

            // [被击飞01] 是击飞死亡时直接进入死亡
            if (entry.IsKickOff01 == false)
            {
                if (entry.IsCritical)
                {
                    Manager<BattleManager>.Instance.BattleLog($"CriticalBack 1");

                    yield return CriticalBack(def, atk);
                }
                else
                {
                    Manager<BattleManager>.Instance.BattleLog($"AttackBack 2");

                    // Knocks the defender 0.65 units away from the attacker's current position.
                    yield return AttackBack(def, atk.CurrentPosition, 0.65f);
                }

                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                { yield break; }
            }

            Manager<BattleManager>.Instance.BattleLog($"Dead");

            yield return Dead(entry);

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            { yield break; }
        }
        else
        {
            if (entry.IsAvoidance)
            {
                // dir points from the attacker to the defender, so its reverse turns the defender
                // toward the attacker. The defender then steps 0.65 units further away from the
                // attacker.
                Vector3 dir = (def.CurrentPosition - entry.attacker.CurrentPosition).normalized;
                Direction direction = dir.Vector2ToDirection();
                def.CurrentDirection = direction.Reverse();

                Vector3 targetPosition = def.CurrentPosition + dir * 0.65f;

                Manager<BattleManager>.Instance.BattleLog($"Avoidance");

                yield return Avoidance(def, targetPosition);
            }
            else if (entry.IsMikawashi)
            {
                // This path uses the initial positions rather than the current ones. The defender
                // moves 0.9 units along that line while facing -dir.
                Vector3 dir = (def.InitPosition - entry.attacker.InitPosition).normalized;
                // 蹭刀
                Vector3 targetPosition = def.CurrentPosition + dir * 0.9f;

                Manager<BattleManager>.Instance.BattleLog($"defender.EchoesMove");

                yield return def.EchoesMove(targetPosition, -dir, def.MoveSpeed, ActionType.Rush, true);
            }
            else
            {
                Manager<BattleManager>.Instance.BattleLog($"WaitForSeconds(0.2f)");

                // 停顿0.2秒，再击退
                yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);

                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                { yield break; }

                def.StopShake();

                if (entry.IsCritical)
                {
                    Manager<BattleManager>.Instance.BattleLog($"CriticalBack 2");

                    yield return CriticalBack(def, atk);
                }
                else
                {
                    Manager<BattleManager>.Instance.BattleLog($"AttackBack 2");

                    yield return AttackBack(def, atk.CurrentPosition, 0.65f);
                }
            }

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            { yield break; }

            // 回到原点
            if (entry.IsMikawashi)
            {
                Vector3 dir = (def.InitPosition - atk.InitPosition).normalized;

                Manager<BattleManager>.Instance.BattleLog($"defender.EchoesMove");

                yield return def.EchoesMove(def.InitPosition, -dir, def.MoveSpeed, ActionType.Rush, true);

                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                { yield break; }

                def.returnCompleted = true;
            }
            else
            {
                Manager<BattleManager>.Instance.BattleLog($"defender.Return");

                yield return def.Return(null, false);

                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                { yield break; }
            }

            // Petrification is applied only after the return and only if def survived. It shows
            // debuff effect 110077 and freezes the animation speed at 0.
            if (entry.IsStone && !def.IsDead)
            {
                def.debuffEffectManager.ShowNormalDebuffEffect(110077, false);
                def.AnimationSpeed = 0f;
            }
        }

        Manager<BattleManager>.Instance.BattleLog($"KniffAttack OnAttack 完毕 5");
    }

    #endregion

    /// <summary>
    /// Tears down leftover work in a set order. Tweens are completed and killed first, which
    /// releases any coroutine waiting on isCompleted or end. Disposing a subscription does not run
    /// its OnNext callback, so renderers those callbacks would have despawned are despawned from
    /// m_SpriteRenderers at the end. ToList iterates a snapshot, so removals from a dictionary
    /// during a loop do not break it.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        foreach (var item in m_Tweeners)
        {
            if (item.IsActive())
            {
                // DOTween's Kill does not fire OnComplete, so it is invoked by hand to set the
                // completion flags that Attack and ArrowFlyOut are waiting on.
                item.onComplete?.Invoke();
                item.Kill();
            }
        }
        m_Tweeners.Clear();

        foreach (var key in m_IDisposables.ToList())
        {
            key.Value.Dispose();
        }
        m_IDisposables.Clear();

        foreach (var key in m_AnimationEffects.ToList())
        {
            key.Value.Stop();
            // Effects with autoDespawn set are only stopped. Any others are despawned explicitly.
            if (key.Value.autoDespawn == false)
            {
                EffectFactory.Despawn(key.Value, true);
            }
        }
        m_AnimationEffects.Clear();

        foreach (var key in m_SpriteRenderers.ToList())
        {
            EntityFactory.Despawn(key.Value.transform);
        }
        m_SpriteRenderers.Clear();
    }

    /// <summary>
    /// Applies a new battle speed to live work. Effects that are not EffectEntity are skipped by
    /// the null-conditional call, and only active tweens are changed. Tweens created later take
    /// BattleRoleContainer.GlobalTimeScale when they start.
    /// </summary>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);

        foreach (var item in m_AnimationEffects.ToList())
        {
            ((item.Value as EffectEntity))?.SetGlobalTimeScale(value);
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
