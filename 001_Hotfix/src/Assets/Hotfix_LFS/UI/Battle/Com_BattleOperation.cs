/*
 * Runs the battle command bar. It builds five child widgets from the prefab's reference map in a
 * fixed index order, then subscribes to the battle manager's event channel and to the
 * screen-effect channel. Incoming battle events decide which children are shown. The children's
 * button callbacks come back here and become further dispatches on the same battle channel. Some
 * of those dispatches, SHOW_SKILL_PET and SHOW_SKILL_PLAYER, re-enter OnEvent to open the skill
 * picker. SetData must run before any operation callback, since they read the stored uid.
 */
using DG.Tweening;
using Hotfix;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Com_BattleOperation : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battleoperation.prefab";

    /// <summary>
    /// Its reference map must hold ExportUI objects in slots 0–4, in the order of the fields below.
    /// SetEnabled toggles its gameObject to show or hide the whole bar.
    /// </summary>
    public ReferenceCollector collector;

    // 0
    public Com_UseSkill m_Com_UseSkill;

    // 1
    public Com_PlayerOperation m_Com_PlayerOperation;

    // 2
    public Com_PetOperation m_Com_PetOperation;

    // 3
    public Com_BattleAutoFight m_Com_BattleAutoFight;

    // 4
    public Com_BattleCountDown m_Com_BattleCountDown;

    /// <summary>
    /// Set by SetData and passed to the player and pet panels. It is also used to look up the
    /// player's items and battle pet, so callbacks that arrive before SetData work with a null uid.
    /// </summary>
    string m_Uid;
    /// <summary>
    /// Handles returned by Add, kept so that OnClear removes exactly these two subscriptions and no
    /// others.
    /// </summary>
    Hotfix.Core.MEventHandle m_Event;
    Hotfix.Core.MEventHandle m_Event1;
    void OnInit()
    {
        // The lambdas forward to instance methods, so events only reach this object while the
        // handles are registered.
        m_Event = Manager<BattleManager>.Instance.OnEvent.Add((BATTLE_TYPE_EVENT _type, object _obj) =>
        {
            OnEvent(_type, _obj);
        });
        m_Event1 = SingletonExt<EventCenter>.Instance.ScreenEffect.Add((SCREEN_EFFECT_TYPE type) =>
        {
            OnScreenEffectEvent(type);
        });
    }

    void OnClear()
    {
        Manager<BattleManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;
        SingletonExt<EventCenter>.Instance.ScreenEffect.Remove(m_Event1);
        m_Event1 = null;
    }
    #region 外部接口
    // 取得窗口资源路径
    public string GetResPath()
    {
        return RESPATH;
    }

    // 初始化组件（由gameobject获取组件）
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is initialised and the child fields
        // stay null.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    // 初始化组件
    // 由外部通过代码的形式绑定,主要用于复合组件的形式
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // A slot whose object is not an ExportUI becomes null through "as". That child's
        // InitGeneralObjects then receives null.
        var refMap = collector.ReferenceMap;
        this.m_Com_UseSkill = new Com_UseSkill();
        m_Com_UseSkill.InitGeneralObjects(refMap[0] as ExportUI);
        this.m_Com_PlayerOperation = new Com_PlayerOperation();
        m_Com_PlayerOperation.InitGeneralObjects(refMap[1] as ExportUI);
        this.m_Com_PetOperation = new Com_PetOperation();
        m_Com_PetOperation.InitGeneralObjects(refMap[2] as ExportUI);
        this.m_Com_BattleAutoFight = new Com_BattleAutoFight();
        m_Com_BattleAutoFight.InitGeneralObjects(refMap[3] as ExportUI);
        this.m_Com_BattleCountDown = new Com_BattleCountDown();
        m_Com_BattleCountDown.InitGeneralObjects(refMap[4] as ExportUI);
        // Subscribing last means no battle or screen event can reach OnEvent before all five
        // children exist.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // Unsubscribing comes before the children are cleared and nulled, so no event handler runs
        // against a released child.
        OnClear();
        collector = null;
        this.m_Com_UseSkill.ClearGeneralObjects();
        this.m_Com_UseSkill = null;
        this.m_Com_PlayerOperation.ClearGeneralObjects();
        this.m_Com_PlayerOperation = null;
        this.m_Com_PetOperation.ClearGeneralObjects();
        this.m_Com_PetOperation = null;
        this.m_Com_BattleAutoFight.ClearGeneralObjects();
        this.m_Com_BattleAutoFight = null;
        this.m_Com_BattleCountDown.ClearGeneralObjects();
        this.m_Com_BattleCountDown = null;
    }

    #endregion
    #region 内部方法

    /// <summary>
    /// Only BATTLE_OUT_FRONT changes anything: it hides all five children. Any other effect type
    /// leaves the bar as it is.
    /// </summary>
    void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
    {
        switch (type)
        {
            case SCREEN_EFFECT_TYPE.BATTLE_ENTER_BACK:

                break;
            case SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT:
                m_Com_UseSkill.SetVisible(false);
                m_Com_PlayerOperation.SetVisible(false);
                m_Com_PetOperation.SetVisible(false);
                m_Com_BattleCountDown.SetVisible(false);
                m_Com_BattleAutoFight.SetVisible(false);
                break;
        }
    }

    /// <summary>
    /// The payload type depends on the event. SHOW_SKILL_PET and SHOW_SKILL_PLAYER carry a
    /// Proto_TechData and SHOW_SKILL_ITEM carries an ItemData. The three bool events are
    /// BATTLE_RUN, SHOW_PLAYER_UI and SHOW_AUTO_UI. Any other payload type throws
    /// InvalidCastException at the cast.
    /// </summary>
    void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case BATTLE_TYPE_EVENT.BATTLE_RUN:
                bool run = (bool)_obj;
                // A false run value changes nothing, and the auto-fight panel is never touched
                // here.
                if (run)
                {
                    m_Com_UseSkill.SetVisible(false);
                    m_Com_BattleCountDown.SetVisible(false);
                    m_Com_PetOperation.SetVisible(false);
                    m_Com_PlayerOperation.SetVisible(false);
                }
                break;
            case BATTLE_TYPE_EVENT.SHOW_PLAYER_UI:
                {
                    bool isShow = (bool)_obj;
                    m_Com_UseSkill.SetVisible(false);
                    m_Com_PlayerOperation.SetVisible(isShow);
                    // Showing the panel rebinds it to the uid and callback and refreshes its
                    // buttons. It then calls Attack(false), which dispatches the default attack as
                    // the current choice without opening the skill picker.
                    if (isShow)
                    {
                        m_Com_PlayerOperation.SetData(m_Uid, OnPlayerOperaionCallback);
                        m_Com_PlayerOperation.RefreshBtnStatus();
                        Attack(false);
                        m_Com_PetOperation.SetVisible(false);
                        m_Com_BattleAutoFight.SetVisible(false);
                    }
                }
                break;
            case BATTLE_TYPE_EVENT.SHOW_SKILL_PET:
                {
                    Proto_TechData info = (Proto_TechData)_obj;
                    m_Com_UseSkill.SetData(OnReturnPetTechCallback, info);
                }
                break;
            case BATTLE_TYPE_EVENT.SHOW_PET_UI:
                {
                    m_Com_UseSkill.SetVisible(false);
                    m_Com_PlayerOperation.SetVisible(false);
                    // The pet panel is rebound to the same uid. PetAttack then preselects the
                    // pet's attack only if its attack button is interactable.
                    m_Com_PetOperation.SetData(OnPetOperationCallback, m_Uid);
                    m_Com_BattleAutoFight.SetVisible(false);
                    PetAttack();
                }
                break;
            case BATTLE_TYPE_EVENT.SHOW_SKILL_ITEM:
                {
                    ItemData itemData = (ItemData)_obj;
                    m_Com_UseSkill.SetData(OnUseItemCallback, itemData);
                }
                break;
            case BATTLE_TYPE_EVENT.SHOW_SKILL_PLAYER:
                {
                    Proto_TechData info = (Proto_TechData)_obj;
                    m_Com_UseSkill.SetData(OnReturnPlayerTechCallback, info);
                }
                break;
            case BATTLE_TYPE_EVENT.SHOW_AUTO_UI:
                bool flg = (bool)_obj;
                SetAutoBattle(flg);
                break;
        }
    }

    /// <summary>
    /// Type 0 dispatches the chosen pet tech. If its Target flags include WHO, SHOW_SKILL_PET is
    /// also dispatched, which re-enters OnEvent and opens the skill picker returning to
    /// OnReturnPetTechCallback. Any non-zero type requests auto operation.
    /// </summary>
    void OnPetOperationCallback(int type, Proto_TechData info)
    {
        if (type == 0)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_PET_TECH_OPERATION, info);
            B_TARGET target = (B_TARGET)info.Target;
            if (target.HasFlag(B_TARGET.WHO))
            {
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_SKILL_PET, info);
            }
        }
        else
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, true);
        }
    }

    /// <summary>
    /// Return path from the item picker. It rebinds the player panel, hides the other panels and
    /// opens the item view on the chosen ItemData.
    /// </summary>
    void OnUseItemCallback(object _obj)
    {
        m_Com_UseSkill.SetVisible(false);
        m_Com_PlayerOperation.SetData(m_Uid, OnPlayerOperaionCallback);
        m_Com_PetOperation.SetVisible(false);
        m_Com_BattleAutoFight.SetVisible(false);
        ItemData itemData = (ItemData)_obj;
        m_Com_PlayerOperation.OpenItem(itemData);
    }

    /// <summary>
    /// The countdown is never changed here. Turning auto off only hides the auto panel and shows
    /// none of the operation panels again.
    /// </summary>
    void SetAutoBattle(bool flg)
    {
        if (flg)
        {
            m_Com_UseSkill.SetVisible(false);
            m_Com_PlayerOperation.SetVisible(false);
            m_Com_PetOperation.SetVisible(false);
            m_Com_BattleAutoFight.SetVisible(true);
        }
        else
        {
            m_Com_BattleAutoFight.SetVisible(false);
        }
    }

    /// <summary>
    /// Type codes: 0 auto, 1 escape, 2 item by index, 3 pet, 4 position, 5 attack, 6 guard, 7 tech,
    /// 8 variant. Unknown codes are ignored.
    /// </summary>
    void OnPlayerOperaionCallback(int type, object _obj)
    {
        switch (type)
        {
            case 0:
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, true);
                break;
            case 1:
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_ESCAPE_OPERATION, null);
                break;
            case 2:
                {
                    // _obj is an index into the player's item list. For example, 2 dispatches the
                    // third ItemData, and an index outside the list throws.
                    List<ItemData> itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
                    int idx = (int)_obj;
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_ITEM_OPERATION, itemData[idx]);
                }
                break;
            case 3://宠物
                {
                    // -1 means recall the pet. The recall is only dispatched when the player's
                    // battlePetID is not -1. Otherwise the panel stays visible and nothing is
                    // sent. Any other value is forwarded unchanged as the pet to send out.
                    if ((int)_obj == -1)
                    {
                        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).battlePetID != -1)
                        {
                            m_Com_PlayerOperation.SetVisible(false);
                            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_PET_BACK_OPERATION, null);
                        }
                    }
                    else
                    {
                        m_Com_PlayerOperation.SetVisible(false);
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_PET_OUT_OPERATION, _obj);
                    }
                }
                break;
            case 4:
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_POS_OPERATION, null);
                break;
            case 5:
                // Attack(true) also dispatches SHOW_SKILL_PLAYER. That re-enters OnEvent and opens
                // the skill picker, which returns to OnReturnPlayerTechCallback.
                Attack(true);
                break;
            case 6:
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_GUARD_OPERATION, null);
                break;
            case 7:
                {
                    Proto_TechData techData = (Proto_TechData)_obj;
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_TECH_OPERATION, techData);
                }
                break;
            case 8:
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_VARIANT_OPERATION, _obj);
                break;
        }
    }

    /// <summary>
    /// Builds a new attack record on every call, with SkillId set to BattleManager.BATTLE_ATTACK
    /// and Use set to true. The record is dispatched as the player's attack choice.
    /// </summary>
    private void Attack(bool issend)
    {
        Proto_TechData techData = new Proto_TechData();
        techData.Use = true;
        techData.TechId = 73;
        techData.SkillId = BattleManager.BATTLE_ATTACK;
        techData.Memo = "能以普通物理攻击给与打击";
        techData.Name = "攻击";
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_ATTACK_OPERATION, techData);
        if (issend)
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_SKILL_PLAYER, techData);
        }
    }

    /// <summary>
    /// The attack button's interactable state is the only gate. Buttons are refreshed before the
    /// panel's AttackInfo is dispatched as the pet's tech choice.
    /// </summary>
    private void PetAttack()
    {
        if (m_Com_PetOperation.m_Btn_Attack.interactable)
        {
            m_Com_PetOperation.RefreshBtnStatus();
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.PLAYER_PET_TECH_OPERATION, m_Com_PetOperation.AttackInfo);
        }
    }

    void OnReturnPetTechCallback(object _obj)
    {
        Proto_TechData info = (Proto_TechData)_obj;
        m_Com_UseSkill.SetVisible(false);
        m_Com_PlayerOperation.SetVisible(false);
        m_Com_PetOperation.SetData(OnPetOperationCallback, m_Uid);
        PetAttack();
        m_Com_BattleAutoFight.SetVisible(false);
    }

    /// <summary>
    /// Return path from the player skill picker. It restores the same state as the SHOW_PLAYER_UI
    /// true branch, including the default attack, but does not call SetVisible(true) on the player
    /// panel.
    /// </summary>
    void OnReturnPlayerTechCallback(object _obj)
    {
        m_Com_UseSkill.SetVisible(false);
        m_Com_PlayerOperation.SetData(m_Uid, OnPlayerOperaionCallback);
        m_Com_PlayerOperation.RefreshBtnStatus();
        m_Com_PetOperation.SetVisible(false);
        m_Com_BattleAutoFight.SetVisible(false);
        Attack(false);
    }

    #endregion
    public void SetEnabled(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// The skill, player and pet panels are hidden. The auto-fight and countdown children keep
    /// whatever visibility they had.
    /// </summary>
    public void SetData(string uid)
    {
        m_Uid = uid;
        SetEnabled(true);
        m_Com_UseSkill.SetVisible(false);
        m_Com_PlayerOperation.SetVisible(false);
        m_Com_PetOperation.SetVisible(false);
    }
}
