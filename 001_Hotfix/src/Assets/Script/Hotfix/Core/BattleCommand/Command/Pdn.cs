/*
 * Battle command that only logs a battle failure. ParseCommand may read a hex index from the next
 * sub-command, and Execute writes one log line and marks itself finished unless the runner is
 * stopped.
 */
using System.Collections;

/// <summary>
/// 战斗失败（结果随战斗结算显示）；只记录
///
/// PDN|index|
/// case 'W'
/// </summary>
public class Pdn : BattleCommandBase
{
    public int index = -1;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        // The next token is consumed only if it is non-empty and does not start with '@'.
        // Otherwise index stays -1 and subCmdIndex is not advanced. For example, "1A" gives 26.
        if (subCmdIndex + 1 < subCmdArr.Length && subCmdArr[subCmdIndex + 1].Length > 0 && subCmdArr[subCmdIndex + 1][0] != '@')
        {
            index = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        }
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("Pdn 战斗失败 开始执行");

        IsFinished = true;
    }
}
