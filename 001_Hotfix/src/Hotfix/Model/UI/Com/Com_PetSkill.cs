/*
 * Shows a pet's skills in ten fixed slot widgets plus a text line with the count of used skills.
 * SetData stores the uid, then SetPetSkillsData copies the pet's skill list and puts extra entries
 * from PetManager's SolderMagicDataDic for that uid into unused positions. Each entry of the
 * resulting list is shown in the slot at the same index. The counter line uses only the pet's own
 * skill list and its Slot value.
 */
using System.Collections.Generic;
using Proto;
using cfg;

public partial class Com_PetSkill : IUIGeneral
{
    private Com_PetSkillItem[] m_Com_Skills;
    private string m_Uid;
    private void OnInit()
    {
        // There are exactly ten slots, so SetData needs a skill list of at most ten entries; a
        // longer list would index past the array.
        m_Com_Skills = new Com_PetSkillItem[10];
        m_Com_Skills[0] = m_Com_PetSkillItem1;
        m_Com_Skills[1] = m_Com_PetSkillItem2;
        m_Com_Skills[2] = m_Com_PetSkillItem3;
        m_Com_Skills[3] = m_Com_PetSkillItem4;
        m_Com_Skills[4] = m_Com_PetSkillItem5;
        m_Com_Skills[5] = m_Com_PetSkillItem6;
        m_Com_Skills[6] = m_Com_PetSkillItem7;
        m_Com_Skills[7] = m_Com_PetSkillItem8;
        m_Com_Skills[8] = m_Com_PetSkillItem9;
        m_Com_Skills[9] = m_Com_PetSkillItem10;
    }

    private void OnClear()
    {
        m_Com_Skills = null;
    }

    /// <summary>
    /// 设置宠物技能
    /// </summary>
    /// <param name="pet"></param>
    public void SetData(PetData pet, string uid)
    {
        // Must be set before SetPetSkillsData, which looks up SolderMagicDataDic by m_Uid.
        m_Uid = uid;
        Proto_PetInfo info = pet.data;
        // A copy is passed so that replacing entries does not change info.PetSkills.
        List<Proto_TechData> newData = SetPetSkillsData(new List<Proto_TechData>(info.PetSkills),info.Tribe);
        for (int i1 = 0; i1 < newData.Count; i1++)
        {
            // 设置技能
            Com_PetSkillItem com_PetSkill = m_Com_Skills[i1];
            bool flag = info.PetSkills.Count > i1;
            com_PetSkill.SetData(newData[i1], null, info.Index, m_Img_Drag, flag);
        }

        // 设置当前宠物已使用技能数量
        int useSKill = 0;
        // Counts Use only in the pet's own list, so entries added from SolderMagicDataDic do not
        // count; for example 3 skills with 2 in use and Slot 5 show 2/5.
        for (int i = 0; i < info.PetSkills.Count; i++)
        {
            if (info.PetSkills[i].Use)
            {
                useSKill++;
            }
        }
        m_Txt_Num.text = string.Format("技能栏：<color=#F6DC64>{0}/{1}</color>",useSKill, info.Slot);
    }

    /// <summary>
    /// 宠物已有技能加上魂兽技能
    /// </summary>
    /// <param name="data"></param>
    /// <param name="tribe"></param>
    private List<Proto_TechData> SetPetSkillsData(List<Proto_TechData> data,int tribe)
    {
        // The result has the same length as the input; entries are replaced in place and nothing
        // is ever appended.
        List<Proto_TechData> datanew = new List<Proto_TechData>();
        for (int i = 0; i < data.Count; i++)
        {
            datanew.Add(data[i]);
        }

        // 是否附身魂兽
        if (Manager<PetManager>.Instance.SolderMagicDataDic.ContainsKey(m_Uid))
        {
            // Every entry whose tribe equals the pet's tribe becomes a Use=true skill placed in
            // the first position still marked unused; with [used, unused, unused] and two matches,
            // positions 1 and 2 are filled, and a match found after every position is in use is
            // dropped.
            foreach (var item in Manager<PetManager>.Instance.SolderMagicDataDic[m_Uid].Values)
            {
                if (item.tribe == tribe)
                {
                    Proto_TechData techdata = new Proto_TechData();
                    techdata.SkillId = item.skillId;
                    techdata.Name = item.name;
                    techdata.Memo = item.memo;
                    techdata.Level = item.level;
                    techdata.Use = true;

                    for (int i = 0; i < datanew.Count; i++)
                    {
                        if (!datanew[i].Use)
                        {
                            datanew[i] = techdata;
                            break;
                        }
                    }
                }
            }
        }
        return datanew;
    }
}
