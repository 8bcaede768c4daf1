/*
 * Shows the refusal icon above one battle unit. ParseCommand reads a hex index from the next
 * field, skipping fields that are missing, empty or begin with '@', and adds it to actionRoleSet.
 * Execute shows the icon, waits, and marks itself finished. A Stop status before or after the wait
 * ends it without setting IsFinished.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 宠物不听指挥：头上显示拒绝图标
///
/// PNO|index|
/// case 'H'
/// </summary>
public class PNOCommand : BattleCommandBase
{
    public int index = -1;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        if (subCmdIndex + 1 < subCmdArr.Length && subCmdArr[subCmdIndex + 1].Length > 0 && subCmdArr[subCmdIndex + 1][0] != '@')
        {
            // The field is hexadecimal: "1A" gives 26.
            index = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
            actionRoleSet.Add(index);
        }
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog("PNOCommand 不听指挥 开始执行");
        // When the index is not in unitDic, no icon is shown and no wait happens, but the command
        // still finishes.
        if (this.unitDic.TryGetValue(index, out var role))
        {
            role.ShowEffectIcon(MapSpriteDefine.ICON_NO, false, 0.6f);

            // The wait shrinks as the battle speeds up: a BattleTimeScale of 2 gives 0.25 s.
            yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

        IsFinished = true;
    }
}
