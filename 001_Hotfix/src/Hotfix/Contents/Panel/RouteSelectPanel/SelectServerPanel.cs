/*
 * Server selection popup with up to seven group toggles on the left and ten row widgets on the
 * right. Each toggle is bound to one entry of DataCenterHotfix.serverList.ListServer by position.
 * Switching a toggle on calls OnClickMenus, which shows just enough rows for that group's servers
 * and gives each row the full list with its own start offset, two servers apart. A SERVER_SELECT
 * event from LoginManager passes in the object to highlight, and OnEvent keeps at most one
 * highlighted. InitGeneralObjects must run before OnShow, because OnShow builds its arrays from
 * the fields that call fills.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using System;

public class SelectServerPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/routeselectpanel/selectserverpanel.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_Background;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_TitleOutLine;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Default;
    public UnityEngine.UI.ScrollRect m_URollv_LeftScrollView;
    public CustomToggle m_Tog_Menu1;
    public CustomToggle m_Tog_Menu2;
    public CustomToggle m_Tog_Menu3;
    public CustomToggle m_Tog_Menu4;
    public CustomToggle m_Tog_Menu5;
    public CustomToggle m_Tog_Menu6;
    public CustomToggle m_Tog_Menu7;
    public GameObject m_Obj_Right;
    public UnityEngine.UI.ScrollRect m_URollv_Server;
    public Com_ServerRoot m_Com_ServerRoot1;
    public Com_ServerRoot m_Com_ServerRoot2;
    public Com_ServerRoot m_Com_ServerRoot3;
    public Com_ServerRoot m_Com_ServerRoot4;
    public Com_ServerRoot m_Com_ServerRoot5;
    public Com_ServerRoot m_Com_ServerRoot6;
    public Com_ServerRoot m_Com_ServerRoot7;
    public Com_ServerRoot m_Com_ServerRoot8;
    public Com_ServerRoot m_Com_ServerRoot9;
    public Com_ServerRoot m_Com_ServerRoot10;

    /// <summary>
    /// Built in OnShow from the seven toggle fields, so index i maps to group i of ListServer.
    /// </summary>
    private CustomToggle[] m_Tog_Menus;
    /// <summary>
    /// Built in OnShow from the ten row fields; index i is the row that starts at server i*2.
    /// </summary>
    private Com_ServerRoot[] m_Com_ServerRoots;
    /// <summary>
    /// The object currently highlighted by a SERVER_SELECT event, or null before the first one.
    /// </summary>
    private GameObject m_SelectObj;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) this.InitGeneralObjects(collector);
    }

    /// <summary>
    /// Indices 0–24 follow the collector's fixed order. Slots 15–24 are ExportUI entries, and each
    /// is wrapped in a new Com_ServerRoot that binds its own sub-references from that entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_Background = objs[0] as UnityEngine.UI.Button;
        this.m_Btn_Close = objs[1] as CustomButton;
        this.m_Txt_TitleOutLine = objs[2] as TextMeshProUGUI;
        this.m_Txt_Title = objs[3] as TextMeshProUGUI;
        this.m_Obj_Default = objs[4] as GameObject;
        this.m_URollv_LeftScrollView = objs[5] as UnityEngine.UI.ScrollRect;
        this.m_Tog_Menu1 = objs[6] as CustomToggle;
        this.m_Tog_Menu2 = objs[7] as CustomToggle;
        this.m_Tog_Menu3 = objs[8] as CustomToggle;
        this.m_Tog_Menu4 = objs[9] as CustomToggle;
        this.m_Tog_Menu5 = objs[10] as CustomToggle;
        this.m_Tog_Menu6 = objs[11] as CustomToggle;
        this.m_Tog_Menu7 = objs[12] as CustomToggle;
        this.m_Obj_Right = objs[13] as GameObject;
        this.m_URollv_Server = objs[14] as UnityEngine.UI.ScrollRect;
        this.m_Com_ServerRoot1 = new Com_ServerRoot();
        this.m_Com_ServerRoot1.InitGeneralObjects(objs[15] as ExportUI);
        this.m_Com_ServerRoot2 = new Com_ServerRoot();
        this.m_Com_ServerRoot2.InitGeneralObjects(objs[16] as ExportUI);
        this.m_Com_ServerRoot3 = new Com_ServerRoot();
        this.m_Com_ServerRoot3.InitGeneralObjects(objs[17] as ExportUI);
        this.m_Com_ServerRoot4 = new Com_ServerRoot();
        this.m_Com_ServerRoot4.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Com_ServerRoot5 = new Com_ServerRoot();
        this.m_Com_ServerRoot5.InitGeneralObjects(objs[19] as ExportUI);
        this.m_Com_ServerRoot6 = new Com_ServerRoot();
        this.m_Com_ServerRoot6.InitGeneralObjects(objs[20] as ExportUI);
        this.m_Com_ServerRoot7 = new Com_ServerRoot();
        this.m_Com_ServerRoot7.InitGeneralObjects(objs[21] as ExportUI);
        this.m_Com_ServerRoot8 = new Com_ServerRoot();
        this.m_Com_ServerRoot8.InitGeneralObjects(objs[22] as ExportUI);
        this.m_Com_ServerRoot9 = new Com_ServerRoot();
        this.m_Com_ServerRoot9.InitGeneralObjects(objs[23] as ExportUI);
        this.m_Com_ServerRoot10 = new Com_ServerRoot();
        this.m_Com_ServerRoot10.InitGeneralObjects(objs[24] as ExportUI);
    }

    /// <summary>
    /// This relies on the rows created by InitGeneralObjects. Each row clears its own bindings
    /// before the panel drops its reference to it.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Background = null;
        this.m_Btn_Close = null;
        this.m_Txt_TitleOutLine = null;
        this.m_Txt_Title = null;
        this.m_Obj_Default = null;
        this.m_URollv_LeftScrollView = null;
        this.m_Tog_Menu1 = null;
        this.m_Tog_Menu2 = null;
        this.m_Tog_Menu3 = null;
        this.m_Tog_Menu4 = null;
        this.m_Tog_Menu5 = null;
        this.m_Tog_Menu6 = null;
        this.m_Tog_Menu7 = null;
        this.m_Obj_Right = null;
        this.m_URollv_Server = null;
        this.m_Com_ServerRoot1.ClearGeneralObjects();
        this.m_Com_ServerRoot1 = null;
        this.m_Com_ServerRoot2.ClearGeneralObjects();
        this.m_Com_ServerRoot2 = null;
        this.m_Com_ServerRoot3.ClearGeneralObjects();
        this.m_Com_ServerRoot3 = null;
        this.m_Com_ServerRoot4.ClearGeneralObjects();
        this.m_Com_ServerRoot4 = null;
        this.m_Com_ServerRoot5.ClearGeneralObjects();
        this.m_Com_ServerRoot5 = null;
        this.m_Com_ServerRoot6.ClearGeneralObjects();
        this.m_Com_ServerRoot6 = null;
        this.m_Com_ServerRoot7.ClearGeneralObjects();
        this.m_Com_ServerRoot7 = null;
        this.m_Com_ServerRoot8.ClearGeneralObjects();
        this.m_Com_ServerRoot8 = null;
        this.m_Com_ServerRoot9.ClearGeneralObjects();
        this.m_Com_ServerRoot9 = null;
        this.m_Com_ServerRoot10.ClearGeneralObjects();
        this.m_Com_ServerRoot10 = null;
    }




    /// <summary>
    /// Uses the pop-up layer with no repel in either direction. customRepelGroupId stores the ALL
    /// group as an int cast of the enum value.
    /// </summary>
    public SelectServerPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    protected override void OnShow()
    {
        // Subscribes OnEvent to LoginManager events and passes the returned handle to
        // TrustEventHandle.
        TrustEventHandle(Manager<LoginManager>.Instance.OnEvent.Add(OnEvent));
        m_Tog_Menus = new CustomToggle[7];
        m_Tog_Menus[0] = m_Tog_Menu1;
        m_Tog_Menus[1] = m_Tog_Menu2;
        m_Tog_Menus[2] = m_Tog_Menu3;
        m_Tog_Menus[3] = m_Tog_Menu4;
        m_Tog_Menus[4] = m_Tog_Menu5;
        m_Tog_Menus[5] = m_Tog_Menu6;
        m_Tog_Menus[6] = m_Tog_Menu7;

        // All rows start hidden, and OnClickMenus later shows only the rows it fills.
        m_Com_ServerRoots = new Com_ServerRoot[10];
        m_Com_ServerRoots[0] = m_Com_ServerRoot1;
        m_Com_ServerRoots[1] = m_Com_ServerRoot2;
        m_Com_ServerRoots[2] = m_Com_ServerRoot3;
        m_Com_ServerRoots[3] = m_Com_ServerRoot4;
        m_Com_ServerRoots[4] = m_Com_ServerRoot5;
        m_Com_ServerRoots[5] = m_Com_ServerRoot6;
        m_Com_ServerRoots[6] = m_Com_ServerRoot7;
        m_Com_ServerRoots[7] = m_Com_ServerRoot8;
        m_Com_ServerRoots[8] = m_Com_ServerRoot9;
        m_Com_ServerRoots[9] = m_Com_ServerRoot10;
        foreach (var item in m_Com_ServerRoots)
        {
            // Each row is shown or hidden through its collector's GameObject, so every row must
            // have been bound to a collector.
            item.collector.gameObject.SetActive(false);
        }

        for (int i = 0; i < m_Tog_Menus.Length; i++)
        {
            // index copies i so each listener keeps its own group number instead of sharing the
            // loop variable.
            int index = i;
            m_Tog_Menus[i].onValueChanged.AddListener(delegate (bool ison)
            {
                // Only a change to on reloads the list, so switching a toggle off does nothing
                // here.
                if (ison)
                {
                    OnClickMenus(index);
                }
            });
            // Toggles beyond the group count are hidden. With 3 groups, toggles 0–2 show their
            // GroupName and toggles 3–6 stay inactive. Groups past the seventh get no toggle.
            bool bl = i < DataCenterHotfix.serverList.ListServer.Count;
            m_Tog_Menus[i].gameObject.SetActive(bl);
            if (bl)
            {
                m_Tog_Menus[i].SetTitle(DataCenterHotfix.serverList.ListServer[i].GroupName);
            }
        }

        // Selects the first toggle so group 0 is shown on open, through the listener above when
        // its value change is raised. This reads ListServer[0] and so needs at least one group.
        m_Tog_Menus[0].IsOn = true;
        m_Btn_Close.onClick.AddListener(Close);
    }

    /// <summary>
    /// Only the toggle array and the current highlight are dropped here; the fields and rows are
    /// released by ClearGeneralObjects.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Tog_Menus = null;
        m_SelectObj = null;
    }

    void OnEvent(LOGIN_TYPE_EVENT type, System.Object _obj)
    {
        switch (type)
        {
            case LOGIN_TYPE_EVENT.SELECT_SERVER_CLOSE:
                Close();
                break;
            case LOGIN_TYPE_EVENT.SERVER_SELECT:
                // The previous highlight is hidden before the new payload object is stored and
                // shown, so at most one object is active.
                if (m_SelectObj != null)
                {
                    m_SelectObj.SetActive(false);
                }
                m_SelectObj = _obj as GameObject;
                m_SelectObj.SetActive(true);
                break;
        }
    }

    private void OnClickMenus(int index)
    {
        List<GameServerInfo> servers = DataCenterHotfix.serverList.ListServer[index].Servers;
        // Rounds up to rows of two. For example, 5 servers give 5/2 + 1 = 3 rows, and 4 servers
        // give 4/2 + 0 = 2 rows.
        int serverCount = servers.Count / 2 + (servers.Count % 2 == 0 ? 0 : 1);

        for (int i = 0; i < m_Com_ServerRoots.Length; i++)
        {
            // Rows at or past serverCount are hidden. Only ten rows exist, so start offsets reach
            // at most 9*2 = 18.
            m_Com_ServerRoots[i].collector.gameObject.SetActive(i < serverCount);
            if (i < serverCount)
            {
                // Each row gets the whole list, the group index and its start offset i*2; row 2,
                // for example, starts at server 4.
                m_Com_ServerRoots[i].SetData(servers, index, i * 2);
            }
        }
    }
}
