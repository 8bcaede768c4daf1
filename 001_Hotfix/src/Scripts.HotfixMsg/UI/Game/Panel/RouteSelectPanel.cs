/*
 * Drives the server-and-role selection screen shown after login: it shows the chosen server and
 * its load indicator, fills five role slots from the account list, and starts the game connection
 * for the selected role. Login events from LoginManager trigger refreshes, and the enter-game
 * event closes the panel. The panel keeps the chosen group and server indices, the selected role's
 * credentials and the long-pressed role in fields, and mirrors them into LoginManager, PlayerPrefs
 * and PlayerDataHolder just before leaving. It also handles role deletion and restore through web
 * requests, a sliding panel of community links, and a short animated banner with the masked
 * account name.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using static DataCenterHotfix;

public class RouteSelectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/routeselectpanel/routeselectpanel.prefab";

    /// <summary>
    /// Set by InitGeneralObjects; its ReferenceMap supplies every UI reference below by fixed
    /// index.
    /// </summary>
    public ReferenceCollector collector;
    public GameObject m_Obj_StatusGreen;
    public GameObject m_Obj_StatusOrange;
    public GameObject m_Obj_StatusRed;
    public GameObject m_Obj_StatusGrey;
    public TextMeshProUGUI m_Txt_ServerName;
    public CustomButton m_Btn_Select;
    public RectTransform m_Tran_ListRoot;
    public Com_PlayerLoginHead m_Com_PlayerLoginHead1;
    public Com_PlayerLoginHead m_Com_PlayerLoginHead2;
    public Com_PlayerLoginHead m_Com_PlayerLoginHead3;
    public Com_PlayerLoginHead m_Com_PlayerLoginHead4;
    public Com_PlayerLoginHead m_Com_PlayerLoginHead5;
    public CustomButton m_Btn_EnteyGame;
    public GameObject m_Obj_RoleInfo;
    public TextMeshProUGUI m_Txt_CdKey;
    public TextMeshProUGUI m_Txt_RoleName;
    public TextMeshProUGUI m_Txt_RoleLevel;
    public TextMeshProUGUI m_Txt_RoleState;
    public CustomButton m_Btn_Detele;
    public CustomButton m_Btn_Restore;
    public TextMeshProUGUI m_Txt_Version;
    public RectTransform m_Tran_QQUrl;
    public CustomButton m_Btn_QQUrlClose;
    public CustomButton m_Btn_Group;
    public CustomButton m_Btn_Support;
    public CustomButton m_Btn_Guide;
    public GameObject m_Obj_Btns;
    public CustomButton m_Btn_Bulletin;
    public CustomButton m_Btn_Homepage;
    public CustomButton m_Btn_Community;
    public CustomButton m_Btn_Custom;
    public CustomButton m_Btn_Return;
    public UnityEngine.UI.Image m_Img_Tips;
    public TextMeshProUGUI m_Txt_LoginNumber;
    /// <summary>
    /// Holds -1 together with m_ServerIndex when no valid server is chosen; RefreshServer sets both
    /// from LoginManager, and the enter and add-role paths check them before going on.
    /// </summary>
    private int m_GroupIndex;
    private int m_ServerIndex;
    private GameObject[] m_Hots;
    private GameObject m_SelectHot;
    private Com_PlayerLoginHead[] m_PlayerLoginHead;
    private Com_PlayerLoginHead m_LastCom;
    /// <summary>
    /// Credentials of the role picked by a click on a head or by the ROUTE_ENTER event;
    /// OnClickEnterGame copies them into PlayerDataHolder before connecting.
    /// </summary>
    private string currCdKey;
    private string currPass;
    /// <summary>
    /// Role shown in the long-press popup; the delete and restore requests and their replies all
    /// act on this one role.
    /// </summary>
    private SignInRole longPressRoleOnfo;
    /// <summary>
    /// Number of empty slots (null entry or face 0) that SetPlayerHead found; a value of 5 or more
    /// makes OnClickEnterGame go to role creation.
    /// </summary>
    private int emptyAccCount;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object carries no ReferenceCollector, so the fields stay as they were.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refer = collectorObj.GetComponent<ReferenceCollector>();

        if (refer != null)
        {
            InitGeneralObjects(refer);
        }
    }

    /// <summary>
    /// Each index must match the order of references in the prefab's collector; indices 7 to 11 are
    /// sub-views wrapped in new head components, and all other entries are cast with `as`, so a
    /// mismatched type yields null rather than an exception.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;

        m_Obj_StatusGreen = objs[0] as GameObject;
        m_Obj_StatusOrange = objs[1] as GameObject;
        m_Obj_StatusRed = objs[2] as GameObject;
        m_Obj_StatusGrey = objs[3] as GameObject;
        m_Txt_ServerName = objs[4] as TextMeshProUGUI;
        m_Btn_Select = objs[5] as CustomButton;
        m_Tran_ListRoot = objs[6] as RectTransform;
        m_Com_PlayerLoginHead1 = new Com_PlayerLoginHead();
        m_Com_PlayerLoginHead1.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_PlayerLoginHead2 = new Com_PlayerLoginHead();
        m_Com_PlayerLoginHead2.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_PlayerLoginHead3 = new Com_PlayerLoginHead();
        m_Com_PlayerLoginHead3.InitGeneralObjects(objs[9] as ExportUI);
        m_Com_PlayerLoginHead4 = new Com_PlayerLoginHead();
        m_Com_PlayerLoginHead4.InitGeneralObjects(objs[10] as ExportUI);
        m_Com_PlayerLoginHead5 = new Com_PlayerLoginHead();
        m_Com_PlayerLoginHead5.InitGeneralObjects(objs[11] as ExportUI);
        m_Btn_EnteyGame = objs[12] as CustomButton;
        m_Obj_RoleInfo = objs[13] as GameObject;
        m_Txt_CdKey = objs[14] as TextMeshProUGUI;
        m_Txt_RoleName = objs[15] as TextMeshProUGUI;
        m_Txt_RoleLevel = objs[16] as TextMeshProUGUI;
        m_Txt_RoleState = objs[17] as TextMeshProUGUI;
        m_Btn_Detele = objs[18] as CustomButton;
        m_Btn_Restore = objs[19] as CustomButton;
        m_Txt_Version = objs[20] as TextMeshProUGUI;
        m_Tran_QQUrl = objs[21] as RectTransform;
        m_Btn_QQUrlClose = objs[22] as CustomButton;
        m_Btn_Group = objs[23] as CustomButton;
        m_Btn_Support = objs[24] as CustomButton;
        m_Btn_Guide = objs[25] as CustomButton;
        m_Obj_Btns = objs[26] as GameObject;
        m_Btn_Bulletin = objs[27] as CustomButton;
        m_Btn_Homepage = objs[28] as CustomButton;
        m_Btn_Community = objs[29] as CustomButton;
        m_Btn_Custom = objs[30] as CustomButton;
        m_Btn_Return = objs[31] as CustomButton;
        m_Img_Tips = objs[32] as Image;
        m_Txt_LoginNumber = objs[33] as TextMeshProUGUI;
    }

    /// <summary>
    /// Calls ClearGeneralObjects on each head before dropping it, so it expects InitGeneralObjects
    /// to have run first; the delayed banner callbacks check m_Img_Tips for null because it is
    /// cleared here.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_StatusGreen = null;
        m_Obj_StatusOrange = null;
        m_Obj_StatusRed = null;
        m_Obj_StatusGrey = null;
        m_Txt_ServerName = null;
        m_Btn_Select = null;
        m_Tran_ListRoot = null;
        m_Com_PlayerLoginHead1.ClearGeneralObjects();
        m_Com_PlayerLoginHead1 = null;
        m_Com_PlayerLoginHead2.ClearGeneralObjects();
        m_Com_PlayerLoginHead2 = null;
        m_Com_PlayerLoginHead3.ClearGeneralObjects();
        m_Com_PlayerLoginHead3 = null;
        m_Com_PlayerLoginHead4.ClearGeneralObjects();
        m_Com_PlayerLoginHead4 = null;
        m_Com_PlayerLoginHead5.ClearGeneralObjects();
        m_Com_PlayerLoginHead5 = null;
        m_Btn_EnteyGame = null;
        m_Obj_RoleInfo = null;
        m_Txt_CdKey = null;
        m_Txt_RoleName = null;
        m_Txt_RoleLevel = null;
        m_Txt_RoleState = null;
        m_Btn_Detele = null;
        m_Btn_Restore = null;
        m_Txt_Version = null;
        m_Tran_QQUrl = null;
        m_Btn_QQUrlClose = null;
        m_Btn_Group = null;
        m_Btn_Support = null;
        m_Btn_Guide = null;
        m_Obj_Btns = null;
        m_Btn_Bulletin = null;
        m_Btn_Homepage = null;
        m_Btn_Community = null;
        m_Btn_Custom = null;
        m_Btn_Return = null;
        m_Img_Tips = null;
        m_Txt_LoginNumber = null;
    }
    public RouteSelectPanel()
        : base(EUILayer.Bottom)
    {
    }

    /// <summary>
    /// The order of m_Hots matters: a server's hot value indexes it directly, so 0 is grey, 1
    /// green, 2 orange and 3 red. The link panel is parked at x 1000 and hidden, which is the start
    /// point QQUrlDoToween slides from.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Version.text = string.Format("资源号:{0}", GameManager.curAssetVersion.assetVersion);
        TrustEventHandle(Manager<LoginManager>.Instance.OnEvent.Add(OnEvent));
        TrustEventHandle(EventCenter.Instance.EnrerGame.Add(OnEnrerGameEvent));

        m_Btn_Community.onClick.AddListener(OpenQQ);
        m_Btn_Bulletin.onClick.AddListener(OnclickNaticeBtn);
        m_Btn_Homepage.onClick.AddListener(Home);
        m_Btn_Custom.onClick.AddListener(OnClickCustom);
        m_Hots = new GameObject[4] { m_Obj_StatusGrey, m_Obj_StatusGreen, m_Obj_StatusOrange, m_Obj_StatusRed };
        m_Btn_Return.onClick.AddListener(OnClickReturnCallback);
        m_Btn_Select.onClick.AddListener(OnClickServer);
        m_Btn_EnteyGame.onClick.AddListener(OnClickEnterGame);
        m_Btn_Detele.onClick.AddListener(OnClickRoleDeleteCallback);
        m_Btn_Restore.onClick.AddListener(OnClickRestoryCallback);
        m_Btn_QQUrlClose.onClick.AddListener(QQUrlDoToweenEnd);
        m_PlayerLoginHead = new Com_PlayerLoginHead[] { m_Com_PlayerLoginHead1, m_Com_PlayerLoginHead2, m_Com_PlayerLoginHead3, m_Com_PlayerLoginHead4, m_Com_PlayerLoginHead5 };

        for (int i = 0; i < m_Hots.Length; i++)
        {
            m_Hots[i].gameObject.SetActive(false);
        }

        m_Btn_Group.onClick.AddListener(OnClickGroupCallback);
        m_Btn_Support.onClick.AddListener(OnClickSupportCallback);
        m_Btn_Guide.onClick.AddListener(OnClickGuideCallback);
        m_SelectHot = null;
        NeedUpdate = true;
        this.m_Tran_QQUrl.localPosition = new Vector3(1000, 200, 0);
        this.m_Tran_QQUrl.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
        m_LastCom = null;
        m_SelectHot = null;
        m_Hots = null;
        m_PlayerLoginHead = null;
        if(tw1 != null)
        {
            tw1.Kill();
        }
        if (tw2 != null)
        {
            tw2.Kill();
        }
        if (tw3 != null)
        {
            tw3.Kill();
        }
        if (tw4 != null)
        {
            tw4.Kill();
        }
        if (tw5 != null)
        {
            tw5.Kill();
        }
        emptyAccCount = 0;
    }

    /// <summary>
    /// Hides the role-info popup when a left mouse press lands outside its rectangle, tested
    /// against the UI camera, so a tap anywhere else dismisses it.
    /// </summary>
    protected override void Update()
    {
        if (gameObject.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!RectTransformUtility.RectangleContainsScreenPoint(m_Obj_RoleInfo.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
                    m_Obj_RoleInfo.gameObject.SetActive(false);

            }
        }
    }

    /// <summary>
    /// SHOW_ROUTE rebuilds the whole screen, and UPDATE_ROUTE only refreshes the server line.
    /// ROUTE_ENTER receives an account index: an empty slot (null or face 0) saves the server
    /// choice and opens role creation for that index, while a filled slot adopts its credentials
    /// and enters at once.
    /// </summary>
    private void OnEvent(LOGIN_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case LOGIN_TYPE_EVENT.SHOW_ROUTE:
                SetHide(false);
                DoTweenLoginNumber();
                RefreshServer();
                SetPlayerHead();
                break;
            case LOGIN_TYPE_EVENT.UPDATE_ROUTE:
                RefreshServer();
                break;
            case LOGIN_TYPE_EVENT.ROUTE_ENTER:
                var roleId = (int)_obj;
                var role = Singleton<DataCenterHotfix>.Instance.Account[roleId];
                if (role == null || role.face == 0)
                {
                    Manager<LoginManager>.Instance.GroupIndex = m_GroupIndex;
                    Manager<LoginManager>.Instance.ServerIndex = m_ServerIndex;
                    PlayerPrefs.SetString("GroupIndex", m_GroupIndex.ToString());
                    PlayerPrefs.SetString("ServerIndex", m_ServerIndex.ToString());

                    UIManager.GetUIPanel<CreateRolePanel>().Open(roleId);
                }
                else
                {
                    currCdKey = (role.cdkey);
                    currPass = (role.pass);
                    OnClickEnterGame();
                }
                break;
        }
    }

    /// <summary>
    /// On ENTER it tells the server selector to close, drops the loading overlay and closes this
    /// panel, which completes the path started by OnClickEnterGame.
    /// </summary>
    private void OnEnrerGameEvent(ENRER_GAME_TYPE type)
    {
        if (type == ENRER_GAME_TYPE.ENTER)
        {
            Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.SELECT_SERVER_CLOSE, null);
            Manager<LoginManager>.Instance.CloseLoading();
            Close();
        }
    }

    /// <summary>
    /// Re-enables all five heads, then for each index under the account count binds the entry. Only
    /// the first empty entry stays visible; later empties are hidden. Example: faces [3,0,0,2,0]
    /// leave slot 1 shown, hide slots 2 and 4, and count 3 empties. Heads past the account count
    /// stay active without new data.
    /// </summary>
    private void SetPlayerHead()
    {
        emptyAccCount = 0;
        for (int i = 0; i < m_PlayerLoginHead.Length; i++)
        {
            m_PlayerLoginHead[i].collector.gameObject.SetActive(true);
            if (Singleton<DataCenterHotfix>.Instance.Account.Count > i)
            {
                var info = Singleton<DataCenterHotfix>.Instance.Account[i];
                m_PlayerLoginHead[i].SetData(info, OnClickLoginHeadCallback, i, OnClickAddCallback, OnLongPressLoginHeadCallback);
                if (info == null || info.face == 0)
                {
                    if (emptyAccCount >= 1)
                    {
                        m_PlayerLoginHead[i].collector.gameObject.SetActive(false);
                    }
                    emptyAccCount++;
                }
            }
        }

        // Auto-selects slot 0 by firing its button's click handlers, but only when not all five
        // are empty and LoginManager holds a server choice.
        if (emptyAccCount != 5 && Manager<LoginManager>.Instance.GroupIndex > -1 && Manager<LoginManager>.Instance.ServerIndex > -1)
        {
            m_PlayerLoginHead[0].m_button.onClick?.Invoke();
        }
    }

    /// <summary>
    /// Highlights by cdkey rather than by reference, so every head whose entry shares the clicked
    /// cdkey is marked, and the stored credentials become the ones OnClickEnterGame will use.
    /// </summary>
    private void OnClickLoginHeadCallback(Com_PlayerLoginHead com)
    {
        if (m_LastCom != null)
        {
            m_LastCom.m_Com_PlayerHead.m_Obj_Select.SetActive(false);
        }

        m_LastCom = com;
        m_LastCom.m_Com_PlayerHead.m_Obj_Select.SetActive(true);

        SignInRole info = com.Info;
        foreach (var item in m_PlayerLoginHead)
        {
            if (item.Info.cdkey == info.cdkey)
            {
                item.m_Com_PlayerHead.m_Obj_Select.SetActive(true);
            }
            else
            {
                item.m_Com_PlayerHead.m_Obj_Select.SetActive(false);
            }
        }

        currCdKey = info.cdkey;
        currPass = info.pass;
    }

    /// <summary>
    /// The head's Index is the account slot handed to CreateRolePanel; without a chosen server it
    /// opens the server list instead.
    /// </summary>
    private void OnClickAddCallback(Com_PlayerLoginHead com)
    {
        var roleId = com.Index;
        if (m_GroupIndex != -1 && m_ServerIndex != -1)
        {
            Manager<LoginManager>.Instance.GroupIndex = m_GroupIndex;
            Manager<LoginManager>.Instance.ServerIndex = m_ServerIndex;
            PlayerPrefs.SetString("GroupIndex", m_GroupIndex.ToString());
            PlayerPrefs.SetString("ServerIndex", m_ServerIndex.ToString());
            UIManager.GetUIPanel<CreateRolePanel>().Open(roleId);
        }
        else
        {
            OnClickServer();
        }
    }

    /// <summary>
    /// Empty slots (face 0) get the highlight but no popup. The popup moves 96 units per slot from
    /// -190, so index 0 sits at -190 and index 4 at 194.
    /// </summary>
    private void OnLongPressLoginHeadCallback(Com_PlayerLoginHead com)
    {
        if (m_LastCom != null)
        {
            m_LastCom.m_Com_PlayerHead.m_Obj_Select.SetActive(false);
        }

        m_LastCom = com;
        m_LastCom.m_Com_PlayerHead.m_Obj_Select.SetActive(true);

        SignInRole info = com.Info;

        if (info.face == 0)
        {
            return;
        }

        longPressRoleOnfo = info;
        int index = com.Index;
        m_Obj_RoleInfo.transform.localPosition = new Vector3(-190 + 96 * index, 35, 0);
        m_Txt_CdKey.text = info.cdkey;
        m_Txt_RoleName.text = info.name;
        m_Txt_RoleLevel.text = string.Format("{0}级", info.lv);
        // A pending deletion stores Unix seconds; it is converted from the UTC epoch to local time
        // and shown as hours and minutes only.
        if (info.deleteTime > 0)
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime date = start.AddSeconds(info.deleteTime).ToLocalTime();
            m_Txt_RoleState.text = "<color=#FF002F>" + "于" + date.ToString("HH:mm") + "后删除" + "</color>";
        }
        else
        {
            m_Txt_RoleState.text = info.online == 0 ? "离线" : "在线";
        }
        // Shows restore instead of delete when the role is pending deletion.
        RefreshDeleteChar(info.deleteTime);
        m_Obj_RoleInfo.SetActive(true);
    }

    private void Home()
    {
    }

    /// <summary>
    /// Uses the link dictionary cached on LoginManager when it has entries; otherwise it requests
    /// it from the web with a 5 second loading overlay, and the callback toggles the panel only on
    /// success.
    /// </summary>
    private void OpenQQ()
    {

        if (Manager<LoginManager>.Instance.QQUrlDic != null && Manager<LoginManager>.Instance.QQUrlDic.Count > 0)
        {
            QQUrlDoToween();
            return;
        }
        Manager<NetManager>.Instance.GetWWWFrom("QQ");
        Manager<LoginManager>.Instance.OpenLoading(5f, "服务器连接超时,请重试");
        Manager<NetManager>.Instance.SendWeb(OnQQUrlFromWebCallback);
    }

    private void OnQQUrlFromWebCallback(bool flg, string json)
    {
        if (flg)
        {
            Manager<LoginManager>.Instance.QQUrlDic = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            QQUrlDoToween();
        }
    }

    /// <summary>
    /// Toggles the panel: a visible panel is hidden and parked, otherwise it is shown and slid to x
    /// 340 over 0.3 s, pausing any earlier slide first.
    /// </summary>
    private void QQUrlDoToween()
    {
        if (this.m_Tran_QQUrl.gameObject.activeSelf)
        {
            QQUrlDoToweenEnd();
            return;
        }
        tw5?.Pause();
        this.m_Tran_QQUrl.gameObject.SetActive(true);
        tw5 = this.m_Tran_QQUrl.DOLocalMoveX(340, 0.3f).SetEase(Ease.OutSine);
    }

    /// <summary>
    /// Resets to the off-screen start so the next slide-in animates from the same spot.
    /// </summary>
    private void QQUrlDoToweenEnd()
    {
        this.m_Tran_QQUrl.gameObject.SetActive(false);
        this.m_Tran_QQUrl.localPosition = new Vector3(1000, 200, 0);
    }

    /// <summary>
    /// Reads the "qq_group" entry straight from the cached dictionary and then hides the link
    /// panel; the two handlers below do the same with their own keys.
    /// </summary>
    private void OnClickGroupCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_group"]);
        QQUrlDoToweenEnd();
    }

    private void OnClickSupportCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_support"]);
        QQUrlDoToweenEnd();
    }

    private void OnClickGuideCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_guide"]);
        QQUrlDoToweenEnd();
    }

    private void OnclickNaticeBtn()
    {
        Manager<LoginManager>.Instance.OpenNoticePanel();
    }

    private void OnClickCustom()
    {
    }

    /// <summary>
    /// LoginManager's indices are reset to -1 when the group is -1 or out of range, or when the
    /// server index is not below the group's server count. Example: group 2 with 3 servers and
    /// ServerIndex 3 resets both.
    /// </summary>
    private void RefreshServer()
    {
        if (Manager<LoginManager>.Instance.GroupIndex == -1 || Manager<LoginManager>.Instance.GroupIndex >= serverList.ListServer.Count ||
            serverList.ListServer[Manager<LoginManager>.Instance.GroupIndex].Servers.Count <= Manager<LoginManager>.Instance.ServerIndex)
        {
            Manager<LoginManager>.Instance.GroupIndex = -1;
            Manager<LoginManager>.Instance.ServerIndex = -1;
        }

        if (Manager<LoginManager>.Instance.GroupIndex == -1)
        {
            m_GroupIndex = -1;
            m_ServerIndex = -1;
            m_Txt_ServerName.text = "请选择服务器";
        }
        else
        {
            // On a valid choice the indices are mirrored locally, the label shows "group-server",
            // the old load indicator is swapped for the one at the server's hot value, and the
            // server and group are published to PlayerDataHolder with the server's index filled
            // in.
            m_GroupIndex = Manager<LoginManager>.Instance.GroupIndex;
            m_ServerIndex = Manager<LoginManager>.Instance.ServerIndex;

            var group = serverList.ListServer[m_GroupIndex];
            var server = group.Servers[m_ServerIndex];

            m_Txt_ServerName.text = group.GroupName + "-" + server.name;

            if (m_SelectHot != null)
            {
                m_SelectHot.SetActive(false);
            }

            m_SelectHot = m_Hots[server.hot];
            m_SelectHot.SetActive(true);

            PlayerDataHolder.currentServerInfo = server;
            PlayerDataHolder.currentServerInfo.index = m_ServerIndex;

            PlayerDataHolder.currentServerGroupInfo = group;
        }
    }

    /// <summary>
    /// Brings the login panel back and only hides this one, so its fields and listeners survive for
    /// the next SHOW_ROUTE.
    /// </summary>
    private void OnClickReturnCallback()
    {
        UIManager.GetUIPanel<LoginPanel>().Open();
        SetHide(true);
    }

    private void OnClickServer()
    {
        UIManager.GetUIPanel<SelectServerPanel>().Open();
    }

    /// <summary>
    /// The checks run in order: no server opens the server list, all slots empty sends slot 0 to
    /// role creation, and a selected cdkey still pending deletion shows a tip and stops. Only then
    /// are the server choice and credentials saved, the current client closed, the reconnect flag
    /// cleared and a new connection started; the ENTER event later closes the panel.
    /// </summary>
    private void OnClickEnterGame()
    {
        if (m_GroupIndex == -1 || m_ServerIndex == -1)
        {
            OnClickServer();
            return;
        }

        if (emptyAccCount >= 5)
        {

            OnClickAddCallback(m_PlayerLoginHead[0]);
            return;
        }

        for (var i = 0; i < Singleton<DataCenterHotfix>.Instance.Account.Count; i++)
        {
            var elem = Singleton<DataCenterHotfix>.Instance.Account[i];
            if (elem.cdkey == currCdKey && elem.deleteTime > 0)
            {
                Manager<NotifyManager>.Instance.Tip("角色处于删除状态中", false);
                return;
            }
        }
        Manager<LoginManager>.Instance.GroupIndex = m_GroupIndex;
        Manager<LoginManager>.Instance.ServerIndex = m_ServerIndex;
        PlayerPrefs.SetString("GroupIndex", m_GroupIndex.ToString());
        PlayerPrefs.SetString("ServerIndex", m_ServerIndex.ToString());

        PlayerDataHolder.accountId = currCdKey;
        PlayerDataHolder.accountPwd = currPass;
        NetworkManager.Client.Close();
        Manager<NetManager>.Instance.ClearReConnectFlag();
        Manager<NetManager>.Instance.Connect();
    }

    /// <summary>
    /// Refuses while any account role reports online, then asks for a code in LoginCodePanel and
    /// sends the delete request for the long-pressed role with that code.
    /// </summary>
    private void OnClickRoleDeleteCallback()
    {
        bool flg = false;
        var Account = Singleton<DataCenterHotfix>.Instance.Account;
        for (int i = 0; i < Account.Count; i++)
        {
            if (Account[i].online != 0)
            {
                flg = true;
                break;
            }
        }

        if (flg)
        {
            Manager<NotifyManager>.Instance.Tip("请先将所有角色线下", false);
            return;
        }
        m_Obj_RoleInfo.gameObject.SetActive(false);


        UIManager.GetUIPanel<LoginCodePanel>().Open(longPressRoleOnfo, (string code) =>
        {
            Manager<NetManager>.Instance.SendDelRole(code, longPressRoleOnfo.cdkey, longPressRoleOnfo.pass, CompleteDelCallback);
        });
    }

    /// <summary>
    /// Ignores failed requests and any state other than "0" or "1"; "0" shows the server message.
    /// On "1" with the matching cdkey, the popup buttons switch and each account entry with that
    /// cdkey gets the current Unix time in seconds added to its deleteTime, with no break, before
    /// the heads are rebuilt. Example: an entry holding 3600 at time 1,700,000,000 ends at
    /// 1,700,003,600.
    /// </summary>
    private void CompleteDelCallback(bool flg, string json)
    {
        if (flg)
        {
            Dictionary<string, string> dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (dic["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(dic["msg"], false);
            }
            else if (dic["state"].Equals("1"))
            {
                var cdkey = dic["cdkey"];
                // The "deltime" field is parsed with HexStringExtensions.ToInt and a default of 0.
                var time = HexStringExtensions.ToInt(dic["deltime"], 0);
                if (longPressRoleOnfo.cdkey == cdkey)
                {
                    longPressRoleOnfo.deleteTime = time;
                    RefreshDeleteChar(longPressRoleOnfo.deleteTime);
                    var Account = Singleton<DataCenterHotfix>.Instance.Account;
                    for (int i = 0; i < Account.Count; i++)
                    {
                        var elem = Account[i];
                        if (elem.cdkey == cdkey)
                        {
                            var millisecond = ((DateTimeOffset)DateTime.UtcNow).ToUnixTimeSeconds();
                            elem.deleteTime += (int)millisecond;
                        }
                    }
                    this.SetPlayerHead();
                }
                else
                {
                    Manager<NotifyManager>.Instance.Tip("未知cdkey", false);
                }
            }
        }
    }

    /// <summary>
    /// Hides the popup and asks for confirmation; the restore request is sent only from the confirm
    /// callback.
    /// </summary>
    private void OnClickRestoryCallback()
    {
        m_Obj_RoleInfo.gameObject.SetActive(false);
        Manager<NotifyManager>.Instance.ShowMessageBox("是否还原删除的角色？", null, DetRoleCallback);
    }

    private void DetRoleCallback()
    {
        Manager<NetManager>.Instance.SendResRole(longPressRoleOnfo.cdkey, longPressRoleOnfo.pass, CompleteResCallback);
    }

    /// <summary>
    /// Same reply format as deletion; on success the long-pressed role and the first account entry
    /// with its cdkey get deleteTime 0, which makes enter-game allowed again, and the heads are
    /// rebuilt.
    /// </summary>
    private void CompleteResCallback(bool flg, string json)
    {
        if (flg)
        {
            Dictionary<string, string> dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (dic["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(dic["msg"], false);
            }
            else if (dic["state"].Equals("1"))
            {
                var cdkey = dic["cdkey"];
                if (longPressRoleOnfo.cdkey == cdkey)
                {
                    longPressRoleOnfo.deleteTime = 0;
                    RefreshDeleteChar(longPressRoleOnfo.deleteTime);
                    var Account = Singleton<DataCenterHotfix>.Instance.Account;
                    for (int i = 0; i < Account.Count; i++)
                    {
                        var elem = Account[i];
                        if (elem.cdkey == cdkey)
                        {
                            elem.deleteTime = 0;
                            break;
                        }
                    }
                    this.SetPlayerHead();
                }
                else
                {
                    Manager<NotifyManager>.Instance.Tip("未知cdkey", false);
                }
            }
        }
    }

    /// <summary>
    /// A deleteTime of 0 or less counts as not pending.
    /// </summary>
    private void RefreshDeleteChar(int time)
    {
        if (time > 0)
        {
            m_Btn_Restore.gameObject.SetActive(true);
            m_Btn_Detele.gameObject.SetActive(false);
        }
        else
        {
            m_Btn_Restore.gameObject.SetActive(false);
            m_Btn_Detele.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// tw1 to tw4 drive the login banner and tw5 the link panel slide; OnDestroy kills any that are
    /// set.
    /// </summary>
    Tween tw1, tw2, tw3, tw4, tw5;
    /// <summary>
    /// Returns early once any of tw1 to tw4 is set, so the banner plays only while those fields are
    /// all still null.
    /// </summary>
    private void DoTweenLoginNumber()
    {
        if (tw1 != null)
        {
            return;
        }
        if (tw2 != null)
        {
            return;
        }

        if (tw3 != null)
        {
            return;
        }

        if (tw4 != null)
        {
            return;
        }

        const string str = "*****";
        // Keeps the first three characters and everything from index 7 on, with five stars in
        // between; "ABCDEFGHIJK" becomes "ABC*****HIJK".
        this.m_Txt_LoginNumber.text =
         PlayerDataHolder.account.Substring(0, 3) + str + PlayerDataHolder.account.Substring(7) + " 已登录";
        this.m_Img_Tips.transform.localPosition = new Vector3(0, 410, 0);
        this.m_Img_Tips.color = new Color32(255, 255, 255, 0);
        // Slide and fade run in parallel: the banner drops from y 410 to 300 while fading in over
        // 0.75 s, holds for 2 s, then rises back and fades out over 0.75 s. The delayed steps
        // check m_Img_Tips because it may be cleared by then.
        tw1 = this.m_Img_Tips.transform.DOLocalMoveY(300, 0.75f)
            .SetEase(Ease.OutSine)
            .OnComplete(() =>
            {
                AsyncDelay.WaitSeconds(2).OnCompleted(() =>
                {
                    if (this.m_Img_Tips != null)
                    {
                        tw2 = this.m_Img_Tips.transform.DOLocalMoveY(410, 0.75f)
                        .SetEase(Ease.InSine); 
                    }
                });
            });

        tw3 = this.m_Img_Tips.DOColor(new Color32(255, 255, 255, 255), 0.75f)
            .OnComplete(() =>
            {
                AsyncDelay.WaitSeconds(2).OnCompleted(() =>
                {
                    if (this.m_Img_Tips != null)
                    {
                        tw4 = this.m_Img_Tips.DOColor(new Color32(255, 255, 255, 0), 0.75f);
                    }
                });


            });
    }
}
