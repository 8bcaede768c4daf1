/*
 * Takes a role out of its MORPH state. It parses eight hex fields and claims the role index, so no
 * other command claiming that role shares its batch. On execution it clears the MORPH status bit,
 * sets the animation back to baseImageNo and writes the new HP and MP values. It then refreshes
 * the role's data and animator. If the index is not in unitDic, it only logs and finishes.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 丢掉持续的装备 或 宠物 去乘骑 BC_FLAG +-1
/// CBC|7|57854|5484|31511|3094|2733|54790|197|
/// </summary>
public class Cbc : BattleCommandBase
{
    public int index;
    public int baseImageNo;
    public int hp;
    public int maxhp;
    public int mp;
    public int maxmp;
    public int ridepetimage;
    public int headgearimage;

    /// <summary>
    /// Fields come in a fixed order: index, base image, hp, max hp, mp, max mp, then two image
    /// numbers. A missing or malformed token throws, and the runner drops the command.
    /// </summary>
    protected override void ParseCommand(ref int subCmdIndex)
    {
        this.index = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        actionRoleSet.Add(this.index);
        
        this.baseImageNo = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.hp = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.maxhp = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.mp = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.maxmp = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber); 
        this.ridepetimage = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber);
        this.headgearimage = int.Parse(this.subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.HexNumber); 
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        
        Manager<BattleManager>.Instance.BattleLog("Cbc 装备损坏 开始执行");
        if (this.unitDic.TryGetValue(index, out var role))
        {
            // Clears only the MORPH bit and leaves the other status flags as they were.
            role.RoleData.status &= ~BC_FLAG.MORPH;
            role.RoleData.Char.AnimationId = this.baseImageNo;
            
            role.RoleData.Char.Hp = this.hp;
            role.RoleData.Char.MaxHp = this.maxhp;
            role.RoleData.Char.Mp = this.mp;
            role.RoleData.Char.MaxMp = this.maxmp;
            
            // Called after all the writes, so the refresh sees the new image and stats.
            role.RefreshData(role.RoleData);
            role.RefreshAnimator();
        }
        
        IsFinished = true;
    }
}
