/*
 * A battle HUD widget for auto battle that shows the skills set for the first and second auto
 * action, a countdown, and a button to switch between auto and manual. It listens to BattleManager
 * events from InitGeneralObjects until ClearGeneralObjects, redrawing the skill icons when auto
 * mode is shown or changed and the countdown on AUTO_COUNTDOWN_UI. Clicking a skill slot opens
 * BattleSkillPanel for that slot. The chosen Proto_TechData comes back in OnSkill1Callback or
 * OnSkill2Callback, which write it into the member's auto config, send it with SendBattleConfig
 * and redraw the slot icon. GetUid picks the member being configured and stores it in
 * BattleManager.AutoUid.
 */
using UnityEngine;
using Hotfix.Core;
using UnityEngine.UI;
using TMPro;
using Google.Protobuf.Collections;
using System.Collections.Generic;

public class Com_BattleAutoFight : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battleautofight.prefab";
    public ReferenceCollector collector;

    public CustomButton m_Btn_Skill1;//按钮
    public Com_Skill m_Com_Skill1;//技能图标
    public TextMeshProUGUI m_Txt_Skill1;//标签

    public CustomButton m_Btn_Skill2;//按钮
    public Com_Skill m_Com_Skill2;//技能图标
    public TextMeshProUGUI m_Txt_Skill2;//标签

    public CustomButton m_Btn_Auto;//暂停自动

    public GameObject m_Obj_Time;//操作倒计时
    public TextMeshProUGUI m_Txt_Time;//时间倒计时

    private MEventHandle m_Event;
    /// <summary>
    /// Slot icons by index, with 0 for the first action and 1 for the second; filled in OnInit.
    /// </summary>
    private Com_Skill[] m_ComSkills;
    /// <summary>
    /// Select highlight of the slot whose BattleSkillPanel is open, cleared when that panel
    /// dispatches SELECT_SKILL_CLOSE.
    /// </summary>
    private GameObject m_Select;

    /// <summary>
    /// Runs at the end of InitGeneralObjects, so the array and listeners see the references that
    /// were just assigned.
    /// </summary>
    private void OnInit()
    {
        m_ComSkills = new Com_Skill[2];
        m_ComSkills[0] = m_Com_Skill1;
        m_ComSkills[1] = m_Com_Skill2;
        m_Event = Manager<BattleManager>.Instance.OnEvent.Add(OnEvent);
        m_Btn_Auto.onClick.AddListener(OnClickAuto);
        m_Btn_Skill1.onClick.AddListener(OnClickSkill1);
        m_Btn_Skill2.onClick.AddListener(OnClickSkill2);
    }

    /// <summary>
    /// Removes the handle added in OnInit; ClearGeneralObjects calls it before dropping references.
    /// </summary>
    private void OnClear()
    {
        Manager<BattleManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    /// <summary>
    /// Reference map positions 0 to 8 must match the order in the prefab's ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] referenceMap = collector.ReferenceMap;
        m_Btn_Skill1 = referenceMap[0] as CustomButton;
        m_Com_Skill1 = new Com_Skill();
        m_Com_Skill1.InitGeneralObjects(referenceMap[1] as ExportUI);
        m_Txt_Skill1 = referenceMap[2] as TextMeshProUGUI;
        m_Btn_Skill2 = referenceMap[3] as CustomButton;
        m_Com_Skill2 = new Com_Skill();
        m_Com_Skill2.InitGeneralObjects(referenceMap[4] as ExportUI);
        m_Txt_Skill2 = referenceMap[5] as TextMeshProUGUI;
        m_Btn_Auto = referenceMap[6] as CustomButton;
        m_Obj_Time = referenceMap[7] as GameObject;
        m_Txt_Time = referenceMap[8] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Btn_Skill1 = null;
        m_Com_Skill1.ClearGeneralObjects();
        m_Com_Skill1 = null;
        m_Txt_Skill1 = null;
        m_Btn_Skill2 = null;
        m_Com_Skill2.ClearGeneralObjects();
        m_Com_Skill2 = null;
        m_Txt_Skill2 = null;
        m_Btn_Auto = null;
        m_Obj_Time = null;
        m_Txt_Time = null;
    }

    private void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        if (type == BATTLE_TYPE_EVENT.SELECT_SKILL_CLOSE)
        {
            if (m_Select != null)
            {
                m_Select.SetActive(false);
            }
            m_Select = null;
        }
        else if (type == BATTLE_TYPE_EVENT.AUTO_CHANGE_ATTACK)
        {
            // AUTO_CHANGE_ATTACK reuses the second-slot path, so the payload goes to config entry
            // 1 or to the pet config, as OnSkill2Callback decides.
            Proto_TechData info = _obj as Proto_TechData;
            OnSkill2Callback(info);
        }
        else if (type == BATTLE_TYPE_EVENT.AUTO_COUNTDOWN_UI)
        {
            // A time of 0 hides the countdown, and any other value is shown as text; for example,
            // 15 displays "15".
            int time = (int)_obj;
            if (time == 0)
            {
                m_Obj_Time.gameObject.SetActive(false);
            }
            else
            {
                m_Obj_Time.gameObject.SetActive(true);
                m_Txt_Time.text = time.ToString();
            }
        }
        else if (type == BATTLE_TYPE_EVENT.SHOW_AUTO_UI)
        {
            bool isauto = (bool)_obj;
            // Only a true payload refreshes, while false leaves the skills and the button title
            // unchanged.
            if (isauto)
            {
                RefreshSkill();
                m_Btn_Auto.Title.text = "取消";
            }
        }
        else if (type == BATTLE_TYPE_EVENT.SETTING_AUTO_SWITCH)
        {
            RefreshSkill();
        }
        else if (type == BATTLE_TYPE_EVENT.BATTLE_RUN)
        {
            // When a round starts, the widget, skill buttons and labels all follow IsAutoBattle,
            // so in manual battle the whole widget is hidden.
            SetVisible(Manager<BattleManager>.Instance.IsAutoBattle);
            m_Btn_Skill1.gameObject.SetActive(Manager<BattleManager>.Instance.IsAutoBattle);
            m_Btn_Skill2.gameObject.SetActive(Manager<BattleManager>.Instance.IsAutoBattle);
            m_Txt_Skill1.gameObject.SetActive(Manager<BattleManager>.Instance.IsAutoBattle);
            m_Txt_Skill2.gameObject.SetActive(Manager<BattleManager>.Instance.IsAutoBattle);
        }
    }

    /// <summary>
    /// Falls back to the main player when AutoUid is empty, or when it names someone who is not
    /// both a multi member and on the team. The result is written back so that later calls and
    /// BattleManager share it.
    /// </summary>
    private string GetUid()
    {
        string uid = Manager<BattleManager>.Instance.AutoUid;
        if (string.IsNullOrEmpty(uid))
        {
            uid = PlayerDataHolder.MainPlayerUid;
        }
        else
        {
            if (!Manager<TeamManager>.Instance.IsMulti(uid) || !Manager<TeamManager>.Instance.IsTeam(uid))
            {
                uid = PlayerDataHolder.MainPlayerUid;
            }
        }
        Manager<BattleManager>.Instance.AutoUid = uid;
        return uid;
    }

    /// <summary>
    /// Redraws both slot icons from the stored auto config. The labels depend on battlePetID: a
    /// value above -1 gives the character and pet labels, and -1 gives the first- and second-action
    /// labels.
    /// </summary>
    private void RefreshSkill()
    {
        string uid = GetUid();
        PlayerData data = PlayerDataHolder.GetPlayerFromUid(uid);
        m_Txt_Skill1.gameObject.SetActive(true);
        m_Txt_Skill2.gameObject.SetActive(true);
        Proto_TechData info;
        Proto_BattleConfig config = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 0);
        info = Manager<BattleManager>.Instance.GetSkill(uid, 0, 0, config);
        if (data.battlePetID > -1)
        {
            m_Txt_Skill1.text = "角色";
            m_Txt_Skill2.text = "宠物";
        }
        else
        {
            m_Txt_Skill1.text = "一动";
            m_Txt_Skill2.text = "二动";
        }
        // A missing or unusable tech clears the slot with Add(null) instead of showing an icon.
        if (info != null && info.Use)
        {
            m_ComSkills[0].SetData(info, null);
            m_ComSkills[0].m_Txt_Name.gameObject.SetActive(false);
        }
        else
        {
            m_ComSkills[0].Add(null);
        }
        // A GetAutoSkillType result of 0 means the second action is another player action from
        // config entry 1; otherwise the battle pet's config is used.
        if (Manager<BattleManager>.Instance.GetAutoSkillType(uid, 1) == 0)
        {
            config = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 1);
            info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 0, config);
            if (info != null && info.Use)
            {
                m_ComSkills[1].SetData(info, null);
                m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
            }
            else
            {
                m_ComSkills[1].Add(null);
            }
        }
        else
        {
            config = Manager<BattleManager>.Instance.GetAutoConfig(uid, 1, data.battlePetID);
            info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 1, config);
            if (info != null && info.Use)
            {
                m_ComSkills[1].SetData(info, null);
                m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
            }
            else
            {
                m_ComSkills[1].Add(null);
            }
        }
    }

    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// Rejected in PvP with a tip. Otherwise it sets the title for the new state and dispatches
    /// AUTO_OPERATION with the inverse of the current IsAutoBattle; this method does not change
    /// IsAutoBattle itself.
    /// </summary>
    private void OnClickAuto()
    {
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P)
        {
            Manager<NotifyManager>.Instance.Tip("PVP下不允许自动战斗哟");
        }
        else
        {
            if (Manager<BattleManager>.Instance.IsAutoBattle)
            {
                // If a command is already running, the switch to manual takes effect next round,
                // so the user gets a tip.
                if (Manager<BattleManager>.Instance.CmdRunningFlag)
                {
                    Manager<NotifyManager>.Instance.Tip("下回合进入手动操作");
                }
                m_Btn_Auto.Title.text = "自动";
            }
            else
            {
                m_Btn_Auto.Title.text = "取消";
            }
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, !Manager<BattleManager>.Instance.IsAutoBattle);
        }
    }

    private void OnClickMore()
    {
        UIManager.GetUIPanel<CommonlyPanel>().Open(CommonlyPanel.COMMONLY_TYPE.IS_HAIDAO);
    }

    private void OnClickSkill1()
    {
        // Passes the slot's current tech as the panel's info, then moves the select highlight from
        // any previous slot to this one.
        string uid = GetUid();
        UIManager.GetUIPanel<BattleSkillPanel>().Open(uid, BATTLE_SKILL_OPERATION.AUTO_ONE, OnSkill1Callback, m_Com_Skill1.GetTechData(), null);
        if (m_Select != null)
        {
            m_Select.SetActive(false);
        }
        m_Select = m_Com_Skill1.m_Obj_Select;
        m_Select.SetActive(true);
    }

    private void OnSkill1Callback(Proto_TechData info)
    {
        string uid = GetUid();
        // Maps the chosen tech to config entry 0. A match in the member's magic list gives Type 3
        // with that skill index and the tech's index, and the plain attack and defense ids give
        // Types 1 and 2 with zero indexes. Any other id leaves the entry as it was but still sends
        // it.
        bool flag = false;
        RepeatedField<Proto_BattleConfig> config_list = Manager<BattleManager>.Instance.PlayerAutoConfigs[uid].Config;
        Dictionary<int, MagicData> magic_list = PlayerDataHolder.GetMagicDatasFromUid(uid);
        // Reads magic_list with keys 0 to Count-1, so the dictionary keys must run contiguously
        // from 0, because a missing key throws KeyNotFoundException.
        for (int i = 0; i < magic_list.Count; i++)
        {
            if (magic_list[i].skillId == info.SkillId)
            {
                config_list[0].Type = 3;
                config_list[0].Skillindex = i;
                config_list[0].Techindex = info.Index;
                flag = true;
                break;
            }
        }
        if (!flag)
        {
            if (info.SkillId == BattleManager.BATTLE_ATTACK)
            {
                config_list[0].Type = 1;
                config_list[0].Skillindex = 0;
                config_list[0].Techindex = 0;
            }
            else if (info.SkillId == BattleManager.BATTLE_DEFENSE)
            {
                config_list[0].Type = 2;
                config_list[0].Skillindex = 0;
                config_list[0].Techindex = 0;
            }
        }
        // Sends the updated entry, then reads the tech back from it to redraw slot 0.
        Manager<BattleManager>.Instance.SendBattleConfig(uid, 0, 0);
        info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 0, config_list[0]);
        if (info != null && info.Use)
        {
            m_ComSkills[0].SetData(info, null);
            m_ComSkills[0].m_Txt_Name.gameObject.SetActive(false);
        }
        else
        {
            m_ComSkills[0].Add(null);
        }
    }

    /// <summary>
    /// Applies the same mapping as OnSkill1Callback, but to the second action. When the second
    /// action belongs to the pet, the tech is matched against the pet's skill list instead, and
    /// Type 3 stores only the tech index.
    /// </summary>
    private void OnSkill2Callback(Proto_TechData info)
    {
        string uid = GetUid();
        if (Manager<BattleManager>.Instance.GetAutoSkillType(uid, 1) == 0)
        {
            bool flag = false;
            RepeatedField<Proto_BattleConfig> config_list = Manager<BattleManager>.Instance.PlayerAutoConfigs[uid].Config;
            Dictionary<int, MagicData> magic_list = PlayerDataHolder.GetMagicDatasFromUid(uid);
            for (int i = 0; i < magic_list.Count; i++)
            {
                if (magic_list[i].skillId == info.SkillId)
                {
                    config_list[1].Type = 3;
                    config_list[1].Skillindex = i;
                    config_list[1].Techindex = info.Index;
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                if (info.SkillId == BattleManager.BATTLE_ATTACK)
                {
                    config_list[1].Type = 1;
                    config_list[1].Skillindex = 0;
                    config_list[1].Techindex = 0;
                }
                else if (info.SkillId == BattleManager.BATTLE_DEFENSE)
                {
                    config_list[1].Type = 2;
                    config_list[1].Skillindex = 0;
                    config_list[1].Techindex = 0;
                }
            }
            Manager<BattleManager>.Instance.SendBattleConfig(uid, 0, 1);
            info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 0, config_list[1]);
            if (info != null && info.Use)
            {
                m_ComSkills[1].SetData(info, null);
                m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
            }
            else
            {
                m_ComSkills[1].Add(null);
            }
        }
        else
        {
            bool flag = false;
            short pet_id = PlayerDataHolder.GetPlayerFromUid(uid).battlePetID;
            PetData pet_data = PlayerDataHolder.GetPetDatasFromUid(uid)[pet_id];
            Proto_BattleConfig config = Manager<BattleManager>.Instance.GetAutoConfig(uid, 1, pet_id);
            // Null entries in PetSkills are skipped.
            for (int i = 0; i < pet_data.data.PetSkills.Count; i++)
            {
                Proto_TechData tech = pet_data.data.PetSkills[i];
                if ((tech != null) && (tech.SkillId == info.SkillId))
                {
                    flag = true;
                    config.Type = 3;
                    config.Skillindex = 0;
                    config.Techindex = tech.Index;
                    break;
                }
            }
            // An unmatched pet choice changes the config only for skill id 170, which becomes Type
            // 4 with zero indexes; any other id is sent unchanged.
            if (!flag)
            {
                if (info.SkillId == 170)
                {
                    config.Type = 4;
                    config.Skillindex = 0;
                    config.Techindex = 0;
                }
            }
            // The pet config is sent keyed by the battle pet id rather than by a slot number.
            Manager<BattleManager>.Instance.SendBattleConfig(uid, 1, pet_id);
            info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 1, config);
            if (info != null && info.Use)
            {
                m_ComSkills[1].SetData(info, null);
                m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
            }
            else
            {
                m_ComSkills[1].Add(null);
            }
        }
    }

    /// <summary>
    /// Mirrors OnClickSkill1 for the second slot, with OnSkill2Callback receiving the choice.
    /// </summary>
    private void OnClickSkill2()
    {
        string uid = GetUid();
        UIManager.GetUIPanel<BattleSkillPanel>().Open(uid, BATTLE_SKILL_OPERATION.AUTO_TWO, OnSkill2Callback, m_Com_Skill2.GetTechData(), null);
        if (m_Select != null)
        {
            m_Select.SetActive(false);
        }
        m_Select = m_Com_Skill2.m_Obj_Select;
        m_Select.SetActive(true);
    }
}
