/*
 * Holds the auto-battle skill choices for the player and pet, and works out which slot of the
 * battling pet's skill list to use. GetBattlePetData picks the current account's pet whose
 * DepartureBattleStatus is 2. GetPetSkillIndexFromUid searches that pet's enabled skills for the
 * stored PetTechID. If there is no match, it falls back to the slot with skill ID 73, then to slot
 * 0. The three skill ID fields start at 73.
 */
using Google.Protobuf.Collections;
using Hotfix;
using UnityEngine;

public class AutoFightConfig
{
    public PetData GetBattlePetData()
    {
        foreach (PetData petData in PlayerDataHolder.GetPetDatasFromUid(BattleDataHolder.CurrentAccount))
        {
            // The first pet whose DepartureBattleStatus equals 2 is returned; null means no such
            // pet was found.
            if (petData.data.DepartureBattleStatus == 2)
            {
                return petData;
            }
        }

        return null;
    }

    public int PetSkillIndex
    {
        get { return GetPetSkillIndexFromUid(); }
    }

    public int GetPetSkillIndexFromUid()
    {
        int curIndex = -1;
        // 如果没有更换绝招，则使用普通攻击
        int attackTechIndex = -1;
        bool tempIndex = false;
        PetData petData = GetBattlePetData();
        // With no pet found, or one whose useFlag is not Battle, the else branch returns slot 0.
        // With a null skill list the method returns -1.
        if (petData != null && petData.useFlag == (int)EntityUseState.Battle)
        {
            RepeatedField<Proto_TechData> PetSkills = petData.data.PetSkills;
            if (PetSkills != null)
            {
                int petSkillCount = 0;
                for (int i = 0; i < PetSkills.Count; i++)
                {
                    if (PetSkills[i].Use)
                    {
                        petSkillCount++;
                        // A used skill with SkillId 73 is kept as the fallback slot; if several
                        // match before the break, the last one seen wins.
                        if (PetSkills[i].SkillId == 73)
                        {
                            attackTechIndex = i;
                        }

                        // A used skill whose TechId equals petTechID ends the scan. For example,
                        // used skills in slots 0, 1 and 2 with a match in slot 1 give 1.
                        if (petTechID == PetSkills[i].TechId)
                        {
                            tempIndex = true;
                            curIndex = i;
                            break;
                        }
                    }
                }

                // With no match, the result is -1 when no skill is in use, 0 when none of the used
                // skills has ID 73, and otherwise the ID-73 slot.
                if (!tempIndex)
                {
                    if (petSkillCount == 0)
                    {
                        curIndex = -1;
                    }
                    else if (attackTechIndex == -1)
                    {
                        curIndex = 0;
                    }
                    else
                    {
                        curIndex = attackTechIndex;
                    }
                }
            }
        }
        else
        {
            curIndex = 0;
        }

        return curIndex;
    }

    public int PlayerSkillId
    {
        get { return playerSkillId; }
        set { playerSkillId = value; }
    }

    public int PlayerTechIndex { get; set; }

    public int PlayerSkillId2
    {
        get { return playerSkillId2; }
        set { playerSkillId2 = value; }
    }

    public int PlayerTechIndex2 { get; set; }


    public int PetSkillId
    {
        get { return petSkillId; }
        set { petSkillId = value; }
    }

    private int playerSkillId = 73; // 自动战斗 玩家使用的技能 玩家id
    private int playerSkillId2 = 73; // 自动战斗 玩家使用的技能 玩家id
    private int petSkillId = 73; // 自动战斗 玩家使用的技能 宠物id

    /// <summary>
    /// Starts at 0, so until it is set, only a skill whose TechId is 0 can match.
    /// </summary>
    private int petTechID; //宠物技能id [需要存储的数据]

    public int PetTechID
    {
        get { return petTechID; }
        set { petTechID = value; }
    }
}

/// <summary>
/// 实体数据的 useFlag：0 为空位，1 为在用（出战宠物即为在用）
/// </summary>
public enum EntityUseState
{
    None = 0,
    Battle = 1,
}
