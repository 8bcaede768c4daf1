/*
 * Reads hex tokens into a 20-slot array prefilled with -1; execution only logs and marks itself
 * finished unless the runner is stopped.
 */
using cfg.Skill;
using System.Collections;

/// <summary>
/// サプポーズ
/// </summary>
public class Sup : BattleCommandBase
{
    public int[] index;
    protected override void ParseCommand(ref int subCmdIndex)
    {
        index = new int[20];
        for (int i = 0; i < 20; i++)
        {
            index[i] = -1;
        }
        var len = 0;
        while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF" )
        {
            // Tokens "0A", "1F", then "FF" give index[0]=10 and index[1]=31; subCmdIndex ends on
            // "1F", not on "FF".
            index[len] = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
            len++;
        };
    }

    /// <summary>
    /// コマンド実行
    /// </summary>
    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog($"Sup 技能升级 开始执行");
        IsFinished = true;
        yield break;
    }
}
