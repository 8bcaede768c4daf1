/*
 * Reads one hexadecimal token as a unit index. Unless the runner is stopped, Execute writes a log
 * entry, looks the unit up in unitDic and marks itself finished, with no other effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Pue : BattleCommandBase
{
    public int index;
    protected override void ParseCommand(ref int subCmdIndex)
    {
        index = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("Pue 未知 开始执行");
        unitDic.TryGetValue(index, out BattleRole role);

        IsFinished = true;
    }
}
