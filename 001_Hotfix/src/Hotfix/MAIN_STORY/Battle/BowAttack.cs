/*
 * Fires bow attacks in battle: each target gets an arrow sprite and a shadow sprite that fly from
 * the attacker to the defender, and then the hit, guard, dodge or death reaction is played.
 * DoAction is the entry point; for a multi-target command it runs DoRangedAttack once per entry,
 * which calls Attack (animation and arrow flight) and then OnAttack (damage and reactions).
 * Tweens, subscriptions, effects and sprites are tracked in shared collections, so
 * SetGlobalTimeScale can rescale them and OnDestroy can end or despawn whatever is still running.
 * Nearly every wait is followed by a check of BattleCommandRunner.runningStatus so that a stopped
 * battle ends the coroutine early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Elravex;
using UniRx;
using UnityEngine;
using cfg;

/// <summary>
/// 弓箭攻击
/// 将箭头映射为武器攻击方向一致的资源图标并飞向目标
/// </summary>
public class BowAttack : BaseAction
{
    /// <summary>
    /// Tells the base action system that this action handles the BOW skill action type.
    /// </summary>
    public override SKILLACTION_CONFIG AttackMode
    {
        get { return SKILLACTION_CONFIG.BOW; }
    }

    /// <summary>
    /// Releases arrows one after another, but each arrow's flight and reaction run concurrently
    /// with the next entry. The method finishes only after every entry's coroutine has reported and
    /// all tracked subscriptions have been released. When MultiplayAttack is false, no arrow is
    /// fired; only the sequence counter, the return move and the final wait run.
    /// </summary>
    public override IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("BowAttack DoAction 开始");
        // Counts the DoRangedAttack coroutines still running; each one decrements it when it
        // reports, and the wait near the end needs it to reach zero.
        var cnt = 0;
        // Groups entries by defender index so that the last entry aimed at each defender can be
        // found below.
        var tempDic = new Dictionary<int,List<CommandEntry>>();
        if (topEntry.MultiplayAttack)
        {
            cnt = topEntry.EntryList.Count;
            // The casting animation plays once for the whole command, before any arrow is fired.
            yield return SkillSinging(topEntry.attacker);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            foreach (var entry in topEntry.EntryList)
            {
                var i = entry.defender.Index;
                if (tempDic.ContainsKey(i))
                    tempDic[i].Add(entry);
                else
                {
                    var templist = new List<CommandEntry>(); 
                    templist.Add(entry);
                    tempDic.Add(i,templist);
                }
            }
            //攻击中
            Manager<BattleManager>.Instance.BattleLog("遍历开启 DoRangedAttack 协程");
            foreach (var entry in topEntry.EntryList)
            {
                // Marks only the last entry per defender with ChangeAnimatorNo 100. OnAttack uses
                // that mark to choose the dodge step, the full knockback and the return to
                // position. For example, three entries against defenders 0, 0, 1 mark the second
                // and the third.
                if (tempDic.ContainsKey(entry.defender.Index)&&tempDic[entry.defender.Index].IndexOf(entry)==tempDic[entry.defender.Index].Count-1){
                    entry.ChangeAnimatorNo = 100;
                }
                entry.SkillId = topEntry.SkillId;
                entry.Weapon = topEntry.Weapon;
                // For skill 1002 the attacker first moves to the world origin and pauses 0.2 s
                // before each shot.
                if (entry.SkillId == 1002)
                {
                    yield return topEntry.attacker.MoveToDestination(Vector3.zero, Vector3.zero);
                    yield return new WaitForSeconds(0.2f);
                }

                var u = Observable
                    .FromCoroutine(() => DoRangedAttack(entry));
                // The observable's hash code is the key that lets the completion callback remove
                // its own subscription from m_IDisposables.
                int _id = u.GetHashCode();
                var complete = false;
                // UniRx FromCoroutine emits once when the coroutine ends. The callback decrements
                // cnt and drops the tracked subscription.
                var s = u.Subscribe(_ =>
                {
                    cnt--;
                    complete = true;
                    if (m_IDisposables.ContainsKey(_id))
                        m_IDisposables.Remove(_id);
                });
                // If the coroutine finished synchronously during Subscribe, the callback has
                // already run, and storing the subscription would leave an entry that never leaves
                // m_IDisposables and blocks the final wait.
                if (!complete)
                    m_IDisposables[_id] = s;
                Manager<BattleManager>.Instance.BattleLog("等待 entry.IsHit");
                // Attack sets entry.IsHit once the attacker's shooting animation reaches its hit
                // point. The next arrow is therefore released only after the current one leaves
                // the bow, while earlier flights keep going.
                yield return new WaitUntil(() => entry.IsHit);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
            }
            Manager<BattleManager>.Instance.BattleLog("等待 cnt == 0");
            yield return new WaitUntil(() => cnt == 0);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
        }

        // Advances the attacker's action counter whether or not any arrows were fired.
        topEntry.attacker.ActionSequence++;
        // Walks the attacker back only if it has moved, for example after the skill 1002 move to
        // the origin.
        if (topEntry.attacker.CurrentPosition != topEntry.attacker.InitPosition)
            yield return topEntry.attacker.Return();
        // Holds the action open until every tracked subscription in this class, and the count
        // reported by GetIDisposablesNum, has drained. This includes arrow fly-outs and delayed
        // despawns started inside Attack.
        yield return new WaitUntil(() => m_IDisposables.Count == 0 && GetIDisposablesNum() == 0);
        Manager<BattleManager>.Instance.BattleLog("BowAttack DoAction 完毕");
    }

    /// <summary>
    /// Runs one entry to its end, shot first and reaction second. The subscription in DoAction
    /// treats the coroutine's end as completion of that entry.
    /// </summary>
    private IEnumerator DoRangedAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("BowAttack DoRangedAttack 开始");
        Manager<BattleManager>.Instance.BattleLog("Attack");
        yield return Attack(entry);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("OnAttack");
        yield return OnAttack(entry);
        Manager<BattleManager>.Instance.BattleLog("BowAttack DoRangedAttack 完毕");
    }

    /// <summary>
    /// Holds every tween this class starts, so SetGlobalTimeScale can rescale them and OnDestroy
    /// can complete and kill them.
    /// </summary>
    private List<Tweener> m_Tweeners = new List<Tweener>();

    /// <summary>
    /// Moves a sprite ten units further along dir, relative to where it is, at a fixed speed in
    /// units per second. It sets end on either completion or kill, so killing the tween in
    /// OnDestroy also releases the wait.
    /// </summary>
    private IEnumerator ArrowFlyOut(Transform transform, Vector3 dir, float speed)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("BowAttack ArrowFlyOut 开始");
        var end = false;
        Tweener t = null;
        t = transform.DOMove(dir * 10f, speed)
            .SetRelative()
            .SetSpeedBased()
            .SetEase(Ease.Linear)
            .OnComplete(() => { end = true; })
            .OnKill(() => { end = true; });
        m_Tweeners.Add(t);
        t.timeScale = BattleRoleContainer.GlobalTimeScale;
        Manager<BattleManager>.Instance.BattleLog("等待 end");
        yield return new WaitUntil(() => end);
        Manager<BattleManager>.Instance.BattleLog("BowAttack ArrowFlyOut 结束");
    }

    /// <summary>
    /// Keeps effect entities that are still playing, keyed by hash code. Each effect's OnCompleted
    /// callback removes itself, and whatever remains is stopped in OnDestroy.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    /// <summary>
    /// Keeps subscriptions that have not yet reported, keyed by the observable's hash code.
    /// DoAction waits for this to be empty, and OnDestroy disposes whatever is left.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();
    /// <summary>
    /// Keeps arrow and shadow sprites that have not been despawned, so OnDestroy can despawn any
    /// still in the scene.
    /// </summary>
    private Dictionary<int, SpriteRenderer> m_SpriteRenderers = new Dictionary<int, SpriteRenderer>();


    /// <summary>
    /// 获取武器精灵ID（绘制方向）
    /// </summary>
    public uint getWeaponGraphic(float angle)
    {
        // Splits 360 degrees into 16 sectors of 22.5 degrees, shifted by half a sector so each
        // sector is centred on a multiple of 22.5. The sector index is subtracted from the base
        // sprite id. For example, 30 degrees gives 18.75 / 22.5 = 0.83, which becomes sector 0. An
        // angle of 0 becomes -11.25 and wraps to 348.75, which gives sector 15.
        var r = 11.25f + 11.25f;
        angle -= 11.25f;
        if (angle < 0)
            angle += 360;
        return (uint) 22065 - (uint) (angle / r);
    }

    /// <summary>
    /// 射击
    /// </summary>
    public override IEnumerator Attack(CommandEntry entry)
    {
        // Plays the shooting animation at six times normal speed and waits for its hit callback.
        // It then sends an arrow and its shadow to the defender. On a dodge both fly past and are
        // despawned; on a hit the shadow is removed at once and the arrow after a delay.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("BowAttack Attack 开始");
        var arrowSpeed = 12f;
        var isCompleted = false;
        entry.attacker.AnimationSpeed = 6f;
        // Clears the attacker's hit flag before the animation starts, so the wait below responds
        // only to this attack's callback.
        entry.attacker.IsHit = false;
        entry.attacker.SetAttackCallback();
        entry.attacker.Play(ActionType.ATTACK_2, true);
        entry.attacker.AutoBackToIdle();
        Manager<BattleManager>.Instance.BattleLog("等待 entry.attacker.IsHit");
        yield return new WaitUntil(() => entry.attacker.IsHit);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        entry.attacker.AnimationSpeed = 1f;
        // Releases DoAction's per-entry wait so the next arrow can start while this one is in
        // flight.
        entry.IsHit = true;

        var attackerPosition = entry.attacker.Center;
        var defenderPosition = entry.defender.Center;

        // The shadow starts 0.3 units below the attacker's centre and ends 0.3 units below the
        // defender's centre, so it runs under the arrow.
        var arrowPosition = attackerPosition - Vector3.up * 0.3f;
        var arrowShadowPosition = defenderPosition - Vector3.up * 0.3f;

        var arrow = EntityFactory.CreateEmptySimpleEntity(attackerPosition);
        var arrowShadow = EntityFactory.CreateEmptySimpleEntity(arrowPosition);

        int _id = arrow.GetHashCode();
        // Registers both sprites so OnDestroy can despawn them if the battle ends before their own
        // cleanup runs.
        if (!m_SpriteRenderers.ContainsKey(_id))
            m_SpriteRenderers.Add(_id, arrow);

        int _arrowShadowId = arrowShadow.GetHashCode();
        if (!m_SpriteRenderers.ContainsKey(_arrowShadowId))
            m_SpriteRenderers.Add(_arrowShadowId, arrowShadow);

        float angle = 0;
        // Vector3.Angle returns only 0 to 180 degrees. For a left-facing attacker the angle is
        // measured from the left and 180 is added, which gives 180 to 360. For example, a target
        // straight to the left gives 180, which maps to sector 7.
        if ((entry.attacker.isMirrorSide && entry.attacker.Side == EntrySide.Right) ||
            (!entry.attacker.isMirrorSide && entry.attacker.Side == EntrySide.Left))
            angle = Vector3.Angle(Vector3.left, defenderPosition - attackerPosition) + 180;
        else
            angle = Vector3.Angle(Vector3.right, defenderPosition - attackerPosition);
        var baseGraphId = getWeaponGraphic(angle);
        ExternalAbManager.LoadSpriteAsync(arrow, baseGraphId);
        // The shadow sprite id is 16 above the arrow's id for the same direction.
        ExternalAbManager.LoadSpriteAsync(arrowShadow, baseGraphId + 16);
        var arrowDir = (defenderPosition - attackerPosition).normalized;

        arrow.sortingLayerName = "Top";
        arrowShadow.sortingLayerName = "Top";
        // Only the arrow's tween sets isCompleted. The shadow travels the same distance at the
        // same speed and ends at about the same time.
        var t = arrow.transform.DOMove(defenderPosition, arrowSpeed)
            .SetEase(Ease.Linear)
            .SetSpeedBased()
            .OnComplete(() => { isCompleted = true; });
        t.timeScale = dotweenTimeScal;
        m_Tweeners.Add(t);
        t.timeScale = BattleRoleContainer.GlobalTimeScale;
        Tweener ts = arrowShadow.transform.DOMove(arrowShadowPosition, arrowSpeed)
            .SetEase(Ease.Linear)
            .SetSpeedBased();
        ts.timeScale = dotweenTimeScal;
        m_Tweeners.Add(ts);
        ts.timeScale = BattleRoleContainer.GlobalTimeScale;
        // 等待子弹运动结束
        Manager<BattleManager>.Instance.BattleLog("等待 isCompleted");
        // A stopped battle can leave these sprites in place; OnDestroy despawns them through
        // m_SpriteRenderers.
        yield return new WaitUntil(() => isCompleted);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // 子弹运动完成
        if (entry.IsAvoidance)
        {
            // 被闪避，箭飞出去
            Manager<BattleManager>.Instance.BattleLog("开启 ArrowFlyOut 协程 1");
            // On a dodge, the arrow and shadow each continue ten units past the target along the
            // flight direction. Each completion callback unregisters the subscription and the
            // sprite, then despawns the sprite.
            var u1 = Observable
                .FromCoroutine(() => ArrowFlyOut(arrow.transform, arrowDir, arrowSpeed));
            // 资源未加载，就执行释放资源，会导致协程长时间不能结束
            int u1_id = u1.GetHashCode();
            var complete1 = false;
            var s1 = u1.Subscribe(_ =>
            {
                complete1 = true;
                if (m_IDisposables.ContainsKey(u1_id))
                    m_IDisposables.Remove(u1_id);
                if (m_SpriteRenderers.ContainsKey(_id))
                    m_SpriteRenderers.Remove(_id);
                EntityFactory.Despawn(arrow.transform);
            })
                .AddTo(entry.attacker.Entity);
            if (!complete1)
                m_IDisposables[u1_id] = s1;

            Manager<BattleManager>.Instance.BattleLog("开启 ArrowFlyOut 协程 2");
            var u2 = Observable
                .FromCoroutine(() => ArrowFlyOut(arrowShadow.transform, arrowDir, arrowSpeed));
            // 资源未加载，就执行释放资源，会导致协程长时间不能结束
            int u2_id = u2.GetHashCode();
            var complete2 = false;
            var s2 = u2.Subscribe(_ =>
            {
                complete2 = true;
                if (m_IDisposables.ContainsKey(u2_id))
                    m_IDisposables.Remove(u2_id);
                if (m_SpriteRenderers.ContainsKey(_arrowShadowId))
                    m_SpriteRenderers.Remove(_arrowShadowId);
                EntityFactory.Despawn(arrowShadow.transform);
            })
                .AddTo(entry.attacker.Entity);
            if (!complete2)
                m_IDisposables[u2_id] = s2;
        }
        else
        {
            // 被命中，箭消失
            Singleton<AudioUtil>.Instance.PlaySE(142);
            if (m_SpriteRenderers.ContainsKey(_arrowShadowId))
                m_SpriteRenderers.Remove(_arrowShadowId);
            EntityFactory.Despawn(arrowShadow.transform);
            var step = 0.4f;
            if (entry.IsDeath)
                step = 1f;
            Manager<BattleManager>.Instance.BattleLog("开启 DelaySecondDoAction 延迟执行");
            var u = Observable
                .Timer(TimeSpan.FromSeconds(step), Scheduler.MainThreadIgnoreTimeScale);
            // 资源未加载，就执行释放资源，会导致协程长时间不能结束
            int u_id = u.GetHashCode();
            var complete = false;
            var s = u.Subscribe(_ =>
            {
                complete = true;
                if (m_IDisposables.ContainsKey(u_id))
                    m_IDisposables.Remove(u_id);
                Singleton<AudioUtil>.Instance.PlaySE(142);
                if (m_SpriteRenderers.ContainsKey(_id))
                    m_SpriteRenderers.Remove(_id);
                EntityFactory.Despawn(arrow.transform);
            });
            if (!complete)
                m_IDisposables[u_id] = s;
        }

        Manager<BattleManager>.Instance.BattleLog("BowAttack Attack 结束");
    }

    /// <summary>
    /// Applies the entry's outcome to the defender, or to the bodyguard when IsBodyGuard is set.
    /// Reflect, absorb or null effects are shown first, then HP changes, hit effects and the hurt
    /// animation are applied. The method then handles death, dodge, counter-step or knockback, and
    /// finally returns the defender to its place.
    /// </summary>
    public override IEnumerator OnAttack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("BowAttack OnAttack 开始");

        var attacker = entry.attacker;
        var defender = entry.defender;
        // Starts true and is cleared by reflect, absorb or null outcomes and by stone status. When
        // false, the defender does not shake on the hit.
        bool showDefenderBlock = true;

        if (entry.IsBodyGuard)
            defender = entry.vicarious;
        else
            defender = entry.defender;

        // At most one of reflect, absorb and null effects is spawned, checked in that order. Each
        // effect unregisters itself from m_AnimationEffects when it completes.
        if (entry.IsReflectionPhysics)
        {
            var effectEntity = EffectFactory
                .Spawn<EffectEntity>(defender.Center, "Top")
                .SetAnimationDataID(110109u)
                .OnCompleted(a =>
                {
                    var u1_id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(u1_id))
                        m_AnimationEffects.Remove(u1_id);
                });
            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;

            showDefenderBlock = false;
		}
        else if (entry.IsAbsorbPhysics)
        {
            var effectEntity = EffectFactory
                .Spawn<EffectEntity>(defender.Center, "Top")
                .SetAnimationDataID(110117u)
                .OnCompleted(a =>
                {
                    var u1_id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(u1_id))
                        m_AnimationEffects.Remove(u1_id);
                });
            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;

            showDefenderBlock = false;
		}
        else if (entry.IsIneffectivePhysics)
        {
            var effectEntity = EffectFactory
                .Spawn<EffectEntity>(defender.Center, "Top")
                .SetAnimationDataID(110125u)
                .OnCompleted(a =>
                {
                    var u1_id = a.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(u1_id))
                        m_AnimationEffects.Remove(u1_id);
                });
            m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;

            showDefenderBlock = false;
		}

        // A petrified defender does not shake.
        if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            showDefenderBlock = false;

        // 命中
        if (entry.num > 0)
        {
            if (showDefenderBlock)
            defender.StartShake();
            // 吸收
            if (entry.IsAbsorbPhysics)
            {
                defender.ModifyHp(entry.num);
                Manager<BattleManager>.Instance.BattleLog("BowAttack OnAttack 完毕 1");
                yield break;
            }
            // 无效
            if (entry.IsIneffectivePhysics)
            {
                Manager<BattleManager>.Instance.BattleLog("BowAttack OnAttack 完毕 2");
                yield break;
            }
            // Reflect takes num from the defender's HP and ends here, before guard, critical or
            // knockback handling.
            if (entry.IsReflectionPhysics)
            {
                defender.ModifyHp(-entry.num);
                Manager<BattleManager>.Instance.BattleLog("BowAttack OnAttack 完毕 3");
                yield break;
            }

            // Splits the damage into a normal part and an extra part. For example, num 100 and
            // exnum 30 first apply -70 and then -30 through the call with two extra flags.
            if (entry.exnum > 0)
            {
                defender.ModifyHp(-(entry.num - entry.exnum));
                defender.ModifyHp(-entry.exnum, true, true);
            }
            else
            {
                defender.ModifyHp(-entry.num);
            }

            if (!entry.IsReflectionPhysics)
            {
                if (entry.IsSpecialGuard)
                {
                    var effectEntity = EffectFactory
                        .Spawn<EffectEntity>(defender.Center, "Top")
                        .SetAnimationDataID(110098u)
                        .SetAlpha(0.6f)
                        .OnCompleted(a =>
                        {
                            var u1_id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(u1_id))
                                m_AnimationEffects.Remove(u1_id);
                        });
                    m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
                }
                else if (entry.IsGuard)
                {
                    var effectEntity = EffectFactory
                        .Spawn<EffectEntity>(defender.Center, "Top")
                        .SetAnimationDataID(110000u)
                        .SetAlpha(0.6f)
                        .OnCompleted(a =>
                        {
                            var u1_id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(u1_id))
                                m_AnimationEffects.Remove(u1_id);
                        });
                    m_AnimationEffects[effectEntity.GetHashCode()] = effectEntity;
                }
                else
                {
                    // An ordinary hit shows one of the skill's configured hit effects, chosen at
                    // random. Guard hits show a guard effect instead.
                    int ind = UnityEngine.Random.Range(0,topEntry.Perform.HitEffect.Count);
                    var t = topEntry.Perform.HitEffect[ind];
                    entry.defender.ShowAttackEffect((uint)t);
                }
                // A critical hit adds two effects, one by animation data id and one by name, and
                // both are tracked until they complete.
                if (entry.IsCritical)
                {
                    var v13 = EffectFactory
                        .Spawn<EffectEntity>(defender.Center, "Top")
                        .SetAnimationDataID(110008u)
                        .SetAlpha(0.6f)
                        .OnCompleted(a =>
                        {
                            var u1_id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(u1_id))
                                m_AnimationEffects.Remove(u1_id);
                        });
                    m_AnimationEffects[v13.GetHashCode()] = v13;
                    var v14 = EffectFactory
                        .Spawn("CriticalEffect", defender.Center, "Top")
                        .OnCompleted(a =>
                        {
                            var u1_id = a.GetHashCode();
                            if (m_AnimationEffects.ContainsKey(u1_id))
                                m_AnimationEffects.Remove(u1_id);
                        });
                    m_AnimationEffects[v14.GetHashCode()] = v14;
                }
            }
            // 防止 当解除开始时间晚于 待机动画时间
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
                defender.debuffEffectManager.ClearNormalDebuffEffect();

            // A petrified defender plays no hurt animation or movement. If the hit kills it, Dead
            // runs as a separately tracked coroutine that DoAction's final wait covers, and this
            // method returns at once.
            if (defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
            {
                if (entry.IsDeath)
                {
                    Manager<BattleManager>.Instance.BattleLog("开启 Dead 协程");
                    defender.NeedWaitDeadAction = true;
                    var u = Observable
                        .FromCoroutine(() => Dead(entry));

                    int _id = u.GetHashCode();
                    var complete = false;
                    var s = u.Subscribe(_ =>
                    {
                        complete = true;
                        if (m_IDisposables.ContainsKey(_id))
                            m_IDisposables.Remove(_id);
                    });
                    if (!complete)
                        m_IDisposables[_id] = s;
                }
                Manager<BattleManager>.Instance.BattleLog("BowAttack OnAttack 完毕 4");
                yield break;
            }

            // Turns the defender to face opposite to the attacker's facing before the hurt or
            // guard animation plays.
            defender.CurrentDirection = entry.attacker.CurrentDirection.Reverse();
            if (entry.IsGuard || entry.IsSpecialGuard)
                defender.PlayAndAutoIdle(ActionType.DAMAGE_GUARD, 0.5f, entry.IsDeath);
            else
                defender.PlayAndAutoIdle(ActionType.DAMAGE, 0.5f, entry.IsDeath);
        }

        // 自身死亡处理
        if (entry.IsDeath)
        {
            // On death, the attacker and the defender freeze and all other roles drop to 1/8
            // speed. The pause lasts 0.5 s divided by the battle speed, so at speed 2 it lasts
            // 0.25 s. Everything then returns to normal speed.
            defender.RoleData.status |= BC_FLAG.DEATH;
            // 产生钝化效果，时间停止
            attacker.SetTimeScale(0);
            defender.SetTimeScale(0);

            // 敌人全体停止
            BattleRoleContainer.SetAllRoleTimeScale(0.125f);
            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(DeathTimeDuration)");
            yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
            // 时间正常
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            BattleRoleContainer.SetAllRoleTimeScale(1);
            attacker.SetTimeScale(1);
            defender.SetTimeScale(1);
            defender.StopShake();
            // 未被击飞时先击退
            if (!entry.IsKickOff01)
            {
                if (entry.IsCritical)
                {
                    // 暴击击退
                    Manager<BattleManager>.Instance.BattleLog("CriticalBack 1");
                    yield return CriticalBack(defender, attacker);
                }
                else
                {
                    // 击退
                    Manager<BattleManager>.Instance.BattleLog("AttackBack 1");
                    yield return AttackBack(defender, attacker.CurrentPosition);
                }
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
            }

            Manager<BattleManager>.Instance.BattleLog("Dead");
            yield return Dead(entry);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            Manager<BattleManager>.Instance.BattleLog("BowAttack OnAttack 完毕 5");
            yield break;
        }

        if (entry.IsAvoidance)
        {
            // Only the defender's last entry plays the dodge: the defender turns to face the
            // attacker and steps 0.65 units away along the attacker-to-defender direction.
            if (entry.ChangeAnimatorNo == 100)
            {
                // 闪避
                var d1 = defender.CurrentPosition - entry.attacker.CurrentPosition;
                var d2 = d1.normalized;
                var d3 = d2.Vector2ToDirection();
                defender.CurrentDirection = d3.Reverse();
                var d4 = defender.CurrentPosition + d2 * 0.65f;
                Manager<BattleManager>.Instance.BattleLog("Avoidance");
                yield return Avoidance(defender, d4);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                    yield break;
            }
        }
        else if (entry.IsMikawashi)
        {
            // 击退
            var n1 = defender.InitPosition - entry.attacker.InitPosition;
            var n2 = n1.normalized;
            var n3 = defender.CurrentPosition + n2 * 0.9f;
            Manager<BattleManager>.Instance.BattleLog("defender.EchoesMove");
            yield return defender.EchoesMove(n3, -n2, defender.MoveSpeed);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
        }
        else
        {
            Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.2f)");
            yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            defender.StopShake();

            // Only the defender's last entry gets the full knockback, critical or normal. Earlier
            // entries use the variant with 0.1 and false.
            if (entry.IsCritical && entry.ChangeAnimatorNo == 100)
            {
                // 暴击击退
                Manager<BattleManager>.Instance.BattleLog("CriticalBack 2");
                yield return CriticalBack(defender, attacker);
            }
            else if (entry.ChangeAnimatorNo == 100)
            {
                // 前进
                Manager<BattleManager>.Instance.BattleLog("AttackBack 2");
                yield return AttackBack(defender, attacker.CurrentPosition);
            }
            else
            {
                Manager<BattleManager>.Instance.BattleLog("AttackBack 3");
                yield return AttackBack(defender, attacker.CurrentPosition, 0.1f, false);
            }

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
        }

        // A fixed pause, scaled by battle speed, before the defender goes back to its place.
        yield return new WaitForSeconds(0.3f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // A counter-stepping defender moves back to its starting position and sets
        // returnCompleted. Otherwise only the defender's last entry calls Return.
        if (entry.IsMikawashi)
        {
            // 返回初始位置
            var m1 = (defender.InitPosition - attacker.InitPosition).normalized;
            Manager<BattleManager>.Instance.BattleLog("defender.EchoesMove");
            yield return defender.EchoesMove(defender.InitPosition, -m1, defender.MoveSpeed);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            defender.returnCompleted = true;
        }
        else if (entry.ChangeAnimatorNo == 100)
        {
            Manager<BattleManager>.Instance.BattleLog("defender.Return");
            yield return defender.Return(null, false);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
        }

        // 石化结束时间
        if (entry.IsStone && !defender.IsDead)
        {
            defender.debuffEffectManager.ShowNormalDebuffEffect(110077u);
            defender.AnimationSpeed = 0f;
        }
        Manager<BattleManager>.Instance.BattleLog("BowAttack OnAttack 完毕 5");
    }

    /// <summary>
    /// Cleans up anything this action left running. Active tweens have their completion callback
    /// called before they are killed, so coroutines waiting on isCompleted or end can continue. The
    /// loops iterate copies because disposal or despawning may change the collections.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        foreach (var v in m_Tweeners)
            if (v.IsActive())
            {
                v.onComplete?.Invoke();
                v.Kill();
            }

        m_Tweeners.Clear();

        foreach (var v in m_IDisposables.ToList())
            v.Value.Dispose();
        m_IDisposables.Clear();

        foreach (var v in m_AnimationEffects.ToList())
        {
            v.Value.Stop();
            // Effects that despawn themselves are only stopped; the rest are returned to
            // EffectFactory explicitly.
            if (!v.Value.autoDespawn)
                EffectFactory.Despawn(v.Value);
        }

        m_AnimationEffects.Clear();

        foreach (var v in m_SpriteRenderers.ToList())
            EntityFactory.Despawn(v.Value.transform);

        m_SpriteRenderers.Clear();
    }

    /// <summary>
    /// Holds the last value given to SetGlobalTimeScale.
    /// </summary>
    private float dotweenTimeScal = 1f;
    /// <summary>
    /// Applies a new time scale to the base action, every tracked effect and every active tween.
    /// New tweens in Attack read BattleRoleContainer.GlobalTimeScale when they are created.
    /// </summary>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);
        // Iterates a copy, so the dictionary can change during the loop without breaking
        // enumeration.
        var copy = m_AnimationEffects.ToList();
        dotweenTimeScal = value;
        foreach (var v in copy)
            (v.Value as EffectEntity)?.SetGlobalTimeScale(value);
        foreach (var t in m_Tweeners)
        {
            if (t.IsActive())
                t.timeScale = value;
        }
    }
}
