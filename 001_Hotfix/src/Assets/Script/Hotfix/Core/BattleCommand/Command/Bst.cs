/*
 * Handles the transform-time command. It reads a role index and a time value, both in hex, then
 * logs and finishes at once. Example: "11" and "70" give index 17 and time1 112.
 */
using System.Collections;

/// <summary>
/// 变身减少S点
///
/// BST|11|70|
/// case 'U':
/// </summary>
public class Bst : BattleCommandBase
{
    public int index;
    public int time1;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        this.index = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.time1 = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("Bst 变身减少时间 开始执行");
        
        this.unitDic.TryGetValue(index, out var role);
        
        IsFinished = true;
    }
}
