/*
 * Parses a guild-monster sub-command into public fields. When the type is above zero it reads
 * eleven more tokens in a fixed order; otherwise those fields keep their defaults. Execute only
 * logs and marks itself finished.
 */
using System.Collections;
using UnityEngine;

public class Gmn : BattleCommandBase
{
    public int index;
    public int type;
    public int gmIndex;
    public int seNo;
    public int bgNo;
    public string name;
    public int baseimageNo;
    public int lv;
    public int hp;
    public int maxhp;
    public int mp;
    public int maxmp;
    public BC_FLAG flg;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        // Drops the token's first character before parsing the index.
        index = int.Parse(subCmdArr[++subCmdIndex].Substring(1));
        type = int.Parse(subCmdArr[++subCmdIndex]);
        // A type of zero or below stops parsing after two tokens, so the cursor moves less.
        if (type > 0)
        {
            gmIndex = int.Parse(subCmdArr[++subCmdIndex]);

            seNo = int.Parse(subCmdArr[++subCmdIndex]);
            bgNo = int.Parse(subCmdArr[++subCmdIndex]);
            // The name goes through NetworkUtils.UnEscapeString before being stored.
            name = NetworkUtils.UnEscapeString(subCmdArr[++subCmdIndex]);
            baseimageNo = int.Parse(subCmdArr[++subCmdIndex]);
            lv = int.Parse(subCmdArr[++subCmdIndex]);
            hp = int.Parse(subCmdArr[++subCmdIndex]);
            maxhp = int.Parse(subCmdArr[++subCmdIndex]);
            mp = int.Parse(subCmdArr[++subCmdIndex]);
            maxmp = int.Parse(subCmdArr[++subCmdIndex]);
            // The integer is cast straight to the flag enum without checking its range.
            flg = (BC_FLAG)(int.Parse(subCmdArr[++subCmdIndex]));

        }
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        Manager<BattleManager>.Instance.BattleLog("Gmn 公会怪物 开始执行");
        IsFinished = true;
    }
}
