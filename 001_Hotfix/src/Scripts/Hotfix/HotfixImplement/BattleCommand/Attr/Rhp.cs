/*
 * Plays a one-shot effect on a unit and waits for it to finish. It then plays a sound and raises
 * the unit's HP by the parsed hp amount. The effect stays in m_AnimationEffects until its
 * completion callback removes it, so OnDestroy stops it only while it is still playing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Rhp : BattleCommandBase
{
    public int index;
    public int hp;

    Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();

    protected override void ParseCommand(ref int subCmdIndex)
    {
        // Both tokens are hexadecimal, so "64" gives an hp of 100.
        index = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
        hp = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
        actionRoleSet.Add(index);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("Cfp 通知耗气 开始执行");
        if (unitDic.TryGetValue(index, out BattleRole role))
        {
            // The completion callback sets this captured flag, which the WaitUntil below polls.
            var complete = false;
            var loop = EffectFactory.Spawn<EffectEntity>(role.CurrentPosition).SetAnimationDataID(110088)
                .SetAlpha(0.8f)
                .SetSpeed(1)
                .SetLoop(false)
                .OnCompleted(_ => {
                    complete = true;
                    var id = _.GetHashCode();
                    if (m_AnimationEffects.ContainsKey(id))
                        m_AnimationEffects.Remove(id);
                });
            m_AnimationEffects[loop.GetHashCode()] = loop;

            Manager<BattleManager>.Instance.BattleLog("等待 complete");
            yield return new WaitUntil(() => complete);
            // If the runner stopped while the effect played, the sound and the HP change are
            // skipped.
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
                yield break;
            Singleton<AudioUtil>.Instance.PlaySE(279);
            role.ModifyHp(hp);
        }

        IsFinished = true;
        // This 0.3 second pause comes after IsFinished is set and is not divided by
        // BattleTimeScale.
        yield return new UnityEngine.WaitForSeconds(0.3f);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Remaining effects are flagged autoDespawn and stopped over a copy of the dictionary, so
        // entries removed during Stop do not break the loop.
        foreach (var _ in m_AnimationEffects.ToList())
        {
            _.Value.autoDespawn = true;
            _.Value.Stop();
        }
        m_AnimationEffects.Clear();
    }
}
