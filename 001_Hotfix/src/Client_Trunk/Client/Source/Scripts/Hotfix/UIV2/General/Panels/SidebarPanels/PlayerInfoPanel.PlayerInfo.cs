public partial class PlayerInfoPanel : UIPanel, IUIGeneral {



    /// <summary>
    /// Places the panel on the EUILayer.Bottom layer.
    /// </summary>
    public PlayerInfoPanel() : base(EUILayer.Bottom) {

    }

    #region UI
    /// <summary>
    /// Stores the display data and owner uid, then keeps the panel hidden while base.Open runs;
    /// OnShow fills the widgets and ends with SetHide(false). A null or empty uid falls back to
    /// PlayerDataHolder.MainPlayerUid.
    /// </summary>
    public void Open(PlayerInfoData info, string uid = "") {
        m_Data = info;
        m_Uid = string.IsNullOrEmpty(uid) ? PlayerDataHolder.MainPlayerUid : uid;
        SetHide(true);
        base.Open();
    }

    protected override void OnShow() {
        m_MainRect = gameObject.GetComponent<UnityEngine.RectTransform>();
        // OnEvent receives role events, which is how injury updates for the shown player reach the
        // status image.
        this.TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        backMin = m_MainRect.anchorMin;
        backMax = m_MainRect.anchorMax;
        backPos = m_MainRect.anchoredPosition;


        // Order matters here: RefreshUI lights toggles from index 0 upward, up to TeamNum of them.
        this.m_TogTeams = new UnityEngine.UI.Toggle[5];
        m_TogTeams[0] = m_Tog_Team1;
        m_TogTeams[1] = m_Tog_Team2;
        m_TogTeams[2] = m_Tog_Team3;
        m_TogTeams[3] = m_Tog_Team4;
        m_TogTeams[4] = m_Tog_Team5;


        m_Btns = new CustomButton[8];
        m_Btns[0] = m_Btn_AddFriend;
        m_Btns[1] = m_Btn_Private;
        m_Btns[2] = m_Btn_Team;
        m_Btns[3] = m_Btn_Transaction;
        m_Btns[4] = m_Btn_Pk;
        m_Btns[5] = m_Btn_Item;
        m_Btns[6] = m_Btn_AddGuild;
        m_Btns[7] = m_Btn_Blacklist;

        for (int i = 0; i < m_Btns.Length; ++i) {
            // count copies i so each lambda captures its own index. The shared loop variable would
            // read 8 by the time any button is clicked.
            int count = i;
            m_Btns[i].onClick.AddListener(() => { OnClickAttrs(count); });
        }

        m_GmBtns = new CustomButton[] { m_Btn_GiveItem, m_Btn_GiveCoin, m_Btn_Warp,
            m_Btn_SeeInfo, m_Btn_ShutUp, m_Btn_KickOff, m_Btn_ShutUpInWorld,
            m_Btn_LockAccount};
        for (int i = 0; i < m_GmBtns.Length; ++i) {
            int count = i;
            m_GmBtns[i].onClick.AddListener(() => { OnClickGmBtns(count); });
        }

        // With gmMode equal to 999, the normal-player actions are shown, the GM group is hidden
        // and the switch button is removed. Otherwise only the switch button is shown, and both
        // groups keep their current active states.
        if (PlayerDataHolder.playerData.gmMode == 999) {
            m_Obj_NomalPlayer.SetActive(true);
            m_Obj_Gm.SetActive(false);
            m_Btn_Switch.gameObject.SetActive(false);
        } else {
            m_Btn_Switch.gameObject.SetActive(true);
        }

        m_Btn_Status.onClick.AddListener(() => {
            // A nonzero Injury starts a search of the first 15 magic slots for an enabled skill
            // 224. The first match sends a select-object request carrying the slot index and tech
            // level, then stops.
            if (m_Info.Injury != 0) {
                var skillDic = PlayerDataHolder.magicDatas;
                for (int i = 0; i < 15; i++) {
                    var matic = skillDic[i];
                    if (matic != null && matic.useFlag == 1 && matic.skillId == 224) {
                        // techlv ends as the index of the last tech in an unbroken run of used
                        // techs starting at index 0. For example, techs used, used, unused gives j
                        // = 0 then j = 1, then a break, so techlv is "1". If the first tech is
                        // unused, techlv stays "0".
                        string techlv = "0";
                        for (int j = 0; j < matic.techs.Length; j++) {
                            if (matic.techs[j] == null || !matic.techs[j].Use) {
                                break;
                            }
                            techlv = j.ToString();
                        }
                        Proto_CS_SelectObj info = new Proto_CS_SelectObj();
                        info.Type = "使用治疗";
                        info.Index = m_Info.Uid;
                        info.Append1 = i.ToString();
                        info.Append2 = techlv;
                        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, info);
                        return;
                    }
                }

                // Reached only when no slot matched. An Injury of 0 skips the search and shows the
                // other tip instead.
                Manager<NotifyManager>.Instance.Tip("你没有【治疗】技能哟！");
                return;
            }
            Manager<NotifyManager>.Instance.Tip("对方很健康哟！");
        });

        m_Btn_Switch.onClick.AddListener(OnClickSwitch);
        m_Btn_InviteFamilyBattle.onClick.AddListener(OnClickInviteFamilyBattleCallback);
        m_Btn_FamilyBattlePk.onClick.AddListener(OnClickFamilyBattlePkCallback);
        NeedUpdate = true;
        // RefreshUI runs before SetHide(false), so the panel first appears with the new data
        // already filled in.
        RefreshUI();
        SetHide(false);
        // Exactly one of the two PK buttons is visible, chosen by IsFamilyBatteMap.
        m_Btn_FamilyBattlePk.gameObject.SetActive(Manager<FamilyManager>.Instance.IsFamilyBatteMap);
        m_Btn_Pk.gameObject.SetActive(!Manager<FamilyManager>.Instance.IsFamilyBatteMap);
    }

    /// <summary>
    /// Drops the panel-side references only; the bound widget fields are not cleared here.
    /// </summary>
    protected override void OnDestroy() {
        this.m_HideCallBack = null;
        this.m_TogTeams = null;
        this.m_MainRect = null;
        this.m_Btns = null;
        this.m_Data = null;
    }
    #endregion

    #region Event
    /// <summary>
    /// The hide callback is cleared before Close, so it fires at most once per callback set by
    /// RefreshUI.
    /// </summary>
    private void OnClickClose() {
        m_HideCallBack?.Invoke();
        this.m_HideCallBack = null;
        Close();
    }

    /// <summary>
    /// Runs the action for a normal-player button index and then closes the panel. The
    /// friend-delete and blacklist-add branches close right after showing their confirm box and
    /// return, so OnClickClose is not reached a second time.
    /// </summary>
    private void OnClickAttrs(int index) {

        switch (index) {
            case 0:
                // Membership in the owner's friend index picks the action. A non-friend gets an
                // add request at once; a friend gets a confirm box before the delete request is
                // sent.
                if (!PlayerDataHolder.GetFriendInfoIndexByUid(m_Uid, FRIEND_INFO_TYPE.FRIEND_INDEX).ContainsKey(m_Info.Uid)) {
                    Manager<ChatManager>.Instance.ProcessSendFriend("添加好友", Uid, m_Uid);
                } else {
                    Manager<NotifyManager>.Instance.ShowMessageBox("您确定要删除[" + m_Info.Name + "]好友吗？", "", () => {
                        Manager<ChatManager>.Instance.ProcessSendFriend("删除好友", Uid, m_Uid);
                    }, "删 除", "", MessageBoxType.Confirm);
                    OnClickClose();
                    return;
                }
                break;
            case 1:
                var panel = UIManager.GetUIPanel<FriendPanel>();
                // If the friend panel is already open, it is told to jump to this player's
                // messages instead of being opened again. The nearby panel is then closed if it is
                // open.
                if (panel.eUIState == EUIState.Open) {
                    Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.JUMP_TO_FRIEND_MSG, m_Info);
                } else {
                    panel.Open(m_Info, m_Uid);
                }

                var ChatPanel = UIManager.GetUIPanel<NearbyPanel>();
                if (ChatPanel.eUIState == EUIState.Open) {
                    ChatPanel.Close();
                }
                break;
            case 2:
                Proto_CS_Team cs = new Proto_CS_Team();
                // The request type follows the button title that RefreshUI set from TeamNum. With
                // no team, the title is the invite text and an invite is sent; any other title
                // sends the join request.
                if (m_Btn_Team.Title.text == "邀请组队") {
                    cs.Type = "邀请组队";
                    cs.Id = m_Info.Uid;
                } else {
                    cs.Type = "加入队伍";
                    cs.Id = m_Info.Uid;
                }

                Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TEAM_FUNC, cs);
                break;
            case 3:
                Manager<TradeManager>.Instance.Open(m_Info.Uid);
                break;
            case 4:
                // Mirrors the title chosen in RefreshUI. An idle player with Btflg 1 gets a family
                // brawl request, and an idle player otherwise gets a PvP request. A nonzero
                // BattleStatus sends a request to watch the battle.
                if (m_Info.BattleStatus == 0) {
                    if (m_Info.Btflg == 1) {
                        Manager<FamilyManager>.Instance.SendFamilyBrawl(m_Info.Uid);
                    } else {
                        Manager<BattleManager>.Instance.SendCreatePvp(m_Info.Uid);
                    }
                } else {
                    //看战斗
                    Manager<BattleManager>.Instance.SendLookBattle(m_Info.Uid);
                }
                break;
            case 6:
                //查看公会
                if (!string.IsNullOrEmpty(PlayerDataHolder.playerData.familyName)) {
                    Manager<FamilyManager>.Instance.InquireFamilByID(m_Info.Family.Index.ToString());
                } else {
                    Manager<FamilyManager>.Instance.SendFamily("申请加入", 0, m_Info.Family.Index.ToString(), "", "", 0);
                }
                break;
            case 7:
                //拉黑
                if (!PlayerDataHolder.GetFriendInfoIndexByUid(m_Uid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST_INDEX).ContainsKey(m_Info.Uid)) {
                    Manager<NotifyManager>.Instance.ShowMessageBox("您确定要拉黑[" + m_Info.Name + "]好友吗？", "", () => {
                        Manager<ChatManager>.Instance.ProcessSendFriend("拉黑好友", Uid, m_Uid);
                    }, "拉 黑", "", MessageBoxType.Confirm);
                    OnClickClose();
                    return;
                } else {
                    Manager<ChatManager>.Instance.ProcessSendFriend("删除好友", Uid, m_Uid);
                }

                break;
        }
        OnClickClose();
    }

    /// <summary>
    /// Sets the anchors, then the pivot, then the position, because anchoredPosition places the
    /// pivot relative to the anchors. With fixedpos, the pivot is centred, so pos places the
    /// panel's middle. Otherwise the pivot is the top-left corner, so pos places that corner.
    /// </summary>
    private void setMainRect(bool fixedpos, UnityEngine.Vector2 pos, UnityEngine.Vector2 min, UnityEngine.Vector2 max) {
        m_MainRect.anchorMin = min;
        m_MainRect.anchorMax = max;
        if (fixedpos) {               //设置整个面板的位置
            m_MainRect.pivot = new UnityEngine.Vector2(0.5f, 0.5f);
        } else {
            m_MainRect.pivot = new UnityEngine.Vector2(0.0f, 1.0f);
        }

        m_MainRect.anchoredPosition = pos;
    }

    private void SetInviteFamilyBattleBtnShow() {
        // familyJob values of 3 and above show the invite button; lower values hide it.
        if (PlayerDataHolder.playerData.familyJob >= 3) {
            m_Btn_InviteFamilyBattle.gameObject.SetActive(true);
        } else {
            m_Btn_InviteFamilyBattle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills every widget from m_Data, so it needs OnShow to have set m_MainRect, the saved layout
    /// and m_TogTeams first. It also sets m_Info, Uid and the hide callback that the click handlers
    /// read later.
    /// </summary>
    private void RefreshUI() {
        var data = m_Data;
        #region 位置
        // ismid restores the layout saved in OnShow; otherwise the data's own anchors, pivot mode
        // and position are applied.
        if (data.ismid) {
            m_MainRect.anchorMin = backMin;
            m_MainRect.anchorMax = backMax;
            m_MainRect.anchoredPosition = backPos;
        } else {
            setMainRect(data.fixedpos, data.pos, data.min, data.max);
        }
        #endregion
        m_HideCallBack = data._callback;
        m_Info = data.info;
        Uid = m_Info.Uid;
        //基础信息
        m_Com_PlayerHead.SetData(m_Info);
        m_Txt_Name.text = m_Info.Name;
        m_Txt_Profession.text = m_Info.Job;
        m_Txt_Guild.text = m_Info.Family.Name;
        // Any Online value above zero counts as online.
        if (m_Info.Online > 0) {
            m_Txt_Route.text = "<color=#77C200>在线</color>";
        } else {
            m_Txt_Route.text = "离线";
        }

        if (PlayerDataHolder.GetFriendInfoIndexByUid(m_Uid, FRIEND_INFO_TYPE.FRIEND_BLACKLIST_INDEX).ContainsKey(m_Info.Uid)) { //玩家为黑名单
            m_Btn_Blacklist.Title.text = "删除黑名单";
        } else {
            m_Btn_Blacklist.Title.text = "加黑名单";
        }

        if (PlayerDataHolder.GetFriendInfoIndexByUid(m_Uid, FRIEND_INFO_TYPE.FRIEND_INDEX).ContainsKey(m_Info.Uid)) {
            m_Btn_AddFriend.Title.text = "删除好友";
        } else {
            m_Btn_AddFriend.Title.text = "添加好友";
        }

        if (m_Info.BattleStatus == 0) {
            if (m_Info.Btflg == 1) {
                m_Btn_Pk.Title.text = "家族PK";
            } else {
                m_Btn_Pk.Title.text = "PK切磋";
            }
        } else {
            m_Btn_Pk.Title.text = "观看战斗";
        }

        //组队状态
        if (m_Info.TeamNum == 0) {
            m_Btn_Team.Title.text = "邀请组队";
            m_Obj_Teams.SetActive(false);
        } else {
            m_Btn_Team.Title.text = "申请组队";
            m_Obj_Teams.SetActive(true);
            // With TeamNum 3, toggles 0, 1 and 2 end on and toggles 3 and 4 off. Any TeamNum of 5
            // or more lights all five.
            for (int i = 0; i < m_TogTeams.Length; ++i) {
                m_TogTeams[i].isOn = false;
                if (i + 1 <= m_Info.TeamNum) {
                    m_TogTeams[i].isOn = true;
                }
            }
        }

        // Like the click handler, this title depends on the local player's family, not the shown
        // player's.
        if (!string.IsNullOrEmpty(PlayerDataHolder.playerData.familyName)) {
            m_Btn_AddGuild.Title.text = "查看公会";
        } else {
            m_Btn_AddGuild.Title.text = "加入公会";
        }

        // The status sprite is derived from the injury value by PetManager. OnEvent reloads it
        // when a later update arrives for this player.
        SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Status, Manager<PetManager>.Instance.GetHealthyStatus(m_Info.Injury), null, false, true);
        SetInviteFamilyBattleBtnShow();
    }

    /// <summary>
    /// Only UPDATE_INJURY is handled, and only when the payload's Index equals the shown player's
    /// Uid. Updates for other players leave the icon unchanged.
    /// </summary>
    private void OnEvent(ROLE_TYPE_EVENT type, object obj) {
        switch (type) {
            case ROLE_TYPE_EVENT.UPDATE_INJURY:
                var data = obj as Proto_SC_SelectObj;
                if (data.Index != m_Info.Uid) return;
                SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Status, Manager<PetManager>.Instance.GetHealthyStatus(data.Injury), null, false, true);
                break;
        }
    }

    /// <summary>
    /// Gm 
    /// </summary>
    private void OnClickGmBtns(int index) {
        // Indexes come from m_GmBtns in OnShow. Cases 0 to 2 open GMSmallPanel with the target uid
        // and this index. The other cases send a text command from the main player on the GM chat
        // channel; kicking waits for a confirm box.
        switch (index) {
            case 0: //Gm给道具
            case 1: //GM给金币
            case 2: //GM传送
                var panel = UIManager.GetUIPanel<GMSmallPanel>();
                panel.Open(Uid, index);
                break;
            case 3: //GM查看玩家
                string strInfo = "lookPlayer " + Uid;
                Manager<ChatManager>.Instance.SendChatMessage(strInfo, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, PlayerDataHolder.MainPlayerUid);
                break;
            case 4: //GM禁言1小时
                string refuseChat1Hour = "refuseChat " + Uid + " 3600";
                Manager<ChatManager>.Instance.SendChatMessage(refuseChat1Hour, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, PlayerDataHolder.MainPlayerUid);
                break;
            case 5: //GM踢下线
                Manager<NotifyManager>.Instance.ShowMessageBox("是否要踢该玩家下线?", "", () => {
                    string strKick = "kickPlayer " + Uid;
                    Manager<ChatManager>.Instance.SendChatMessage(strKick, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, PlayerDataHolder.MainPlayerUid);
                }, "", "", MessageBoxType.Confirm);
                break;
            case 6: //GM永久禁言
                // The same command as case 4, with 99999999 in place of 3600.
                string refuseChatMax = "refuseChat " + Uid + " 99999999";
                Manager<ChatManager>.Instance.SendChatMessage(refuseChatMax, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, PlayerDataHolder.MainPlayerUid);
                break;
            case 7: //GM 封号
                string disablePlayer = "disableByCdkey " + Uid;
                Manager<ChatManager>.Instance.SendChatMessage(disablePlayer, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, PlayerDataHolder.MainPlayerUid);
                break;
        }

    }

    private void OnClickInviteFamilyBattleCallback() {
        // Sends the invite with the shown player's uid as the fourth argument. The button is
        // visible only when SetInviteFamilyBattleBtnShow allows it.
        Manager<FamilyManager>.Instance.SendFamilyBattle("外援邀请", -1, 0, m_Info.Uid, "", 0, 0);
    }

    private void OnClickFamilyBattlePkCallback() {
        // If team slot 0 holds a player, the request is sent only when that player is the local
        // player; otherwise a tip is shown. With no player in slot 0, the request goes straight
        // out. The panel closes in every case.
        if (PlayerDataHolder.teamData[0].Player != null) {
            if (PlayerDataHolder.teamData[0].Player.Uid == PlayerDataHolder.playerData.Uid) {
                Manager<FamilyManager>.Instance.SendFamilyBattle("PK切磋", -1, 0, "", m_Info.Uid, 0, 0);
            } else {
                Manager<NotifyManager>.Instance.Tip("只有队长才能操作哦");
            }
        } else {
            Manager<FamilyManager>.Instance.SendFamilyBattle("PK切磋", -1, 0, "", m_Info.Uid, 0, 0);
        }

        Close();
    }

    private void OnClickSwitch() {
        // Flips the active state of the GM and normal-player groups independently.
        m_Obj_Gm.SetActive(!m_Obj_Gm.activeSelf);
        m_Obj_NomalPlayer.SetActive(!m_Obj_NomalPlayer.activeSelf);
    }

    protected override void Update() {
        base.Update();
        // Any left-button press outside m_Obj_Main's rect, tested with the UI camera, closes the
        // panel the same way a button action does, including the hide callback.
        if (gameObject.activeSelf && UnityEngine.Input.GetMouseButtonDown(0)) {
            if (!UnityEngine.RectTransformUtility.RectangleContainsScreenPoint(this.m_Obj_Main.GetComponent<UnityEngine.RectTransform>(), UnityEngine.Input.mousePosition, UIManager.UICamera)) {
                OnClickClose();
            }
        }
    }
    #endregion
}
