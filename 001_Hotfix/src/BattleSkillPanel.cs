/*
 * A middle-layer popup that lets the user pick a battle skill for the player, the pet or one of
 * two auto-battle slots, and returns the choice through the callback given to Open. Open stores
 * the request and either refreshes a panel that is already showing or opens it, after which OnShow
 * subscribes to battle and screen-effect events and calls RefreshUI. RefreshUI hands the uid to
 * the multi-member list, whose selection callback fills the skill list. A skill click either
 * reports the choice or opens the player tech list for a second pick. Closes requested from inside
 * the panel go through MyClose, which schedules the real Close after GlobalDefine.HideTime;
 * OnDestroy kills any pending timer and dispatches SELECT_SKILL_CLOSE.
 */
using UnityEngine;
using Hotfix.Core;
using UnityEngine.UI;
using TMPro;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using System;

public class BattleSkillPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/battleskillpanel.prefab";
    public ReferenceCollector collector;

    public RectTransform m_Tran_Main;
    public Com_BattleMulit m_Com_BattleMulit;
    public Com_BattleSkill m_Com_BattleSkill;
    public Com_BattlePlayerTech m_Com_BattlePlayerTech;

    /// <summary>
    /// Set only by an outside click in Update, and decides whether OnTimeCallback invokes
    /// m_HideCallback.
    /// </summary>
    private bool m_HideCallbackFlag = false;
    private Action<Proto_TechData> m_Callback;
    private Action m_HideCallback;
    private string m_Uid;
    private BATTLE_SKILL_OPERATION m_Type;
    private Proto_TechData m_Info;
    private MEventHandle m_Event;
    /// <summary>
    /// False until OnMulitCallback has run once after Open. The first call keeps the m_Info passed
    /// to Open, and later calls rebuild it for the chosen member.
    /// </summary>
    private bool m_FirstFlag = false;

    /// <summary>
    /// Root rects of the three sub-panels, checked by Update. A click outside all of the active
    /// ones closes the panel. The array is built in OnShow, which must run before Update reads it.
    /// </summary>
    private RectTransform[] m_RectTransforms;
    /// <summary>
    /// Id of the pending hide timer from Timer.AddTimeInvoke, where 0 means no timer is pending.
    /// </summary>
    private int m_TimeId;

    /// <summary>
    /// True while a hide is scheduled. Open resets it, so reopening before the timer fires cancels
    /// the Close in OnTimeCallback.
    /// </summary>
    public bool IsHideFlag = false;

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
    /// Reads the prefab's reference map by position: 0 is the main rect, and 1 to 3 are
    /// sub-components built from ExportUI entries. The order must match the prefab's
    /// ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] referenceMap = collector.ReferenceMap;
        m_Tran_Main = referenceMap[0] as RectTransform;
        m_Com_BattleMulit = new Com_BattleMulit();
        m_Com_BattleMulit.InitGeneralObjects(referenceMap[1] as ExportUI);
        m_Com_BattleSkill = new Com_BattleSkill();
        m_Com_BattleSkill.InitGeneralObjects(referenceMap[2] as ExportUI);
        m_Com_BattlePlayerTech = new Com_BattlePlayerTech();
        m_Com_BattlePlayerTech.InitGeneralObjects(referenceMap[3] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Tran_Main = null;
        m_Com_BattleMulit.ClearGeneralObjects();
        m_Com_BattleMulit = null;
        m_Com_BattleSkill.ClearGeneralObjects();
        m_Com_BattleSkill = null;
        m_Com_BattlePlayerTech.ClearGeneralObjects();
        m_Com_BattlePlayerTech = null;
    }

    public BattleSkillPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }

    /// <summary>
    /// If the panel is already showing, RefreshUI reuses it with the new arguments; otherwise
    /// base.Open shows it and OnShow does the refresh. Resetting IsHideFlag keeps a pending hide
    /// timer from closing the reopened panel.
    /// </summary>
    public void Open(string uid, BATTLE_SKILL_OPERATION type, Action<Proto_TechData> _callback, Proto_TechData info, Action _hidecallback)
    {
        m_HideCallback = _hidecallback;
        m_Callback = _callback;
        m_Uid = uid;
        m_Type = type;
        m_Info = info;
        m_FirstFlag = false;
        IsHideFlag = false;
        if (eUIState == EUIState.Show)
        {
            RefreshUI();
        }
        else
        {
            base.Open();
        }
    }

    protected override void OnShow()
    {
        m_TimeId = 0;
        m_HideCallbackFlag = false;
        m_RectTransforms = new RectTransform[3];
        m_RectTransforms[0] = m_Com_BattleMulit.collector.GetComponent<RectTransform>();
        m_RectTransforms[1] = m_Com_BattlePlayerTech.collector.GetComponent<RectTransform>();
        m_RectTransforms[2] = m_Com_BattleSkill.collector.GetComponent<RectTransform>();
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenEffect.Add(OnScreenEffectEvent));
        TrustEventHandle(Manager<BattleManager>.Instance.OnEvent.Add(OnEvent));
        RefreshUI();
        // Enables the per-frame Update that runs the outside-click check.
        NeedUpdate = true;
        if (AppManager.NeedsMainUIScale())
        {
            m_Tran_Main.localScale = AppManager.ScaleUI;
        }
    }

    protected override void OnDestroy()
    {
        m_HideCallback = null;
        m_Uid = "";
        m_Callback = null;
        m_Info = null;
        Manager<BattleManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;
        // Kills a hide timer that is still pending, so OnTimeCallback cannot run after
        // destruction.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
        // Com_BattleAutoFight listens for this to clear its slot highlight.
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SELECT_SKILL_CLOSE);
    }

    private void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        // Once the round runs, manual player or pet choices no longer apply, so those panels hide;
        // auto-slot panels stay open.
        if (type == BATTLE_TYPE_EVENT.BATTLE_RUN)
        {
            if (m_Type == BATTLE_SKILL_OPERATION.PLAYER || m_Type == BATTLE_SKILL_OPERATION.PET)
            {
                MyClose();
            }
        }
    }

    private void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
    {
        if (type == SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT)
        {
            MyClose();
        }
    }

    private void RefreshUI()
    {
        // Auto slots show the multi-member header when TeamManager reports a positive count, so a
        // count of 2 gives is_multi true. PLAYER and PET always use the single head.
        bool is_multi = false;
        if (m_Type == BATTLE_SKILL_OPERATION.AUTO_ONE || m_Type == BATTLE_SKILL_OPERATION.AUTO_TWO)
        {
            int count = Manager<TeamManager>.Instance.GetTeamMulitCount();
            if (count > 0)
            {
                is_multi = true;
            }
        }
        m_Com_BattleSkill.m_Obj_SingleHead.SetActive(!is_multi);
        m_Com_BattleSkill.m_Obj_Multi.SetActive(is_multi);
        m_Com_BattlePlayerTech.SetVisible(false);
        // Passes OnMulitCallback as the selection callback; the skill list is filled there, not
        // here.
        m_Com_BattleMulit.SetData(m_Uid, m_Type, OnMulitCallback);
    }

    /// <summary>
    /// しキル点击回调
    /// </summary>
    private void OnSkillCallback(object _obj)
    {
        // A self_type of 0 means a player skill and any other value means a pet skill. Auto slots
        // ask BattleManager which kind the slot uses; for example, GetAutoSkillType returning 1
        // for AUTO_TWO takes the else branch and passes the object on as Proto_TechData.
        int self_type = 0;
        if (m_Type == BATTLE_SKILL_OPERATION.PLAYER)
        {
            self_type = 0;
        }
        else if (m_Type == BATTLE_SKILL_OPERATION.PET)
        {
            self_type = 1;
        }
        else if (m_Type == BATTLE_SKILL_OPERATION.AUTO_ONE)
        {
            self_type = Manager<BattleManager>.Instance.GetAutoSkillType(m_Uid, 0);
        }
        else if (m_Type == BATTLE_SKILL_OPERATION.AUTO_TWO)
        {
            self_type = Manager<BattleManager>.Instance.GetAutoSkillType(m_Uid, 1);
        }
        if (self_type == 0)
        {
            // For player skills a Proto_TechData is final. A MagicData instead opens the player
            // tech list to choose one of its techs, and that choice comes back through
            // OnPlayerTechCallback.
            if (_obj is Proto_TechData info)
            {
                m_Callback?.Invoke(info);
                m_Com_BattlePlayerTech.SetVisible(false);
                // Auto slots stay open after a choice, while manual PLAYER and PET picks close the
                // panel.
                if (m_Type != BATTLE_SKILL_OPERATION.AUTO_ONE && m_Type != BATTLE_SKILL_OPERATION.AUTO_TWO)
                {
                    MyClose();
                }
            }
            else
            {
                m_Com_BattlePlayerTech.SetData(m_Uid, (MagicData)_obj, OnPlayerTechCallback, m_Info);
            }
        }
        else
        {
            // Pet choices must arrive as Proto_TechData, because this cast throws
            // InvalidCastException for any other type.
            m_Callback?.Invoke((Proto_TechData)_obj);
            m_Com_BattlePlayerTech.SetVisible(false);
            if (m_Type != BATTLE_SKILL_OPERATION.AUTO_ONE && m_Type != BATTLE_SKILL_OPERATION.AUTO_TWO)
            {
                MyClose();
            }
        }
    }

    private void OnPlayerTechCallback(Proto_TechData info)
    {
        m_Callback?.Invoke(info);
        if (m_Type != BATTLE_SKILL_OPERATION.AUTO_ONE && m_Type != BATTLE_SKILL_OPERATION.AUTO_TWO)
        {
            MyClose();
        }
    }

    private void OnMulitCallback(string uid)
    {
        // Stored so that later skill and tech callbacks work on the member picked in the multi
        // list.
        m_Uid = uid;
        m_Com_BattlePlayerTech.SetVisible(false);
        // The first call after Open keeps the m_Info supplied by the caller. Later calls rebuild
        // it from the chosen member's auto config, and for AUTO_TWO they use the pet config when
        // GetAutoSkillType returns a nonzero value.
        if (!m_FirstFlag)
        {
            m_FirstFlag = true;
        }
        else
        {
            Proto_BattleConfig config;
            if (m_Type == BATTLE_SKILL_OPERATION.AUTO_TWO)
            {
                if (Manager<BattleManager>.Instance.GetAutoSkillType(uid, 1) == 0)
                {
                    config = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 1);
                    m_Info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 0, config);
                }
                else
                {
                    PlayerData data = PlayerDataHolder.GetPlayerFromUid(uid);
                    config = Manager<BattleManager>.Instance.GetAutoConfig(uid, 1, data.battlePetID);
                    m_Info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 1, config);
                }
            }
            else if (m_Type == BATTLE_SKILL_OPERATION.AUTO_ONE)
            {
                config = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 0);
                m_Info = Manager<BattleManager>.Instance.GetSkill(m_Uid, 0, 0, config);
            }
        }
        m_Com_BattleSkill.SetData(uid, m_Type, OnSkillCallback, m_Info);
    }

    /// <summary>
    /// Fires once HideTime has passed after MyClose. If Open has cleared IsHideFlag in the
    /// meantime, nothing closes. m_HideCallback runs only when the hide came from an outside click.
    /// </summary>
    private void OnTimeCallback()
    {
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        if (IsHideFlag)
        {
            IsHideFlag = false;
            if (m_HideCallbackFlag)
            {
                m_HideCallback?.Invoke();
            }
            Close();
        }
    }

    /// <summary>
    /// Delays the close instead of closing at once. A repeated call kills the earlier timer first,
    /// so only one OnTimeCallback is pending.
    /// </summary>
    private void MyClose()
    {
        IsHideFlag = true;
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
        }
        m_TimeId = Timer.AddTimeInvoke(GlobalDefine.HideTime, OnTimeCallback);
    }

    protected override void Update()
    {
        if (gameObject.activeSelf)
        {
            // On a left click, checks whether the pointer lies inside any active sub-panel rect,
            // using the UI camera. A click inside none of them counts as a dismissal and sets
            // m_HideCallbackFlag before scheduling the close.
            if (Input.GetMouseButtonDown(0))
            {
                bool is_show = false;
                for (int i = 0; i < m_RectTransforms.Length; i++)
                {
                    if (m_RectTransforms[i].gameObject.activeSelf && RectTransformUtility.RectangleContainsScreenPoint(m_RectTransforms[i], Input.mousePosition, UIManager.UICamera))
                    {
                        is_show = true;
                        break;
                    }
                }
                if (!is_show)
                {
                    m_HideCallbackFlag = true;
                    MyClose();
                }
            }
        }
    }
}
