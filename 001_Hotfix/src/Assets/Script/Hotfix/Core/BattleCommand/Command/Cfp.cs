/*
 * Subtracts a hex-encoded MP cost from a role's current MP and finishes without waiting.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 丢失mp
///
/// CFP|7|229|
/// case 'R':
/// </summary>
public class Cfp : BattleCommandBase
{
    public int index;
    public int mp;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        this.index = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.mp = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
    }
    
    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("Cfp 通知耗气 开始执行");
        if (this.unitDic.TryGetValue(index, out var role))
        {
            // mp holds the cost until here and the resulting MP afterwards. For example, a current
            // MP of 600 and the token "229" (553) leave 47.
            this.mp = role.RoleData.Char.Mp - this.mp;
            role.SetMp(this.mp);
        }
        
        IsFinished = true;
    }
}
