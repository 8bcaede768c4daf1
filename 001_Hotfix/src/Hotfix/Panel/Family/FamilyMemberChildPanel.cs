/*
 * Shows a family's member list in a recycled scroll grid, a header with member counts, and a
 * pop-up of actions for the member a user taps. InitGeneralObjects fills the widget fields from a
 * ReferenceCollector. Open or the public RefreshUI stores the uid, the family data and a copy of
 * the member list. OnShow wires every button, sets the scroll cell callback, then runs RefreshUI.
 * A tap sets selectMemberInfo, which fills the pop-up directly or after a character query, and the
 * action handlers later read that field and m_SelectPlayerInfo.
 */
using System;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Proto;

public class FamilyMemberChildPanel : UIChild,  IUIGeneral
{
    #region 模板方法

    #region ExportUI
    /// <summary>
    /// Prefab path that GetResPath hands to the UI loader.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familymemberchildpanel.prefab";
	/// <summary>
	/// Source of every widget field below, kept so ClearGeneralObjects can release it.
	/// </summary>
	public ReferenceCollector collector;
	public LoopGridScroll m_GRoll_ScrollView;
	public Com_FamilyMemberTemplate m_Com_FamilyMemberTemplate;
	public TextMeshProUGUI m_Txt_OnLineNumber;
	public CustomButton m_Btn_FamilyList;
	public CustomButton m_Btn_ApplyList;
	public CustomButton m_Btn_QuitFamily;
	public CustomButton m_Btn_DissolveFamily;
	public CustomButton m_Btn_Recruit;
	public CustomButton m_Btn_StopRecruit;
	public GameObject m_Obj_Operation;
	public GameObject m_Obj_Up;
	public Com_PlayerHead m_Com_PlayerHead;
	public TextMeshProUGUI m_Txt_OperationName;
	public TextMeshProUGUI m_Txt_OperationJob;
	public TextMeshProUGUI m_Txt_OperationFamilyName;
	public GameObject m_Obj_NomalPlayer;
	public CustomButton m_Btn_Private;
	public CustomButton m_Btn_AddFriend;
	public CustomButton m_Btn_Team;
	public CustomButton m_Btn_Pk;
	public CustomButton m_Btn_President;
	public CustomButton m_Btn_VicePresident;
	public CustomButton m_Btn_Backbone;
	public CustomButton m_Btn_SetMember;
	public CustomButton m_Btn_SetQuit;
	public  string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing at all when the object carries no ReferenceCollector, leaving every widget
    /// field unset.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if ( rc != null )
        {
            this.InitGeneralObjects(rc);
        }
    }

    /// <summary>
    /// Reads ReferenceMap by fixed slots 0 to 24, so the prefab's map order must match these
    /// assignments exactly. A slot holding the wrong type becomes null through `as` instead of
    /// throwing. Slots 1 and 11 are sub-templates, wrapped in new helper objects and initialised
    /// from their ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_GRoll_ScrollView = objs[0] as LoopGridScroll;
        m_Com_FamilyMemberTemplate = new Com_FamilyMemberTemplate();
        m_Com_FamilyMemberTemplate.InitGeneralObjects(objs[1] as ExportUI);
        m_Txt_OnLineNumber = objs[2] as TextMeshProUGUI;
        m_Btn_FamilyList = objs[3] as CustomButton;
        m_Btn_ApplyList = objs[4] as CustomButton;
        m_Btn_QuitFamily = objs[5] as CustomButton;
        m_Btn_DissolveFamily = objs[6] as CustomButton;
        m_Btn_Recruit = objs[7] as CustomButton;
        m_Btn_StopRecruit = objs[8] as CustomButton;
        m_Obj_Operation = objs[9] as GameObject;
        m_Obj_Up = objs[10] as GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(objs[11] as ExportUI);
        m_Txt_OperationName = objs[12] as TextMeshProUGUI;
        m_Txt_OperationJob = objs[13] as TextMeshProUGUI;
        m_Txt_OperationFamilyName = objs[14] as TextMeshProUGUI;
        m_Obj_NomalPlayer = objs[15] as GameObject;
        m_Btn_Private = objs[16] as CustomButton;
        m_Btn_AddFriend = objs[17] as CustomButton;
        m_Btn_Team = objs[18] as CustomButton;
        m_Btn_Pk = objs[19] as CustomButton;
        m_Btn_President = objs[20] as CustomButton;
        m_Btn_VicePresident = objs[21] as CustomButton;
        m_Btn_Backbone = objs[22] as CustomButton;
        m_Btn_SetMember = objs[23] as CustomButton;
        m_Btn_SetQuit = objs[24] as CustomButton;
    }

    /// <summary>
    /// Clears the two nested helpers before dropping them, so it throws if InitGeneralObjects never
    /// ran and they are still null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_GRoll_ScrollView = null;
        m_Com_FamilyMemberTemplate.ClearGeneralObjects();
        m_Com_FamilyMemberTemplate = null;
        m_Txt_OnLineNumber = null;
        m_Btn_FamilyList = null;
        m_Btn_ApplyList = null;
        m_Btn_QuitFamily = null;
        m_Btn_DissolveFamily = null;
        m_Btn_Recruit = null;
        m_Btn_StopRecruit = null;
        m_Obj_Operation = null;
        m_Obj_Up = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Txt_OperationName = null;
        m_Txt_OperationJob = null;
        m_Txt_OperationFamilyName = null;
        m_Obj_NomalPlayer = null;
        m_Btn_Private = null;
        m_Btn_AddFriend = null;
        m_Btn_Team = null;
        m_Btn_Pk = null;
        m_Btn_President = null;
        m_Btn_VicePresident = null;
        m_Btn_Backbone = null;
        m_Btn_SetMember = null;
        m_Btn_SetQuit = null;
    }
    #endregion


    #endregion
	
    /// <summary>
    /// Uid passed on to the apply panel, the friend panel and the friend calls.
    /// </summary>
    protected string m_Uid;
    protected Proto_SC_Family m_Info;
    /// <summary>
    /// Cell templates keyed by GameObject instance ID, so a recycled scroll cell reuses its helper
    /// instead of building a new one each time it scrolls into view.
    /// </summary>
    protected Dictionary<int, Com_FamilyMemberTemplate> m_ItemDic;
    /// <summary>
    /// Row source for the scroll grid; a scroll index is used directly as an index into this list.
    /// </summary>
    protected List<Proto_FamilyMemberInfo> m_listInfo;

    /// <summary>
    /// The fields must be set before base.Open, because OnShow's RefreshUI reads m_Info and
    /// m_listInfo.
    /// </summary>
    public void Open(UIBase ui,Transform trans, string uid, Proto_SC_Family info)
    {
        this.m_Uid = uid;
        this.m_Info = info;
        // Copies the member references into a new list, so later changes to the proto's own list
        // do not shift row indices.
        this.m_listInfo = new List<Proto_FamilyMemberInfo>(this.m_Info.MemberInfo.Info);
        base.Open(ui,trans);
    }

    protected override void OnShow()
    {
        // The dictionary is rebuilt on each show, so templates from an earlier show are not
        // reused.
        this.m_ItemDic = new Dictionary<int, Com_FamilyMemberTemplate>();
        this.m_Btn_Private.onClick.AddListener(this.OnClickPrivateCallback);
        this.m_Btn_AddFriend.onClick.AddListener(this.OnClickAddFriendCallback);
        this.m_Btn_Team.onClick.AddListener(this.OnClickTeamCallback);
        this.m_Btn_Pk.onClick.AddListener(this.OnClickPKCallback);
        this.m_Btn_President.onClick.AddListener(this.OnClickPresidentCallback);
        this.m_Btn_VicePresident.onClick.AddListener(this.OnClickVicePresidentCallback);
        this.m_Btn_Backbone.onClick.AddListener(this.OnClickBackboneCallback);
        this.m_Btn_SetMember.onClick.AddListener(this.OnClickSetMemberCallback);
        this.m_Btn_SetQuit.onClick.AddListener(this.OnClickSetQuitCallback);
        this.m_Btn_QuitFamily.onClick.AddListener(this.OnClickQuitFamilyCallback);
        this.m_Btn_FamilyList.onClick.AddListener(this.OnClickFamilyListCallback);
        this.m_Btn_ApplyList.onClick.AddListener(this.OnClickApplyListCallback);
        this.m_Btn_DissolveFamily.onClick.AddListener(this.OnClickDissolveFamilyCallback);
        this.m_Btn_Recruit.onClick.AddListener(this.OnClickRecruitCallback);
        this.m_Btn_StopRecruit.onClick.AddListener(this.OnClickStopRecruitCallback);
        // Assigned before RefreshUI calls Load, so the first cells the grid builds are already
        // filled.
        this.m_GRoll_ScrollView.OnCellValid = this.OnCellValidCallback;
        this.RefreshUI();
    }

    /// <summary>
    /// Releases every cell helper and drops the selection state. It assumes OnShow ran, because
    /// m_ItemDic is only created there.
    /// </summary>
    protected override void OnDestroy()
    {
        this.m_Info = null;
        foreach (KeyValuePair<int, Com_FamilyMemberTemplate> pair in this.m_ItemDic)
        {
            pair.Value.ClearGeneralObjects();
        }
        this.m_ItemDic.Clear();
        this.m_ItemDic = null;
        this.m_listInfo.Clear();
        this.m_listInfo = null;
        this.selectMemberInfo = null;
        this.m_SelectPlayerInfo = null;
    }
    /// <summary>
    /// Entry point for new server data while the panel is open; it replaces the list copy and
    /// redraws.
    /// </summary>
    public void RefreshUI(string uid,Proto_SC_Family info)
    {
        this.m_Uid = uid;
        this.m_Info = info;
        this.m_listInfo = new List<Proto_FamilyMemberInfo>(this.m_Info.MemberInfo.Info);
        this.RefreshUI();
    }
    private void RefreshUI()
    {
        // Per the job names used later, identity 4 is 会长 (president), who sees Dissolve instead of
        // Quit.
        this.m_Btn_QuitFamily.gameObject.SetActive(this.m_Info.MemberInfo.Identity != 4);
        this.m_Btn_DissolveFamily.gameObject.SetActive(this.m_Info.MemberInfo.Identity == 4);
        // Identity 2 and above (骨干, 副会长, 会长) can open the apply list.
        this.m_Btn_ApplyList.gameObject.SetActive(this.m_Info.MemberInfo.Identity >= 2);
        // With NowNum 12 and TotalNum 50 this shows "<color=#35A3A4>12</color>/50", only the first
        // number tinted.
        this.m_Txt_OnLineNumber.text = string.Format("<color=#35A3A4>{0}</color>/{1}", this.m_Info.MemberInfo.NowNum, this.m_Info.MemberInfo.TotalNum);
        // Expects a child named "dot" under the apply button; the red dot shows when any pending
        // applicant is in the list.
        this.m_Btn_ApplyList.transform.Find("dot").gameObject.SetActive(this.GetIsHaveApply());
        // Row count equals the list copy's length, which keeps every rIndex passed to
        // OnCellValidCallback in range.
        this.m_GRoll_ScrollView.Load(this.m_listInfo.Count, 0);
    }
    /// <summary>
    /// Identity 0 marks a pending applicant (待审核). Returns true at the first one, and false for an
    /// empty list.
    /// </summary>
    private bool GetIsHaveApply()
    {
        bool result = false;
        foreach (Proto_FamilyMemberInfo memberInfo in this.m_listInfo)
        {
            if (memberInfo.Identity == 0)
            {
                result = true;
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Called by the grid for each visible cell. It builds a template once per cell object, then
    /// rebinds it to the row at rIndex with the item click callback.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        int id = rObj.GetInstanceID();
        if (!this.m_ItemDic.ContainsKey(id))
        {
            Com_FamilyMemberTemplate template = new Com_FamilyMemberTemplate();
            template.InitGeneralObjects(rObj);
            this.m_ItemDic.Add(id, template);
        }
        Proto_FamilyMemberInfo memberInfo = this.m_listInfo[rIndex];
        this.m_ItemDic[id].SetData(memberInfo, rIndex, this.OnClickItemCallabck);
    }
    private Proto_FamilyMemberInfo selectMemberInfo;
    /// <summary>
    /// Online == 1 defers the pop-up until the character query answers. Any other value shows only
    /// the role buttons at once, hiding the head section and the four social buttons, since no
    /// player info was fetched.
    /// </summary>
    private void OnClickItemCallabck(int rIndex)
    {
        int identity = PlayerDataHolder.playerData.familyJob;
        this.selectMemberInfo = this.m_listInfo[rIndex];
        if (this.selectMemberInfo.Online == 1)
        {
            // The answer arrives in OnQueryCharacterCallBack, which still reads selectMemberInfo,
            // so a tap on another row before it returns changes whose job text is shown.
            PlayerDataHolder.initQueryCharacterInfo(this.selectMemberInfo.Id, null, this.OnQueryCharacterCallBack);
        }
        else
        {
            this.OnClickItemCallabck();
            this.m_Obj_Up.SetActive(false);
            this.m_Btn_Private.gameObject.SetActive(false);
            this.m_Btn_AddFriend.gameObject.SetActive(false);
            this.m_Btn_Team.gameObject.SetActive(false);
            this.m_Btn_Pk.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides all five role buttons, then shows a subset by the viewer's familyJob against the
    /// target's identity. Viewer 4 sees all five for anyone not also 4. Viewer 3 with target 1 gets
    /// Backbone, SetMember and SetQuit, but nothing for a target of 3 or 4. Viewer 2 gets SetMember
    /// and SetQuit for targets below 2. Other jobs get none. The pop-up is shown in every case.
    /// </summary>
    private void OnClickItemCallabck()
    {
        int identity = PlayerDataHolder.playerData.familyJob;
        this.m_Btn_President.gameObject.SetActive(false);
        this.m_Btn_VicePresident.gameObject.SetActive(false);
        this.m_Btn_Backbone.gameObject.SetActive(false);
        this.m_Btn_SetMember.gameObject.SetActive(false);
        this.m_Btn_SetQuit.gameObject.SetActive(false);
        switch (identity)
        {
            case 4:
                if (this.selectMemberInfo.Identity != identity)
                {
                    this.m_Btn_President.gameObject.SetActive(true);
                    this.m_Btn_VicePresident.gameObject.SetActive(true);
                    this.m_Btn_Backbone.gameObject.SetActive(true);
                    this.m_Btn_SetMember.gameObject.SetActive(true);
                    this.m_Btn_SetQuit.gameObject.SetActive(true);
                }
                break;
            case 3:
                if (this.selectMemberInfo.Identity < identity)
                {
                    this.m_Btn_President.gameObject.SetActive(false);
                    this.m_Btn_VicePresident.gameObject.SetActive(false);
                    this.m_Btn_Backbone.gameObject.SetActive(true);
                    this.m_Btn_SetMember.gameObject.SetActive(true);
                    this.m_Btn_SetQuit.gameObject.SetActive(true);
                }
                break;
            case 2:
                if (this.selectMemberInfo.Identity < identity)
                {
                    this.m_Btn_President.gameObject.SetActive(false);
                    this.m_Btn_VicePresident.gameObject.SetActive(false);
                    this.m_Btn_Backbone.gameObject.SetActive(false);
                    this.m_Btn_SetMember.gameObject.SetActive(true);
                    this.m_Btn_SetQuit.gameObject.SetActive(true);
                }
                break;
        }
        this.m_Obj_Operation.SetActive(true);
    }
    private PlayerInfoData m_SelectPlayerInfo;
    /// <summary>
    /// Wraps the queried proto in a PlayerInfoData kept for the chat, friend, team and PK handlers.
    /// The job text indexes a five-entry array, so the selected identity must be 0 to 4 or this
    /// throws. The role buttons are set last by the overload above.
    /// </summary>
    private void OnQueryCharacterCallBack(Proto_PlayerInfo info)
    {
        this.m_Obj_Up.SetActive(true);
        PlayerInfoData playerInfo = new PlayerInfoData();
        playerInfo.info = info;
        playerInfo.ismid = true;
        this.m_SelectPlayerInfo = playerInfo;

        this.m_Com_PlayerHead.SetData(this.m_SelectPlayerInfo.info);
        this.m_Txt_OperationName.text = this.m_SelectPlayerInfo.info.Name;
        string[] job = new string[5] { "待审核", "成员", "骨干", "副会长", "会长" };
        this.m_Txt_OperationJob.text = job[this.selectMemberInfo.Identity];
        this.m_Txt_OperationFamilyName.text = this.m_SelectPlayerInfo.info.Family.Name;

        this.m_Btn_Private.gameObject.SetActive(true);
        this.m_Btn_AddFriend.gameObject.SetActive(true);
        this.m_Btn_Team.gameObject.SetActive(true);
        this.m_Btn_Pk.gameObject.SetActive(true);
        this.OnClickItemCallabck();
    }
    /// <summary>
    /// After the user confirms, it sends the leave request, then closes the main family panel if it
    /// is open.
    /// </summary>
    private void OnClickQuitFamilyCallback()
    {
        //退出公会
        Manager<NotifyManager>.Instance.ShowMessageBox("退出公会后需要24小时才可以加入其它公会，您是否退出公会？", "", () =>
        {
            Manager<FamilyManager>.Instance.SendFamily("退出工会", 0, "", "", "", 0);
            FamilyMainPanel panel = UIManager.GetUIPanel<FamilyMainPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                panel.Close();
            }
        }, "", "", MessageBoxType.Confirm, null);
    }
    /// <summary>
    /// Passes an empty id, the same call used to query a family by id.
    /// </summary>
    private void OnClickFamilyListCallback()
    {
        Manager<FamilyManager>.Instance.InquireFamilByID(string.Empty);
    }
    /// <summary>
    /// Opens the apply child panel under this panel with the same uid and family data, but only
    /// when it is not already open.
    /// </summary>
    private void OnClickApplyListCallback()
    {
        //申请成员列表
        FamilyApplyChildPanel familyApplyChildPanel = UIManager.GetChildPanel<FamilyApplyChildPanel>();
        if (familyApplyChildPanel.eUIState != EUIState.Open)
        {
            familyApplyChildPanel.Open(this, this.transform, this.m_Uid, this.m_Info);
        }
    }
    /// <summary>
    /// The verification dialog supplies a code that goes into the dissolve request. The main family
    /// panel then closes if it is open.
    /// </summary>
    private void OnClickDissolveFamilyCallback()
    {
        //解散公会
        Manager<NotifyManager>.Instance.ShowVerificationMessage(MessageCode.JSGH, PlayerDataHolder.MainPlayerUid, "您是否解散公会？", "温馨提示", "确 定", "取 消", (string code) =>
        {
            Manager<FamilyManager>.Instance.SendFamily("解散工会", 0, "", code, "", 0);
            FamilyMainPanel panel = UIManager.GetUIPanel<FamilyMainPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                panel.Close();
            }
        });
    }
    private void OnClickRecruitCallback()
    {
        //招募
        Manager<FamilyManager>.Instance.SendFamily("招募成员", 0, "", "", "", 0);
    }
    private void OnClickStopRecruitCallback()
    {
        //停止招募
        Manager<FamilyManager>.Instance.SendFamily("停止招募", 0, "", "", "", 0);
    }
    /// <summary>
    /// The pop-up hides at once, but the confirm lambda reads selectMemberInfo only when the user
    /// confirms, so it uses whatever is selected at that moment.
    /// </summary>
    private void OnClickPresidentCallback()
    {
        //设为会长
        Manager<NotifyManager>.Instance.ShowVerificationMessage(MessageCode.ZYGH, PlayerDataHolder.MainPlayerUid, "您是否把会长转移给【" + this.selectMemberInfo.Name + "】玩家？", "温馨提示", "确 定", "取 消", (string code) =>
        {
            Manager<FamilyManager>.Instance.SendFamily("转移会长", 0, this.selectMemberInfo.Id, code, string.Empty, 0);
        });
        this.m_Obj_Operation.SetActive(false);
    }
    /// <summary>
    /// Opens the friend panel on the selected player, or, if it is already open, dispatches an
    /// event to jump to that player's messages.
    /// </summary>
    private void OnClickPrivateCallback()
    {
        //私聊
        FriendPanel panel = UIManager.GetUIPanel<FriendPanel>();
        if (panel.eUIState != EUIState.Open)
        {
            panel.Open(this.m_SelectPlayerInfo.info, this.m_Uid);
        }
        else
        {
            Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.JUMP_TO_FRIEND_MSG, this.m_SelectPlayerInfo.info);
        }
        this.m_Obj_Operation.SetActive(false);
    }
    /// <summary>
    /// Acts as a toggle: it sends an add when the uid is not in the friend index, otherwise it asks
    /// to delete. The delete branch returns early, so the pop-up stays open behind the message box.
    /// </summary>
    private void OnClickAddFriendCallback()
    {
        //添加好友
        var controllerTypeDict = PlayerDataHolder.GetFriendInfoIndexByUid(this.m_Uid, FRIEND_INFO_TYPE.FRIEND_INDEX);
        if (!controllerTypeDict.ContainsKey(this.m_SelectPlayerInfo.info.Uid))
        {
            Manager<ChatManager>.Instance.ProcessSendFriend("添加好友", this.m_SelectPlayerInfo.info.Uid, this.m_Uid);
        }
        else
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("您确定要删除[" + this.m_SelectPlayerInfo.info.Name + "]好友吗？", "", () =>
            {
                Manager<ChatManager>.Instance.ProcessSendFriend("删除好友", this.m_SelectPlayerInfo.info.Uid, this.m_Uid);
            }, "删 除", "", MessageBoxType.Confirm, null);
            return;
        }
        this.m_Obj_Operation.SetActive(false);
    }
    /// <summary>
    /// Refuses when the target's uid matches any online, non-empty player in the current
    /// multi-control team. Otherwise BattleStatus 0 with Btflg 1 sends a family brawl, BattleStatus
    /// 0 with another Btflg sends a PvP request, and any nonzero BattleStatus calls SendLookBattle.
    /// The pop-up is not hidden here.
    /// </summary>
    private void OnClickPKCallback()
    {
        //PK
        if(Manager<TeamManager>.Instance.MultiInfo != null)
        {
            for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
            {
                Proto_PlayerInfo player = Manager<TeamManager>.Instance.MultiInfo.Players[i];
                if (string.IsNullOrEmpty(player.Uid) == false)
                {
                    if (player.Online >= 1)
                    {
                        if (this.m_SelectPlayerInfo.info.Uid == player.Uid)
                        {
                            Manager<NotifyManager>.Instance.Tip("无法跟当前多控账号PK", false);
                            return;
                        }
                    }
                }
            }
        }

        if (this.m_SelectPlayerInfo.info.BattleStatus == 0)
        {
            if (this.m_SelectPlayerInfo.info.Btflg == 1)
            {
                Manager<FamilyManager>.Instance.SendFamilyBrawl(this.m_SelectPlayerInfo.info.Uid);
            }
            else
            {
                Manager<BattleManager>.Instance.SendCreatePvp(this.m_SelectPlayerInfo.info.Uid);
            }
        }
        else
        {
            Manager<BattleManager>.Instance.SendLookBattle(this.m_SelectPlayerInfo.info.Uid);
        }
    }
    /// <summary>
    /// The request type follows the button's title text. Only an exact "邀请组队" (invite) sends an
    /// invite; any other title sends "加入队伍" (join team).
    /// </summary>
    private void OnClickTeamCallback()
    {
        //组队
        Proto_CS_Team proto = new Proto_CS_Team();
        if (this.m_Btn_Team.Title.text == "邀请组队")
        {
            proto.Type = "邀请组队";
            proto.Id = this.m_SelectPlayerInfo.info.Uid;
        }
        else
        {
            proto.Type = "加入队伍";
            proto.Id = this.m_SelectPlayerInfo.info.Uid;
        }
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TEAM_FUNC, proto);
        this.m_Obj_Operation.SetActive(false);
    }
    /// <summary>
    /// Promotes to 副会长 after confirmation; the selection is read when the lambda runs.
    /// </summary>
    private void OnClickVicePresidentCallback()
    {
        //设为副会长
        Manager<NotifyManager>.Instance.ShowMessageBox("您是否把【" + this.selectMemberInfo.Name + "】玩家设为副会长？", "", () =>
        {
            Manager<FamilyManager>.Instance.SendFamily("设为副会长", 0, this.selectMemberInfo.Id, "", "", 0);
        }, "", "", MessageBoxType.Confirm, null);
        this.m_Obj_Operation.SetActive(false);
    }
    /// <summary>
    /// Sets the selected member to 骨干 after confirmation.
    /// </summary>
    private void OnClickBackboneCallback()
    {
        //设为骨干
        Manager<NotifyManager>.Instance.ShowMessageBox("您是否把【" + this.selectMemberInfo.Name + "】玩家设为骨干？", "", () =>
        {
            Manager<FamilyManager>.Instance.SendFamily("设为骨干", 0, this.selectMemberInfo.Id, "", "", 0);
        }, "", "", MessageBoxType.Confirm, null);
        this.m_Obj_Operation.SetActive(false);
    }
    /// <summary>
    /// The confirmed request uses the "审核成员" command string with the member's id.
    /// </summary>
    private void OnClickSetMemberCallback()
    {
        //设为成员
        Manager<NotifyManager>.Instance.ShowMessageBox("您是否把【" + this.selectMemberInfo.Name + "】玩家设为成员？", "", () =>
        {
            Manager<FamilyManager>.Instance.SendFamily("审核成员", 0, this.selectMemberInfo.Id, "", "", 0);
        }, "", "", MessageBoxType.Confirm, null);
        this.m_Obj_Operation.SetActive(false);
    }
    /// <summary>
    /// Sends the kick request for the selected member's id after confirmation; the pop-up closes
    /// before the user answers.
    /// </summary>
    private void OnClickSetQuitCallback()
    {
        //踢出公会
        Manager<NotifyManager>.Instance.ShowMessageBox("您是否把【" + this.selectMemberInfo.Name + "】玩家踢出公会？", "", () =>
        {
            Manager<FamilyManager>.Instance.SendFamily("踢出工会", 0, this.selectMemberInfo.Id, "", "", 0);
        }, "踢 出", "", MessageBoxType.Confirm, null);
        this.m_Obj_Operation.SetActive(false);
    }
}
