/*
 * Handles a guard action by advancing the role's action count and, if it was resized, scaling it
 * back to 1 before finishing.
 */
using System.Collections;
using UnityEngine;

public class GuardCommand : BattleCommandBase
{
    public int index;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        index = int.Parse(subCmdArr[++subCmdIndex]);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("GuardCommand 防御 开始执行");

        BattleRole role;
        // A missing index skips both steps, but the command still finishes.
        if (unitDic.TryGetValue(index, out role))
        {
            role.ActionSequence++;
            if (role.ChangeScale)
            {
                yield return role.DoScale(1);
            }
        }
        IsFinished = true;
    }
}
