/*
 * Parses a second-action command: it records the role index read from the command and marks that
 * role's HasSecondAction. Execute only marks the command finished.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class ACTCommand : BattleCommandBase
{
    BattleRole role;

    public int index;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        // Advances to the next token and parses it as hex, so "1A" gives 26.
        index = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);

        actionRoleSet.Add(index);

        if (unitDic.TryGetValue(index, out role))
        {
            role.HasSecondAction = true;
        }
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) yield break;
        Manager<BattleManager>.Instance.BattleLog("ACTCommand 二次行动 开始执行");

        IsFinished = true;

        yield break;
    }
}
