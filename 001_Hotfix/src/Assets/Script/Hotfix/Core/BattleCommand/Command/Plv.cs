/*
 * Battle command that only logs a level-up. It optionally parses a hex index from the following
 * token and, when executed, writes a log line and finishes.
 */
using System.Collections;

/// <summary>
/// 升级（升级提示随战斗奖励显示）；只记录
///
/// PLV|index|
/// case 'G'
/// </summary>
public class Plv : BattleCommandBase
{
    public int index = -1;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        if (subCmdIndex + 1 < subCmdArr.Length && subCmdArr[subCmdIndex + 1].Length > 0 && subCmdArr[subCmdIndex + 1][0] != '@')
        {
            index = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        }
    }

    public override IEnumerator Execute()
    {
        // When the runner is stopped, the coroutine ends here without setting IsFinished, so the
        // log line is also skipped.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("Plv 升级 开始执行");

        IsFinished = true;
    }
}
