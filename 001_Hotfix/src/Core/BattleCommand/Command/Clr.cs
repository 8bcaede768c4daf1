/*
 * Reads up to 20 hex role indices, ended by an "FF" token, into index; unused slots stay -1. On
 * execution it only logs and finishes.
 */
using System.Collections;

/// <summary>
/// 放弃；没实装却撞上，
///
/// CLR|FF|
/// case 'E'
///
/// 全部逃跑，子命令不知道是啥
/// </summary>
public class Clr : BattleCommandBase
{
    public int[] index;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        index = new int[20];
        for (int i = 0; i < 20; i++)
        {
            index[i] = -1;
        }
        for (int i = 0; i < 20; i++)
        {
            // Checking for "FF" before and after each read consumes the terminator, so the runner
            // steps past it. "3","5","FF" fills 3 and 5 and leaves subCmdIndex on "FF"; a bare
            // "FF" leaves all slots at -1.
            if (this.subCmdArr[subCmdIndex + 1] == "FF")
            {
                subCmdIndex++;
                return;
            }

            index[i] = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
            if (this.subCmdArr[subCmdIndex + 1] == "FF")
            {
                subCmdIndex++;
                return;
            }
        }
    }
    
    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("Clr 逃跑全部 开始执行");

        IsFinished = true;
    }
}
