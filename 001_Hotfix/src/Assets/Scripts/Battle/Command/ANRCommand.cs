/*
 * Parses a role index and, when executed, clears every effect in that role's debuff manager.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class ANRCommand : BattleCommandBase
{
    public int index;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        // Drops the token's first character and parses the rest as hex, so "A1F" gives 31.
        index = int.Parse(subCmdArr[++subCmdIndex].Substring(1), System.Globalization.NumberStyles.HexNumber);

        actionRoleSet.Add(index);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        Manager<BattleManager>.Instance.BattleLog("ANRCommand 删除增益和异常BUFFER 开始执行");

        // If no role has this index, nothing is cleared, but the command still finishes.
        if (unitDic.TryGetValue(index, out BattleRole role))
        {
            role.debuffEffectManager.ClearAllEffect();
        }

        IsFinished = true;

        yield break;
    }
}
