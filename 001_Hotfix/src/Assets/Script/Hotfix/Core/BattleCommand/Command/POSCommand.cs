/*
 * Shows the position-change icon above one battle unit. ParseCommand reads a hex index from the
 * next field unless it is missing, empty or starts with '@', and adds it to actionRoleSet. Execute
 * shows the icon, waits, and marks itself finished. A Stop status before or after the wait ends it
 * without setting IsFinished.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 换位：头上显示换位图标
///
/// POS|index|
/// case 'I'
/// </summary>
public class POSCommand : BattleCommandBase
{
    public int index = -1;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        if (subCmdIndex + 1 < subCmdArr.Length && subCmdArr[subCmdIndex + 1].Length > 0 && subCmdArr[subCmdIndex + 1][0] != '@')
        {
            // Hex parsing: "0B" gives 11. A field that was skipped leaves index at -1.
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

        Manager<BattleManager>.Instance.BattleLog("POSCommand 换位 开始执行");
        // An index missing from unitDic skips the icon and the wait, yet IsFinished is still set.
        if (this.unitDic.TryGetValue(index, out var role))
        {
            role.ShowEffectIcon(MapSpriteDefine.ICON_POSITION_CHANGE, false, 0.6f);

            // Half a second divided by BattleTimeScale. At a scale of 1 it is 0.5 s, and at 4 it
            // is 0.125 s.
            yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

        IsFinished = true;
    }
}
