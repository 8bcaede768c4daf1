/*
 * Makes a role speak. It reads index, color, size and type as hex, plus the raw text token. It
 * then plays role.Speek for that role, or shows the text as a notification tip when no such role
 * exists.
 */
using System.Collections;
using System.Collections.Generic;

public class CHTCommand : BattleCommandBase
{
    public int index;
    public int color;
    public int size;
    public int type;
    public string str;

    /// <summary>
    /// Makes InterfereCheck report a conflict only the first time it is asked.
    /// </summary>
    private bool check = true;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        this.index = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.color = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.size = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.type = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.str = this.subCmdArr[++subCmdIndex];
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("CHTCommand 说话 开始执行");

        if (unitDic.TryGetValue(this.index, out var role))
        {
            Manager<BattleManager>.Instance.BattleLog("role.Speek");
            yield return role.Speek(this.color, this.size, this.type, this.str);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip(this.str, false);
        }

        IsFinished = true;
        Manager<BattleManager>.Instance.BattleLog("CHTCommand 完毕");
    }

    /// <summary>
    /// Ignores roles. The first call returns true, so the runner closes the current batch before
    /// this command. On the next pass it returns false and the command starts a new batch, which
    /// later non-conflicting commands may join.
    /// </summary>
    public override bool InterfereCheck(HashSet<int> indexSet)
    {
        if (check)
        {
            check = false;
            return true;
        }

        return false;

    }
}
