/*
 * Applies a status tick to one unit. Type 0 lowers HP by damage and type 2 lowers MP by damage.
 * Type 1 plays an effect chosen by techLevel, waits for it to end and then raises HP by damage.
 * ParseCommand must run first: it fills the fields and registers the unit in actionRoleSet.
 * Spawned effects stay in m_AnimationEffects until their completion callback removes them, so
 * OnDestroy and SetGlobalTimeScale reach only effects still playing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using System;

public class PSNCommand : BattleCommandBase
{
    public int type;
    public int index;
    public BM_FLAG flg;
    public int damage;
    public int techLevel;

    List<Tweener> m_Tweeners = new List<Tweener>();
    Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();

    /// <summary>
    /// Five hex tokens are read in a fixed order. The last three lose their first character before
    /// parsing, so a token "?1F" yields 31.
    /// </summary>
    protected override void ParseCommand(ref int subCmdIndex)
    {
        type = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
        techLevel = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
        index = int.Parse(subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.AllowHexSpecifier);
        flg = (BM_FLAG)int.Parse(subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.AllowHexSpecifier);
        damage = int.Parse(subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.AllowHexSpecifier);
        actionRoleSet.Add(index);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("PSNCommand 异常-增益BUFF 开始执行");
        if (unitDic.TryGetValue(index, out BattleRole role))
        {
            // A type other than 0, 1 or 2 changes no stat and goes straight to the scale restore.
            switch (type)
            {
                case 0://毒
                    Singleton<AudioUtil>.Instance.PlaySE(273);
                    role.ModifyHp(-damage);
                    break;
                case 1://昏睡
                    Singleton<AudioUtil>.Instance.PlaySE(279);
                    var complete = false;
                    uint loopID = 0;

                    // techLevel selects the effect in bands of three: below 3, 3 to 5, 6 to 8, and
                    // 9 or more. A techLevel of 4 gives 110167, and a negative value falls into
                    // the first band.
                    if (techLevel < 3)
                        loopID = 110168;
                    else if (techLevel < 6)
                        loopID = 110167;
                    else if (techLevel < 9)
                        loopID = 110166;
                    else
                        loopID = 110165;
                    EffectEntityBase loop = null;

                    // Only a techLevel of exactly 9 adds a second, looping effect. Because it
                    // loops, it does not finish by itself and is stopped once the main effect
                    // ends.
                    if (techLevel == 9)
                    {
                        loop = EffectFactory.Spawn<EffectEntity>(role.CurrentPosition).SetAnimationDataID(110184)
                            .SetAlpha(0.8f)
                            .SetSpeed(1)
                            .SetLoop(true)
                            .OnCompleted(_ => {
                                // Effects are keyed by hash code, so the callback removes only its
                                // own entry.
                                var id = _.GetHashCode();
                                if (m_AnimationEffects.ContainsKey(id))
                                    m_AnimationEffects.Remove(id);
                            });
                        m_AnimationEffects[loop.GetHashCode()] = loop;
                    }

                    var animation = EffectFactory.Spawn<EffectEntity>(role.CurrentPosition).SetAnimationDataID(loopID)
                          .SetAlpha(0.8f)
                          .SetSpeed(1)
                          .SetLoop(false)
                          .OnCompleted(_ => {
                              complete = true;
                              var id = _.GetHashCode();
                              if (m_AnimationEffects.ContainsKey(id))
                                  m_AnimationEffects.Remove(id);
                          });
                    m_AnimationEffects[animation.GetHashCode()] = animation;
                    Manager<BattleManager>.Instance.BattleLog("等待 complete");
                    // Waits until the one-shot effect's callback sets complete. The stop check
                    // after it skips the HP change if the runner stopped during the wait.
                    yield return new WaitUntil(() => complete);
                    if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                        yield break;
                    // loop is null unless techLevel was 9.
                    loop?.Stop();
                    role.ModifyHp(damage);
                    break;
                case 2://魔力不足
                    Singleton<AudioUtil>.Instance.PlaySE(274);
                    role.ModifyMp(-damage);
                    break;
            }

            // A unit whose ChangeScale is set is scaled back to 1 before the command finishes.
            if (role.ChangeScale)
                yield return role.DoScale(1);
        }

        IsFinished = true;
        yield return new WaitUntil(() => m_IDisposables.Count == 0);
        Manager<BattleManager>.Instance.BattleLog("PSNCommand 异常-增益BUFF 完毕");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Active tweens run their onComplete before Kill, so their completion logic still happens
        // when they are cut short.
        foreach (Tweener _ in m_Tweeners)
        {
            if (_.IsActive())
            {
                _.onComplete?.Invoke();
                _.Kill();
            }
        }
        m_Tweeners.Clear();

        // Disposables and effects are iterated over ToList copies, so a callback that removes a
        // dictionary entry during Dispose or Stop does not break the loop.
        foreach (var _ in m_IDisposables.ToList())
            _.Value.Dispose();
        m_IDisposables.Clear();

        // Each remaining effect is flagged autoDespawn before it is stopped.
        foreach (var _ in m_AnimationEffects.ToList())
        {
            _.Value.autoDespawn = true;
            _.Value.Stop();
        }
        m_AnimationEffects.Clear();
    }

    /// <summary>
    /// Passes the new scale to every tracked effect that is an EffectEntity and to every active
    /// tween.
    /// </summary>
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
