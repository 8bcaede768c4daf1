/*
 * Changes a unit's appearance. ParseCommand reads index, status and baseimageNo, and reads
 * rebirthAttr only when status is 1, so it consumes three or four tokens. Execute plays a hit
 * action and a sound and shows a transformation effect. It then sets the unit's animation id to
 * baseimageNo and refreshes its animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Reg : BattleCommandBase
{
    public int index;   //逻辑ID
    public int status;
    public uint baseimageNo;    //bi_ima.ail种族ID
    public int rebirthAttr;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        index = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
        status = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
        baseimageNo = uint.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
        if (status == 1)
            rebirthAttr = int.Parse(subCmdArr[++subCmdIndex], System.Globalization.NumberStyles.AllowHexSpecifier);
        actionRoleSet.Add(index);
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;

        Manager<BattleManager>.Instance.BattleLog("Reg 精灵变身 开始执行");
        if (unitDic.TryGetValue(index, out BattleRole role))
        {
            role.Play(ActionType.BulletOnHit2);
            Singleton<AudioUtil>.Instance.PlaySE(259);

            //bi_ima.ail
            int animId = (int)baseimageNo;
            // Status 1 takes element 0 of the variant data for the new image id. Any other status
            // takes element 1 for the current animation id. Facing RightDown adds 1, so 500
            // becomes 501.
            uint tranformationVFX = status == 1 ? BattleDataHolder.GetVariantData(animId)[0] : BattleDataHolder.GetVariantData(role.RoleData.Char.AnimationId)[1];
            if (role.CurrentDirection == Direction.RightDown)
                tranformationVFX += 1;
            yield return role.PrevSkillEffect(tranformationVFX);

            // The animation id changes only after the effect finishes, so the effect plays over
            // the old appearance.
            role.RoleData.Char.AnimationId = animId;
            role.RefreshAnimator();
            role.ShowVariantEffect(status == 1);

            // This pause is not divided by BattleTimeScale.
            yield return new WaitForSeconds(0.2f);
            if (role.ChangeScale)
                yield return role.DoScale(1);
        }

        IsFinished = true;
        Manager<BattleManager>.Instance.BattleLog("Reg 精灵变身 结束");
    }
}
