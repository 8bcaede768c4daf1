/*
 * Drives the team sidebar panel, which shows up to five team slots and a popup of actions for the
 * selected member. Prefab references are bound by InitGeneralObjects, which then calls OnInit to
 * subscribe to team and party events and wire the buttons. ClearGeneralObjects undoes this and
 * calls OnClear first. Each party or team change calls RefreshUi, which refills the slots from
 * PlayerDataHolder.teamData and hands each slot a click callback. That callback tracks the
 * highlighted slot in m_Select and m_SelectIndex and calls OnClickTeam to decide which action
 * buttons the popup shows. OnUpdate must be called every frame so that clicking outside the popup
 * closes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cfg;

public class Com_Team : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_team.prefab";
    public ReferenceCollector collector = null;
    public ScrollRect m_URollv_Main;
    public Com_TeamItem m_Com_TeamItem1;
    public Com_TeamItem m_Com_TeamItem2;
    public Com_TeamItem m_Com_TeamItem3;
    public Com_TeamItem m_Com_TeamItem4;
    public Com_TeamItem m_Com_TeamItem5;
    public CustomButton m_Btn_Mercenary;
    public GameObject m_Obj_TeamTip;
    public CustomButton m_Btn_TeamSetup;
    public CustomButton m_Btn_Recruitment;
    public CustomButton m_Btn_TeamDismiss;
    public CustomButton m_Btn_TeamKick;
    public CustomButton m_Btn_TeamLeader;
    public CustomButton m_Btn_TeamInfo;
    public CustomButton m_Btn_TeamLeave;
    public CustomButton m_Btn_Overlap;

    /// <summary>
    /// The five slot widgets in display order, so a slot index, a head-button SignInt and a
    /// teamData index all address the same member.
    /// </summary>
    private Com_TeamItem[] m_Com_TeamItems;
    /// <summary>
    /// Uid of the member whose popup is open; the action buttons send their operations for this id.
    /// </summary>
    private string m_Uid;
    private Toggle m_Tog_Team;
    private Hotfix.Core.MEventHandle m_Mevent;

    private GameObject m_Select;

    /// <summary>
    /// Runs at the end of InitGeneralObjects, after every field below has been assigned from the
    /// reference map.
    /// </summary>
    private void OnInit()
    {
        // The returned handle is kept so OnClear can unsubscribe this exact listener.
        m_Mevent = Manager<TeamManager>.Instance.OnEvent.Add(OnEvent);
        m_Com_TeamItems = new Com_TeamItem[5];
        m_Com_TeamItems[0] = m_Com_TeamItem1;
        m_Com_TeamItems[1] = m_Com_TeamItem2;
        m_Com_TeamItems[2] = m_Com_TeamItem3;
        m_Com_TeamItems[3] = m_Com_TeamItem4;
        m_Com_TeamItems[4] = m_Com_TeamItem5;
        m_Btn_Recruitment.onClick.AddListener(OnClickRecruitment);
        m_Btn_TeamSetup.onClick.AddListener(OnClickSetup);
        m_Btn_TeamDismiss.onClick.AddListener(OnClickDismiss);
        m_Btn_TeamKick.onClick.AddListener(OnClickKick);
        m_Btn_TeamLeader.onClick.AddListener(OnClickLeader);
        m_Btn_TeamLeave.onClick.AddListener(OnClickLeave);
        m_Btn_TeamInfo.onClick.AddListener(OnClickInfo);
        m_Btn_Overlap.onClick.AddListener(OnClickOverlap);
        m_Btn_Mercenary.onClick.AddListener(OnClickInviteMercenary);
        PlayerDataHolder.OnPartyInfoChanged += OnPartyInfoChanged;
        for (int i = 0; i < 5; i++)
        {
            // Tags each head button with its slot index so the one shared OnClickPlayerHead
            // handler knows which slot was clicked.
            m_Com_TeamItems[i].m_Com_PlayerHead.button.SignInt = i;
            m_Com_TeamItems[i].m_Com_PlayerHead.button.SetClickListener(OnClickPlayerHead);
        }
    }

    /// <summary>
    /// Drops the event subscriptions and the selection state; m_SelectIndex goes back to -1,
    /// meaning no slot is selected.
    /// </summary>
    private void OnClear()
    {
        Manager<TeamManager>.Instance.OnEvent.Remove(m_Mevent);
        m_Mevent = null;
        m_Com_TeamItems = null;
        PlayerDataHolder.OnPartyInfoChanged -= OnPartyInfoChanged;
        m_Tog_Team = null;
        m_Select = null;
        m_SelectIndex = -1;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    /// <summary>
    /// ReferenceMap entries are read by position, so indices 0 to 15 must match the order in which
    /// the prefab exported them.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_URollv_Main = objs[0] as ScrollRect;
        m_Com_TeamItem1 = new Com_TeamItem();
        m_Com_TeamItem1.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_TeamItem2 = new Com_TeamItem();
        m_Com_TeamItem2.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_TeamItem3 = new Com_TeamItem();
        m_Com_TeamItem3.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_TeamItem4 = new Com_TeamItem();
        m_Com_TeamItem4.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_TeamItem5 = new Com_TeamItem();
        m_Com_TeamItem5.InitGeneralObjects(objs[5] as ExportUI);
        m_Btn_Mercenary = objs[6] as CustomButton;
        m_Obj_TeamTip = objs[7] as GameObject;
        m_Btn_TeamSetup = objs[8] as CustomButton;
        m_Btn_Recruitment = objs[9] as CustomButton;
        m_Btn_TeamDismiss = objs[10] as CustomButton;
        m_Btn_TeamKick = objs[11] as CustomButton;
        m_Btn_TeamLeader = objs[12] as CustomButton;
        m_Btn_TeamInfo = objs[13] as CustomButton;
        m_Btn_TeamLeave = objs[14] as CustomButton;
        m_Btn_Overlap = objs[15] as CustomButton;
        OnInit();
    }

    /// <summary>
    /// OnClear runs first, while the event handle and the slot array are still set.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_URollv_Main = null;
        m_Com_TeamItem1.ClearGeneralObjects();
        m_Com_TeamItem1 = null;
        m_Com_TeamItem2.ClearGeneralObjects();
        m_Com_TeamItem2 = null;
        m_Com_TeamItem3.ClearGeneralObjects();
        m_Com_TeamItem3 = null;
        m_Com_TeamItem4.ClearGeneralObjects();
        m_Com_TeamItem4 = null;
        m_Com_TeamItem5.ClearGeneralObjects();
        m_Com_TeamItem5 = null;
        m_Btn_Mercenary = null;
        m_Obj_TeamTip = null;
        m_Btn_TeamSetup = null;
        m_Btn_Recruitment = null;
        m_Btn_TeamDismiss = null;
        m_Btn_TeamKick = null;
        m_Btn_TeamLeader = null;
        m_Btn_TeamInfo = null;
        m_Btn_TeamLeave = null;
        m_Btn_Overlap = null;
    }

    /// <summary>
    /// 队伍数据变化
    /// </summary>
    /// <param name="type"></param>
    /// <param name="_obj"></param>
    private void OnEvent(TEAM_TYPE_EVENT type, object _obj)
    {
        // Only MULTI events trigger a redraw; all other team event types are ignored here.
        if (type == TEAM_TYPE_EVENT.MULTI)
        {
            RefreshUi();
        }
    }

    /// <summary>
    /// 接收到组队id
    /// </summary>
    private void OnPartyInfoChanged()
    {
        RefreshUi();
    }

    private void OnClickTeam(TEAM_OPERATION_TYPE type, string uid)
    {
        this.m_Uid = uid;
        // A NONE flag set hides the popup; any other value shows it, and each button below shows
        // only when its flag is present.
        this.m_Obj_TeamTip.SetActive(type != TEAM_OPERATION_TYPE.NONE);
        this.m_Btn_TeamSetup.gameObject.SetActive(type.HasFlag(TEAM_OPERATION_TYPE.TEAM_SETUP));
        this.m_Btn_TeamDismiss.gameObject.SetActive(type.HasFlag(TEAM_OPERATION_TYPE.TEAM_DISMISS));
        this.m_Btn_TeamKick.gameObject.SetActive(type.HasFlag(TEAM_OPERATION_TYPE.TEAM_KICK));
        this.m_Btn_TeamLeader.gameObject.SetActive(type.HasFlag(TEAM_OPERATION_TYPE.TEAM_LEADER));
        this.m_Btn_TeamLeave.gameObject.SetActive(type.HasFlag(TEAM_OPERATION_TYPE.TEAM_LEAVE));
        this.m_Btn_TeamInfo.gameObject.SetActive(type.HasFlag(TEAM_OPERATION_TYPE.TEAM_INFO));
        // Recruitment has no flag of its own and appears together with Setup.
        this.m_Btn_Recruitment.gameObject.SetActive(type.HasFlag(TEAM_OPERATION_TYPE.TEAM_SETUP));
        this.m_Btn_Overlap.gameObject.SetActive(type.HasFlag(TEAM_OPERATION_TYPE.TEAM_OVERLAP));
    }

    private void OnClickPlayerHead(CustomButton _btn)
    {
        var index = _btn.SignInt;
        // The character info query is asynchronous, and ShowPlayerInfo opens the info panel when
        // the result arrives.
        PlayerDataHolder.initQueryCharacterInfo(m_Com_TeamItems[index].Uid, null, ShowPlayerInfo);
        ShowTip(false);
    }

    /// <summary>
    /// Stores the sidebar toggle, which RefreshUi reads on every call, so this must be called
    /// before the first refresh.
    /// </summary>
    public void SetData(Toggle tog)
    {
        m_Tog_Team = tog;
    }

    private void ShowPlayerInfo(Proto_PlayerInfo info)
    {
        PlayerInfoData playerInfo = new PlayerInfoData();
        playerInfo.info = info;
        playerInfo.ismid = true;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(playerInfo, "");
    }

    /// <summary>
    /// 刷新ui显示
    /// </summary>
    public void RefreshUi()
    {
        //如果没有队伍则关闭队伍界面
        var isNoTeam = PlayerDataHolder.teamData == null || PlayerDataHolder.teamData[0] == null || PlayerDataHolder.teamData[0].UseFlag == 0;
        // The panel root is shown or hidden only while the team tab toggle is on, so another tab's
        // view is left alone.
        if (m_Tog_Team.isOn)
        {
            collector.gameObject.SetActive(!isNoTeam);
        }

        if (isNoTeam)
        {
            return;
        }

        //刷新队伍数据
        for (int i = 0; i < m_Com_TeamItems.Length; i++)
        {
            // Every slot is hidden first, so a member who left does not stay on screen when the
            // occupied slots are redrawn.
            m_Com_TeamItems[i].SetEmpty();
        }

        var teamNum = 0;
        // Reads five teamData entries by fixed index, and only entries with UseFlag == 1 count as
        // members.
        for (int i = 0; i < 5; i++)
        {
            // Copies the loop variable so each lambda remembers its own slot index.
            var index = i;
            Proto_TeamInfo item = PlayerDataHolder.teamData[i];
            if (item != null && item.UseFlag == 1)
            {
                teamNum++;
                m_Com_TeamItems[i].SetData(item, (type, uid) =>
                {
                    // Clicking the slot that is already highlighted closes the popup, so a second
                    // click on the same slot toggles it off.
                    if (m_Select != null)
                    {
                        m_Select.SetActive(false);
                        if (m_Select == m_Com_TeamItems[index].m_Obj_Select)
                        {
                            ShowTip(false);
                            return;
                        }
                    }
                    m_Select = null;
                    // A NONE click clears the highlight; any other type highlights this slot and
                    // records it as m_SelectIndex.
                    if (type != TEAM_OPERATION_TYPE.NONE)
                    {
                        m_Select = m_Com_TeamItems[index].m_Obj_Select;
                        m_Select.SetActive(true);
                        m_SelectIndex = index;
                    }
                    OnClickTeam(type, uid);
                });
            }
        }
        //只有队长能看到邀请佣兵按钮
        m_Btn_Mercenary.gameObject.SetActive((PlayerDataHolder.MainPlayerUid == PlayerDataHolder.teamData[0].Player.Uid) && teamNum < 5);
    }

    private void OnClickInfo()
    {
        PlayerDataHolder.initQueryCharacterInfo(m_Uid, null, ShowPlayerInfo);
        ShowTip(false);
    }

    private void OnClickRecruitment()
    {
        Manager<TeamManager>.Instance.SendOperation("队伍召集", m_Uid);
        ShowTip(false);
    }

    private void OnClickSetup()
    {
        Manager<TeamManager>.Instance.OpenTeamSetting();
        ShowTip(false);
    }

    private void OnClickDismiss()
    {
        Manager<TeamManager>.Instance.SendOperation("解散队伍", m_Uid);
        ShowTip(false);
    }

    /// <summary>
    /// 踢人需要判断是否是佣兵
    /// </summary>
    private void OnClickKick()
    {
        // With no slot selected, the kick does nothing and only the popup closes.
        if (m_SelectIndex != -1)
        {
            var currentPlayer = PlayerDataHolder.teamData[m_SelectIndex];

            //如果是佣兵则让佣兵下阵
            if (currentPlayer.Player.Job == "佣兵")
            {
                var headDatas = Manager<MercenaryManager>.Instance.headData.HeadInfoList;
                for (int i = 0; i < headDatas.Count; i++)
                {
                    if (headDatas[i].Name == currentPlayer.Player.Name)
                    {
                        Manager<MercenaryManager>.Instance.SendMercenary("休息", headDatas[i].Id);
                    }
                }
            }
            else
            {
                Manager<TeamManager>.Instance.SendOperation("踢出队伍", m_Uid);
            }
        }
        ShowTip(false);
    }

    private void OnClickLeader()
    {
        // Reads teamData at m_SelectIndex, which still holds the last selected slot. On refusal
        // the popup stays open.
        if (PlayerDataHolder.teamData[m_SelectIndex].Player.Job == "佣兵")
        {
            Manager<NotifyManager>.Instance.Tip("不能将队长转让给佣兵哟！", false);
            return;
        }
        Manager<TeamManager>.Instance.SendOperation("转让队伍", m_Uid);
        ShowTip(false);
    }

    private void OnClickLeave()
    {
        Manager<TeamManager>.Instance.SendOperation("离开队伍", m_Uid);
        ShowTip(false);
    }

    private void OnClickOverlap()
    {
        Manager<TeamManager>.Instance.SendOperation("重叠站位", m_Uid);
        ShowTip(false);
    }

    /// <summary>
    /// 邀请佣兵出战
    /// </summary>
    private void OnClickInviteMercenary()
    {
        var cfg = Manager<ConfigManager>.Instance.GetTbMonsterTowerBaseConfig();
        var tbMap = MonoSingleton<MapManager>.instance.currentFloor;

        // Invitations are blocked on the tower's battle floors and on the family battle map, with
        // the same tip for both.
        if (cfg.BattleFloorId.Contains(tbMap))
        {
            Manager<NotifyManager>.Instance.Tip("当前地图中不能召唤佣兵哦！", false);
            return;
        }

        if (Manager<FamilyManager>.Instance.IsFamilyBatteMap)
        {
            Manager<NotifyManager>.Instance.Tip("当前地图中不能召唤佣兵哦！", false);
            return;
        }

        var accompanyData = Manager<MercenaryManager>.Instance.headData;
        if (accompanyData == null)
        {
            return;
        }

        // With no mercenary data, or no buff entry for the local player, the method returns
        // without any message.
        if (Manager<RoleManager>.Instance.m_buffInfo.TryGetValue(PlayerDataHolder.MainPlayerUid, out var bufferInfo))
        {
            for (int i = 0; i < accompanyData.HeadInfoList.Count; i++)
            {
                var info = accompanyData.HeadInfoList[i];
                // Only the first mercenary with Status 0 is tried; the method returns after either
                // sending the command or showing the tip.
                if (info.Status == 0)
                {
                    var ownHp = bufferInfo.HpfpHp;
                    var ownFp = bufferInfo.HpfpFp;
                    // The invitation is refused only when both reserves fall short. Example:
                    // Usenum 100 means HP below 100 and FP below 300 (100*2*1.5) blocks it, while
                    // HP 100 alone is enough.
                    if (ownHp < info.Usenum && ownFp < (info.Usenum * 2) * 1.5)
                    {
                        Manager<NotifyManager>.Instance.Tip($"需要生命储备高于{info.Usenum}或魔力储备高于{(info.Usenum * 2) * 1.5}才能邀请佣兵", false);
                        return;
                    }
                    Manager<MercenaryManager>.Instance.SendMercenary("出战", info.Id);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Hiding also clears the highlight and m_Select but leaves m_SelectIndex unchanged.
    /// </summary>
    private void ShowTip(bool flg)
    {
        if (flg)
        {
            this.m_Obj_TeamTip.SetActive(true);
        }
        else
        {
            this.m_Obj_TeamTip.SetActive(false);
            if (m_Select != null)
            {
                m_Select.SetActive(false);
            }
            m_Select = null;
        }
    }

    public void OnUpdate()
    {
        // A left click closes the popup only when it lands outside both the popup and the slot
        // list. Clicks on the list are left to the slot callbacks, which toggle the popup
        // themselves.
        if (m_Obj_TeamTip.activeSelf && Input.GetMouseButtonDown(0))
        {
            var area = m_Obj_TeamTip.GetComponent<RectTransform>();
            var itemRoll = m_URollv_Main.GetComponent<RectTransform>();
            if (!RectTransformUtility.RectangleContainsScreenPoint(area, Input.mousePosition, UIManager.UICamera) &&
                !RectTransformUtility.RectangleContainsScreenPoint(itemRoll, Input.mousePosition, UIManager.UICamera))
            {
                ShowTip(false);
            }
        }
    }

    /// <summary>
    /// -1 means no slot is selected; otherwise it is a teamData index from 0 to 4.
    /// </summary>
    private int m_SelectIndex = -1;
}
