/*
 * Drives the pet skill panel in two modes, chosen by the Type string of the server message. In
 * learning mode the panel lists the skills that can be learned; 前往学习 switches to the selected
 * pet's slot list, and confirming sends the message type, slot, NPC object index, skill index and
 * pet index. In forgetting mode it lists the pet's used skills, and a confirm box sends the
 * skill's own Index. RefreshSkillList owns the shared state m_ListType, selectCanLearnIndex and
 * petSkillIndex, and it reuses pooled row clones keyed by row index across both modes. Skill
 * manager events replace m_Info, and pet data events redraw the pet list.
 */
using Hotfix.Core;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宠物学习技能 / 宠物技能遗忘：服务器的技能消息（宠物学习技能、宠物技能遗忘）打开；
/// 学习：选技能 → 选宠物和技能栏 → 确定；遗忘：选宠物和技能 → 确定
/// </summary>
public class PetLearnSkillPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/petlearnskillpanel.prefab";
    public string GetResPath() { return RESPATH; }

    public ReferenceCollector collector;
    public Button m_Btn_Background;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_PetCanLearn;
    public CustomButton m_Btn_GoToLearn;
    public GameObject m_Obj_PetLearn;
    public CustomButton m_Btn_petBack;
    public CustomButton m_Btn_petSure;
    public GameObject m_Obj_delPet;
    public CustomButton m_Btn_delPetSure;
    public GameObject m_Obj_SelectPet;
    public CustomButton m_Btn_PrevPet;
    public CustomButton m_Btn_NextPet;
    public TextMeshProUGUI m_Txt_PetName;
    public ScrollRect m_URollv_SkillList;
    public Com_LearnSkillList m_Com_LearnSkillList;
    public Com_Empty m_Com_Empty;

    /// <summary>
    /// Binds only when the object carries a ReferenceCollector; otherwise every field stays unset.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj) { var refCollector = collectorObj.GetComponent<ReferenceCollector>(); if (refCollector != null) InitGeneralObjects(refCollector); }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Background = objs[0] as Button;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Btn_Close = objs[2] as CustomButton;
        m_Obj_PetCanLearn = objs[3] as GameObject;
        m_Btn_GoToLearn = objs[4] as CustomButton;
        m_Obj_PetLearn = objs[5] as GameObject;
        m_Btn_petBack = objs[6] as CustomButton;
        m_Btn_petSure = objs[7] as CustomButton;
        m_Obj_delPet = objs[8] as GameObject;
        m_Btn_delPetSure = objs[9] as CustomButton;
        m_Obj_SelectPet = objs[10] as GameObject;
        m_Btn_PrevPet = objs[11] as CustomButton;
        m_Btn_NextPet = objs[12] as CustomButton;
        m_Txt_PetName = objs[13] as TextMeshProUGUI;
        m_URollv_SkillList = objs[14] as ScrollRect;
        m_Com_LearnSkillList = new Com_LearnSkillList();
        // This row is the template that GetSkillObj clones; it never enters skillObjDict itself.
        m_Com_LearnSkillList.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[16] as ExportUI);
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null; m_Txt_Title = null; m_Btn_Close = null; m_Obj_PetCanLearn = null; m_Btn_GoToLearn = null; m_Obj_PetLearn = null; m_Btn_petBack = null; m_Btn_petSure = null; m_Obj_delPet = null; m_Btn_delPetSure = null;
        m_Obj_SelectPet = null; m_Btn_PrevPet = null; m_Btn_NextPet = null; m_Txt_PetName = null; m_URollv_SkillList = null;
        m_Com_LearnSkillList.ClearGeneralObjects(); m_Com_LearnSkillList = null;
        m_Com_Empty.ClearGeneralObjects(); m_Com_Empty = null;
    }

    /// <summary>
    /// The last skill message from the server; its Type picks the mode and its Skill list feeds
    /// learning mode.
    /// </summary>
    Proto_SC_Skill m_Info;
    /// <summary>
    /// Row in m_Info.Skill chosen for learning; -1 means none.
    /// </summary>
    int selectCanLearnIndex = -1;
    /// <summary>
    /// Index into PlayerDataHolder.petDatas of the pet shown; -1 when no pet qualifies.
    /// </summary>
    int petIndex = -1;
    /// <summary>
    /// Slot row chosen in a pet list; reset to -1 each time a pet list is redrawn.
    /// </summary>
    int petSkillIndex = -1;
    int npcObjIndex;
    SKILL_LIST_TYPE m_ListType;
    /// <summary>
    /// Pooled row clones keyed by row index; in forgetting mode the keys can have gaps where unused
    /// slots were skipped.
    /// </summary>
    private Dictionary<int, Com_LearnSkillList> skillObjDict;
    private MEventHandle m_EventHandle;

    public PetLearnSkillPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    public void Open(Proto_SC_Skill info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Background.onClick.AddListener(Close);
        skillObjDict = new Dictionary<int, Com_LearnSkillList>();
        // The handle is kept so that OnDestroy can unsubscribe the same handler.
        m_EventHandle = Manager<SkillManager>.Instance.OnEvent.Add(OnEvent);

        m_Btn_GoToLearn.onClick.AddListener(() =>
        {
            // Moving to the slot list needs a learnable skill already picked, because the final
            // send reads m_Info.Skill[selectCanLearnIndex].
            if (selectCanLearnIndex == -1)
            {
                Manager<NotifyManager>.Instance.Tip("请选择要学习的技能");
                return;
            }
            // Switching mode resets petSkillIndex, so a slot must be picked again on the slot
            // page.
            RefreshSkillList(SKILL_LIST_TYPE.PET_SKILL_LEARN);
        });
        m_Btn_petBack.onClick.AddListener(() =>
        {
            // Going back redraws the learnable list, which resets selectCanLearnIndex before row 0
            // is preset again.
            RefreshSkillList(SKILL_LIST_TYPE.CAN_LEARN_SKILL);
        });
        m_Btn_petSure.onClick.AddListener(OnPetSureBtnClick);
        m_Btn_delPetSure.onClick.AddListener(OnDelPetSureBtnClick);
        // Steps backward or forward through the valid pets, wrapping at both ends.
        m_Btn_PrevPet.onClick.AddListener(() => SelectPet(-1));
        m_Btn_NextPet.onClick.AddListener(() => SelectPet(1));

        PlayerDataHolder.OnPetDataChanged += OnPetDataChanged;
        // Both events go to the same handler because either one can change what the pet list
        // shows.
        PlayerDataHolder.OnPetSkillChanged += OnPetDataChanged;

        RefreshUI();
    }

    protected override void OnDestroy()
    {
        foreach (var kvp in skillObjDict)
        {
            kvp.Value.ClearGeneralObjects();
        }
        skillObjDict.Clear();
        skillObjDict = null;
        Manager<SkillManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;

        PlayerDataHolder.OnPetDataChanged -= OnPetDataChanged;
        PlayerDataHolder.OnPetSkillChanged -= OnPetDataChanged;

        // petIndex is reset so that the next open picks the first valid pet again in RefreshUI.
        selectCanLearnIndex = -1;
        petIndex = -1;
    }

    private void OnPetSureBtnClick()
    {
        // The checks run in order (pet, then slot, then skill), so only the first missing choice
        // is reported.
        if (petIndex < 0)
        {
            Manager<NotifyManager>.Instance.Tip("您尚未选择宠物");
            return;
        }
        if (petSkillIndex < 0)
        {
            Manager<NotifyManager>.Instance.Tip("您尚未选中替换技能位置");
            return;
        }
        if (selectCanLearnIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请重新选择要学习的技能");
            return;
        }
        // In learning mode petSkillIndex is the slot position, and the learned skill is named by
        // its Index field from the server list.
        Manager<SkillManager>.Instance.SendSkillMessage(m_Info.Type, petSkillIndex, npcObjIndex, m_Info.Skill[selectCanLearnIndex].Index, petIndex);
    }

    private void OnDelPetSureBtnClick()
    {
        if (petIndex < 0 || petSkillIndex < 0)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要遗忘的技能");
            return;
        }
        // In forgetting mode petSkillIndex is a position in PetSkills, because rows are keyed by
        // slot index.
        var skill = PlayerDataHolder.petDatas[petIndex].data.PetSkills[petSkillIndex];
        string msg = $"您是否确认遗忘技能【<color=#FF0000>{skill.Name}</color>】？";
        Manager<NotifyManager>.Instance.ShowMessageBox(msg, "", () =>
        {
            // Sends the skill's own Index rather than its slot position, and passes no learn-skill
            // argument.
            Manager<SkillManager>.Instance.SendSkillMessage(m_Info.Type, skill.Index, npcObjIndex, petIndex);
        }, "遗 忘", "");
    }

    /// <summary>
    /// 宠物或宠物技能变化，刷新宠物技能栏
    /// </summary>
    private void OnPetDataChanged(string uid)
    {
        // The learnable list comes from m_Info rather than pet data, so only the pet lists need a
        // redraw; the uid argument is not checked.
        if (m_ListType != SKILL_LIST_TYPE.CAN_LEARN_SKILL)
        {
            RefreshSkillList(m_ListType);
        }
    }

    private void RefreshUI()
    {
        // npcObjIndex is read from the message and goes with every request this panel sends.
        npcObjIndex = m_Info.Objindex;
        // The current pet is kept while it still passes IsPet; otherwise NextPet(-1, 1) scans from
        // slot 0 upward.
        if (petIndex < 0 || !IsPet(petIndex))
        {
            petIndex = NextPet(-1, 1);
        }
        // Other Type values leave the list and sections as they were.
        if (m_Info.Type == "宠物学习技能")
        {
            RefreshSkillList(SKILL_LIST_TYPE.CAN_LEARN_SKILL);
        }
        else if (m_Info.Type == "宠物技能遗忘")
        {
            RefreshSkillList(SKILL_LIST_TYPE.PET_SKILL_DEL);
        }
    }

    private void OnEvent(SKILL_EVENT_TYPE type, object obj)
    {
        switch (type)
        {
            case SKILL_EVENT_TYPE.PET:
                // A PET event replaces the whole message, so the skill list and mode are rebuilt
                // from the new data.
                m_Info = obj as Proto_SC_Skill;
                RefreshUI();
                break;
        }
    }

    private bool IsPet(int index)
    {
        var pets = PlayerDataHolder.petDatas;
        // A slot counts as a pet only when it is in range, not null, has a non-zero useFlag and
        // carries data.
        return index >= 0 && index < pets.Count && pets[index] != null && pets[index].useFlag != 0 && pets[index].data != null;
    }

    /// <summary>
    /// 从 from 起按 step 方向找下一只宠物，没有时返回 -1
    /// </summary>
    private int NextPet(int from, int step)
    {
        int count = PlayerDataHolder.petDatas.Count;
        for (int n = 1; n <= count; n++)
        {
            // Double modulo wraps negative values; with 4 pets, from 0 and step -1 give ((-1 % 4)
            // + 4) % 4 = 3. At n equal to count the scan returns to from itself, so a lone valid
            // pet is found again. With zero pets the loop never runs and the method returns -1.
            int index = ((from + step * n) % count + count) % count;
            if (IsPet(index))
            {
                return index;
            }
        }
        return -1;
    }

    private void SelectPet(int step)
    {
        int next = NextPet(petIndex, step);
        if (next < 0)
        {
            // With no valid pet, the selection and the list stay as they are.
            return;
        }
        petIndex = next;
        RefreshSkillList(m_ListType);
    }

    enum SKILL_LIST_TYPE
    {
        /// <summary>
        /// 可学习技能
        /// </summary>
        CAN_LEARN_SKILL,

        /// <summary>
        /// 宠物技能栏
        /// </summary>
        PET_SKILL_LEARN,

        /// <summary>
        /// 宠物技能 遗忘
        /// </summary>
        PET_SKILL_DEL,
    }

    /// <summary>
    /// 刷新技能列表
    /// </summary>
    private void RefreshSkillList(SKILL_LIST_TYPE type)
    {
        m_ListType = type;
        // Each pooled row is hidden and stripped of listeners before its toggle is turned off, so
        // clearing the old selection runs no old handler.
        foreach (var kvp in skillObjDict)
        {
            kvp.Value.collector.gameObject.SetActive(false);
            kvp.Value.toggle.onValueChanged.RemoveAllListeners();
            if (kvp.Value.toggle.isOn)
            {
                kvp.Value.toggle.isOn = false;
            }
        }

        m_Obj_PetCanLearn.gameObject.SetActive(type == SKILL_LIST_TYPE.CAN_LEARN_SKILL);
        m_Obj_PetLearn.gameObject.SetActive(type == SKILL_LIST_TYPE.PET_SKILL_LEARN);
        m_Obj_delPet.gameObject.SetActive(type == SKILL_LIST_TYPE.PET_SKILL_DEL);
        // The pet picker shows in both pet modes and is hidden only for the learnable list.
        m_Obj_SelectPet.gameObject.SetActive(type != SKILL_LIST_TYPE.CAN_LEARN_SKILL);

        if (type == SKILL_LIST_TYPE.CAN_LEARN_SKILL)
        {
            selectCanLearnIndex = -1;
            m_Txt_Title.text = "学习宠物技能";
            // The empty placeholder shows when the server offered no learnable skills.
            m_Com_Empty.collector.gameObject.SetActive(m_Info.Skill.Count < 1);
            for (int i = 0; i < m_Info.Skill.Count; ++i)
            {
                // The loop variable is copied so that each row's listener keeps its own row
                // number.
                int index = i;
                var skillObj = GetSkillObj(index);
                skillObj.collector.gameObject.SetActive(true);
                skillObj.SetData(m_Info.Skill[i], m_Info.KUid);
                skillObj.toggle.onValueChanged.AddListener((ison) =>
                {
                    skillObj.SetSelectBg(ison);
                    if (ison)
                    {
                        selectCanLearnIndex = index;
                    }
                });
            }
            if (m_Info.Skill.Count > 0)
            {
                // Row 0 exists here because the loop above created it through GetSkillObj.
                skillObjDict[0].toggle.IsOn = true;
            }
            return;
        }

        // The slot choice is cleared on every pet-list draw, including after a pet change or a
        // data event.
        petSkillIndex = -1;
        m_Txt_Title.text = type == SKILL_LIST_TYPE.PET_SKILL_LEARN ? "选择栏位" : "遗忘技能";
        // With no valid pet, the name is blanked and only the placeholder shows; all rows stay
        // hidden from the reset above.
        if (petIndex < 0 || !IsPet(petIndex))
        {
            m_Txt_PetName.text = "";
            m_Com_Empty.collector.gameObject.SetActive(true);
            return;
        }
        var pet = PlayerDataHolder.petDatas[petIndex].data;
        m_Txt_PetName.text = pet.Name;
        m_Com_Empty.collector.gameObject.SetActive(false);

        int first = -1;
        // Learning mode shows every slot the pet has, and forgetting mode shows the filled skill
        // entries; for example, with Slot 4 and two used skills, learning shows rows 0 to 3 with
        // rows 2 and 3 empty, while forgetting shows rows 0 and 1.
        int slots = type == SKILL_LIST_TYPE.PET_SKILL_LEARN ? pet.Slot : pet.PetSkills.Count;
        for (int i = 0; i < slots; i++)
        {
            int index = i;
            // Slots past the end of PetSkills have no skill and are drawn as empty.
            var skill = index < pet.PetSkills.Count ? pet.PetSkills[index] : null;
            bool used = skill != null && skill.Use;
            if (type == SKILL_LIST_TYPE.PET_SKILL_DEL && !used)
            {
                continue;
            }
            // first records the lowest shown row so that a row present in skillObjDict is preset.
            if (first == -1)
            {
                first = index;
            }
            var skillObj = GetSkillObj(index);
            skillObj.collector.gameObject.SetActive(true);
            if (used)
            {
                SetPetSkill(skillObj, skill);
            }
            else
            {
                skillObj.SetEmpty();
            }
            skillObj.toggle.onValueChanged.AddListener((ison) =>
            {
                if (ison)
                {
                    petSkillIndex = index;
                }
            });
        }
        if (first != -1)
        {
            skillObjDict[first].toggle.IsOn = true;
        }
    }

    private void SetPetSkill(Com_LearnSkillList skillObj, Proto_TechData skill)
    {
        // An occupied slot shows its name, icon and level, with the lock and price parts hidden
        // and the position text cleared.
        skillObj.m_Obj_NotEmpty.SetActive(true);
        skillObj.m_Obj_Empty.SetActive(false);
        skillObj.m_Btn_Lock.gameObject.SetActive(false);
        skillObj.m_Com_Money.collector.gameObject.SetActive(false);
        skillObj.m_Txt_Name.text = skill.Name;
        skillObj.m_Txt_Position.text = "";
        skillObj.m_Com_Skill.SetSkillIcon(skill.SkillId);
        skillObj.m_Com_Skill.SetLevel(skill.Level);
    }

    private Com_LearnSkillList GetSkillObj(int index)
    {
        // A row is cloned from the template under the scroll content the first time an index is
        // needed, and then reused.
        if (!skillObjDict.ContainsKey(index))
        {
            var skillItem = m_Com_LearnSkillList.collector.gameObject;
            var newSkillObj = GameObject.Instantiate(skillItem, m_URollv_SkillList.content);
            Com_LearnSkillList skillObj = new Com_LearnSkillList();
            skillObj.InitGeneralObjects(newSkillObj);

            skillObjDict.Add(index, skillObj);
        }
        // Listeners are cleared on every fetch, so callers must add theirs after calling this
        // method.
        skillObjDict[index].toggle.onValueChanged.RemoveAllListeners();
        return skillObjDict[index];
    }
}
