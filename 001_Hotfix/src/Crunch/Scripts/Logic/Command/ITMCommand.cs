/*
 * Replays an item use in battle. ParseCommand reads the tokens into one of two forms: a list of
 * (target, amount) pairs for an HP or MP restore, or a single target and outcome for a capture. It
 * adds every role involved to actionRoleSet. Execute then plays the action as a coroutine: HP
 * restores run one AddHP animation per target in parallel and wait for all of them, MP restores
 * apply at once, and a capture plays ShowStealEffect on the target before removing it or leaving
 * it according to stutas. Every tween, spawned effect and coroutine subscription is recorded in
 * the m_ collections, so SetGlobalTimeScale can retime them and OnDestroy can force them to finish
 * and release them. Most waits are followed by a check of BattleCommandRunner.runningStatus that
 * exits early on Stop.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Elravex;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

#endregion

public class ITMCommand : BattleCommandBase
{
    /// <summary>
    /// 道具信息列表
    /// </summary>
    public List<itemInfo> iteminfoList;

    /// <summary>
    /// Chooses the branch in both ParseCommand and Execute: 0 restores HP or MP from iteminfoList,
    /// and 6 is a capture using targetIndex and stutas. Any other value parses nothing further and
    /// plays nothing except the actor's rescale.
    /// </summary>
    public int usetype; // 使用类型

    /// <summary>
    /// One restore entry, read as a pair of tokens; its target is looked up in unitDic at execution
    /// time and skipped if absent.
    /// </summary>
    public class itemInfo
    {
        public int index; // 目标角色序号
        public int num; // 使用数量
    }

    public int index; // 行动角色序号

    /// <summary>
    /// Only read when usetype is 0: 0 animates HP restores, 1 applies MP changes immediately, and
    /// any other value does nothing.
    /// </summary>
    public int type; // 战斗中使用类型: 回复hp/mp

    /// <summary>
    /// 目标角色序号
    /// </summary>
    public int targetIndex;

    /// <summary>
    /// 捕获状态
    /// </summary>
    public int stutas;

    /// <summary>
    /// Reads tokens after subCmdIndex using pre-increment, so on return subCmdIndex points at the
    /// last token consumed. The usetype and actor tokens drop their first character and parse the
    /// rest as hex, e.g. a token "A0C" gives 12. The type token is parsed whole as hex, and the
    /// remaining values go through getIntNum.
    /// </summary>
    protected override void ParseCommand(ref int subCmdIndex)
    {
        iteminfoList = new List<itemInfo>();
        usetype = int.Parse(subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.HexNumber);
        index = int.Parse(subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.HexNumber);
        // The actor, each restore target and the capture target are all added to actionRoleSet.
        actionRoleSet.Add(index);

        switch (usetype)
        {
            case 0:
                type = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
                // Consumes (target, amount) pairs for as long as the token after the current one
                // is not "FF"; the terminator is checked but not consumed here. For example,
                // tokens "2", "64", "FF" after type yield one entry and leave subCmdIndex on "64".
                while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF")
                {
                    var itm = new itemInfo();
                    itm.index = getIntNum(subCmdArr[++subCmdIndex]);
                    actionRoleSet.Add(itm.index);
                    itm.num = getIntNum(subCmdArr[++subCmdIndex]);
                    iteminfoList.Add(itm);
                }

                break;
            case 6: // 捕获

                targetIndex = getIntNum(subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(targetIndex);
                // stutas later decides the capture outcome: 1 makes the target vanish and be
                // destroyed, and any other value returns it to its initial scale.
                stutas = getIntNum(subCmdArr[++subCmdIndex]);

                break;
        }
    }

    /// <summary>
    /// Every tween started by ShowStealEffect, kept so SetGlobalTimeScale can retime the active
    /// ones and OnDestroy can force them to complete.
    /// </summary>
    private List<DG.Tweening.Tweener> m_Tweeners = new List<DG.Tweening.Tweener>();

    /// <summary>
    /// Spawned effects keyed by their hash code; each entry removes itself in its OnCompleted
    /// callback, and OnDestroy stops whatever is left.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();

    /// <summary>
    /// Subscriptions to running sub-coroutines, keyed by the observable's hash code. Entries remove
    /// themselves when the coroutine reports completion, and Execute does not return until this is
    /// empty.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();

    /// <summary>
    /// Index of a capture target awaiting destruction, or -1 for none. It is set when a capture
    /// starts and reset once the role is destroyed.
    /// </summary>
    private int m_Index = -1;

    /// <summary>
    /// Plays the restore animation on one target and applies the HP change only after the effect
    /// finishes. If the runner stops at any check, the coroutine exits and the HP change is never
    /// applied.
    /// </summary>
    private IEnumerator AddHP(BattleRole target, int num)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("AddHP 开始");

        Manager<BattleManager>.Instance.BattleLog("target.PrevSkillEffect");
        // 技能开始的效果
        yield return target.PrevSkillEffect(110104, true);

        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        var complete = false;
        // Non-looping, so OnCompleted fires. Its callback sets the local flag that the WaitUntil
        // below polls and drops the effect from m_AnimationEffects.
        var effect = EffectFactory.Spawn<EffectEntity>(target.CurrentPosition,
                "Top").SetAnimationDataID(110088) // 110088
            .SetAlpha(0.8f).SetSpeed(1f).SetLoop(false).OnCompleted(_ =>
            {
                complete = true;

                var id = _.GetHashCode();

                if (m_AnimationEffects.ContainsKey(id)) m_AnimationEffects.Remove(id);
            });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog("等待 complete");
        yield return new WaitUntil(() => complete);


        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        // 音效
        Singleton<AudioUtil>.Instance.PlaySE(279);

        //恢复血量
        target.ModifyHp(num);
        Manager<BattleManager>.Instance.BattleLog("AddHP 完毕");
    }

    /// <summary>
    /// 执行指令
    /// </summary>
    public override IEnumerator Execute()
    {
        BattleRole target = null;

        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("ITMCommand 使用道具 开始执行");
        // If the actor is not in unitDic nothing is played, but the command still marks itself
        // finished below.
        if (unitDic.TryGetValue(index, out var curr))
        {
            if (usetype == 0)
            {
                // 序号
                if (type == 0)
                {
                    // 回复
                    var cnt = 0;
                    foreach (var itm in iteminfoList)
                    {
                        if (unitDic.TryGetValue(itm.index, out target))
                        {
                            IDisposable disposable = null;
                            // 加血
                            {
                                // Each target's AddHP starts as its own coroutine, so all restores
                                // animate together. cnt counts the started ones; each
                                // subscription's OnNext, which FromCoroutine sends when its
                                // coroutine ends, counts one down.
                                cnt++;
                                Manager<BattleManager>.Instance.BattleLog("启用 AddHP 协程");
                                var co = Observable.FromCoroutine(() =>
                                    AddHP(target, itm.num));
                                // 将协程与Disposable绑定
                                var id = co.GetHashCode();
                                var complete = false;
                                disposable = co.Subscribe(_ =>
                                {
                                    cnt--;
                                    complete = true;
                                    if (m_IDisposables.ContainsKey(id))
                                        m_IDisposables.Remove(id);
                                });
                                // If the subscription already completed during Subscribe, its
                                // removal ran before registration. Registering it now would leave
                                // an entry that never clears and stall the final wait on
                                // m_IDisposables.
                                if (!complete)
                                    m_IDisposables[id] = disposable;
                            }
                        }
                    }

                    Manager<BattleManager>.Instance.BattleLog("等待 cnt == 0");
                    // With no valid targets cnt is already 0, and this passes at once.
                    yield return new WaitUntil(() => cnt == 0);

                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;
                }
                else if (type == 1) // 恢复法力
                {
                    foreach (var itm in iteminfoList)
                    {
                        // MP changes are applied immediately, with no animation or waiting.
                        if (unitDic.TryGetValue(itm.index, out var tmp))
                            // 加魔
                            tmp.ModifyMp(itm.num);
                    }
                }
            }
            else if (usetype == 6) // 捕获
            {
                // 捕获状态
                if (unitDic.TryGetValue(targetIndex, out target))
                {
                    // Recorded before any wait, so OnDestroy can still remove a successfully
                    // captured target if the command is torn down mid-animation.
                    m_Index = target.Index;
                    // 捕获开始
                    // 播放音效
                    Singleton<AudioUtil>.Instance.PlaySE(217);
                    // 技能开始的效果
                    Manager<BattleManager>.Instance.BattleLog("role.PrevSkillEffect");
                    // Unlike AddHP, the start effect here plays on the acting role, not on the
                    // target.
                    yield return curr.PrevSkillEffect(110104, true);

                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;

                    Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.3f)");
                    // The 0.3 s pause is divided by BattleTimeScale, so at a scale of 2 it lasts
                    // 0.15 s.
                    yield return new WaitForSeconds(0.3f / Manager<BattleManager>.Instance.BattleTimeScale);

                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;

                    Manager<BattleManager>.Instance.BattleLog("启用 ShowStealEffect 协程");
                    var complete = false;
                    var co = Observable.FromCoroutine(() => ShowStealEffect(110097, target));
                    // 将协程与Disposable绑定
                    var id = co.GetHashCode();
                    var disposable = co.Subscribe(_ =>
                    {
                        if (m_IDisposables.ContainsKey(id))
                            m_IDisposables.Remove(id);
                        complete = true;
                    });
                    // Same guard as in the HP branch: the subscription is registered only if the
                    // coroutine has not already completed.
                    if (!complete)
                        m_IDisposables[id] = disposable;

                    Manager<BattleManager>.Instance.BattleLog("等待 complete");
                    yield return new WaitUntil(() => complete);

                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;

                    if (stutas == 1)
                    {
                        // 消失
                        target.Hide();
                        // Resets the scale that ShowStealEffect shrank to zero before the role is
                        // destroyed.
                        target.EntityTransform.localScale = Vector3.one;
                        BattleRoleContainer.DestoryRole(m_Index);
                        // Cleared so OnDestroy does not destroy the same role again.
                        m_Index = -1;
                        curr.ShowEffectIcon(22332u, false, 0.6f, default);
                    }
                    else
                    {
                        curr.ShowEffectIcon(22333u, false, 0.6f, default);
                    }
                }
            }

            // Runs for every usetype once the actor is found. After it, IsFinished is set before
            // the command waits for the remaining subscriptions to clear.
            if (curr.ChangeScale)
            {
                yield return curr.DoScale(1f);
            }
        }

        // 清空命令数据
        IsFinished = true;

        // 等待当前数据销毁
        yield return new WaitUntil(() => m_IDisposables.Count == 0);
        Manager<BattleManager>.Instance.BattleLog("ITMCommand 使用道具 完毕");
    }

    /// <summary>
    /// Animates a capture in stages, each waiting on a tween's OnComplete through the shared
    /// complete flag, which is reset to false before the next stage. A cage effect grows in, then
    /// the target pulses in size. It then shrinks away or returns to initScale depending on stutas,
    /// and finally the cage shrinks out. effectNo picks the animation of the second effect played
    /// over the target.
    /// </summary>
    private IEnumerator ShowStealEffect(uint effectNo /*动画效果編号*/, BattleRole role)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("ShowStealEffect 开始");

        EffectEntityBase effect1;
        EffectEntityBase effect;

        var complete = false;
        Tweener tween1 = null;

        // 恢复透明度，并扩大到原先大小
        effect1 = EffectFactory.Spawn<EffectEntity>((Vector2)role.InitPosition, "Tile").SetAnimationDataID(110095)
            .SetSpeed(1f).SetAlpha(0.6f).SetLoop(true).OnCompleted(_ =>
            {
                var id2 = _.GetHashCode();
                if (m_AnimationEffects.ContainsKey(id2)) m_AnimationEffects.Remove(id2);
            });
        m_AnimationEffects[effect1.GetHashCode()] = effect1;

        // 播放音效
        Singleton<AudioUtil>.Instance.PlaySE(212);

        // The cage starts at zero scale so the tween below grows it to full size over 0.5 s.
        effect1.transform.localScale = Vector3.zero;

        tween1 = effect1.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.Linear).OnComplete(
            () => { complete = true; });
        m_Tweeners.Add(tween1);
        // New tweens take the current global time scale; later changes reach them through
        // SetGlobalTimeScale.
        tween1.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog("等待 complete 1");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        complete = false;
        effect = EffectFactory.Spawn<EffectEntity>(role.InitPosition,
                "Top").SetAnimationDataID(effectNo) //110097
            .SetSpeed(1f).SetAlpha(0.6f).SetLoop(true).OnCompleted(_ =>
            {
                var id2 = _.GetHashCode();
                if (m_AnimationEffects.ContainsKey(id2)) m_AnimationEffects.Remove(id2);
            });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        // 当前属性角色透明度0.7
        role.SetAlpha(0.7f);

        // 一直变化
        var count = Random.Range(3, 7);
        var timeDuration = 1f;
        var zoom = 1f;
        var flg = true;
        while (count > 0)
        {
            // Direction alternates, starting with a shrink; each step moves zoom by 0.2 to 0.5 and
            // clamps it to 0.4..0.9.
            var f = flg ? -1 : 1;
            flg = !flg;
            var z = Random.Range(0.2f, 0.5f) * f;
            zoom += z;
            if (zoom >= 0.9f)
            {
                zoom = 0.9f;
            }

            if (zoom < 0.4f)
            {
                zoom = 0.4f;
            }

            // 播放音效
            Singleton<AudioUtil>.Instance.PlaySE(213);
            // Duration is three times the change from the previous zoom, which is 1 on the first
            // pass. Example: going from 1 to 0.7 takes |1 − 0.7| × 3 = 0.9 s. A following +0.4
            // gives 1.1, which is clamped to 0.9 and takes |0.7 − 0.9| × 3 = 0.6 s.
            timeDuration = Mathf.Abs(timeDuration - zoom) * 3f;
            var tween = role.EntityTransform.DOScale(Vector3.one * zoom, timeDuration).SetEase(Ease.Linear)
                .OnComplete(() => { complete = true; });
            m_Tweeners.Add(tween);
            tween.timeScale = BattleRoleContainer.GlobalTimeScale;

            Manager<BattleManager>.Instance.BattleLog("等待 complete 2");
            yield return new WaitUntil(() => complete);

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;

            // Keeps this zoom as the start for the next step's duration and, after the loop, as
            // the last scale reached.
            timeDuration = zoom;
            complete = false;
            count--;
        }

        // 捕获结束
        {
            // On success the target shrinks from its last zoom to zero over zoom × 3 seconds, e.g.
            // 0.7 gives 2.1 s.
            if (stutas == 1)
            {
                // 捕获成功
                var tween = role.EntityTransform.DOScale(Vector3.zero, timeDuration * 3f);
                tween.SetEase(Ease.Linear).OnComplete(() => { complete = true; });
                m_Tweeners.Add(tween);
                tween.timeScale = BattleRoleContainer.GlobalTimeScale;
            }
            else
            {
                // 捕获失败
                timeDuration = 1f - timeDuration;
                var tween = role.EntityTransform.DOScale(role.initScale, timeDuration * 3f);
                tween.SetEase(Ease.Linear).OnComplete(() => { complete = true; });
                m_Tweeners.Add(tween);
                tween.timeScale = BattleRoleContainer.GlobalTimeScale;
            }

            Manager<BattleManager>.Instance.BattleLog("等待 complete 3");
            yield return new WaitUntil(() => complete);

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;

            role.SetAlpha(1f);
            // Both effects loop, so each is ended by an explicit Stop once its stage is over.
            effect.Stop();

            complete = false;
            // 播放音效
            Singleton<AudioUtil>.Instance.PlaySE(212);
            // 去掉笼子效果
            Tweener tween2 = null;

            tween2 = effect1.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.Linear).OnComplete(
                () => { complete = true; });
            m_Tweeners.Add(tween2);
            tween2.timeScale = BattleRoleContainer.GlobalTimeScale;

            Manager<BattleManager>.Instance.BattleLog("等待 complete 4");
            yield return new WaitUntil(() => complete);

            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            effect1.Stop();


            Manager<BattleManager>.Instance.BattleLog("ShowStealEffect 完毕");
        }
    }


    /// <summary>
    /// Tears down playback still in progress: it finishes tweens, disposes subscriptions, stops
    /// effects, and destroys a captured target not yet removed.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        
        foreach (var tweeener in m_Tweeners)
        {
            // 立即完成Tween, 否则会卡在协程中
            if (tweeener.IsActive())
            {
                // DOTween's Kill does not run OnComplete by default, hence the manual invoke
                // before it.
                tweeener.onComplete?.Invoke();
                tweeener.Kill();
            }
        }
        m_Tweeners.Clear();

        foreach (var pair in m_IDisposables.ToList()) pair.Value.Dispose();
        m_IDisposables.Clear();

        // Iterates a copy, because the OnCompleted callbacks registered on these effects remove
        // their own entries from the dictionary.
        foreach (var pair in m_AnimationEffects.ToList())
        {
            pair.Value.autoDespawn = true;
            pair.Value.Stop();
        }

        m_AnimationEffects.Clear();

        // Only a successful capture whose target Execute did not already destroy still has m_Index
        // set here.
        if (stutas == 1)
        {
            if (m_Index != -1)
            {
                BattleRoleContainer.DestoryRole(m_Index);
            }
        }
    }

    /// <summary>
    /// Pushes a new time scale to effects still registered and to active tweens. Tweens created
    /// later take BattleRoleContainer.GlobalTimeScale when they are made.
    /// </summary>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);
        foreach (var pair in m_AnimationEffects.ToList())
        {
            (pair.Value as EffectEntity)?.SetGlobalTimeScale(value);
        }

        foreach (var tween in m_Tweeners)
        {
            if (tween.IsActive())
            {
                tween.timeScale = value;
            }
        }
    }
}
