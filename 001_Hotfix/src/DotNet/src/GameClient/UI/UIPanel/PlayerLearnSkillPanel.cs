/*
 * Runs a popup that lets the main player learn a skill offered in a Proto_SC_Skill message or
 * forget one of their own skills, and sends the choice through SkillManager. Open stores the
 * message, OnShow wires the buttons and subscribes to SkillManager and PlayerDataHolder events,
 * and RefreshUI picks the starting list from m_Info.Type. RefreshSkillList draws every list view
 * from one pool of row objects in skillObjDict, keyed by row position, so the offered-skill list,
 * the slot list and the forget list reuse the same rows. Learning takes two picks: an offered
 * skill (selectCanLearnIndex), then a slot (playerIndex), and the sure button sends both.
 * OnDestroy removes the subscriptions and clears the pooled rows.
 */
using cfg.Skill;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerLearnSkillPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/playerlearnskillpanel.prefab";
    public string GetResPath() { return RESPATH; }

    public ReferenceCollector collector;
    public Button m_Btn_Background;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_PlayerCanLearn;
    public CustomButton m_Btn_GoToLearn;
    public GameObject m_Obj_PlayerLearn;
    public CustomButton m_Btn_playerBack;
    public CustomButton m_Btn_playerSure;
    public GameObject m_Obj_delPlayer;
    public CustomButton m_Btn_delPlayerSure;
    public ScrollRect m_URollv_SkillList;
    public Com_LearnSkillList m_Com_LearnSkillList;
    public Com_Empty m_Com_Empty;

    /// <summary>
    /// Does nothing when the object carries no ReferenceCollector, which leaves every field null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj) { var refCollector = collectorObj.GetComponent<ReferenceCollector>(); if (refCollector != null) InitGeneralObjects(refCollector); }
    /// <summary>
    /// Binds fields by fixed position in the collector's ReferenceMap, so this order must match the
    /// references stored on the prefab. A mismatched slot makes the as-cast yield null. Entries 11
    /// and 12 are wrapped in new component objects that bind themselves from their ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Background = objs[0] as Button;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Btn_Close = objs[2] as CustomButton;
        m_Obj_PlayerCanLearn = objs[3] as GameObject;
        m_Btn_GoToLearn = objs[4] as CustomButton;
        m_Obj_PlayerLearn = objs[5] as GameObject;
        m_Btn_playerBack = objs[6] as CustomButton;
        m_Btn_playerSure = objs[7] as CustomButton;
        m_Obj_delPlayer = objs[8] as GameObject;
        m_Btn_delPlayerSure = objs[9] as CustomButton;
        m_URollv_SkillList = objs[10] as ScrollRect;
        // This bound row serves as the template that GetSkillObj clones for each visible row.
        m_Com_LearnSkillList = new Com_LearnSkillList();
        m_Com_LearnSkillList.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[12] as ExportUI);
    }
    /// <summary>
    /// Drops every bound reference and lets the two sub-components clear their own. The cloned rows
    /// in skillObjDict are cleared separately in OnDestroy.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null; m_Txt_Title = null; m_Btn_Close = null; m_Obj_PlayerCanLearn = null; m_Btn_GoToLearn = null; m_Obj_PlayerLearn = null; m_Btn_playerBack = null; m_Btn_playerSure = null; m_Obj_delPlayer = null; m_Btn_delPlayerSure = null; m_URollv_SkillList = null;
        m_Com_LearnSkillList.ClearGeneralObjects(); m_Com_LearnSkillList = null;
        m_Com_Empty.ClearGeneralObjects(); m_Com_Empty = null;
    }


    /// <summary>
    /// The last skill message received; it is replaced on each SkillManager PLAYER event.
    /// </summary>
    Proto_SC_Skill m_Info;
    /// <summary>
    /// Position in m_Info.Skill of the chosen offered skill, or -1 for none. It is kept while the
    /// slot list is shown so that the sure button can still read it.
    /// </summary>
    int selectCanLearnIndex = -1;
    /// <summary>
    /// Position of the chosen row in the slot list or the forget list, or -1 for none.
    /// </summary>
    int playerIndex = -1;
    /// <summary>
    /// Copied from m_Info.Objindex on each RefreshUI and passed unchanged in every SkillManager
    /// request.
    /// </summary>
    int npcObjIndex;
    /// <summary>
    /// Pool of cloned row objects keyed by row position. When a list gets shorter, its extra rows
    /// are hidden, not destroyed.
    /// </summary>
    private Dictionary<int, Com_LearnSkillList> skillObjDict;
    private MEventHandle m_EventHandle;
    /// <summary>
    /// Cleared while RefreshSkillList rebuilds rows, so programmatic preselection does not pop the
    /// skill tip. Only a selection made while this is true shows the tip.
    /// </summary>
    bool showTip = true;

    public PlayerLearnSkillPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// The message must be set before Open, because OnShow calls RefreshUI, which reads m_Info.Type
    /// and m_Info.Objindex.
    /// </summary>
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
        // Keeps the handle so that OnDestroy can remove the same listener.
        m_EventHandle = Manager<SkillManager>.Instance.OnEvent.Add(OnEvent);

        // Moves from the offered list to the slot list. The selected skill index survives the
        // switch because only the CAN_LEARN_SKILL branch resets it.
        m_Btn_GoToLearn.onClick.AddListener(() => {
            if (selectCanLearnIndex == -1)
            {
                Manager<NotifyManager>.Instance.Tip("请选择要学习的技能");
                return;
            }


            RefreshSkillList(SKILL_LIST_TYPE.SELF_SKILL_LEARN);
        });
        m_Btn_playerSure.onClick.AddListener(OnplayerSureBtnClick);
        // Going back rebuilds the offered list, which resets the selection and preselects the
        // first entry again.
        m_Btn_playerBack.onClick.AddListener(() =>
        {
            RefreshSkillList(SKILL_LIST_TYPE.CAN_LEARN_SKILL);
        });
        m_Btn_delPlayerSure.onClick.AddListener(OndelPlayerSureBtnClick);

        // Both subscriptions are removed in OnDestroy. While the panel is open they keep the slot
        // and forget lists in step with the player's data.
        PlayerDataHolder.OnMagicDataChanged += OnMagicDataChanged;
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;

        RefreshUI();
    }

    protected override void OnDestroy()
    {
        // Clears the pooled rows' references. The cloned GameObjects themselves are not destroyed
        // here.
        foreach (var kvp in skillObjDict)
        {
            kvp.Value.ClearGeneralObjects();
        }
        skillObjDict.Clear();
        skillObjDict = null;
        Manager<SkillManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;

        PlayerDataHolder.OnMagicDataChanged -= OnMagicDataChanged;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;

        // Resets the selection and the tip flag, which RefreshSkillList does not restore on every
        // path, so a reopened panel starts with no offered skill chosen.
        selectCanLearnIndex = -1;
        showTip = true;
    }

    /// <summary>
    /// Sends the learn request with the message type, the chosen slot position, npcObjIndex, the
    /// offered skill's own Index field (not its list position) and a trailing 0. Both selections
    /// must be set; each missing one gives its own tip and nothing is sent.
    /// </summary>
    private void OnplayerSureBtnClick()
    {
        if (playerIndex < 0)
        {
            Manager<NotifyManager>.Instance.Tip("您尚未选中替换技能位置");
            return;
        }
        if (selectCanLearnIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请重新选择要学习的技能");
            return;
        }
        Manager<SkillManager>.Instance.SendSkillMessage(m_Info.Type, playerIndex, npcObjIndex, m_Info.Skill[selectCanLearnIndex].Index, 0);
    }
    /// <summary>
    /// Acts only when a row is selected. The name in the confirmation text comes from
    /// PlayerDataHolder.magicDatas at playerIndex.
    /// </summary>
    private void OndelPlayerSureBtnClick()
    {
        if (playerIndex != -1)
        {
            MagicData magicData = PlayerDataHolder.magicDatas[playerIndex];
            string msg = $"您是否确认遗忘技能【<color=#FF0000>{magicData.name}</color>】？";
            Manager<NotifyManager>.Instance.ShowMessageBox(msg, "", () =>
            {
                Manager<SkillManager>.Instance.SendSkillMessage(m_Info.Type, PlayerDataHolder.magicDatas[playerIndex].index, npcObjIndex, 0);
            }, "遗 忘", "");
        }
    }

    /// <summary>
    /// 技能变化刷新
    /// </summary>
    /// <param name="magicDatas"></param>
    private void OnMagicDataChanged(Dictionary<int, MagicData> magicDatas)
    {
        // Rebuilds only the view that is visible. The offered list depends on m_Info, not on the
        // player's skills, so it is left alone.
        if (m_Obj_PlayerLearn.gameObject.activeSelf)
        {
            RefreshSkillList(SKILL_LIST_TYPE.SELF_SKILL_LEARN);
            return;
        }
        if (m_Obj_delPlayer.gameObject.activeSelf)
        {
            RefreshSkillList(SKILL_LIST_TYPE.SELF_SKILL_DEL);
        }
    }

    /// <summary>
    /// 角色数据变化，主要是技能栏数变更，刷新页面
    /// </summary>
    private void OnPlayerDataChanged(string uid)
    {
        // Only the slot list reads HaveSkillLimit, so it is the only view rebuilt here.
        if (m_Obj_PlayerLearn.gameObject.activeSelf)
        {
            RefreshSkillList(SKILL_LIST_TYPE.SELF_SKILL_LEARN);
        }
    }

    private void RefreshUI()
    {
        // Clears the slot choice before rebuilding; selectCanLearnIndex is reset inside the
        // CAN_LEARN_SKILL branch instead.
        playerIndex = -1;
        npcObjIndex = 0;
        npcObjIndex = m_Info.Objindex;
        // Any other Type value leaves the current view unchanged.
        if (m_Info.Type == "人物学习技能")
        {
            RefreshSkillList(SKILL_LIST_TYPE.CAN_LEARN_SKILL);
        }
        else if (m_Info.Type == "人物技能遗忘")
        {
            RefreshSkillList(SKILL_LIST_TYPE.SELF_SKILL_DEL);
        }
    }

    private void OnEvent(SKILL_EVENT_TYPE type, object obj)
    {
        switch (type)
        {
            case SKILL_EVENT_TYPE.PLAYER:
                // A new message from SkillManager replaces the stored one and restarts the panel
                // in the mode its Type names.
                m_Info = obj as Proto_SC_Skill;
                RefreshUI();
                break;
        }
    }





    /// <summary>
    /// Selects which of the three views RefreshSkillList draws. Only the matching container among
    /// m_Obj_PlayerCanLearn, m_Obj_PlayerLearn and m_Obj_delPlayer is shown.
    /// </summary>
    enum SKILL_LIST_TYPE
    {
        /// <summary>
        /// 可学习技能
        /// </summary>
        CAN_LEARN_SKILL,

        /// <summary>
        /// 角色技能
        /// </summary>
        SELF_SKILL_LEARN,

        /// <summary>
        /// 角色技能 遗忘
        /// </summary>
        SELF_SKILL_DEL,
    }

    /// <summary>
    /// 刷新技能列表
    /// </summary>
    private void RefreshSkillList(SKILL_LIST_TYPE type)
    {
        // Resets every pooled row: it is hidden, its toggle listeners are removed, its toggle is
        // turned off and its lock button is cleared. Listeners are removed before the toggle turns
        // off so the reset cannot change a selection or pop a tip. Turning toggles off also lets a
        // later turn-on count as a change.
        foreach (var kvp in skillObjDict)
        {
            kvp.Value.collector.gameObject.SetActive(false);
            kvp.Value.toggle.onValueChanged.RemoveAllListeners();
            if (kvp.Value.toggle.isOn)
            {
                kvp.Value.toggle.isOn = false;
            }
            kvp.Value.m_Btn_Lock.onClick.RemoveAllListeners();
        }

        showTip = false;

        switch (type)
        {
            case SKILL_LIST_TYPE.CAN_LEARN_SKILL:
                {
                    selectCanLearnIndex = -1;
                    m_Txt_Title.text = "学习职业技能";
                    m_Obj_PlayerCanLearn.gameObject.SetActive(true);
                    m_Obj_PlayerLearn.gameObject.SetActive(false);
                    m_Obj_delPlayer.gameObject.SetActive(false);
                    // With no offered skills, only the empty placeholder is shown and no row is
                    // preselected.
                    if (m_Info.Skill.Count < 1)
                    {
                        m_Com_Empty.collector.gameObject.gameObject.SetActive(true);
                        return;
                    }
                    else
                    {
                        m_Com_Empty.collector.gameObject.gameObject.SetActive(false);
                    }

                    for (int i = 0; i < m_Info.Skill.Count; ++i)
                    {
                        var itemInfo = m_Info.Skill[i];

                        // Copies the loop variable so each listener keeps its own row position.
                        int index = i;
                        var skillObj = GetSkillObj(index);
                        skillObj.collector.gameObject.SetActive(true);
                        skillObj.SetData(itemInfo, m_Info.KUid);

                        // Selecting a row records its position. ShowSkill runs only while showTip
                        // is true, that is, on selections made after the rebuild.
                        skillObj.toggle.onValueChanged.AddListener((ison) =>
                        {
                            skillObj.SetSelectBg(ison);
                            if (ison)
                            {
                                selectCanLearnIndex = index;

                                if (showTip)
                                {
                                    // A fixed position passed to ShowSkill, the same in all three
                                    // views.
                                    var pos = new Vector2(-412, 55);
                                    Manager<SkillManager>.Instance.ShowSkill(m_Info.Skill[index], pos);
                                }
                            }
                        });
                    }
                    if (m_Info.Skill.Count > 0)
                    {
                        // Preselects the first offered skill while showTip is false, so its
                        // listener sets selectCanLearnIndex to 0 without showing a tip.
                        skillObjDict[0].toggle.IsOn = true;
                    }

                }
                break;
            case SKILL_LIST_TYPE.SELF_SKILL_LEARN:
                {
                    playerIndex = -1;
                    m_Txt_Title.text = "选择栏位";
                    m_Obj_PlayerCanLearn.gameObject.SetActive(false);
                    m_Obj_PlayerLearn.gameObject.SetActive(true);
                    m_Obj_delPlayer.gameObject.SetActive(false);

                    // Rows follow the main player's skill list position by position; there are no
                    // rows beyond its Count.
                    var playerSkills = PlayerDataHolder.GetMagicDatasFromUid(PlayerDataHolder.MainPlayerUid);

                    var playerData = PlayerDataHolder.playerData;
                    for (int i = 0; i < playerSkills.Count; i++)
                    {
                        var index = i;


                        var skillObj = GetSkillObj(index);
                        skillObj.collector.gameObject.SetActive(true);
                        // Positions below HaveSkillLimit are open slots and the rest are locked.
                        // For example, with 6 entries and a limit of 4, rows 0–3 can be picked,
                        // and rows 4–5 show a lock whose button asks RoleManager for another slot.
                        if (index < playerData.HaveSkillLimit)
                        {
                            var info = playerSkills[index];

                            // A filled slot (useFlag 1) shows its skill and a tip when picked. Any
                            // other entry is shown empty but can still be picked as the target.
                            if (info != null && info.useFlag == 1)
                            {
                                skillObj.SetData(info);
                                skillObj.toggle.onValueChanged.AddListener((ison) =>
                                {
                                    if (ison)
                                    {
                                        playerIndex = index;

                                        if (showTip && playerSkills[index] != null && playerSkills[index].useFlag == 1)
                                        {
                                            var pos = new Vector2(-412, 55);
                                            Manager<SkillManager>.Instance.ShowSkill(playerSkills[index], pos);
                                        }
                                    }
                                });
                            }
                            else
                            {
                                skillObj.SetEmpty();
                                skillObj.toggle.onValueChanged.AddListener((ison) =>
                                {
                                    if (ison)
                                    {
                                        playerIndex = index;
                                    }
                                });
                            }
                        }
                        else
                        {

                            skillObj.SetLock();
                            skillObj.m_Btn_Lock.onClick.AddListener(() =>
                            {
                                Manager<RoleManager>.Instance.SendPlayerSkills("新增技能栏", m_Info.KUid);
                            });
                        }
                    }
                    // Preselects row 0. If row 0 is locked it has no toggle listener, because
                    // GetSkillObj removed them, so playerIndex stays -1 until the player picks a
                    // slot.
                    skillObjDict[0].toggle.IsOn = true;
                }
                break;
            case SKILL_LIST_TYPE.SELF_SKILL_DEL:
                {
                    playerIndex = -1;
                    m_Txt_Title.text = "遗忘技能";
                    m_Obj_PlayerCanLearn.gameObject.SetActive(false);
                    m_Obj_PlayerLearn.gameObject.SetActive(false);
                    m_Obj_delPlayer.gameObject.SetActive(true);
                    var playerSkills = PlayerDataHolder.GetMagicDatasFromUid(PlayerDataHolder.MainPlayerUid);

                    // Position of the first shown row, used for preselection. It stays -1 when
                    // nothing can be forgotten.
                    int su = -1;
                    for (int i = 0; i < playerSkills.Count; i++)
                    {
                        var index = i;
                        // Only non-null entries with a nonzero useFlag get a row; other positions
                        // keep the hidden state set by the reset loop. A tip still appears only
                        // for useFlag 1.
                        if (playerSkills[index] != null && playerSkills[index].useFlag != 0)
                        {
                            if (su == -1)
                            {
                                su = index;
                            }

                            var skillObj = GetSkillObj(index);
                            skillObj.SetData(playerSkills[index]);
                            skillObj.collector.gameObject.SetActive(true);
                            skillObj.toggle.onValueChanged.AddListener((ison) =>
                            {
                                if (ison)
                                {
                                    playerIndex = index;

                                    var info = playerSkills[index];
                                    if (showTip && info != null && info.useFlag == 1)
                                    {
                                        var pos = new Vector2(-412, 55);
                                        Manager<SkillManager>.Instance.ShowSkill(playerSkills[index], pos);
                                    }
                                }
                            });
                        }
                    }
                    if (su != -1)
                    {
                        // Preselects the first forgettable skill. With none, playerIndex stays -1
                        // and the sure button does nothing.
                        skillObjDict[su].toggle.IsOn = true;
                    }
                }
                break;
        }


        // Re-enables tips for later selections. The empty-list branch returns before this line.
        showTip = true;
    }

    /// <summary>
    /// Returns the pooled row for a position, cloning the template under the scroll content on
    /// first use. It strips the row's toggle listeners so that the caller attaches the only one.
    /// Lock button listeners are left to the reset loop in RefreshSkillList.
    /// </summary>
    private Com_LearnSkillList GetSkillObj(int index)
    {
        if (!skillObjDict.ContainsKey(index))
        {
            var skillItem = m_Com_LearnSkillList.collector.gameObject;
            var newSkillObj = GameObject.Instantiate(skillItem, m_URollv_SkillList.content);
            Com_LearnSkillList skillObj = new Com_LearnSkillList();
            skillObj.InitGeneralObjects(newSkillObj);

            skillObjDict.Add(index, skillObj);
        }
        skillObjDict[index].toggle.onValueChanged.RemoveAllListeners();
        return skillObjDict[index];
    }
}
