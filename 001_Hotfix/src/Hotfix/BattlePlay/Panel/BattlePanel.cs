/*
 * Runs the in-battle HUD. It binds widgets and six sub-components from a ReferenceCollector by
 * fixed index, then on show subscribes to battle, screen-effect, mini-map and player-data events
 * and wires the button clicks. Entering a battle resets the HUD and labels the battle mode. Battle
 * events switch between the operation, watch and replay sub-components and update the round
 * display. Update spawns a bullet about every half second while a battle is being watched, and
 * closes the menu on clicks outside it. The auto-battle buttons mirror the main player's
 * encounterStatus and are hidden for party members who are not the leader.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

//Generate Time:2020/5/18 17:08:03
public class BattlePanel : UIPanel , IUIGeneral
{
	/// <summary>
	/// Prefab asset path returned by GetResPath.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/battlepanel.prefab";
	/// <summary>
	/// Collector whose ReferenceMap order defines the indices read in InitGeneralObjects.
	/// </summary>
	public ReferenceCollector collector;
    public GameObject m_Obj_Round;
    public CustomButton m_Btn_Attr;
    public TMPro.TextMeshProUGUI m_Txt_BattleType;
    public TMPro.TextMeshProUGUI m_Txt_Round;
    public GameObject m_Obj_Btns;
    public CustomButton m_Btn_More;
    public CustomButton m_Btn_Detail;
    public CustomButton m_Btn_SpeedUp;
    public Image m_Img_Speed;
    public GameObject m_Obj_RingSpeed;
    public CustomButton m_Btn_Repare;
    public CustomButton m_Btn_BeginAutobattle;
    public CustomButton m_Btn_PauseAutobattle;
    public TMPro.TextMeshProUGUI m_Txt_PauseAuto;
    public CustomButton m_Btn_StopAutobattle;
    public Com_BattleOperation m_Com_BattleOperation;
    public Com_BattleWatch m_Com_BattleWatch;
    public Com_BattleReplay m_Com_BattleReplay;
    public Com_BarExp m_Com_BarExp;
    public Com_BattleMenu m_Com_BattleMenu;
    public Com_BulletPanel m_Com_BulletPanel;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            this.InitGeneralObjects(collector);
    }

    /// <summary>
    /// Indices 0 to 20 must match the order of the prefab's ReferenceMap; on a type mismatch the
    /// `as` casts yield null rather than throwing. Each nested Com_ component is created new here
    /// and bound to its own ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Obj_Round = objs[0] as GameObject;
        m_Btn_Attr = objs[1] as CustomButton;
        m_Txt_BattleType = objs[2] as TMPro.TextMeshProUGUI;
        m_Txt_Round = objs[3] as TMPro.TextMeshProUGUI;
        m_Obj_Btns = objs[4] as GameObject;
        m_Btn_More = objs[5] as CustomButton;
        m_Btn_Detail = objs[6] as CustomButton;
        m_Btn_SpeedUp = objs[7] as CustomButton;
        m_Img_Speed = objs[8] as Image;
        m_Obj_RingSpeed = objs[9] as GameObject;
        m_Btn_Repare = objs[10] as CustomButton;
        m_Btn_BeginAutobattle = objs[11] as CustomButton;
        m_Btn_PauseAutobattle = objs[12] as CustomButton;
        m_Txt_PauseAuto = objs[13] as TMPro.TextMeshProUGUI;
        m_Btn_StopAutobattle = objs[14] as CustomButton;
        m_Com_BattleOperation = new Com_BattleOperation();
        m_Com_BattleOperation.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_BattleWatch = new Com_BattleWatch();
        m_Com_BattleWatch.InitGeneralObjects(objs[16] as ExportUI);
        m_Com_BattleReplay = new Com_BattleReplay();
        m_Com_BattleReplay.InitGeneralObjects(objs[17] as ExportUI);
        m_Com_BarExp = new Com_BarExp();
        m_Com_BarExp.InitGeneralObjects(objs[18] as ExportUI);
        m_Com_BattleMenu = new Com_BattleMenu();
        m_Com_BattleMenu.InitGeneralObjects(objs[19] as ExportUI);
        m_Com_BulletPanel = new Com_BulletPanel();
        m_Com_BulletPanel.InitGeneralObjects(objs[20] as ExportUI);
    }

    /// <summary>
    /// Each sub-component is cleared before its field is nulled, so its own bindings are released
    /// too. This requires a prior InitGeneralObjects, because the sub-component fields are
    /// dereferenced.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Obj_Round = null;
        this.m_Btn_Attr = null;
        this.m_Txt_BattleType = null;
        this.m_Txt_Round = null;
        this.m_Obj_Btns = null;
        this.m_Btn_More = null;
        this.m_Btn_Detail = null;
        this.m_Btn_SpeedUp = null;
        this.m_Img_Speed = null;
        this.m_Obj_RingSpeed = null;
        this.m_Btn_Repare = null;
        this.m_Btn_BeginAutobattle = null;
        this.m_Btn_PauseAutobattle = null;
        this.m_Txt_PauseAuto = null;
        this.m_Btn_StopAutobattle = null;
        m_Com_BattleOperation.ClearGeneralObjects();
        m_Com_BattleOperation = null;
        m_Com_BattleWatch.ClearGeneralObjects();
        m_Com_BattleWatch = null;
        m_Com_BattleReplay.ClearGeneralObjects();
        m_Com_BattleReplay = null;
        m_Com_BarExp.ClearGeneralObjects();
        m_Com_BarExp = null;
        m_Com_BattleMenu.ClearGeneralObjects();
        m_Com_BattleMenu = null;
        m_Com_BulletPanel.ClearGeneralObjects();
        m_Com_BulletPanel = null;
    }

	/// <summary>
	/// Both standard repel types are None and a custom repel group id is set instead; the
	/// OnCustomRepel and OnCustomCancelRepel overrides below only toggle the panel's visibility.
	/// </summary>
	public BattlePanel() : 
		base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
	{
        customRepelGroupId = 256;
    }

    /// <summary>
    /// Uid of the battle unit, received with SWITCH_BATTLE; OnClickSpeedUp uses it for the
    /// month-card lookup.
    /// </summary>
    string m_Uid;

    /// <summary>
    /// The three event handlers go through TrustEventHandle, while the static OnPlayerDataChanged
    /// handler is added with += and removed in OnDestroy.
    /// </summary>
    protected override void OnShow()
    {
        TrustEventHandle(Manager<BattleManager>.Instance.OnEvent.Add(this.OnEvent));
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenEffect.Add(OnScreenEffectEvent));
        TrustEventHandle(Manager<MiniMapManager>.Instance.OnEvent.Add(OnMiniMapEvent));
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChange;
        m_Btn_More.onClick.AddListener(OnClickMore);
        m_Btn_SpeedUp.onClick.AddListener(OnClickSpeedUp);
        m_Btn_Repare.onClick.AddListener(OnClickRepare);
        m_Btn_BeginAutobattle.onClick.AddListener(OnClickBeginCallback);
        m_Btn_StopAutobattle.onClick.AddListener(OnClickStopCallback);
        m_Btn_PauseAutobattle.onClick.AddListener(OnClickPauseCallback);
        m_Btn_Attr.onClick.AddListener(OnClickAttr);
        // On scaled layouts the use-skill block and the watch End object also get fixed anchored
        // positions alongside the scale.
        if (AppManager.NeedsMainUIScale())
        {
              m_Com_BattleOperation.m_Com_UseSkill.collector.GetComponent<RectTransform>().anchoredPosition = new Vector2(-183.7f,58.4f);
              m_Com_BattleOperation.m_Com_UseSkill.collector.transform.localScale = AppManager.ScaleUI;
              m_Com_BattleOperation.m_Com_PlayerOperation.collector.transform.localScale = AppManager.ScaleUI;
              m_Com_BattleOperation.m_Com_PetOperation.collector.transform.localScale = AppManager.ScaleUI;
              m_Com_BattleOperation.m_Com_BattleAutoFight.collector.transform.localScale = AppManager.ScaleUI;
              m_Com_BattleWatch.m_Obj_End.transform.localScale = AppManager.ScaleUI;
              m_Com_BattleWatch.m_Obj_End.GetComponent<RectTransform>().anchoredPosition = new Vector2(-42.8f,44.7f);
              m_Obj_Round.transform.localScale = AppManager.ScaleUI;
              m_Obj_Btns.transform.localScale = AppManager.ScaleUI;
              m_Com_BattleMenu.collector.transform.localScale = AppManager.ScaleUI;
        }
        NeedUpdate = true;
    }

    /// <summary>
    /// Resets the uid and the mini-chat flag, so a panel shown again starts from a cleared state.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Uid = "";
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChange;
        m_IsMiniChatExpand = false;
    }

    /// <summary>
    /// Only BATTLE_ENTER_BACK is handled. It clears the round text, disables all three mode
    /// sub-components and refreshes the auto-battle buttons before choosing the label for the
    /// current mode.
    /// </summary>
    private void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
    {
        if (type == SCREEN_EFFECT_TYPE.BATTLE_ENTER_BACK)
        {
            m_Txt_Round.text = "";
            m_Com_BattleOperation.SetEnabled(false);
            m_Com_BattleWatch.SetEnabled(false);
            m_Com_BattleReplay.SetEnabled(false, true);
            string text = "";
            bool _watchFlag = false;
            CheckAutoState();
            // Any BATTLE_TYPE not listed falls to the default label. Only the two watch modes set
            // _watchFlag.
            switch (BattleDataHolder.battleModeFlag)
            {
                case BATTLE_TYPE.P_vs_E:
                    text = "普通战斗";
                    break;
                case BATTLE_TYPE.P_vs_P:
                    text = "PVP战斗";
                    break;
                case BATTLE_TYPE.WATCH:
                    text = "普通观战";
                    _watchFlag = true;
                    break;
                case BATTLE_TYPE.PVP_WATCH:
                    text = "PVP观战";
                    _watchFlag = true;
                    break;
                case BATTLE_TYPE.BOSS_BATTLE:
                    text = "BOSS遭遇战";
                    break;
                case BATTLE_TYPE.LASTBOSS_BATTLE:
                    text = "遗迹BOSS战";
                    break;
                default:
                    text = "神秘遭遇战";
                    break;
            }
            m_Txt_BattleType.text = text;
            // Watch modes hide speed-up and repair because the viewer is not fighting.
            m_Btn_SpeedUp.gameObject.SetActive(!_watchFlag);
            m_Btn_Repare.gameObject.SetActive(!_watchFlag);
            // In watch modes the speed ring is left in whatever state it already had.
            if (!_watchFlag)
            {
                m_Obj_RingSpeed.SetActive(PlayerDataHolder.playerData.SpeedUp);
            }
            
        }
    }

    /// <summary>
    /// The payload type depends on the event: a string uid for SWITCH_BATTLE and an int round for
    /// ROUND. Any other type makes the cast throw InvalidCastException.
    /// </summary>
    void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case BATTLE_TYPE_EVENT.SWITCH_BATTLE:
                m_Uid = (string)_obj;
                m_Com_BattleOperation.SetData(m_Uid);
                break;
            case BATTLE_TYPE_EVENT.ROUND:
                // With a round limit, the type label is replaced by the rounds remaining before
                // failure. For example, MaxBattleRound 30 and round 12 give 18 remaining and
                // "12/30". With a limit of 0 or less, only the current round is shown.
                if (BattleDataHolder.MaxBattleRound > 0)
                {
                    m_Txt_BattleType.text = string.Format("<color=#eee7d0>{0}</color>回合后失败", BattleDataHolder.MaxBattleRound - (int)_obj);
                    m_Txt_Round.text = string.Format("回合 <color=#eee7d0>{0}/{1}</color>", (int)_obj, BattleDataHolder.MaxBattleRound);
                }
                else
                {
                    m_Txt_Round.text = string.Format("回合 <color=#eee7d0>{0}</color>", (int)_obj);
                }
                m_Obj_Round.SetActive(true);
                break;
            // WATCH_UI and REPLAY_UI each leave exactly one of the three mode sub-components
            // enabled.
            case BATTLE_TYPE_EVENT.WATCH_UI:
                m_Com_BattleOperation.SetEnabled(false);
                m_Com_BattleWatch.SetEnabled(true);
                m_Com_BattleReplay.SetEnabled(false, false);
                break;
            case BATTLE_TYPE_EVENT.REPLAY_UI:
                m_Com_BattleOperation.SetEnabled(false);
                m_Com_BattleWatch.SetEnabled(false);
                m_Com_BattleReplay.SetEnabled(true, false);
                break;
            // Leaving battle clears the bullets, closes the menu and hides the speed ring.
            case BATTLE_TYPE_EVENT.OUT_BATTEL:
                m_Com_BulletPanel.CleanBullet();
                m_Com_BattleMenu.HidePanel();
                m_Obj_RingSpeed.SetActive(false);
                break;
            // SHOW_ROUND is accepted but has no effect here.
            case BATTLE_TYPE_EVENT.SHOW_ROUND:
                break;
        }
    }

    protected override void OnCustomCancelRepel()
    {
        SetActive(true);
    }

    protected override void OnCustomRepel()
    {
        SetActive(false);
    }

    /// <summary>
    /// Seconds accumulated since the last bullet spawn while watching.
    /// </summary>
    float m_BulletDur;

    /// <summary>
    /// Bullets spawn only in WATCH and PVP_WATCH. The timer adds deltaTime until it reaches 0.5,
    /// then resets to 0 and spawns on the following frame, so any excess over 0.5 is dropped. At 60
    /// fps that is roughly one bullet every 31 frames.
    /// </summary>
    protected override void Update()
    {
        if (BattleDataHolder.IsInBattle)
        {
            if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
            {
                if (m_BulletDur < 0.5f)
                {
                    m_BulletDur += Timer.deltaTime;
                }
                else
                {
                    m_BulletDur = 0;
                    m_Com_BulletPanel.SpawnBullet();
                }
            }
        }

        //判断是否点击了其他地方，收起菜单
        if (Input.GetMouseButtonDown(0))
        {
            // A left click closes the menu only when it falls outside both the menu rect and the
            // More button. Clicks on More are left to OnClickMore.
            if (!RectTransformUtility.RectangleContainsScreenPoint(m_Com_BattleMenu.m_Tran_Menu.rectTransform(), Input.mousePosition, UIManager.UICamera) &&
                !RectTransformUtility.RectangleContainsScreenPoint(m_Btn_More.transform.rectTransform()
                , Input.mousePosition, UIManager.UICamera))
            {
                m_Com_BattleMenu.HidePanel();
            }
        }
        
    }

    /// <summary>
    /// Only changes to the main player refresh the speed ring and the auto-battle buttons.
    /// </summary>
    private void OnPlayerDataChange(string uid)
    {
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            m_Obj_RingSpeed.SetActive(PlayerDataHolder.playerData.SpeedUp);

            CheckAutoState();
        }
    }

    private void OnClickMore()
    {
        m_Com_BattleMenu.OnClickMenu();
    }

    /// <summary>
    /// The month card is checked on the player found by m_Uid. With no time left (difference of
    /// zero or less), a month-card offer is shown whose callback closes BackPackPanel. Otherwise
    /// the command string opposite to the current SpeedUp flag is sent. The flag is not flipped
    /// locally; the ring updates through OnPlayerDataChange.
    /// </summary>
    private void OnClickSpeedUp()
    {
        //判断月卡是否开通
        if(PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
        {
            string stc = "您尚未开通月卡功能，无法进行战斗加速，是否开通月卡权限?";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, stc, () => { 
              UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            return;
        }
        string str = "";
        str = PlayerDataHolder.playerData.SpeedUp ? "关闭加速" : "开启加速";
        Manager<RoleManager>.Instance.SendSetSpeedFlg(str, PlayerDataHolder.MainPlayerUid);
    }

    /// <summary>
    /// repairBattle is treated as remaining uses. Above zero, a confirmation box runs RepareBattle;
    /// at zero or below, only a tip is shown.
    /// </summary>
    private void OnClickRepare()
    {
        if (PlayerDataHolder.playerData.repairBattle > 0)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("您确定要修复战斗吗？", "", () => { Manager<BattleRelpayManager>.Instance.RepareBattle(); });
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("今日修复战斗次数已达上限");
        }
    }


    //点击属性按钮
    private void OnClickAttr()
    {
        UIManager.GetUIPanel<ElementRestrainTipPanel>().Open();
    }

    /// <summary>
    /// Only a solo player or the party leader may act. Status 1 sends pause and status 2 sends
    /// resume. The label is switched right away, without waiting for new player data, and status 0
    /// does nothing.
    /// </summary>
    private void OnClickPauseCallback()
    {
        if(Manager<PlayerManager>.Instance.playerEntity.IsParty()) {
            if(!Manager<PlayerManager>.Instance.playerEntity.IsLeader()) {
                Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟");
                return;
            }
        }
        int statu = PlayerDataHolder.playerData.encounterStatus;
        if (statu == 1)
        {
            Manager<RoleManager>.Instance.SendAutoBattle("暂停挂机", PlayerDataHolder.MainPlayerUid);
            m_Txt_PauseAuto.text = "继续遇敌";
        }
        else if (statu == 2)
        {
            Manager<RoleManager>.Instance.SendAutoBattle("继续挂机", PlayerDataHolder.MainPlayerUid);
            m_Txt_PauseAuto.text = "暂停遇敌";
        }
    }

    /// <summary>
    /// Stopping needs a non-zero status and goes through a confirmation box, so the stop request is
    /// sent only from OnMessageBoxCallback.
    /// </summary>
    private void OnClickStopCallback()
    {
        if(Manager<PlayerManager>.Instance.playerEntity.IsParty()) {
            if(!Manager<PlayerManager>.Instance.playerEntity.IsLeader()) {
                Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟");
                return;
            }
        }
        if (PlayerDataHolder.playerData.encounterStatus != 0)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("是否停止挂机？", "温馨提示", OnMessageBoxCallback);
        }
    }

    /// <summary>
    /// Besides the stop request, this clears the team's auto-battle flag so it matches.
    /// </summary>
    private void OnMessageBoxCallback()
    {
        Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
        Manager<TeamManager>.Instance.isAutoBttle = false;
    }

    /// <summary>
    /// Starts only from status 0 and sets the team's auto-battle flag alongside the request.
    /// </summary>
    private void OnClickBeginCallback()
    {
        if(Manager<PlayerManager>.Instance.playerEntity.IsParty()) {
            if(!Manager<PlayerManager>.Instance.playerEntity.IsLeader()) {
                Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟");
                return;
            }
        }
        if (PlayerDataHolder.playerData.encounterStatus == 0)
        {
            Manager<RoleManager>.Instance.SendAutoBattle("开始挂机", PlayerDataHolder.MainPlayerUid);
            Manager<TeamManager>.Instance.isAutoBttle = true;
        }
    }

    
    /// <summary>
    /// Non-leader party members see none of the three buttons. Otherwise Begin shows for status 0
    /// and Pause for 1 or 2, labelled by status, and Stop shows for any non-zero status unless the
    /// mini chat is expanded. For example, status 2 with the chat expanded shows only Pause, with
    /// its resume label.
    /// </summary>
    void CheckAutoState()
    {
        if(Manager<PlayerManager>.Instance.playerEntity.IsParty()) {
            if(!Manager<PlayerManager>.Instance.playerEntity.IsLeader()) {
                //队员
                m_Btn_BeginAutobattle.gameObject.SetActive(false);
                m_Btn_PauseAutobattle.gameObject.SetActive(false);
                m_Btn_StopAutobattle.gameObject.SetActive(false);
                return ;
            }
        }
        int statu = PlayerDataHolder.playerData.encounterStatus;
        m_Btn_BeginAutobattle.gameObject.SetActive(statu == 0);
        m_Btn_PauseAutobattle.gameObject.SetActive(statu == 1 || statu == 2);
        m_Txt_PauseAuto.text = statu == 1 ? "暂停遇敌" : "继续遇敌";
        m_Btn_StopAutobattle.gameObject.SetActive(statu != 0 && !m_IsMiniChatExpand);
    }

    /// <summary>
    /// Set from MIMICHAT_EXPAND; it hides the Stop button while the mini chat is open.
    /// </summary>
    bool m_IsMiniChatExpand = false;

    /// <summary>
    /// The payload is a bool. The flag is always stored, but the Stop button is touched only during
    /// battle with a non-zero status; otherwise the flag takes effect at the next CheckAutoState.
    /// </summary>
    void OnMiniMapEvent(MINI_MAP_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND:
                m_IsMiniChatExpand = (bool)_obj;
                int statu = PlayerDataHolder.playerData.encounterStatus;
                if (BattleDataHolder.IsInBattle)
                {
                    if (statu != 0)
                    {
                        m_Btn_StopAutobattle.gameObject.SetActive(!m_IsMiniChatExpand);
                    }
                }
                break;
        }
    }
}
