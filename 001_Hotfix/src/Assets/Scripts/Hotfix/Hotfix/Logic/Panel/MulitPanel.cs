/*
 * Shows up to five of the player's own characters, taken from the team manager's multi info, as
 * head slots on a panel. Picking a slot opens a strip of buttons whose actions (call, switch, log
 * out, one-key call) go out through TeamManager.SendMulti. A left click outside the role area and
 * the strip starts a timer that closes the panel. The same file holds three nearby components: a
 * head slot, a row that shows five heads from a paged character list, and a card whose single
 * button passes its character to a callback. In every class, InitGeneralObjects fills the fields
 * by position from ReferenceCollector.ReferenceMap, and that must happen before OnShow or OnInit
 * reads them.
 */
using System.Collections.Generic;
using cfg;
using UnityEngine;
using Proto;
using UnityEngine.UI;
using Hotfix;

/// <summary>
/// The panel keeps its players, slots and selection in private fields. OnShow builds them,
/// RefreshUi fills them, the click handlers read them, and OnDestroy releases them.
/// </summary>
public class MulitPanel : UIPanel, IUIGeneral
    {
        public ReferenceCollector collector;
        public GameObject       m_Obj_Windows;
        public GameObject       m_Obj_Role;
        public Com_BtnMulit     m_Com_BtnMulit1;
        public Com_BtnMulit     m_Com_BtnMulit2;
        public Com_BtnMulit     m_Com_BtnMulit3;
        public Com_BtnMulit     m_Com_BtnMulit4;
        public Com_BtnMulit     m_Com_BtnMulit5;
        public GameObject       m_Obj_Btn;
        public CustomButton     m_Btn_OneKey;
        public CustomButton     m_Btn_Switch;
        public CustomButton     m_Btn_Esc;
        public CustomButton     m_Btn_Call;
        /// <summary>
        /// Update sets this when a click lands outside the panel, and OnTimeCallback reads it to
        /// decide whether to close. While it is true, Open(int) does nothing. OnDestroy clears it.
        /// </summary>
        private bool            m_IsHideFlag;
        /// <summary>
        /// Id of the pending hide timer, or 0 when there is none. It is killed before a new one is
        /// stored, so at most one timer is pending.
        /// </summary>
        private int             m_TimeId;
        private RectTransform   m_Trn_Role;
        private RectTransform   m_Trn_Btn;
        /// <summary>
        /// Slot i shows m_Players[i] after RefreshUi runs. Slots past the player count get null
        /// data.
        /// </summary>
        private Com_BtnMulit[]  m_Btn_Mulits;
        /// <summary>
        /// Index into m_Players of the online slot last picked in OnClickMulit. The call, log-out,
        /// switch and one-key handlers all read the player from here.
        /// </summary>
        private int             m_SelectIndex;
        private List<Proto_PlayerInfo>                      m_Players;
        /// <summary>
        /// The highlighted slot. It is null whenever the button strip is hidden, because each
        /// handler that hides the strip also clears this.
        /// </summary>
        private Com_BtnMulit     m_Select;
         public const string RESPATH = "assets/res/prefabs/ui/panels/mulitpanel/mulitpanel.prefab";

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
        /// Reads ReferenceMap by index, so entries 0 to 11 must stay in this order in the prefab.
        /// Entries 2 to 6 are nested ExportUI collectors, and each one initialises its own
        /// Com_BtnMulit.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;

            var objs = collector.ReferenceMap;
            m_Obj_Windows             = objs[0] as GameObject;
            m_Obj_Role             = objs[1] as GameObject;
            m_Com_BtnMulit1         = new Com_BtnMulit();
            m_Com_BtnMulit1.InitGeneralObjects(objs[2] as ExportUI);
            m_Com_BtnMulit2         = new Com_BtnMulit();
            m_Com_BtnMulit2.InitGeneralObjects(objs[3] as ExportUI);
            m_Com_BtnMulit3         = new Com_BtnMulit();
            m_Com_BtnMulit3.InitGeneralObjects(objs[4] as ExportUI);
            m_Com_BtnMulit4         = new Com_BtnMulit();
            m_Com_BtnMulit4.InitGeneralObjects(objs[5] as ExportUI);
            m_Com_BtnMulit5         = new Com_BtnMulit();
            m_Com_BtnMulit5.InitGeneralObjects(objs[6] as ExportUI);
            m_Obj_Btn             = objs[7] as GameObject;
            m_Btn_OneKey             = objs[8] as CustomButton;
            m_Btn_Switch             = objs[9] as CustomButton;
            m_Btn_Esc             = objs[10] as CustomButton;
            m_Btn_Call             = objs[11] as CustomButton;
        }
        /// <summary>
        /// This calls ClearGeneralObjects on each slot before dropping it, so it only works after
        /// InitGeneralObjects has created the slots.
        /// </summary>
        public void ClearGeneralObjects()
        {
            collector                    = null;
            m_Obj_Windows                = null;
            m_Obj_Role                = null;
            m_Com_BtnMulit1.ClearGeneralObjects();
            m_Com_BtnMulit1                = null;
            m_Com_BtnMulit2.ClearGeneralObjects();
            m_Com_BtnMulit2                = null;
            m_Com_BtnMulit3.ClearGeneralObjects();
            m_Com_BtnMulit3                = null;
            m_Com_BtnMulit4.ClearGeneralObjects();
            m_Com_BtnMulit4                = null;
            m_Com_BtnMulit5.ClearGeneralObjects();
            m_Com_BtnMulit5                = null;
            m_Obj_Btn                    = null;
            m_Btn_OneKey                    = null;
            m_Btn_Switch                    = null;
            m_Btn_Esc                    = null;
            m_Btn_Call                    = null;
        }


        public MulitPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
        {
        }

        /// <summary>
        /// Does nothing while a hide is pending, so a panel that is about to close is not reopened.
        /// When the panel is already open, it is not shown again either.
        /// </summary>
        public void Open(int a)
        {
            if (m_IsHideFlag)
            {
                return;
            }

            if (eUIState != EUIState.Open)
            {
                Open();
            }
        }

        /// <summary>
        /// Registers both event handlers through TrustEventHandle. It then builds the slot array
        /// and wires the buttons, and only then calls RefreshUi, because RefreshUi needs m_Players
        /// and m_Btn_Mulits to exist.
        /// </summary>
        protected override void OnShow()
        {
            TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenEffect.Add(OnScreenEffectEvent));
            TrustEventHandle(Manager<TeamManager>.Instance.OnEvent.Add(OnEvent));
            m_Players          = new List<Proto_PlayerInfo>();
            m_Trn_Role         = m_Obj_Role.GetComponent<RectTransform>();
            m_Trn_Btn          = m_Obj_Btn.GetComponent<RectTransform>();
            m_Btn_Mulits       = new Com_BtnMulit[5];
            m_Btn_Mulits[0]    = m_Com_BtnMulit1;
            m_Btn_Mulits[1]    = m_Com_BtnMulit2;
            m_Btn_Mulits[2]    = m_Com_BtnMulit3;
            m_Btn_Mulits[3]    = m_Com_BtnMulit4;
            m_Btn_Mulits[4]    = m_Com_BtnMulit5;

            for (var i = 0; i < m_Btn_Mulits.Length; i++)
            {
                // The for-loop variable is shared by every pass, so index is copied here. Each
                // lambda then keeps its own slot number.
                int index = i;
                var mulit = m_Btn_Mulits[i];
                // SignInt stores the slot index on both buttons. OnClickHead reads it back to find
                // the player.
                mulit.Btn_Head.SignInt  = i;
                mulit.Btn_Mulit.SignInt = i;
                mulit.Btn_Head.SetClickListener(OnClickHead);
                mulit.m_Action          = () => OnClickMulit(index, mulit);
            }

            m_Btn_Call.onClick.AddListener(OnClickCall);
            m_Btn_Esc.onClick.AddListener(OnClickLogOut);
            m_Btn_Switch.onClick.AddListener(OnClickSwitch);
            m_Btn_OneKey.onClick.AddListener(OnClickOneKey);

            RefreshUi();
            // The action strip stays hidden until a slot is picked.
            m_Obj_Btn.SetActive(false);
            // Turns on Update, which runs the click-outside check.
            NeedUpdate = true;
            // When the main UI is scaled, the window takes AppManager.ScaleUI and is moved to a
            // fixed anchored position.
            if (AppManager.NeedsMainUIScale())
            {
                var windowRT = m_Obj_Windows.transform.rectTransform();
                m_Obj_Windows.transform.localScale = AppManager.ScaleUI;
                windowRT.anchoredPosition = new Vector2(-74, 53.1f);
            }
        }

        /// <summary>
        /// Kills any pending hide timer, so its callback cannot run after the panel is torn down.
        /// Resetting m_IsHideFlag lets the next Open(int) go ahead.
        /// </summary>
        protected override void OnDestroy()
        {
            if (m_TimeId != 0)
            {
                Timer.KillInvoke(m_TimeId);
                m_TimeId = 0;
            }

            m_Select          = null;
            m_Trn_Role        = null;
            m_Trn_Btn         = null;
            m_Btn_Mulits      = null;
            m_Obj_Btn.SetActive(false);
            m_Players.Clear();
            m_Players         = null;
            m_IsHideFlag      = false;
        }

        /// <summary>
        /// Only MULTI team events change the character list, so only they rebuild the slots.
        /// </summary>
        private void OnEvent(TEAM_TYPE_EVENT type, object _obj)
        {
            if (type == TEAM_TYPE_EVENT.MULTI)
            {
                RefreshUi();
            }
        }

        /// <summary>
        /// Closes the panel when a battle is entered or left, or on a map screen effect.
        /// </summary>
        private void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
        {
            if (type == SCREEN_EFFECT_TYPE.BATTLE_ENTER_FRONT || type == SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT
                                                             || type == SCREEN_EFFECT_TYPE.MAP_FRONT)
            {
                Close();
            }
        }

        /// <summary>
        /// Copies every player that is not null and has a non-empty Uid, sorts the copy and fills
        /// the five slots in order. Players past the fifth are not shown.
        /// </summary>
        private void RefreshUi()
        {
            var datas = Manager<TeamManager>.Instance.MultiInfo.Players;
            m_Players.Clear();

            for (var i = 0; i < datas.Count; i++)
            {
                var role = datas[i];

                if (role == null || string.IsNullOrEmpty(role.Uid))
                {
                    continue;
                }

                m_Players.Add(role);
            }

            // 排序
            m_Players.Sort((x, y) =>
            {
                if (x.Online > 0 && x.Offline == 0)
                {
                    if (y.Online <= 0 || y.Offline != 0)
                    {
                        return -1;
                    }
                }

                if (x.Online <= 0 || x.Offline != 0)
                {
                    if (y.Online > 0 && y.Offline == 0)
                    {
                        return 1;
                    }
                }

                // When x has CreateTime 0, the comparison returns 1 whatever y holds, which places
                // x after y.
                if (x.CreateTime == 0) return 1;
                return x.CreateTime.CompareTo(y.CreateTime);
            });

            // The loop runs over all five slots whatever the player count, so slots left over from
            // an earlier refresh are cleared with null data.
            for (var i = 0; i < 5; i++)
            {
                if (i < m_Players.Count)
                {
                    var info = m_Players[i];
                    m_Btn_Mulits[i].SetData(info);
                    continue;
                }

                m_Btn_Mulits[i].SetData(null);
            }
        }

        /// <summary>
        /// Clears the timer id first. It closes the panel only if the hide flag is still set, and
        /// clears the flag before doing so.
        /// </summary>
        private void OnTimeCallback()
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;

            if (m_IsHideFlag)
            {
                m_IsHideFlag = false;
                Close();
            }
        }

        /// <summary>
        /// Runs on a left mouse press while the panel is active. A press outside m_Trn_Role counts
        /// as outside, unless the strip is visible and the press falls inside it. An outside press
        /// sets the hide flag and schedules OnTimeCallback after GlobalDefine.HideTime.
        /// </summary>
        protected override void Update()
        {
            if (gameObject.activeSelf && Input.GetMouseButtonDown(0))
            {
                var isClickOutside = false;

                // Both hit tests use UIManager.UICamera, so the screen point is measured against
                // the UI camera and not the world camera.
                if (!RectTransformUtility.RectangleContainsScreenPoint(m_Trn_Role, Input.mousePosition, UIManager
                        .UICamera))
                {
                    if (m_Obj_Btn.activeSelf)
                    {
                        if (!RectTransformUtility.RectangleContainsScreenPoint(m_Trn_Btn, Input.mousePosition,
                                UIManager.UICamera))
                        {
                            isClickOutside = true;
                        }
                    }
                    else
                    {
                        isClickOutside = true;
                    }
                }

                if (isClickOutside)
                {
                    m_IsHideFlag = true;

                    // A second outside click kills the old timer before starting a new one, so the
                    // countdown starts over.
                    if (m_TimeId != 0)
                    {
                        Timer.KillInvoke(m_TimeId);
                    }

                    m_TimeId = Timer.AddTimeInvoke(GlobalDefine.HideTime, OnTimeCallback);
                }
            }
        }

        // ---------- 操作 ----------
        private void OnClickHead(CustomButton btn)
        {
            var index = btn.SignInt;
            var datas = m_Players;

            if (PlayerDataHolder.playerData.encounterStatus == 1 || PlayerDataHolder.playerData.encounterStatus == 2)
            {
                Manager<NotifyManager>.Instance.Tip("请停止挂机后重试", false);
                return;
            }

            var flurryPkCfg = Manager<ConfigManager>.Instance.GetTbModelFlurryPkConfig().WarpFloor;
            if ( MapManager.instance.currentFloor == flurryPkCfg)
            {
                Manager<NotifyManager>.Instance.Tip("当前地图不允许切换", false);
                return;
            }
            
            // Picking the main player's own head sends nothing, but it still hides the strip,
            // clears the selection and closes the panel.
            if (datas[index].Uid != PlayerDataHolder.MainPlayerUid)
            {
                Manager<TeamManager>.Instance.SendMulti("头像切换角色", PlayerDataHolder.playerData.mapId, PlayerDataHolder.playerData.floor, PlayerDataHolder.location, datas[index].Uid);
                // IsRefreshPos is raised together with the switch request.
                Manager<TeamManager>.Instance.IsRefreshPos = true;
            }

            m_Obj_Btn.SetActive(false);

            if (m_Select != null)
            {
                m_Select.SetSelectStatus(false);
            }

            m_Select  = null;

            Close();
        }

        /// <summary>
        /// Sends a call request for the player at m_SelectIndex, then hides the strip and clears
        /// the selection. Unlike OnClickHead, it leaves the panel open.
        /// </summary>
        private void OnClickCall()
        {
            var datas = m_Players;
            Manager<TeamManager>.Instance.SendMulti("召唤角色",PlayerDataHolder.playerData.mapId, PlayerDataHolder.playerData.floor, PlayerDataHolder.location, datas[m_SelectIndex].Uid);
            m_Obj_Btn.SetActive(false);

            if (m_Select != null)
            {
                m_Select.SetSelectStatus(false);
            }

            m_Select = null;
        }

        /// <summary>
        /// For the main character this sends a full logout through LoginManager. For any other
        /// character it sends a log-out request for that uid and clears the mail red dot for the
        /// same uid.
        /// </summary>
        private void OnClickLogOut()
        {
            var datas = m_Players;

            if (datas[m_SelectIndex].Uid == PlayerDataHolder.MainPlayerUid)
            {
                Manager<LoginManager>.Instance.SendLogout();
            }
            else
            {
                Manager<TeamManager>.Instance.SendMulti("登出角色", PlayerDataHolder.playerData.mapId, PlayerDataHolder.playerData.floor, PlayerDataHolder.location, datas[m_SelectIndex].Uid);
                Manager<ChatManager>.Instance.CleanMailRedDot(datas[m_SelectIndex].Uid);
            }

            m_Obj_Btn.SetActive(false);

            if (m_Select != null)
            {
                m_Select.SetSelectStatus(false);
            }

            m_Select = null;
        }

        /// <summary>
        /// Does the same switch as OnClickHead, but it is driven by m_SelectIndex, skips the
        /// encounter and floor checks, and keeps the panel open.
        /// </summary>
        private void OnClickSwitch()
        {
            var datas = m_Players;

            if (datas[m_SelectIndex].Uid != PlayerDataHolder.MainPlayerUid)
            {
                Manager<TeamManager>.Instance.SendMulti("切换角色",PlayerDataHolder.playerData.mapId, PlayerDataHolder.playerData.floor, PlayerDataHolder.location, datas[m_SelectIndex].Uid);
                Manager<TeamManager>.Instance.IsRefreshPos = true;
            }

            m_Obj_Btn.SetActive(false);

            if (m_Select != null)
            {
                m_Select.SetSelectStatus(false);
            }

            m_Select  = null;
        }

        /// <summary>
        /// The strip shows this button only when the main character is selected, so the uid sent
        /// here is the main player's.
        /// </summary>
        private void OnClickOneKey()
        {
            var datas = m_Players;

            Manager<TeamManager>.Instance.SendMulti("一键召唤", PlayerDataHolder.playerData.mapId, PlayerDataHolder.playerData.floor, PlayerDataHolder.location, datas[m_SelectIndex].Uid);

            m_Obj_Btn.SetActive(false);

            if (m_Select != null)
            {
                m_Select.SetSelectStatus(false);
            }

            m_Select     = null;
        }

        /// <summary>
        /// Reads the uid first, so the slot index must fall inside m_Players. Clicking the
        /// highlighted slot again, compared by GetHashCode, clears the selection and hides the
        /// strip. Clicking any other slot clears the old highlight before the new slot is handled.
        /// </summary>
        private void OnClickMulit(int index, Com_BtnMulit com)
        {
            var uid = m_Players[index].Uid;

            if (m_Select != null)
            {
                if (m_Select.GetHashCode() == com.GetHashCode())
                {
                    m_Select.SetSelectStatus(false);
                    m_Select = null;
                    m_Obj_Btn.SetActive(false);
                    return;
                }

                m_Select.SetSelectStatus(false);
                m_Select = null;
            }

            // A slot whose offline marker is hidden gets selected and shows the strip. A slot
            // whose marker is shown sends a login request and selects nothing.
            if (!com.m_Obj_Offline.activeSelf)
            {
                m_SelectIndex = index;

                if (PlayerDataHolder.MainPlayerUid != uid)
                {
                    // Call is hidden when the uid already sits in a teamData entry with UseFlag 1.
                    // Switch and log out are always offered for characters other than the main
                    // one.
                    bool isCall = true;
                    foreach (var item in PlayerDataHolder.teamData)
                    {
                        if (item != null && item.UseFlag == 1 && item.Player.Uid == uid)
                        {
                            isCall = false;
                            break;
                        }
                    }
                    m_Btn_Call.gameObject.SetActive(isCall);
                    m_Btn_Switch.gameObject.SetActive(true);
                    m_Btn_OneKey.gameObject.SetActive(false);
                    m_Btn_Esc.gameObject.SetActive(true);
                }
                else
                {
                    // For the main character, only the one-key button is shown.
                    m_Btn_OneKey.gameObject.SetActive(true);
                    m_Btn_Switch.gameObject.SetActive(false);
                    m_Btn_Call.gameObject.SetActive(false);
                    m_Btn_Esc.gameObject.SetActive(false);
                }

                m_Obj_Btn.SetActive(true);
                m_Select = com;
                m_Select.SetSelectStatus(true);
            }
            else
            {
               
                // The offline character is logged in at the main player's current map, floor and
                // location.
                Manager<TeamManager>.Instance.SendMulti("登陆角色", PlayerDataHolder.playerData.mapId, PlayerDataHolder.playerData.floor,
                    PlayerDataHolder.location, uid);
            }
        }
    }

    /// <summary>
    /// A nearby head slot made of a select marker, a player head component and the CustomButton on
    /// the collector's own GameObject. OnInit runs at the end of InitGeneralObjects, once the
    /// collector is set.
    /// </summary>
    public class Com_NearbyHead : IUIGeneral
    {
        public ReferenceCollector collector;
        public GameObject m_Obj_Select;
        public Com_PlayerHead m_Com_PlayerHead;
        public CustomButton m_Button;

        void OnInit()
        {
            // The button is taken from the collector's own GameObject, not from ReferenceMap.
            m_Button        = collector.GetComponent<CustomButton>();
        }

        void OnClear()
        {
            m_Button        = null;
        }
        public const string RESPATH = "assets/res/prefabs/ui/panels/nearby/com_nearbyhead.prefab";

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
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;

            var objs = collector.ReferenceMap;
            m_Obj_Select             = objs[0] as GameObject;
            m_Com_PlayerHead         = new Com_PlayerHead();
            m_Com_PlayerHead.InitGeneralObjects(objs[1] as ExportUI);
            OnInit();
        }
        public void ClearGeneralObjects()
        {
            OnClear();
            collector                    = null;
            m_Obj_Select                = null;
            m_Com_PlayerHead.ClearGeneralObjects();
            m_Com_PlayerHead                = null;
        }
    }

    /// <summary>
    /// Shows one row of up to five nearby characters. m_Infos is the full list, and m_Index is this
    /// row's number within it.
    /// </summary>
    public class Com_NearbyItem : IUIGeneral
    {
        public ReferenceCollector collector;
        public Com_NearbyHead   m_Com_NearbyHead1;
        public Com_NearbyHead   m_Com_NearbyHead2;
        public Com_NearbyHead   m_Com_NearbyHead3;
        public Com_NearbyHead   m_Com_NearbyHead4;
        public Com_NearbyHead   m_Com_NearbyHead5;
        
         public const string RESPATH = "assets/res/prefabs/ui/panels/nearby/com_nearbyitem.prefab";
        
        /// <summary>
        /// Heads per row. It is also the stride used to turn a row and slot into a list index.
        /// </summary>
        private readonly int         m_ItemNum = 5; //一行个数
        private List<CharacterData>  m_Infos;
        private Com_NearbyHead[] m_Btn_Players; //所有附近角色
        private int                  m_Index;

        private void OnInit()
        {
            m_Btn_Players    = new Com_NearbyHead[m_ItemNum];
            m_Btn_Players[0] = m_Com_NearbyHead1;
            m_Btn_Players[1] = m_Com_NearbyHead2;
            m_Btn_Players[2] = m_Com_NearbyHead3;
            m_Btn_Players[3] = m_Com_NearbyHead4;
            m_Btn_Players[4] = m_Com_NearbyHead5;

            for (var i = 0; i < m_ItemNum; i++)
            {
                int index = i;
                // Each click computes its list index when it happens, as row * 5 + slot, so the
                // list and row from the latest SetData are used. For example, row 2 and slot 3
                // give index 13. The click queries that character's info for showPlayerInfo and
                // walks the player to the character's x, y cell.
                m_Btn_Players[i].m_Button.onClick.AddListener(() =>
                {
                    int id = m_Index * m_ItemNum + index;
                    PlayerDataHolder.initQueryCharacterInfo(m_Infos[id].id, null, showPlayerInfo);
                    Manager<PlayerManager>.Instance.walkSystem.MoveTo(new Vector2Int(m_Infos[id].x,m_Infos[id].y));
                });
            }
        }

        void OnClear()
        {
            m_Btn_Players    = null;
            m_Infos         = null;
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
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;

            var objs = collector.ReferenceMap;
            m_Com_NearbyHead1       = new Com_NearbyHead();
            m_Com_NearbyHead1.InitGeneralObjects(objs[0] as ExportUI);
            m_Com_NearbyHead2       = new Com_NearbyHead();
            m_Com_NearbyHead2.InitGeneralObjects(objs[1] as ExportUI);
            m_Com_NearbyHead3       = new Com_NearbyHead();
            m_Com_NearbyHead3.InitGeneralObjects(objs[2] as ExportUI);
            m_Com_NearbyHead4       = new Com_NearbyHead();
            m_Com_NearbyHead4.InitGeneralObjects(objs[3] as ExportUI);
            m_Com_NearbyHead5       = new Com_NearbyHead();
            m_Com_NearbyHead5.InitGeneralObjects(objs[4] as ExportUI);
            OnInit();
        }
        public void ClearGeneralObjects()
        {
            OnClear();
            collector                      = null;
            m_Com_NearbyHead1.ClearGeneralObjects();
            m_Com_NearbyHead1                = null;
            m_Com_NearbyHead2.ClearGeneralObjects();
            m_Com_NearbyHead2                = null;
            m_Com_NearbyHead3.ClearGeneralObjects();
            m_Com_NearbyHead3                = null;
            m_Com_NearbyHead4.ClearGeneralObjects();
            m_Com_NearbyHead4                = null;
            m_Com_NearbyHead5.ClearGeneralObjects();
            m_Com_NearbyHead5                = null;
        }

        /// <summary>
        /// Wraps the queried info with ismid set to true and opens PlayerInfoPanel with it.
        /// </summary>
        private void showPlayerInfo(Proto_PlayerInfo info)
        {
            var data = new PlayerInfoData();
            data.info = info;
            data.ismid = true;
            UIManager.GetUIPanel<PlayerInfoPanel>().Open(data,"");
        }

        /// <summary>
        /// Covers list indices from index * 5 up to index * 5 + 5, with the end clamped to the list
        /// size. For example, with 12 characters and row 2 the range is 10 to 12, so slots 0 and 1
        /// are filled and slots 2 to 4 stay hidden.
        /// </summary>
        public void SetData(List<CharacterData> _infos, int index)
        {
            m_Index  = index;
            m_Infos  = _infos;
            int min  = index * m_ItemNum;
            int max  = min + m_ItemNum;

            if (max > _infos.Count)
            {
                max = _infos.Count;
            }

            // Hides every slot first, so slots left over from an earlier, longer row do not stay
            // visible.
            for (var i = 0; i < m_ItemNum; i++)
            {
                m_Btn_Players[i].collector.gameObject.SetActive(false);
            }

            for (var i = min; i < max; i++)
            {
                // Turns the list index back into a slot position within this row.
                int ind = i - min;
                m_Btn_Players[ind].m_Com_PlayerHead.SetData(_infos[i]);
                m_Btn_Players[ind].collector.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// A card that shows a nearby character's model, level, job and name, with a single action
    /// button. The button's title depends on the type given to SetData, and a click passes the
    /// stored character to the callback.
    /// </summary>
    public class Com_NearbyOther : IUIGeneral
    {
        public ReferenceCollector collector;
        public Com_PetAnimator m_Com_Role;
        private UICharacterEntity mCharacterEntity;
        public TMPro.TextMeshProUGUI m_Txt_Profession;
        public TMPro.TextMeshProUGUI m_Txt_Level;
        public CustomButton m_Btn_Team;
        public GameObject m_Obj_Teams;
        public CustomToggle m_Tog_Team1;
        public CustomToggle m_Tog_Team2;
        public CustomToggle m_Tog_Team3;
        public CustomToggle m_Tog_Team4;
        public CustomToggle m_Tog_Team5;
        public TMPro.TextMeshProUGUI m_Txt_Name;
        
         public const string RESPATH = "assets/res/prefabs/ui/panels/nearby/com_nearbyother.prefab";
        
        private CharacterData           m_Info;
        private System.Action<CharacterData>K_Callback;
        private Toggle[]                m_Toggles;
        
        /// <summary>
        /// The character entity is built from the displayer of the m_Com_Role animator, so
        /// m_Com_Role must already be set by InitGeneralObjects.
        /// </summary>
        private void OnInit()
        {
            mCharacterEntity = new UICharacterEntity(m_Com_Role.ToCharacterDisplayer());
            m_Toggles                   = new Toggle[5];
            m_Btn_Team.onClick.AddListener(OnClickTeam);
            m_Toggles[0]                = m_Tog_Team1;
            m_Toggles[1]                = m_Tog_Team2;
            m_Toggles[2]                = m_Tog_Team3;
            m_Toggles[3]                = m_Tog_Team4;
            m_Toggles[4]                = m_Tog_Team5;
        }

        /// <summary>
        /// Destroys the character entity and removes the button listener before ClearGeneralObjects
        /// drops the references.
        /// </summary>
        void OnClear()
        {
            mCharacterEntity.Destroy();
            mCharacterEntity = null;
            m_Btn_Team.onClick.RemoveListener(OnClickTeam);
            m_Toggles                   = null;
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
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;

            var objs = collector.ReferenceMap;
            m_Com_Role         = new Com_PetAnimator();
            m_Com_Role.InitGeneralObjects(objs[0] as ExportUI);
            m_Txt_Profession         = objs[1] as TMPro.TextMeshProUGUI;
            m_Txt_Level         = objs[2] as TMPro.TextMeshProUGUI;
            m_Btn_Team         = objs[3] as CustomButton;
            m_Obj_Teams         = objs[4] as GameObject;
            m_Tog_Team1         = objs[5] as CustomToggle;
            m_Tog_Team2         = objs[6] as CustomToggle;
            m_Tog_Team3         = objs[7] as CustomToggle;
            m_Tog_Team4         = objs[8] as CustomToggle;
            m_Tog_Team5         = objs[9] as CustomToggle;
            m_Txt_Name         = objs[10] as TMPro.TextMeshProUGUI;
            OnInit();
        }
        public void ClearGeneralObjects()
        {
            OnClear();
            collector                    = null;
            m_Com_Role.ClearGeneralObjects();
            m_Com_Role                = null;
            m_Txt_Profession                = null;
            m_Txt_Level                = null;
            m_Btn_Team                = null;
            m_Obj_Teams                = null;
            m_Tog_Team1                = null;
            m_Tog_Team2                = null;
            m_Tog_Team3                = null;
            m_Tog_Team4                = null;
            m_Tog_Team5                = null;
            m_Txt_Name                = null;
        }

        /// <summary>
        /// Type 1 shows the team toggles and sets the join-team title. Types 2, 3 and 4 set the
        /// trade, duel and watch titles. Any other type leaves the title as it was. The character
        /// data is passed to the entity every time.
        /// </summary>
        public void SetData(CharacterData _info, int type, System.Action<CharacterData> _callback)
        {
            K_Callback = _callback;
            m_Info   = _info;
            m_Txt_Level.text = $"Lv.{_info.level}";
            m_Txt_Profession.text = _info.job;
            m_Txt_Name.text       = _info.name;
            m_Obj_Teams.SetActive(type == 1);
            mCharacterEntity.SetCharacterData(_info);

            switch (type)
            {
                case 1:
                    // Every toggle is switched off first, so a card reused for a smaller team
                    // shows no leftover marks.
                    for (var i = 0; i < m_Toggles.Length; i++)
                    {
                        m_Toggles[i].isOn = false;
                    }

                    // Switches on the first teamnum toggles. For example, a teamnum of 3 turns on
                    // toggles 0, 1 and 2.
                    for (var i = 0; i < _info.teamnum; i++)
                    {
                        m_Toggles[i].isOn = true;
                    }

                    m_Btn_Team.Title.text = "加入队伍";
                    break;
                case 2:
                    m_Btn_Team.Title.text = "交 易";
                    break;
                case 3:
                    m_Btn_Team.Title.text = "决 斗";
                    break;
                case 4:
                    m_Btn_Team.Title.text = "观 战";
                    break;
            }
        }

        /// <summary>
        /// Passes the character stored by the last SetData to the callback. If no callback was
        /// given, the click does nothing.
        /// </summary>
        private void OnClickTeam()
        {
            K_Callback?.Invoke(m_Info);
        }
    }
