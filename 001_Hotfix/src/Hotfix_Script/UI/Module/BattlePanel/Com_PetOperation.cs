
/*
 * Runs the pet's command bar in a battle: it binds widgets from a ReferenceCollector by fixed slot
 * and reports the player's choice through one callback. The choices are attack, defense, a spell
 * from BattleSkillPanel, a quick-cast skill, or auto battle. SetData must run before any click,
 * because it stores the uid and callback, decides whether the quick-cast button shows, and caches
 * the attack and defense techs those buttons send. Each choice hides the bar, and a shared timer
 * id blocks the skill panel from being reopened by repeated clicks for a short window.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;



public class Com_PetOperation : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_petoperation.prefab";

    public ReferenceCollector collector;
    /// <summary>
    /// 自动战斗
    /// </summary>
    public CustomButton m_Btn_AutoFight;
    /// <summary>
    /// 防御
    /// </summary>
    public CustomButton m_Btn_Def;
    public GameObject m_Obj_DefSelect;
    /// <summary>
    /// 撤回
    /// </summary>
    public CustomButton m_Btn_Revoke;
    /// <summary>
    /// 物理攻击
    /// </summary>
    public CustomButton m_Btn_Attack;
    public GameObject m_Obj_UnAttck;
    public GameObject m_Obj_Attck;
    public GameObject m_Obj_AttckSelect;
    /// <summary>
    /// 法术技能
    /// </summary>
    public CustomButton m_Btn_Skill;
    public GameObject m_Obj_UnSkill;
    public GameObject m_Obj_Skill;
    public GameObject m_Obj_SkillSelect;

    public CustomButton m_Btn_Fast;

    public Com_Skill m_Com_Skill;

    #region 回调事件
    /// <summary>
    /// Code 0 carries a chosen tech (attack, defense, spell or quick-cast); code 1 with null
    /// requests auto battle.
    /// </summary>
    private Action<int, Proto_TechData> m_Callback;
    #endregion

    #region 缓存数据
    /// <summary>
    /// Filled by CheckSkillAtkAndDef only when the active pet has the basic attack skill; it is not
    /// reset there beforehand.
    /// </summary>
    public Proto_TechData AttackInfo;
    private Proto_TechData m_Def;
    private string m_Uid;
    /// <summary>
    /// Nonzero while the anti-double-click timer is pending; the timer's own callback puts it back
    /// to 0.
    /// </summary>
    private int m_TimeId;
    #endregion

    #region 生命周期相关
    private Proto_TechData m_FastSkill;
    void OnInit()
    {
        //绑定事件
        m_Btn_Revoke.onClick.AddListener(OnClickRevoke);
        m_Btn_AutoFight.onClick.AddListener(OnClickAuto);
        m_Btn_Skill.onClick.AddListener(OnClickSkill);
        m_Btn_Attack.onClick.AddListener(OnClickAttack);
        m_Btn_Def.onClick.AddListener(OnClickDefense);
        m_Btn_Fast.onClick.AddListener(OnClickFast);
    }

    void OnClear()
    {
        m_FastSkill = null;
        m_Callback = null;
        AttackInfo = null;
        m_Def = null;
        m_Uid = "";
        // Only a pending timer is killed; 0 means nothing is scheduled.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
        }
        m_TimeId = 0;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refer = collectorObj.GetComponent<ReferenceCollector>();
        if (refer != null)
        {
            InitGeneralObjects(refer);
        }
    }

    /// <summary>
    /// Slot order must match the prefab's ReferenceCollector: slots 0 to 12 are buttons and state
    /// objects, and slot 13 is the ExportUI for the quick-cast Com_Skill. OnInit runs last so every
    /// button is assigned before its listener is added.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_AutoFight = objs[0] as CustomButton;  //自动战斗
        this.m_Btn_Def = objs[1] as CustomButton;  //防御
        this.m_Obj_DefSelect = objs[2] as GameObject;
        this.m_Btn_Revoke = objs[3] as CustomButton;  //收回
        this.m_Btn_Attack = objs[4] as CustomButton;  //物理攻击
        this.m_Obj_UnAttck = objs[5] as GameObject;
        this.m_Obj_Attck = objs[6] as GameObject;
        this.m_Obj_AttckSelect = objs[7] as GameObject;
        this.m_Btn_Skill = objs[8] as CustomButton;  //技能
        this.m_Obj_UnSkill = objs[9] as GameObject;
        this.m_Obj_Skill = objs[10] as GameObject;
        this.m_Obj_SkillSelect = objs[11] as GameObject;
        this.m_Btn_Fast = objs[12] as CustomButton;
        this.m_Com_Skill = new Com_Skill();
        m_Com_Skill.InitGeneralObjects(objs[13] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Btn_AutoFight = null;  //自动战斗
        this.m_Btn_Def = null;  //防御
        this.m_Obj_DefSelect = null;
        this.m_Btn_Revoke = null;  //收回
        this.m_Btn_Attack = null;  //物理攻击
        this.m_Obj_UnAttck = null;
        this.m_Obj_Attck = null;
        this.m_Obj_AttckSelect = null;
        this.m_Btn_Skill = null;  //技能
        this.m_Obj_UnSkill = null;
        this.m_Obj_Skill = null;
        this.m_Obj_SkillSelect = null;
        this.m_Btn_Fast = null;
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
    }
    #endregion

    #region 监听事件
    void OnClickRevoke()
    {
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, true);
    }
    /// <summary>
    /// Type 0 lights attack and dims skill, type 1 does the reverse, and any other value shows both
    /// dimmed objects.
    /// </summary>
    public void RefreshBtnStatus(int type = 0)
    {
        m_Obj_Attck.SetActive(type == 0);
        m_Obj_UnAttck.SetActive(type != 0);
        m_Obj_Skill.SetActive(type == 1);
        m_Obj_UnSkill.SetActive(type != 1);

    }

    void OnClickAuto()
    {
        if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.P_vs_P)
        {
            m_Callback?.Invoke(1, null);
            SetVisible(false);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("PVP下不允许自动战斗哟");
        }

    }

    void OnClickSkill()
    {
        //防止连点
        if (m_TimeId != 0)
        {
            BattleSkillPanel panel = UIManager.GetUIPanel<BattleSkillPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                panel.IsHideFlag = false;
            }
            return;
        }
        else
        {
            //设置间隔，防误操作
            m_TimeId = Timer.AddTimeInvoke(GlobalDefine.HideTime + 0.1f, () => { m_TimeId = 0; });
            RefreshBtnStatus(1);
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.END_SELECT);
            OpenTech(null);
        }
    }

    public void OpenTech(Proto_TechData info)
    {
        // Pet mode; a pick returns through OnTechCallback and closing through OnSkillHideCallback.
        // A non-null info is passed on to the panel, and the skill button always passes null.
        UIManager.GetUIPanel<BattleSkillPanel>().Open(m_Uid, BATTLE_SKILL_OPERATION.PET, OnTechCallback, info, OnSkillHideCallback);
    }

    void OnSkillHideCallback()
    {
        //确保攻击是亮的
        if (m_TimeId == 0 && m_Btn_Attack.interactable)
        {
            RefreshBtnStatus(0);
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_PET_TECH_OPERATION, AttackInfo);
        }
    }

    void OnTechCallback(Proto_TechData info)
    {
        m_Callback?.Invoke(0, info);
        // Source 0 marks a tech picked in the skill panel; OnClickSkillCallback sets 1 for a
        // quick-cast pick.
        info.Source = 0;
        SetVisible(false);
    }

    public void SetData(Action<int, Proto_TechData> _callback, string uid, bool flg = false)
    {
        m_Uid = uid;
        m_Callback = _callback;
        SetVisible(true);
        Proto_TechData fastSkill = null;
        // Looks up the battle character with the pet's index and reads its first Battleconfig
        // entry. Only type 3 yields a candidate: Techindex selects a skill of the active pet, and
        // an unusable or null skill leaves none.
        int itemIndex = Manager<BattleManager>.Instance.GetBattlePetIndex(false);
        for (int i = 0; i < Manager<BattleManager>.Instance.BattleChars.Count; i++)
        {
            var data = Manager<BattleManager>.Instance.BattleChars[i];
            if (data.Index == itemIndex)
            {
                if (data.Battleconfig.Count <= 0)
                {
                    break;
                }
                var behavior = data.Battleconfig[0];
                if (behavior.Type == 3)
                {
                    PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
                    var magics = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[(int)player.battlePetID].data.PetSkills;
                    var skill = magics[behavior.Techindex];
                    if (skill == null || !skill.Use)
                    {
                        break;
                    }
                    fastSkill = skill;
                }
                break;
            }
        }
        // Basic attack and defense have their own buttons, so only other usable skills appear as
        // quick-cast; the level and name texts of Com_Skill are hidden.
        if (fastSkill != null && fastSkill.Use && fastSkill.SkillId != BattleManager.BATTLE_ATTACK && fastSkill.SkillId != BattleManager.BATTLE_DEFENSE)
        {
            m_Btn_Fast.gameObject.SetActive(true);
            m_Com_Skill.SetData(fastSkill, OnClickSkillCallback);
            m_Com_Skill.m_Txt_Level.gameObject.SetActive(false);
            m_Com_Skill.m_Txt_Name.gameObject.SetActive(false);
            m_FastSkill = fastSkill;
        }
        else
        {
            m_Btn_Fast.gameObject.SetActive(false);
        }
        // Runs after m_Uid is set because it reads the active pet from that uid.
        CheckSkillAtkAndDef();
    }

    void OnClickFast()
    {
        OnClickSkillCallback(m_FastSkill);
    }

    /// <summary>
    /// _obj must be a Proto_TechData; Source 1 marks the choice as quick-cast.
    /// </summary>
    void OnClickSkillCallback(object _obj)
    {
        Proto_TechData skill = (Proto_TechData)_obj;
        skill.Source = 1;
        m_Callback?.Invoke(0, skill);
        SetVisible(false);
    }

    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    void OnClickAttack()
    {
        m_Callback?.Invoke(0, AttackInfo);
        SetVisible(false);
    }

    void OnClickDefense()
    {
        m_Callback?.Invoke(0, m_Def);
        SetVisible(false);
    }

    /// <summary>
    /// Both buttons start disabled with their select overlay shown, and each is enabled only if the
    /// active pet owns the matching skill id. A battlePetID of -1 leaves both disabled, and if
    /// several skills match, the last one in the list is cached.
    /// </summary>
    void CheckSkillAtkAndDef()
    {
        m_Btn_Attack.interactable = false;
        m_Obj_AttckSelect.gameObject.SetActive(true);
        m_Btn_Def.interactable = false;
        m_Obj_DefSelect.gameObject.SetActive(true);
        var player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        if (player.battlePetID == -1)
        {
            return;
        }
        var magics = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[(int)player.battlePetID].data.PetSkills;
        for (int i = 0; i < magics.Count; i++)
        {
            if (magics[i].SkillId == BattleManager.BATTLE_ATTACK)
            {
                m_Btn_Attack.interactable = true;
                m_Obj_AttckSelect.gameObject.SetActive(false);
                AttackInfo = magics[i];
            }

            if (magics[i].SkillId == BattleManager.BATTLE_DEFENSE)
            {
                m_Btn_Def.interactable = true;
                m_Obj_DefSelect.gameObject.SetActive(false);
                m_Def = magics[i];
            }
        }
    }
    #endregion

}
