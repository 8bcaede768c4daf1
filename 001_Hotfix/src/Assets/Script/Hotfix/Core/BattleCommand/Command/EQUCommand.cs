/*
 * Changes a role's equipment image. It parses the role index and the new and old image numbers as
 * hex, and claims the role. It then shows an effect icon, switches to the new animation id and
 * plays the enchantment animation. It waits for that animation plus a short pause, then increments
 * ActionSequence.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 装备 武器坐骑等
///
/// EQU|10F5|1
/// EQU|2006|2007|
/// </summary>
public class EQUCommand : BattleCommandBase
{
    public int index;
    public uint newimageNo;
    public uint oldimageNo;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        this.index = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        actionRoleSet.Add(this.index);
        
        this.newimageNo = uint.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.oldimageNo = uint.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("EQUCommand 换装备 开始执行");
        if (this.unitDic.TryGetValue(this.index, out var role))
        {
            role.ShowEffectIcon(22321, false, 0.6f);
            
            role.RoleData.Char.AnimationId = (int)newimageNo;
            role.RefreshAnimator();
            
            role.Play(ActionType.ACTION_ENCHANTMENT);
            
            role.AutoBackToIdle();
            
            Manager<BattleManager>.Instance.BattleLog("role.WaitForAnimationComplete");
            yield return role.WaitForAnimationComplete(10);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }
        
        Manager<BattleManager>.Instance.BattleLog("WaitForSeconds(0.5f)");
        // Half a second divided by battle speed, for example 0.25 s at BattleTimeScale 2; this
        // pause runs even when the role is missing.
        yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        // role is null when the lookup failed, since the out variable stays in scope after the if.
        if (role != null)
        {
            role.ActionSequence++;
        }

        IsFinished = true;
        
        Manager<BattleManager>.Instance.BattleLog("EQUCommand 换装备 完毕");

        // Runs after IsFinished is set, but the runner still waits for it because it counts the
        // coroutine's end.
        if (role != null && role.ChangeScale)
        {
            yield return role.DoScale(1);
        }
    }
}
