/*
 * Binds the friend panel's widgets from its ReferenceCollector by fixed slot index: the title,
 * close button, tab list and five tab toggles. It also creates three nested sub-views, each
 * initialised from the ExportUI in its slot. ClearGeneralObjects clears those sub-views before
 * dropping them, so it expects InitGeneralObjects to have run first.
 */
using System;
using cfg.Common;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using Object = UnityEngine.Object;

public partial class FriendPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/friendpanel/friendpanel.prefab";

    // @Component
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public ChildFriendPanel m_ChildFriendPanel;
    public Com_Currency m_Currency;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Title = objs[0] as TMPro.TextMeshProUGUI;
        m_Btn_Close = objs[1] as CustomButton;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        // The nested sub-views are new objects on each init and take the ExportUI entries in slots
        // 8, 10 and 11. The GameObject in slot 9 is the parent the mail child panel is opened
        // under.
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_ChildFriendPanel = new ChildFriendPanel();
        m_ChildFriendPanel.InitGeneralObjects(objs[10] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[11] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Btn_Close = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        // Each sub-view releases its own references first. Without a prior init these calls hit
        // null fields and throw.
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_ChildFriendPanel.ClearGeneralObjects();
        m_ChildFriendPanel = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
}
