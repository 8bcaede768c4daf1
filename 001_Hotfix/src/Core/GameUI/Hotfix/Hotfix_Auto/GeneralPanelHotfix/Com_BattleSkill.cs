/*
 * Drives the battle command panel for one combatant: it binds a header, a name label, attack and
 * defense buttons and fifteen skill slots from a ReferenceCollector, then fills the slots on
 * request. InitGeneralObjects must run first, because it creates the sub-components, and OnInit
 * then builds the slot array from them and hooks the attack and defense buttons. SetData uses the
 * operation type to choose between listing the player's magic and the battle pet's skills, and to
 * decide whether attack and defense are offered. Every click path shares m_Select, so at most one
 * selection marker is lit, and each one reports the chosen Proto_TechData through the callback
 * given to SetData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf.Collections;
using TMPro;

public class Com_BattleSkill : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battleskill.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_SingleHead;
    public Com_PlayerHead m_Com_PlayerHead;
    public Com_PetHead m_Com_PetHead;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Multi;
    public Com_Skill m_Com_Attack;
    public Com_Skill m_Com_Defense;
    public Com_Skill m_Com_Skill1;
    public Com_Skill m_Com_Skill2;
    public Com_Skill m_Com_Skill3;
    public Com_Skill m_Com_Skill4;
    public Com_Skill m_Com_Skill5;
    public Com_Skill m_Com_Skill6;
    public Com_Skill m_Com_Skill7;
    public Com_Skill m_Com_Skill8;
    public Com_Skill m_Com_Skill9;
    public Com_Skill m_Com_Skill10;
    public Com_Skill m_Com_Skill11;
    public Com_Skill m_Com_Skill12;
    public Com_Skill m_Com_Skill13;
    public Com_Skill m_Com_Skill14;
    public Com_Skill m_Com_Skill15;
    public Com_Skill m_Com_None;

    /// <summary>
    /// Receives the Proto_TechData picked by any button; SetData sets it and OnClear drops it.
    /// </summary>
    Action<System.Object> m_Callback;
    string m_Uid;
    /// <summary>
    /// Operation mode from the last SetData. The pet-skill click handlers read it when clicked, not
    /// when the slots are filled.
    /// </summary>
    BATTLE_SKILL_OPERATION m_Type;
    /// <summary>
    /// Holds slots 1 to 15 in order, so index i here matches magic key i in SetData.
    /// </summary>
    Com_Skill[] m_ComSkills;
    /// <summary>
    /// The selection marker that is currently lit; every click path turns the old one off before
    /// lighting its own.
    /// </summary>
    GameObject m_Select;

    /// <summary>
    /// Runs at the end of InitGeneralObjects, after the slot fields exist. Called earlier, the
    /// array would hold nulls and AddListener would throw on the unset buttons.
    /// </summary>
    void OnInit()
    {
        m_ComSkills = new Com_Skill[15];
        m_ComSkills[0] = m_Com_Skill1;
        m_ComSkills[1] = m_Com_Skill2;
        m_ComSkills[2] = m_Com_Skill3;
        m_ComSkills[3] = m_Com_Skill4;
        m_ComSkills[4] = m_Com_Skill5;
        m_ComSkills[5] = m_Com_Skill6;
        m_ComSkills[6] = m_Com_Skill7;
        m_ComSkills[7] = m_Com_Skill8;
        m_ComSkills[8] = m_Com_Skill9;
        m_ComSkills[9] = m_Com_Skill10;
        m_ComSkills[10] = m_Com_Skill11;
        m_ComSkills[11] = m_Com_Skill12;
        m_ComSkills[12] = m_Com_Skill13;
        m_ComSkills[13] = m_Com_Skill14;
        m_ComSkills[14] = m_Com_Skill15;
        m_Com_Attack.Button.onClick.AddListener(OnClickAttack);
        m_Com_Defense.Button.onClick.AddListener(OnClickDefense);
    }

    /// <summary>
    /// Resets only the per-use state; ClearGeneralObjects releases the sub-components after this.
    /// </summary>
    void OnClear()
    {
        m_Callback = null;
        m_ComSkills = null;
        m_Uid = "";
        m_Select = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, which leaves every field unset.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector reference = collectorObj.GetComponent<ReferenceCollector>();
        if (reference != null)
        {
            InitGeneralObjects(reference);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // The indices follow the prefab's reference map: 0 single head, 1 player head, 2 pet head,
        // 3 name, 4 multi, 5 attack, 6 defense, 7 to 21 the fifteen skills, and 22 m_Com_None.
        // Reordering the prefab shifts every binding.
        UnityEngine.Object[] objArray = collector.ReferenceMap;
        m_Obj_SingleHead = objArray[0] as GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(objArray[1] as ExportUI);
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objArray[2] as ExportUI);
        m_Txt_Name = objArray[3] as TextMeshProUGUI;
        m_Obj_Multi = objArray[4] as GameObject;
        m_Com_Attack = new Com_Skill();
        m_Com_Attack.InitGeneralObjects(objArray[5] as ExportUI);
        m_Com_Defense = new Com_Skill();
        m_Com_Defense.InitGeneralObjects(objArray[6] as ExportUI);
        m_Com_Skill1 = new Com_Skill();
        m_Com_Skill1.InitGeneralObjects(objArray[7] as ExportUI);
        m_Com_Skill2 = new Com_Skill();
        m_Com_Skill2.InitGeneralObjects(objArray[8] as ExportUI);
        m_Com_Skill3 = new Com_Skill();
        m_Com_Skill3.InitGeneralObjects(objArray[9] as ExportUI);
        m_Com_Skill4 = new Com_Skill();
        m_Com_Skill4.InitGeneralObjects(objArray[10] as ExportUI);
        m_Com_Skill5 = new Com_Skill();
        m_Com_Skill5.InitGeneralObjects(objArray[11] as ExportUI);
        m_Com_Skill6 = new Com_Skill();
        m_Com_Skill6.InitGeneralObjects(objArray[12] as ExportUI);
        m_Com_Skill7 = new Com_Skill();
        m_Com_Skill7.InitGeneralObjects(objArray[13] as ExportUI);
        m_Com_Skill8 = new Com_Skill();
        m_Com_Skill8.InitGeneralObjects(objArray[14] as ExportUI);
        m_Com_Skill9 = new Com_Skill();
        m_Com_Skill9.InitGeneralObjects(objArray[15] as ExportUI);
        m_Com_Skill10 = new Com_Skill();
        m_Com_Skill10.InitGeneralObjects(objArray[16] as ExportUI);
        m_Com_Skill11 = new Com_Skill();
        m_Com_Skill11.InitGeneralObjects(objArray[17] as ExportUI);
        m_Com_Skill12 = new Com_Skill();
        m_Com_Skill12.InitGeneralObjects(objArray[18] as ExportUI);
        m_Com_Skill13 = new Com_Skill();
        m_Com_Skill13.InitGeneralObjects(objArray[19] as ExportUI);
        m_Com_Skill14 = new Com_Skill();
        m_Com_Skill14.InitGeneralObjects(objArray[20] as ExportUI);
        m_Com_Skill15 = new Com_Skill();
        m_Com_Skill15.InitGeneralObjects(objArray[21] as ExportUI);
        m_Com_None = new Com_Skill();
        m_Com_None.InitGeneralObjects(objArray[22] as ExportUI);

        OnInit();
    }

    /// <summary>
    /// Each child component is cleared before its reference is dropped, so it can release its own
    /// bindings.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Obj_SingleHead = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Name = null;
        m_Obj_Multi = null;
        m_Com_Attack.ClearGeneralObjects();
        m_Com_Attack = null;
        m_Com_Defense.ClearGeneralObjects();
        m_Com_Defense = null;
        m_Com_Skill1.ClearGeneralObjects();
        m_Com_Skill1 = null;
        m_Com_Skill2.ClearGeneralObjects();
        m_Com_Skill2 = null;
        m_Com_Skill3.ClearGeneralObjects();
        m_Com_Skill3 = null;
        m_Com_Skill4.ClearGeneralObjects();
        m_Com_Skill4 = null;
        m_Com_Skill5.ClearGeneralObjects();
        m_Com_Skill5 = null;
        m_Com_Skill6.ClearGeneralObjects();
        m_Com_Skill6 = null;
        m_Com_Skill7.ClearGeneralObjects();
        m_Com_Skill7 = null;
        m_Com_Skill8.ClearGeneralObjects();
        m_Com_Skill8 = null;
        m_Com_Skill9.ClearGeneralObjects();
        m_Com_Skill9 = null;
        m_Com_Skill10.ClearGeneralObjects();
        m_Com_Skill10 = null;
        m_Com_Skill11.ClearGeneralObjects();
        m_Com_Skill11 = null;
        m_Com_Skill12.ClearGeneralObjects();
        m_Com_Skill12 = null;
        m_Com_Skill13.ClearGeneralObjects();
        m_Com_Skill13 = null;
        m_Com_Skill14.ClearGeneralObjects();
        m_Com_Skill14 = null;
        m_Com_Skill15.ClearGeneralObjects();
        m_Com_Skill15 = null;
        m_Com_None.ClearGeneralObjects();
        m_Com_None = null;
    }

    /// <summary>
    /// Builds a fresh attack entry on every click. SetData rebuilds the same fields when an auto
    /// mode forces attack.
    /// </summary>
    void OnClickAttack()
    {
        Proto_TechData info = new Proto_TechData();
        info.Use = true;
        info.TechId = 7300;
        info.SkillId = BattleManager.BATTLE_ATTACK;
        info.Memo = "能以普通物理攻击给与打击";
        info.Name = "攻击";

        if (m_Select != null)
        {
            m_Select.SetActive(false);
        }
        m_Select = m_Com_Attack.m_Obj_Select;
        m_Select.SetActive(true);

        m_Callback?.Invoke(info);
    }

    /// <summary>
    /// Mirrors OnClickAttack with the defense skill id and the defense button's own marker.
    /// </summary>
    void OnClickDefense()
    {
        Proto_TechData info = new Proto_TechData();
        info.Use = true;
        info.TechId = 7400;
        info.SkillId = BattleManager.BATTLE_DEFENSE;
        info.Memo = "能防守来自物理攻击的打击";
        info.Name = "防御";

        if (m_Select != null)
        {
            m_Select.SetActive(false);
        }
        m_Select = m_Com_Defense.m_Obj_Select;
        m_Select.SetActive(true);

        m_Callback?.Invoke(info);
    }


    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// Refreshes the panel for the combatant uid. It clears any highlight, shows the panel with the
    /// player header, decides operateType (0 lists player magic, 1 lists pet skills) and fills the
    /// slots. When info is given it is the skill chosen before and is highlighted again; in auto
    /// modes it may be replaced by attack.
    /// </summary>
    public void SetData(string uid, BATTLE_SKILL_OPERATION type,Action<System.Object> _callback,Proto_TechData info = null)
    {
        // Defaults to 0, so a type that matches no case below lists player magic.
        var operateType = 0;
        if (m_Select != null)
        {
            m_Select.SetActive(false);
            m_Select = null;
        }
        SetVisible(true);
        m_Uid = uid;
        m_Callback = _callback;
        m_Type = type;
        var playerData = PlayerDataHolder.GetPlayerFromUid(uid);

        // The player header is shown first; the pet branch swaps to the pet header inside
        // SetPetSkillsData.
        m_Com_PlayerHead.collector.gameObject.SetActive(true);
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_PlayerHead.SetData(playerData);
        m_Txt_Name.text = playerData.name ?? "";
        m_Com_PlayerHead.m_Txt_Level.text = playerData.level.ToString();

        // Manual player and pet modes hide attack and defense. AUTO_ONE always shows them, and
        // AUTO_TWO shows them only when its auto skill type is 0. The auto modes dispatch their
        // event, then read operateType from GetAutoSkillType, using slot 0 for AUTO_ONE and slot 1
        // for AUTO_TWO.
        switch (m_Type)
        {
            case BATTLE_SKILL_OPERATION.PLAYER:
                operateType = 0;
                m_Com_Attack.SetVisible(false);
                m_Com_Defense.SetVisible(false);
                break;
            case BATTLE_SKILL_OPERATION.PET:
                operateType = 1;
                m_Com_Attack.SetVisible(false);
                m_Com_Defense.SetVisible(false);
                break;
            case BATTLE_SKILL_OPERATION.AUTO_ONE:
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_SKILL_ONE, uid);
                operateType = Manager<BattleManager>.Instance.GetAutoSkillType(m_Uid, 0);
                m_Com_Attack.SetVisible(true);
                m_Com_Defense.SetVisible(true);
                break;
            case BATTLE_SKILL_OPERATION.AUTO_TWO:
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_SKILL_TWO, uid);
                operateType = Manager<BattleManager>.Instance.GetAutoSkillType(m_Uid, 1);
                if (operateType == 0)
                {
                    m_Com_Attack.SetVisible(true);
                    m_Com_Defense.SetVisible(true);
                }
                else
                {
                    m_Com_Attack.SetVisible(false);
                    m_Com_Defense.SetVisible(false);
                }

                break;
        }
        // Any operateType other than 0 or 1 leaves the slots as they were.
        switch (operateType)
        {
            case 0:
                {
                    // Cleared when the auto config forbids listing magic; in that case all fifteen
                    // slots are emptied.
                    var btn_send = true;
                    //特殊情况判断(点击战斗和战宠自动14的时候)
                    Proto_BattleConfig battleConfig = null;
                    if (m_Type == BATTLE_SKILL_OPERATION.AUTO_ONE)
                    {
                        if (Manager<BattleManager>.Instance.GetAutoSkillType(uid,1)==0)
                        {
                            //如果战宠是自动14,则显示战宠信息
                            battleConfig = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 1);
                        }
                        // A config of Type 3 offers no magic slots. A stored choice other than
                        // attack or defense is then replaced by attack, the config is sent and the
                        // auto UI is shown. Example: info holding a magic skill id becomes attack,
                        // and the attack marker is lit further down.
                        if (battleConfig!=null&&battleConfig.Type==3)
                        {
                            btn_send = false;
                            if (info!=null&&info.SkillId!=BattleManager.BATTLE_ATTACK&&info.SkillId!=BattleManager.BATTLE_DEFENSE)
                            {
                                info = new Proto_TechData();
                                info.Use = true;
                                info.TechId = 7300;
                                info.SkillId = BattleManager.BATTLE_ATTACK;
                                info.Memo = "能以普通物理攻击给与打击";
                                info.Name = "攻击";
                                Manager<BattleManager>.Instance.SendBattleConfig(m_Uid, 0, 0);
                                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, true);
                            }
                        }
                    }
                    else if (type == BATTLE_SKILL_OPERATION.AUTO_TWO && playerData.battlePetID == -1)
                    {
                        // In AUTO_TWO with no battle pet (battlePetID -1), the same rule applies
                        // to auto config slot 0, but SendBattleConfig is called with last argument
                        // 1.
                        battleConfig = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 0);
                        if (battleConfig.Type == 3)
                        {
                            btn_send = false;
                            if (info != null && info.SkillId != BattleManager.BATTLE_ATTACK && info.SkillId != BattleManager.BATTLE_DEFENSE)
                            {
                                info = new Proto_TechData();
                                info.Use = true;
                                info.TechId = 7300;
                                info.SkillId = BattleManager.BATTLE_ATTACK;
                                info.Memo = "能以普通物理攻击给与打击";
                                info.Name = "攻击";
                                Manager<BattleManager>.Instance.SendBattleConfig(m_Uid, 0, 1);
                                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, true);
                            }
                        }
                    }
                    if (btn_send)
                    {
                        var magicDatas = PlayerDataHolder.GetMagicDatasFromUid(uid);
                        // Magic is keyed by slot index 0 to 14; a missing key empties that slot.
                        for (var i = 0; i < 15; i++)
                        {
                            if (magicDatas.ContainsKey(i))
                            {
                                // index copies i because a for variable is shared by every
                                // iteration. Without the copy, each lambda would see 15 when
                                // clicked.
                                int index = i;
                                var magicInfo = magicDatas[i];
                                m_ComSkills[i].SetData(magicInfo, null, (_obj) =>
                                {
                                if (m_Select != null)
                                {
                                    m_Select.SetActive(false);
                                }
                                m_Select = m_ComSkills[index].m_Obj_Select;
                                m_Select.SetActive(true);

                                m_Callback(_obj);
                                }, false, m_Uid);

                                // A stored choice is restored only for a magic with useFlag 1 and
                                // the same skill id, and it goes through the slot's Call rather
                                // than just lighting its marker.
                                if (info != null)
                                {
                                    if (magicInfo.useFlag == 1)
                                    {
                                        if (info.SkillId == magicInfo.skillId)
                                        {
                                            m_ComSkills[i].Call();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                m_ComSkills[i].SetData(null, null, null);
                            }
                        }
                    }
                    else
                    {
                        for (var i = 0; i < 15; i++)
                        {
                            m_ComSkills[i].SetData(null, null, null);
                        }
                    }
                    // Attack and defense are not slots, so a stored attack or defense choice is
                    // lit on those buttons here. This runs after the slot loop and replaces any
                    // marker lit there.
                    if (type == BATTLE_SKILL_OPERATION.AUTO_ONE || type == BATTLE_SKILL_OPERATION.AUTO_TWO)
                    {
                        if (info != null && info.SkillId == BattleManager.BATTLE_ATTACK)
                        {
                            if (m_Select != null)
                            {
                                m_Select.SetActive(false);
                            }
                            m_Select = m_Com_Attack.m_Obj_Select;
                            m_Select.SetActive(true);
                        }
                        else if (info != null && info.SkillId == BattleManager.BATTLE_DEFENSE)
                        {
                            if (m_Select != null)
                            {
                                m_Select.SetActive(false);
                            }
                            m_Select = m_Com_Defense.m_Obj_Select;
                            m_Select.SetActive(true);
                        }
                    }
                }
                break;
            case 1:
                {
                    // The pet list is indexed by battlePetID. SetPetSkillsData also switches the
                    // header to the pet.
                    var petData = PlayerDataHolder.GetPetDatasFromUid(uid)[playerData.battlePetID];
                    var skillInfos = SetPetSkillsData(petData);
                    // All slots are hidden first so that slots past the pet's skill count stay
                    // hidden.
                    for (var i = 0; i < 15; i++)
                    {
                        m_ComSkills[i].SetVisible(false);
                    }
                    for (var i = 0; i < skillInfos.Count; i++)
                    {
                        var skillInfo = skillInfos[i];
                        int index = i;
                        // True when the skill's Fp is at most the pet's Mp, and it is handed to
                        // the slot. For example, Fp 20 with Mp 15 gives false.
                        var isLife = skillInfo.Fp <= petData.data.Mp;
                        // In manual PET mode, entries with the attack or defense id are skipped,
                        // so their slot stays hidden by the loop above.
                        if (m_Type == BATTLE_SKILL_OPERATION.PET && (skillInfo.SkillId == BattleManager.BATTLE_ATTACK || skillInfo.SkillId == BattleManager.BATTLE_DEFENSE))
                        {

                        }
                        else
                        {
                            m_ComSkills[i].SetBattlePetSkillData(skillInfo, (_obj) =>
                            {
                                // In manual modes a pick also hides the whole panel, while auto
                                // modes keep it open.
                                if (m_Type != BATTLE_SKILL_OPERATION.AUTO_ONE && m_Type != BATTLE_SKILL_OPERATION.AUTO_TWO)
                                {
                                    SetVisible(false);
                                }
                                if (m_Select != null)
                                {
                                    m_Select.SetActive(false);
                                }
                                m_Select = m_ComSkills[index].m_Obj_Select;
                                m_Select.SetActive(true);
                                m_Callback(_obj);
                            }, isLife);

                            // Unlike the magic branch, a stored pet choice only lights the marker
                            // and does not invoke the callback.
                            if (info != null)
                            {
                                {
                                    if (info.SkillId == skillInfo.SkillId)
                                    {
                                        if (m_Select != null)
                                        {
                                            m_Select.SetActive(false);
                                        }
                                        m_Select = m_ComSkills[i].m_Obj_Select;
                                        m_Select.SetActive(true);
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 设置宠物技能数据
    /// </summary>
    /// <param name="pet"></param>
    private List<Proto_TechData> SetPetSkillsData(PetData pet)
    {
        // Copies the references into a new list, so replacing entries below leaves
        // pet.data.PetSkills untouched.
        List<Proto_TechData> petSkillDatas = new List<Proto_TechData>();
        RepeatedField<Proto_TechData> petSkillDataField = pet.data.PetSkills;
        int petTribe = pet.data.Tribe;

        for (int i = 0; i < petSkillDataField.Count; i++)
        {
            petSkillDatas.Add(petSkillDataField[i]);
        }

        // Besides building the list, this swaps the header to the pet and shows its name and
        // level, overriding the player values set in SetData.
        m_Com_PlayerHead.collector.gameObject.SetActive(false);
        m_Com_PetHead.collector.gameObject.SetActive(true);
        m_Com_PetHead.SetData(pet.data);
        m_Com_PetHead.m_Txt_Level.text = pet.data.Level.ToString();
        m_Txt_Name.text = pet.data.Name ?? "";
        //士兵宠物技能
        if (Manager<PetManager>.Instance.SolderMagicDataDic.ContainsKey(m_Uid))
        {
            //TechDate这里没有resPath
            foreach (var magic in Manager<PetManager>.Instance.SolderMagicDataDic[m_Uid].Values)
            {
                // Soldier magic of the same tribe as the pet takes the first entry whose Use is
                // false, and is dropped when none is free. Example: entries with Use true, false,
                // false and two matching magics put them at positions 1 and 2.
                if (magic.tribe == petTribe)
                {
                    // Only id, name, memo, level and Use are set. Fp keeps its protobuf default,
                    // and that default is what the Mp check in SetData compares.
                    Proto_TechData tData = new Proto_TechData();
                    tData.SkillId = magic.skillId;
                    tData.Name = magic.name;
                    tData.Memo = magic.memo;
                    tData.Level = magic.level;
                    tData.Use = true;
                    for (int i = 0; i < petSkillDatas.Count; i++)
                    {
                        if (petSkillDatas[i].Use == false)
                        {
                            petSkillDatas[i] = tData;
                            break;
                        }
                    }
                }
            }
        }
        return petSkillDatas;
    }
}
