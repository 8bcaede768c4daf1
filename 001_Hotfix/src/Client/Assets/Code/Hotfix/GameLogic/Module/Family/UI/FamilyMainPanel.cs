/*
 * Runs the family window: a row of up to five tab toggles over one content area (m_Obj_Default),
 * where child panels are opened, refreshed and hidden. Tabs have two layouts: join/create when the
 * player has no family name, and hall/member/store/activity/point when they have one.
 * RefreshTabList switches between the layouts. Join, hall, member and point tabs only send a
 * request through FamilyManager. The matching child panel appears later, when the Normal event
 * comes back and NormalInfoRefresh routes it by the response's Type string. Create, store and
 * activity tabs show their child panels directly. Open(info, openType) must set the shared state
 * before the base Open runs OnShow.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Proto;
using PKSG;

public partial class FamilyMainPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familymainpanel.prefab";
    
    #region GeneratedCode

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Com_Currency m_Currency;


    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// Reads the references by position, so indices 0–10 must match the order in the prefab's
    /// ReferenceCollector. Slots 8 and 10 are sub-views that wrap their own ExportUI and are
    /// initialised here.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8]as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[10]as ExportUI);
        
        
        
        
        
    }
    /// <summary>
    /// Must only run after InitGeneralObjects, because it calls ClearGeneralObjects on the two
    /// sub-views before dropping them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        
    }
    #endregion

    
    private Proto_SC_Family m_Info;
    private string m_Uid;
    private FamilyJoinChildPanel m_joinPanel;
    private FamilyCreateChildPanel m_createPanel;
    private FamilyHallChildPanel m_hallPanel;
    private FamilyMemberChildPanel m_memberPanel;
    private FamilyStoreChildPanel m_storePanel;
    private FamilyActivityChildPanel m_activityPanel;
    private FamilyPointChildPanel m_pointPanel;

    /// <summary>
    /// Puts the panel on the PopUp layer. Its repel group is the ALL group rather than a per-panel
    /// repel type.
    /// </summary>
    public FamilyMainPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// Chooses the first tab in OnShow. 2 selects the store tab, 3 selects the activity tab, and
    /// anything else (the default is -1) falls back to rendering m_Info if one was given.
    /// </summary>
    private int m_OpenType;
    /// <summary>
    /// With a null info, the uid falls back to the main player's uid, so child panels always
    /// receive a uid. For example, Open(null, 2) shows the main player's store without any family
    /// data.
    /// </summary>
    public void Open(Proto_SC_Family info,int openType = -1)
    {
        m_Info = info;
        if (m_Info != null)
        {
            m_Uid = info.KUid;
        }
        else
        {
            m_Uid = PlayerDataHolder.MainPlayerUid;
        }
        m_OpenType = openType;
        Open();
    }

    /// <summary>
    /// Runs on every show. The event subscriptions go through TrustEventHandle so they are tied to
    /// the panel. The button and toggle listeners are added here on every show.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "公会";
        m_Btn_Close.onClick.AddListener(Close);
        TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent));
        TrustEventHandle(Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointCallback));
        // The child panels are fetched before RefreshTabList because it calls SetHide on them.
        m_joinPanel =UIManager.GetChildPanel<FamilyJoinChildPanel>();
        m_createPanel = UIManager.GetChildPanel<FamilyCreateChildPanel>();
        m_hallPanel = UIManager.GetChildPanel<FamilyHallChildPanel>();
        m_memberPanel = UIManager.GetChildPanel<FamilyMemberChildPanel>();
        m_storePanel = UIManager.GetChildPanel<FamilyStoreChildPanel>();
        m_activityPanel = UIManager.GetChildPanel<FamilyActivityChildPanel>();
        m_pointPanel = UIManager.GetChildPanel<FamilyPointChildPanel>();
        
        RefreshTabList();
        // Tabs 3–5 keep one fixed listener each. Tabs 1 and 2 get theirs from RefreshTabList,
        // because their meaning depends on whether the player is in a family.
        m_Tog_Tab_3.onValueChanged.AddListener(StoreCallback);
        m_Tog_Tab_4.onValueChanged.AddListener(ActivityCallback);
        m_Tog_Tab_5.onValueChanged.AddListener(PointCallback);
        // Sets the red dot on the second tab from the cached family red-point state. The toggle
        // needs a child object named "Dot".
        var dotInfo = Manager<RedDotManager>.Instance.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_FAMILY,PlayerDataHolder.MainPlayerUid);
        if (dotInfo != null)
        {
            m_Tog_Tab_2.transform.Find("Dot").gameObject.SetActive(dotInfo.Status);
        }

        // The toggles are switched on only after their listeners are attached, so the chosen tab's
        // callback can respond. Open types 2 and 3 skip the initial NormalInfoRefresh even when
        // m_Info is set.
        if (m_OpenType == 2)
        {
            m_Tog_Tab_3.IsOn = true;
        }
        else if(m_OpenType == 3)
        {
            m_Tog_Tab_4.IsOn = true;
        }
        else if (m_Info != null)
        {
            NormalInfoRefresh(m_Info);
        }
        
        
        
    }

    /// <summary>
    /// Picks the tab layout from PlayerDataHolder.playerData.familyName, where null or empty means
    /// no family. Each toggle shows its label in two text fields, Txt_Name and Txt_UnName, so both
    /// are set.
    /// </summary>
    private void RefreshTabList()
    {
        if (string.IsNullOrEmpty(PlayerDataHolder.playerData.familyName))
        {
            m_Tog_Tab_1.gameObject.SetActive(true);
            m_Tog_Tab_2.gameObject.SetActive(true);
            m_Tog_Tab_3.gameObject.SetActive(false);
            m_Tog_Tab_4.gameObject.SetActive(false);
            m_Tog_Tab_5.gameObject.SetActive(false);

            m_Tog_Tab_1.Txt_Name.text = "加入";
            m_Tog_Tab_1.Txt_UnName.text = "加入";
            m_Tog_Tab_2.Txt_Name.text = "创建";
            m_Tog_Tab_2.Txt_UnName.text = "创建";
            
            // The other layout's listener is removed before this one is added. Without it, calling
            // RefreshTabList again would stack duplicate listeners, and one click would fire both
            // a join and a hall request.
            m_Tog_Tab_1.onValueChanged.RemoveListener(HallCallback);
            m_Tog_Tab_1.onValueChanged.AddListener(JoinCallback);
            m_Tog_Tab_2.onValueChanged.RemoveListener(MemberCallback);
            m_Tog_Tab_2.onValueChanged.AddListener(CreateCallback);
            m_hallPanel.SetHide();
            m_memberPanel.SetHide();
            m_storePanel.SetHide();
            m_activityPanel.SetHide();
            m_pointPanel.SetHide();
        }
        else
        {
            m_Tog_Tab_1.gameObject.SetActive(true);
            m_Tog_Tab_2.gameObject.SetActive(true);
            m_Tog_Tab_3.gameObject.SetActive(true);
            m_Tog_Tab_4.gameObject.SetActive(true);
            m_Tog_Tab_5.gameObject.SetActive(true);

            m_Tog_Tab_1.Txt_Name.text = "大厅";
            m_Tog_Tab_1.Txt_UnName.text = "大厅";
            m_Tog_Tab_2.Txt_Name.text = "成员";
            m_Tog_Tab_2.Txt_UnName.text = "成员";
            m_Tog_Tab_3.Txt_Name.text = "商店";
            m_Tog_Tab_3.Txt_UnName.text = "商店";
            m_Tog_Tab_4.Txt_Name.text = "活动";
            m_Tog_Tab_4.Txt_UnName.text = "活动";
            m_Tog_Tab_5.Txt_Name.text = "历练";
            m_Tog_Tab_5.Txt_UnName.text = "历练";
            
            m_Tog_Tab_1.onValueChanged.RemoveListener(JoinCallback);
            m_Tog_Tab_1.onValueChanged.AddListener(HallCallback);
            m_Tog_Tab_2.onValueChanged.RemoveListener(CreateCallback);
            m_Tog_Tab_2.onValueChanged.AddListener(MemberCallback);
            // Only the join and create panels are hidden here. The hall panel is shown or hidden
            // by the response handling in NormalInfoRefresh.
            m_joinPanel.SetHide();
            m_createPanel.SetHide();
        }
        
    }

    protected override void OnDestroy()
    {
        m_Info = null;
        m_joinPanel = null;
        m_createPanel = null;
        m_hallPanel = null;
        m_memberPanel = null;
        m_storePanel = null;
        m_activityPanel = null;
        m_pointPanel = null;
    }

    /// <summary>
    /// Only FamilyEventType.Normal is handled, and its payload is cast directly to Proto_SC_Family.
    /// The response replaces m_Info and m_Uid, so later tab opens reuse the latest data.
    /// </summary>
    private void OnEvent(FamilyEventType type, object _obj)
    {
        switch (type)
        {
            case FamilyEventType.Normal:
                m_Info = (Proto_SC_Family)_obj;
                m_Uid = m_Info.KUid;
                NormalInfoRefresh(m_Info);
                break;
        }
    }
    /// <summary>
    /// Routes a family response by its Type string to one child panel. Each child is opened on
    /// first use, while eUIState is not Inited, and refreshed with RefreshUI after that, then shown
    /// while its siblings are hidden. A Type with no matching case changes nothing.
    /// </summary>
    private void NormalInfoRefresh(Proto_SC_Family info)
    {
            switch (info.Type)
            {
                case "家族列表":
                    // In FamilyManager's inquire mode the join panel is shown alone: all five tabs
                    // and every other child panel are hidden. Otherwise only the create panel is
                    // hidden, so the no-family tab row stays usable.
                    if (Manager<FamilyManager>.Instance.IsInquire)
                    {
                        m_Tog_Tab_1.gameObject.SetActive(false);
                        m_Tog_Tab_2.gameObject.SetActive(false);
                        m_Tog_Tab_3.gameObject.SetActive(false);
                        m_Tog_Tab_4.gameObject.SetActive(false);
                        m_Tog_Tab_5.gameObject.SetActive(false);
                        if (m_joinPanel.eUIState != EUIState.Inited)
                        {
                            m_joinPanel.Open(this, m_Obj_Default.transform, m_Uid, m_Info);
                        }
                        else
                        {
                            m_joinPanel.RefreshUI(m_Uid, m_Info);
                        }

                        m_joinPanel.SetHide(false);
                        m_createPanel.SetHide();
                        m_hallPanel.SetHide();
                        m_memberPanel.SetHide();
                        m_storePanel.SetHide();
                        m_activityPanel.SetHide();
                        m_pointPanel.SetHide();
                    }
                    else
                    {
                        if (m_joinPanel.eUIState != EUIState.Inited)
                        {
                            m_joinPanel.Open(this, m_Obj_Default.transform, m_Uid, m_Info);
                        }
                        else
                        {
                            m_joinPanel.RefreshUI(m_Uid, m_Info);
                        }
                        m_joinPanel.SetHide(false);
                        m_createPanel.SetHide();
                    }
                    
                    break;
                case "家族信息":
                    // If the join or create panel is still visible, the tab row is still in the
                    // no-family layout, for example right after the player joins or creates a
                    // family. It is rebuilt before the hall panel is shown.
                    if (!m_joinPanel.isHided || !m_createPanel.isHided)
                    {
                        RefreshTabList();
                    }
                    if (m_hallPanel.eUIState != EUIState.Inited)
                    {
                        m_hallPanel.Open(this, m_Obj_Default.transform, m_Uid,m_Info);
                    }
                    else
                    {
                        m_hallPanel.RefreshUI(m_Uid,m_Info);
                    }
                    m_hallPanel.SetHide(false);
                    m_memberPanel.SetHide();
                    m_storePanel.SetHide();
                    m_activityPanel.SetHide();
                    m_pointPanel.SetHide();
                    break;
                case "成员信息":
                    if (m_memberPanel.eUIState != EUIState.Inited)
                    {
                        m_memberPanel.Open(this, m_Obj_Default.transform, m_Uid,m_Info);
                    }
                    else
                    {
                        m_memberPanel.RefreshUI(m_Uid,m_Info);
                    }
                    m_memberPanel.SetHide(false);
                    m_hallPanel.SetHide();
                    m_storePanel.SetHide();
                    m_activityPanel.SetHide();
                    m_pointPanel.SetHide();
                    break;
                 // Same open-or-refresh pattern for the point panel. Here it is made visible after
                 // the siblings are hidden instead of before.
                 case "历练信息":
                     if (m_pointPanel.eUIState != EUIState.Inited)
                     {
                         m_pointPanel.Open(this, m_Obj_Default.transform, m_Uid,m_Info);
                     }
                     else
                     {
                         m_pointPanel.RefreshUI(m_Uid,m_Info);
                     }
                    m_memberPanel.SetHide();
                    m_hallPanel.SetHide();
                    m_storePanel.SetHide();
                    m_activityPanel.SetHide();
                    m_pointPanel.SetHide(false);
                    break;
            }
    }
    /// <summary>
    /// Sends the request only when the toggle turns on. The join panel is shown later, when the
    /// response reaches OnEvent.
    /// </summary>
    private void JoinCallback(bool ison)
    {
        if (ison)
        {
            Manager<FamilyManager>.Instance.SendFamily("家族列表", 1, "", "", "", 0);
        }
    }
    
    /// <summary>
    /// Shows the create panel locally, with no server request. On later opens RefreshUI receives
    /// only the uid, not m_Info.
    /// </summary>
    private void CreateCallback(bool ison)
    {
        if (ison)
        {
            if (m_createPanel.eUIState != EUIState.Inited)
            {
                m_createPanel.Open(this, m_Obj_Default.transform, m_Uid,m_Info);
            }
            else
            {
                m_createPanel.RefreshUI(m_Uid);
            }
            m_joinPanel.SetHide();
            m_createPanel.SetHide(false);
        }
    }

    private void HallCallback(bool ison)
    {
        if (ison)
        {
            Manager<FamilyManager>.Instance.SendFamily("家族信息", 0, "", "", "", 0);
        }
    }

    private void MemberCallback(bool ison)
    {
        if (ison)
        {
            Manager<FamilyManager>.Instance.SendFamily("成员列表", 1, "", "", "", 0);
        }
    }

    
    /// <summary>
    /// The store is opened with just the uid, and m_Info is not passed. The point panel is hidden
    /// too, so only the store remains visible.
    /// </summary>
    private void StoreCallback(bool ison)
    {
        if (ison)
        {
            if (m_storePanel.eUIState != EUIState.Inited)
            {
                m_storePanel.Open(this, m_Obj_Default.transform, m_Uid);
            }
            else
            {
                m_storePanel.RefreshUI(m_Uid);
            }
            m_storePanel.SetHide(false);
            m_hallPanel.SetHide();
            m_memberPanel.SetHide();
            m_activityPanel.SetHide();
            m_pointPanel.SetHide();
        }
    }

    /// <summary>
    /// The activity panel gets no refresh call on later opens. Selecting the tab again only unhides
    /// it with the state it already has.
    /// </summary>
    private void ActivityCallback(bool ison)
    {
        if (ison)
        {
            if (m_activityPanel.eUIState != EUIState.Inited)
            {
                m_activityPanel.Open(this, m_Obj_Default.transform, m_Uid);
            }
            m_activityPanel.SetHide(false);
            m_hallPanel.SetHide();
            m_storePanel.SetHide();
            m_memberPanel.SetHide();
            m_pointPanel.SetHide();
        }
    }

    private void PointCallback(bool ison)
    {
        if (ison)
        {
            Manager<FamilyManager>.Instance.SendFamily("历练信息", 0, "", "", "", 0);
        }
    }

    /// <summary>
    /// Reacts only to FAMILY-type red-point updates. It toggles the same "Dot" child on the second
    /// tab that OnShow set from the cached state.
    /// </summary>
    private void OnRedPointCallback(string uid, object obj)
    {
        var info = obj as Proto_SC_RedPoint;
        if (info.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_FAMILY)
        {
            m_Tog_Tab_2.transform.Find("Dot").gameObject.SetActive(info.Status);
        }
    }
}
