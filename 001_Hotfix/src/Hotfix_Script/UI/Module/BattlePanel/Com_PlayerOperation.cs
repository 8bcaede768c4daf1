/*
 * Runs the player's command bar in a battle: it binds widgets from a ReferenceCollector by fixed
 * slot and reports each choice through one callback as an int code plus payload. The choices are
 * auto, escape, item, pet, position, attack, guard or spell. Spell, item and pet buttons open
 * their selection panels behind a shared anti-double-click timer. Those panels' hide callback
 * restores the attack highlight and re-announces a basic attack. SetData must run first: it stores
 * uid and callback, reflects the PlayerActionMagics flag, and chooses a quick-cast skill from the
 * character's battle config, checked against the equipped weapon. It can also fire that skill at
 * once, and it sets escape visibility by map.
 */
using cfg.Skill;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;



public class Com_PlayerOperation : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_playeroperation.prefab";

    public ReferenceCollector collector;
    /// <summary>
    /// 自动战斗
    /// </summary>
    public CustomButton m_Btn_AutoFight;
    /// <summary>
    /// 防御
    /// </summary>
    public CustomButton m_Btn_Guard;
    /// <summary>
    /// 召唤宠物
    /// </summary>
    public CustomButton m_Btn_Pet;
    public GameObject m_Obj_UnPet;
    public GameObject m_Obj_Pet;
    /// <summary>
    /// 位置调整
    /// </summary>
    public CustomButton m_Btn_Position;
    /// <summary>
    /// 逃跑
    /// </summary>
    public CustomButton m_Btn_Escape;
    public GameObject m_Obj_EscapeSelect;
    /// <summary>
    /// 装备砸人
    /// </summary>
    public CustomButton m_Btn_Item;
    public GameObject m_Obj_UnItem;
    public GameObject m_Obj_Item;
    public GameObject m_Obj_ItemSelect;
    /// <summary>
    /// 物理攻击
    /// </summary>
    public CustomButton m_Btn_Attack;
    public GameObject m_Obj_UnAttck;
    public GameObject m_Obj_Attck;
    /// <summary>
    /// 法术攻击
    /// </summary>
    public CustomButton m_Btn_Fairy;
    public GameObject m_Obj_UnFairy;
    public GameObject m_Obj_Fairy;
    public GameObject m_Obj_FairySelect;

    public CustomButton m_Btn_Fast;

    public Com_Skill m_Com_Skill;

    /// <summary>
    /// Codes: 0 auto, 1 escape, 2 item slot index, 3 pet index, 4 position, 5 attack, 6 guard, 7
    /// spell tech.
    /// </summary>
    private Action<int, object> m_Callback;
    private string m_Uid;
    /// <summary>
    /// Nonzero while the anti-double-click timer is pending; shared by the spell, item and pet
    /// buttons and checked by OnHideCallback.
    /// </summary>
    private int m_TimeId;

    #region 生命周期相关
    private Proto_TechData m_FastSkill;
    void OnInit()
    {
        //绑定事件
        m_Btn_AutoFight.onClick.AddListener(OnClickAuto);
        m_Btn_Escape.onClick.AddListener(OnClickEscape);
        m_Btn_Item.onClick.AddListener(OnClickItem);
        m_Btn_Pet.onClick.AddListener(OnClickPet);
        m_Btn_Position.onClick.AddListener(OnClickPos);
        m_Btn_Attack.onClick.AddListener(OnClickAttack);
        m_Btn_Guard.onClick.AddListener(OnClickGuard);
        m_Btn_Fairy.onClick.AddListener(OnClickFairy);
        m_Btn_Fast.onClick.AddListener(OnClickFast);
    }

    void OnClear()
    {
        m_FastSkill = null;
        m_Callback = null;
        m_Uid = "";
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
    /// Slots 0 to 19 must match the prefab's ReferenceCollector order, and slot 20 is the ExportUI
    /// for the quick-cast Com_Skill. Listeners are bound only after every field is assigned.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_AutoFight = objs[0] as CustomButton;  //自动战斗
        this.m_Btn_Guard = objs[1] as CustomButton;  //防御
        this.m_Btn_Pet = objs[2] as CustomButton;  //召唤宠物
        this.m_Obj_UnPet = objs[3] as GameObject;
        this.m_Obj_Pet = objs[4] as GameObject;
        this.m_Btn_Position = objs[5] as CustomButton;  //位置调整
        this.m_Btn_Escape = objs[6] as CustomButton;  //逃跑
        this.m_Obj_EscapeSelect = objs[7] as GameObject;
        this.m_Btn_Item = objs[8] as CustomButton;  //装备砸人
        this.m_Obj_UnItem = objs[9] as GameObject;
        this.m_Obj_Item = objs[10] as GameObject;
        this.m_Obj_ItemSelect = objs[11] as GameObject;
        this.m_Btn_Attack = objs[12] as CustomButton;  //物理攻击
        this.m_Obj_UnAttck = objs[13] as GameObject;
        this.m_Obj_Attck = objs[14] as GameObject;
        this.m_Btn_Fairy = objs[15] as CustomButton;  //仙法攻击
        this.m_Obj_UnFairy = objs[16] as GameObject;
        this.m_Obj_Fairy = objs[17] as GameObject;
        this.m_Obj_FairySelect = objs[18] as GameObject;
        this.m_Btn_Fast = objs[19] as CustomButton;  //快捷施法
        this.m_Com_Skill = new Com_Skill();
        m_Com_Skill.InitGeneralObjects(objs[20] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Btn_AutoFight = null;  //自动战斗
        this.m_Btn_Guard = null;  //防御
        this.m_Btn_Pet = null;  //召唤宠物
        this.m_Obj_UnPet = null;
        this.m_Obj_Pet = null;
        this.m_Btn_Position = null;  //位置调整
        this.m_Btn_Escape = null;  //逃跑
        this.m_Obj_EscapeSelect = null;
        this.m_Btn_Item = null;  //装备砸人
        this.m_Obj_UnItem = null;
        this.m_Obj_Item = null;
        this.m_Obj_ItemSelect = null;
        this.m_Btn_Attack = null;  //物理攻击
        this.m_Obj_UnAttck = null;
        this.m_Obj_Attck = null;
        this.m_Btn_Fairy = null;  //仙法攻击
        this.m_Obj_UnFairy = null;
        this.m_Obj_Fairy = null;
        this.m_Obj_FairySelect = null;
        this.m_Btn_Fast = null;  //快捷施法
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
    }
    #endregion

    #region 监听事件
    void OnClickFast()
    {
        OnClickSkillCallback(m_FastSkill);
    }

    /// <summary>
    /// Type 0 lights attack, 1 item, 2 pet and 3 spell; every other entry shows its dimmed object.
    /// </summary>
    public void RefreshBtnStatus(int type = 0)
    {
        m_Obj_Attck.SetActive(type == 0);
        m_Obj_UnAttck.SetActive(type != 0);
        m_Obj_Item.SetActive(type == 1);
        m_Obj_UnItem.SetActive(type != 1);
        m_Obj_Pet.SetActive(type == 2);
        m_Obj_UnPet.SetActive(type != 2);
        m_Obj_Fairy.SetActive(type == 3);
        m_Obj_UnFairy.SetActive(type != 3);

    }

    void OnClickFairy()
    {
        // While PlayerActionMagics is true for this uid, the spell button does nothing; SetData
        // shows the spell and item select overlays from the same flag.
        if (Manager<BattleManager>.Instance.PlayerActionMagics[m_Uid])
        {
            return;
        }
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
            RefreshBtnStatus(3);
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.END_SELECT);
            OpenFairy(null);
        }
    }

    public void OpenFairy(Proto_TechData info)
    {
        // Player mode; OnHideCallback is shared with the item and pet panels.
        UIManager.GetUIPanel<BattleSkillPanel>().Open(m_Uid, BATTLE_SKILL_OPERATION.PLAYER, OnTechCallback, info, OnHideCallback);
    }

    void OnTechCallback(Proto_TechData info)
    {
        SetVisible(false);
        info.Source = 0;
        // Source 0 marks a panel pick, as opposed to 1 for quick-cast.
        m_Callback?.Invoke(7, info);
    }


    void OnClickGuard()
    {
        SetVisible(false);
        m_Callback?.Invoke(6, null);
    }

    void OnClickAttack()
    {
        SetVisible(false);
        m_Callback?.Invoke(5, null);
    }


    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    public void SetData(string uid, Action<int, object> _callback, bool flg = false)
    {
        m_Callback = _callback;
        m_Uid = uid;
        // Both overlays follow the same PlayerActionMagics flag, marking spells and items as
        // unavailable.
        m_Obj_FairySelect.SetActive(Manager<BattleManager>.Instance.PlayerActionMagics[uid]);
        m_Obj_ItemSelect.SetActive(Manager<BattleManager>.Instance.PlayerActionMagics[uid]);
        SetVisible(true);
        Proto_TechData fastSkill = null;
        // The character's battle index comes from its account uid.
        int itemIndex = BattleRoleContainer.AccountIndexDic[m_Uid];
        for (int i = 0; i < Manager<BattleManager>.Instance.BattleChars.Count; i++)
        {
            var data = Manager<BattleManager>.Instance.BattleChars[i];
            if (data.Index == itemIndex)
            {
                if (data.Battleconfig.Count <= 0)
                {
                    break;
                }
                // After the PlayerActionEnd flag is set, the second Battleconfig entry is read
                // instead of the first. Types 0 to 2 give no quick-cast; type 3 takes tech
                // Techindex from magic group Skillindex.
                int index = Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd) ? 1 : 0;
                var behavior = data.Battleconfig[index];
                int type = behavior.Type;
                if (type == 0 || type == 1 || type == 2)
                {
                    break;
                }
                if (type == 3)
                {
                    var magics = PlayerDataHolder.GetMagicDatasFromUid(m_Uid)[behavior.Skillindex].techs;
                    fastSkill = magics[behavior.Techindex];
                }
                break;
            }
        }
        if (fastSkill != null && fastSkill.Use)
        {
            // Under the PlayerActionMagics flag only basic attack stays as quick-cast, and even
            // then it is not fired automatically. The early return sets escape visibility here
            // because the code at the end is skipped.
            if (Manager<BattleManager>.Instance.PlayerActionMagics[uid])
            {
                if (fastSkill.SkillId != BattleManager.BATTLE_ATTACK)
                {
                    m_Btn_Fast.gameObject.SetActive(false);
                    m_Btn_Escape.gameObject.SetActive(MapManager.instance.currentMapID != Manager<FamilyManager>.Instance.m_BrawlMapId);
                    return;
                }
                else
                {
                    flg = false;
                }
            }
            //法术技能用着控制
            if (!string.IsNullOrEmpty(uid))
            {
                // Weapon gate: slot 2, then slot 3, gives the weapon type if equipped, and types
                // of 7 or more are ignored. If only the second is valid it is used, and no weapon
                // maps to 7. For example, main weapon type 2 needs bit 4 in SKILLNEEDEQUIP, and no
                // weapon needs bit 128. Without the bit the quick-cast is hidden.
                var config = Manager<cfg.ConfigManager>.Instance.GetTbCommSkillConfig().GetOrDefault(fastSkill.SkillId);
                if (config != null)
                {
                    var items = PlayerDataHolder.GetItemDatasFromUid(uid);
                    int weapon = -1;
                    int secondweapon = -1;
                    if (items[2].useFlag == 1)
                    {
                        weapon = items[2].data.Type;
                    }
                    if (items[3].useFlag == 1)
                    {
                        secondweapon = items[3].data.Type;
                    }

                    if (weapon >= 7)
                    {
                        weapon = -1;
                    }
                    if (secondweapon >= 7)
                    {
                        secondweapon = -1;
                    }
                    // Falls back to the second weapon only when the main slot gave none.
                    if (weapon != -1 || secondweapon != -1)
                    {
                        if (weapon == -1)
                        {
                            weapon = secondweapon;
                        }
                    }
                    if (weapon == -1)
                    {
                        weapon = 7;
                    }
                    if ((config.SKILLNEEDEQUIP & (1 << weapon)) != (1 << weapon))
                    {
                        m_Btn_Fast.gameObject.SetActive(false);
                        m_Btn_Escape.gameObject.SetActive(MapManager.instance.currentMapID != Manager<FamilyManager>.Instance.m_BrawlMapId);
                        return;
                    }
                }

            }
            var target = (B_TARGET)fastSkill.Target;
            // The auto-fire flag is honoured only when the skill's target flags include
            // B_TARGET.WHO.
            if (!target.HasFlag(B_TARGET.WHO))
            {
                flg = false;
            }
            m_Btn_Fast.gameObject.SetActive(true);
            m_FastSkill = fastSkill;
            m_Com_Skill.SetBattleSkillData(fastSkill, OnClickSkillCallback, true);
            m_Com_Skill.m_Txt_Level.gameObject.SetActive(false);
            m_Com_Skill.m_Txt_Name.gameObject.SetActive(false);
            if (flg)
            {
                // Simulating a click runs OnClickFast, which hides the bar and reports the skill
                // right away.
                m_Btn_Fast.onClick.Invoke();
            }
        }
        else
        {
            m_Btn_Fast.gameObject.SetActive(false);
        }
        // Escape is hidden on the brawl map and shown everywhere else.
        if (MapManager.instance.currentMapID == Manager<FamilyManager>.Instance.m_BrawlMapId)
        {
            m_Btn_Escape.gameObject.SetActive(false);
        }
        else
        {
            m_Btn_Escape.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// A quick-cast basic attack is reported as code 5 like the attack button; other techs go out
    /// as code 7.
    /// </summary>
    void OnClickSkillCallback(object _obj)
    {
        Proto_TechData skill = (Proto_TechData)_obj;
        skill.Source = 1;
        SetVisible(false);
        if (skill.SkillId == BattleManager.BATTLE_ATTACK)
        {
            m_Callback?.Invoke(5, null);
            return;
        }
        m_Callback?.Invoke(7, skill);
    }

    void OnClickAuto()
    {
        if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.P_vs_P)
        {
            m_Callback?.Invoke(0, null);
            SetVisible(false);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("PVP下不允许自动战斗哟");
        }

    }

    void OnClickEscape()
    {
        SetVisible(false);
        m_Callback?.Invoke(1, null);
    }

    void OnClickItem()
    {
        // Under the PlayerActionMagics flag the bag cannot open, and a tip is shown instead.
        if (Manager<BattleManager>.Instance.PlayerActionMagics[m_Uid])
        {
            Manager<NotifyManager>.Instance.Tip("当前状态不可打开背包");
            return;
        }
        //防止连点
        if (m_TimeId != 0)
        {
            ItemSelectPanel panel = UIManager.GetUIPanel<ItemSelectPanel>();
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
            OpenItem(null);
        }
    }


    /// <summary>
    /// The panel opens at a fixed position with pivot and anchor (1, 0). The item's data.Index
    /// preselects a slot, and -1 preselects none.
    /// </summary>
    public void OpenItem(ItemData item)
    {
        ItemSelectPanel panel = UIManager.GetUIPanel<ItemSelectPanel>();

        Vector2 pos = new Vector2(-315.2f, 332.4f);
        if (item != null)
        {
            panel.Open(m_Uid, "", OnItemCallback, OnItemConditionCallback, pos, new Vector2(1, 0), new Vector2(1, 0), item.data.Index, true, true, OnHideCallback);
        }
        else
        {
            panel.Open(m_Uid, "", OnItemCallback, OnItemConditionCallback, pos, new Vector2(1, 0), new Vector2(1, 0), -1, true, true, OnHideCallback);
        }
    }


    void OnHideCallback()
    {
        // Acts only after the timer window ends. It rebuilds a basic-attack tech with TechId 73
        // and dispatches it so the attack highlight and target selection come back.
        if (m_TimeId == 0)
        {
            RefreshBtnStatus(0);
            Proto_TechData info = new Proto_TechData();
            info.Use = true;
            info.TechId = 73;
            info.SkillId = BattleManager.BATTLE_ATTACK;
            info.Memo = "能以普通物理攻击给与打击";
            info.Name = "攻击";
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_ATTACK_OPERATION, info);
        }
    }
    /// <summary>
    /// Gates which slots the item panel allows: non-equipment needs only CanUseInBattle, while
    /// equipment must also pass IsEquipCanDress.
    /// </summary>
    bool OnItemConditionCallback(int index)
    {
        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        if (!Manager<ItemManager>.Instance.IsEquip(items[index].data))
        {
            return Manager<ItemManager>.Instance.CanUseInBattle(items[index].data, m_Uid);
        }
        else
        {
            return Manager<ItemManager>.Instance.CanUseInBattle(items[index].data, m_Uid) && Manager<ItemManager>.Instance.IsEquipCanDress(items[index].data, m_Uid);
        }
    }
    /// <summary>
    /// Slots below 8 are equipment; only slots 2 and 3 report code 2, and other equipment slots
    /// just hide the bar. Slots 8 and above always report. A failed CanUseInBattle shows the
    /// equipment or item tip.
    /// </summary>
    void OnItemCallback(int index)
    {
        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        if (Manager<ItemManager>.Instance.CanUseInBattle(items[index].data, m_Uid))
        {
            SetVisible(false);
            if (index < 8)
            {
                if (index == 2 || index == 3)
                {
                    m_Callback?.Invoke(2, index);
                }

            }
            else
            {
                m_Callback?.Invoke(2, index);
            }

        }
        else
        {
            //不可使用
            if (index < 8)
            {
                Manager<NotifyManager>.Instance.Tip("该装备无法卸下");
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("该道具无法使用");
            }
        }
    }

    void OnClickPet()
    {
        //防止连点
        if (m_TimeId != 0)
        {
            BattlePetPanel panel = UIManager.GetUIPanel<BattlePetPanel>();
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
            RefreshBtnStatus(2);
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.END_SELECT);
            UIManager.GetUIPanel<BattlePetPanel>().Open(m_Uid, OnPetCallback, OnHideCallback);
        }
    }
    /// <summary>
    /// Reports the chosen pet index without hiding the bar.
    /// </summary>
    void OnPetCallback(int index)
    {
        m_Callback?.Invoke(3, index);
    }
    /// <summary>
    /// Position adjustment is reported as code 4 with no payload.
    /// </summary>
    void OnClickPos()
    {
        SetVisible(false);
        m_Callback?.Invoke(4, null);
    }
    #endregion

}
