/*
 * Base for battle commands. InitData stores the split tokens and the role map, stamps a sequential
 * Id and has the subclass consume its own tokens. The runner later drives Execute as a coroutine
 * and calls Destroy. The roles a subclass adds to actionRoleSet decide, through InterfereCheck,
 * which commands may share a batch.
 */
using System.Collections;
using System.Collections.Generic;

public abstract class BattleCommandBase
{
    public int Id;

    protected string[] subCmdArr;
    protected Dictionary<int, BattleRole> unitDic;
    protected CommandEntry topEntry;
    
    public bool IsFinished { get; set; }
    protected bool isDestroyed { get; private set; }
    protected HashSet<int> actionRoleSet = new HashSet<int>();

    /// <summary>
    /// Shared by every command type; Ids run from 0 to 1000000 and then restart at 0.
    /// </summary>
    private static int NowBattleId;

    /// <summary>
    /// subCmdIndex arrives on the command's "@" token and comes back on the last token that
    /// ParseCommand consumed.
    /// </summary>
    public void InitData(string[] cmdArr, Dictionary<int, BattleRole> unitDic, ref int subCmdIndex)
    {
        this.subCmdArr = cmdArr;
        this.unitDic = unitDic;
        this.actionRoleSet.Clear();

        Id = NowBattleId;
        NowBattleId++;
        if (NowBattleId > 1000000)
        {
            NowBattleId = 0;
        }

        this.ParseCommand(ref subCmdIndex);
    }

    protected abstract void ParseCommand(ref int subCmdIndex);

    /// <summary>
    /// Parses hex, dropping one prefix character unless the first character is a digit or an
    /// uppercase A–F: "1F" and "X1F" both give 31.
    /// </summary>
    protected int getIntNum(string str)
    {
        int ret;
        if ((str[0] >= '0' && str[0] <= '9') || (str[0] >= 'A' && str[0] <= 'F'))
        {
            ret = int.Parse(str, System.Globalization.NumberStyles.HexNumber);
        }
        else
        {
            ret = int.Parse(str.Substring(1), System.Globalization.NumberStyles.HexNumber);
        }

        return ret;
    }

    public abstract IEnumerator Execute();

    /// <summary>
    /// Returns true when any claimed role is already in indexSet; the claimed roles not yet there
    /// are added. A command with no claimed roles gets false.
    /// </summary>
    public virtual bool InterfereCheck(HashSet<int> indexSet)
    {
        var isInterfere = false;
        foreach (var index in actionRoleSet)
        {
            if (indexSet.Contains(index))
            {
                isInterfere = true;
            }
            else
            {
                indexSet.Add(index);
            }
        }
        return isInterfere;
    }

    protected BattleRole CheckBattleRole(int index)
    {
        unitDic.TryGetValue(index, out var role);
        return role;
    }

    // 检查战斗角色
    protected void CheckBattleRole(CommandEntry entry)
    {
        entry.attacker = CheckBattleRole(entry.attackerIndex);
        entry.defender = CheckBattleRole(entry.defenderindex);
        entry.vicarious = CheckBattleRole(entry.vicariousIndex);

        // Child entries are resolved too, so EntryList must not be null here; indices missing from
        // unitDic resolve to null.
        foreach (var e in entry.EntryList)
        {
            e.attacker = CheckBattleRole(e.attackerIndex);
            e.defender = CheckBattleRole(e.defenderindex);
            e.vicarious = CheckBattleRole(e.vicariousIndex);
        }
    }

    public virtual bool CheckShineBack()
    {
        return false;
    }

    /// <summary>
    /// isDestroyed makes OnDestroy run at most once, even if a completion callback and Stop both
    /// destroy the command.
    /// </summary>
    public void Destroy()
    {
        if (isDestroyed)
        {
            return;
        }

        OnDestroy();
        isDestroyed = true;
    }

    protected virtual void OnDestroy()
    {
        
    }
    
    public virtual void SetGlobalTimeScale(float value)
    {

    }
}
