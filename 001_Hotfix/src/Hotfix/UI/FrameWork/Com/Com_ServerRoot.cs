/*
 * Shows one group's server list two entries at a time and, once a server is picked, the account's
 * role heads. InitGeneralObjects creates and binds the two Com_Server children and five
 * Com_PlayerSeverHead children from positional map slots, then collects them into arrays. SetData
 * fills the two server slots from a start index and passes OnClickServer as their callback. A
 * click stores the group and server indices in LoginManager, raises UPDATE_ROUTE and rebuilds the
 * heads. Clicks on a head are forwarded as ROUTE_ENTER events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Com_ServerRoot : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/routeselectpanel/com_serverroot.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Sever;
    public Com_Server m_Com_Server1;
    public Com_Server m_Com_Server2;
    public GameObject m_Obj_Player;
    public Com_PlayerSeverHead m_Com_PlayerSeverHead1;
    public Com_PlayerSeverHead m_Com_PlayerSeverHead2;
    public Com_PlayerSeverHead m_Com_PlayerSeverHead3;
    public Com_PlayerSeverHead m_Com_PlayerSeverHead4;
    public Com_PlayerSeverHead m_Com_PlayerSeverHead5;
    Com_Server[] m_Com_Servers;
    /// <summary>
    /// Group of the servers currently shown. It is copied into LoginManager on a server click and
    /// reset to -1 by clearing.
    /// </summary>
    int m_GroupIndex;
    int m_ServerIndex;
    Com_PlayerSeverHead[] m_Com_PlayerSeverHeads;
    void OnInit()
    {
        m_Com_PlayerSeverHeads = new Com_PlayerSeverHead[5]
        {
            m_Com_PlayerSeverHead1,
            m_Com_PlayerSeverHead2,
            m_Com_PlayerSeverHead3,
            m_Com_PlayerSeverHead4,
            m_Com_PlayerSeverHead5
        };
        m_Com_Servers = new Com_Server[2];
        m_Com_Servers[0] = m_Com_Server1;
        m_Com_Servers[1] = m_Com_Server2;
        // The player panel starts hidden. This class never shows it itself and only hands it out
        // with the SERVER_SELECT event.
        m_Obj_Player.SetActive(false);
    }
    void OnClear()
    {
        m_GroupIndex = -1;
        m_ServerIndex = -1;
    }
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

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Slot order is fixed: 0 is the server area, 1 and 2 the server entries, 3 the player
        // panel, and 4 to 8 the five heads.
        m_Obj_Sever = objs[0] as GameObject;
        m_Com_Server1 = new Com_Server();
        m_Com_Server1.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_Server2 = new Com_Server();
        m_Com_Server2.InitGeneralObjects(objs[2] as ExportUI);
        m_Obj_Player = objs[3] as GameObject;
        m_Com_PlayerSeverHead1 = new Com_PlayerSeverHead();
        m_Com_PlayerSeverHead1.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_PlayerSeverHead2 = new Com_PlayerSeverHead();
        m_Com_PlayerSeverHead2.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_PlayerSeverHead3 = new Com_PlayerSeverHead();
        m_Com_PlayerSeverHead3.InitGeneralObjects(objs[6] as ExportUI);
        m_Com_PlayerSeverHead4 = new Com_PlayerSeverHead();
        m_Com_PlayerSeverHead4.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_PlayerSeverHead5 = new Com_PlayerSeverHead();
        m_Com_PlayerSeverHead5.InitGeneralObjects(objs[8] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Sever = null;
        // Each child clears its own references before the field is dropped.
        m_Com_Server1.ClearGeneralObjects();
        m_Com_Server1 = null;
        m_Com_Server2.ClearGeneralObjects();
        m_Com_Server2 = null;
        m_Obj_Player = null;
        m_Com_PlayerSeverHead1.ClearGeneralObjects();
        m_Com_PlayerSeverHead1 = null;
        m_Com_PlayerSeverHead2.ClearGeneralObjects();
        m_Com_PlayerSeverHead2 = null;
        m_Com_PlayerSeverHead3.ClearGeneralObjects();
        m_Com_PlayerSeverHead3 = null;
        m_Com_PlayerSeverHead4.ClearGeneralObjects();
        m_Com_PlayerSeverHead4 = null;
        m_Com_PlayerSeverHead5.ClearGeneralObjects();
        m_Com_PlayerSeverHead5 = null;
    }
    public void SetData(List<GameServerInfo> infos, int groupIndex, int serverIndex)
    {
        m_GroupIndex = groupIndex;
        // Slot i shows the server at absolute index serverIndex + i, if one exists. For example,
        // with 3 servers and serverIndex 2, slot 0 shows server 2 and slot 1 is hidden.
        for (int i = 0; i < 2; i++)
        {
            bool isActive = infos.Count > serverIndex + i;
            m_Com_Servers[i].collector.gameObject.SetActive(isActive);
            if (isActive)
            {
                m_Com_Servers[i].SetData(infos[i + serverIndex], i + serverIndex, OnClickServer);
                // Only the very first server of the list, at absolute index 0, has its toggle
                // switched on by this code.
                if (i + serverIndex == 0)
                {
                    m_Com_Servers[i].Button.IsOn = true;
                }
            }
        }
    }
    void RefreshPlayerHead()
    {
        Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.SERVER_SELECT, m_Obj_Player);
        int number = 0;
        // Every head is activated first, then filled from the account list in order. A head past
        // the end of that list keeps its earlier data. Empty entries, null or with face 0, show
        // only the first one as an add slot. For example, with accounts [role with face 3, null,
        // null], head 0 shows the role, head 1 the empty slot and head 2 is hidden.
        for (int i = 0; i < m_Com_PlayerSeverHeads.Length; i++)
        {
            m_Com_PlayerSeverHeads[i].collector.gameObject.SetActive(true);
            var signInInfos = Singleton<DataCenterHotfix>.Instance.Account;
            if (signInInfos.Count > i)
            {
                SignInRole info = signInInfos[i];
                m_Com_PlayerSeverHeads[i].SetData(info, OnClickLoginHeadCallback, i, OnClickAddCallback);
                if (info == null || info.face == 0)
                {
                    if (number >= 1)
                    {
                        m_Com_PlayerSeverHeads[i].collector.gameObject.SetActive(false);
                    }
                    number++;
                }
            }
        }
    }
    /// <summary>
    /// A role head and the add button both dispatch ROUTE_ENTER with the head's index, so handlers
    /// tell them apart by the account entry at that index.
    /// </summary>
    void OnClickLoginHeadCallback(int index)
    {
        Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.ROUTE_ENTER, index);
    }
    void OnClickAddCallback(int index)
    {
        Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.ROUTE_ENTER, index);
    }
    void OnClickServer(int serverindex)
    {
        // The indices are written to LoginManager before UPDATE_ROUTE is dispatched, so handlers
        // reading them see the new selection.
        m_ServerIndex = serverindex;
        Manager<LoginManager>.Instance.GroupIndex = m_GroupIndex;
        Manager<LoginManager>.Instance.ServerIndex = m_ServerIndex;
        Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.UPDATE_ROUTE, null);
        RefreshPlayerHead();
    }
}
