/*
 * Reads a monster battle command and only logs when run. ParseCommand takes the next field as a
 * hex index unless it is missing, empty or starts with '@', in which case index stays -1. If the
 * runner status is Stop, Execute returns without setting IsFinished.
 */
using System.Collections;

/// <summary>
/// 怪物；只记录
///
/// MON|index|
/// case 'D'
/// </summary>
public class MONCommand : BattleCommandBase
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
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("MONCommand 怪物 开始执行");

        IsFinished = true;
    }
}
