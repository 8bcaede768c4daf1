/*
 * Drives the role-information window, in which five tabs each show one child panel and close the
 * other four. Open stores whether the window came from the bullet entry point, and OnShow then
 * wires the close button, the red-point subscription and the tab listeners, and hands OnChangeUid
 * to m_Com_Mulit as a callback. When a player uid arrives, OnChangeUid stores it, loads that
 * player's data and refreshes the red dot and currency, then turns on tab 4 or tab 1. Red-point
 * updates for the player type show or hide the dot on tab 2.
 */
using System;
using DG.Tweening;
using PKSG;
using UnityEngine;
using UnityEngine.UI;

public class RoleInfoPanel :UIPanel, IUIGeneral
{
    //路径文件地址
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/roleinfopanel.prefab";

    #region 生成类自动产出的变量对象

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_Main;
    public TMPro.TextMeshProUGUI m_Txt_Title;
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
        // If the object has no ReferenceCollector, nothing is bound and every reference field
        // stays as it was.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // The slots are read by fixed position, so the prefab's reference list must keep this
        // order; a slot whose object has another type becomes null through the as cast.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Obj_Main = objs[1] as GameObject;
        m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = objs[3] as GameObject;
        m_Tog_Tab_1 = objs[4] as CustomToggle;
        m_Tog_Tab_2 = objs[5] as CustomToggle;
        m_Tog_Tab_3 = objs[6] as CustomToggle;
        m_Tog_Tab_4 = objs[7] as CustomToggle;
        m_Tog_Tab_5 = objs[8] as CustomToggle;
        // Slots 9 and 11 hold nested exported UI, so each gets its own wrapper object that binds
        // its own references.
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_Default = objs[10] as GameObject;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[11] as ExportUI);
    }
     /// <summary>
     /// Call this only after InitGeneralObjects(ReferenceCollector), because it calls into
     /// m_Com_Mulit and m_Currency before dropping them.
     /// </summary>
     public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Obj_Main = null;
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
        m_Currency= null;
    }

    #endregion
    /// <summary>
    /// The uid of the player being shown, set by OnChangeUid and passed to each child panel a tab
    /// opens.
    /// </summary>
    private string    m_Uid;
    /// <summary>
    /// Looked up from m_Uid in OnChangeUid; the role and BP tabs hand it to their child panels.
    /// </summary>
    private PlayerData m_playerData;
    /// <summary>
    /// Chooses tab 4 instead of tab 1 when a uid arrives, and is passed on to the effects child
    /// panel.
    /// </summary>
    private bool m_OpenFromBullet;
    public RoleInfoPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0) 
    { 
        this.customRepelGroupId = (int)EUIRepelGroup.EQUIPPED;
    }

    public void Open(bool OpenFromBullet = false)
    {
        // The flag is stored before base.Open so that it is set before the shown panel reads it.
        m_OpenFromBullet = OpenFromBullet;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Txt_Title.text = "角 色";
        // Subscribes RefreshRedPoint so that the dot on tab 2 follows red-point events while the
        // panel is shown.
        TrustEventHandle(Manager<RedDotManager>.Instance.OnRedPointEvent.Add(RefreshRedPoint));
        // If the role child panel is already open, it is reused: it gets the current player data,
        // the red dot is refreshed, and the primary-attribute toggle is reset before reloading for
        // m_Uid. Otherwise it is opened under m_Obj_Default.
        m_Tog_Tab_1.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                var childPanel = UIManager.GetChildPanel<RoleChildPanel>();
                if (childPanel.eUIState == EUIState.Open)
                {
                    childPanel.SetPlayerData(m_playerData);
                    Proto_SC_RedPoint point = Manager<RedDotManager>.Instance.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PLAYER, m_Uid);
                    RefreshRedPoint(m_Uid, point);
                    childPanel.m_Tog_PrimaryAttr.isOn = true;
                    childPanel.LoadPlayerDataChange(m_Uid);
                }
                else
                {
                    childPanel.Open(this, m_Obj_Default.transform, m_playerData, m_Uid);
                }
                UIManager.GetChildPanel<RoleSkillChildPanel>().Close();
                UIManager.GetChildPanel<RoleBPChildPanel>().Close();
                UIManager.GetChildPanel<PetRideChildPanel>().Close();
                UIManager.GetChildPanel<RoleEffectsChildPanel>().Close();
            }
        });

        // The BP child panel is opened only if it is not open yet; an open one is left as it is
        // and is not refreshed for a new uid.
        m_Tog_Tab_2.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                var childPanel = UIManager.GetChildPanel<RoleBPChildPanel>();
                if (childPanel.eUIState != EUIState.Open)
                {
                    childPanel.Open(this, m_Obj_Default.transform, m_playerData, m_Uid);
                }
                UIManager.GetChildPanel<RoleChildPanel>().Close();
                UIManager.GetChildPanel<RoleSkillChildPanel>().Close();
                UIManager.GetChildPanel<PetRideChildPanel>().Close();
                UIManager.GetChildPanel<RoleEffectsChildPanel>().Close();
            }
        });
        // The skill panel works from the uid alone; an open one is redrawn through ShowSkillPanel.
        m_Tog_Tab_3.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                var childPanel = UIManager.GetChildPanel<RoleSkillChildPanel>();
                if (childPanel.eUIState == EUIState.Open)
                {
                    childPanel.ShowSkillPanel(m_Uid);
                }
                else
                {
                    childPanel.Open(this, m_Obj_Default.transform, m_Uid);
                }
                UIManager.GetChildPanel<RoleChildPanel>().Close();
                UIManager.GetChildPanel<RoleBPChildPanel>().Close();
                UIManager.GetChildPanel<PetRideChildPanel>().Close();
                UIManager.GetChildPanel<RoleEffectsChildPanel>().Close();
            }
        });
        // The bullet flag is copied onto an open effects panel before it redraws, so reopening the
        // window from another entry point still reaches it.
        m_Tog_Tab_4.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                var childPanel = UIManager.GetChildPanel<RoleEffectsChildPanel>();
                if (childPanel.eUIState == EUIState.Open)
                {
                    childPanel.isOpenFromBullet = m_OpenFromBullet;
                    childPanel.OnShowLeftType();
                }
                else
                {
                    childPanel.Open(this, m_Obj_Default.transform,m_Uid, m_OpenFromBullet);
                }
                UIManager.GetChildPanel<RoleChildPanel>().Close();
                UIManager.GetChildPanel<RoleSkillChildPanel>().Close();
                UIManager.GetChildPanel<RoleBPChildPanel>().Close();
                UIManager.GetChildPanel<PetRideChildPanel>().Close();
            }
        });
        // Unlike the other tabs, the pet-ride panel is parented under m_Obj_Main instead of
        // m_Obj_Default.
        m_Tog_Tab_5.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                var childPanel = UIManager.GetChildPanel<PetRideChildPanel>();
                if (childPanel.eUIState != EUIState.Open)
                {
                    childPanel.Open(this, m_Obj_Main.transform, m_Uid);
                }
                UIManager.GetChildPanel<RoleChildPanel>().Close();
                UIManager.GetChildPanel<RoleSkillChildPanel>().Close();
                UIManager.GetChildPanel<RoleBPChildPanel>().Close();
                UIManager.GetChildPanel<RoleEffectsChildPanel>().Close();
            }
        });
        
        m_Com_Mulit.Init(OnChangeUid, "",true);
    }

    protected override void OnDestroy()
    {
        // Clears the uid and the bullet flag so that the next Open starts without them.
        m_Uid = "";
        m_OpenFromBullet = false;
    }

    /// <summary>
    /// m_Uid and m_playerData are set before a tab is turned on, because the tab listeners pass
    /// both to the child panels they open.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        Proto_SC_RedPoint point = Manager<RedDotManager>.Instance.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PLAYER, m_Uid);
        RefreshRedPoint(m_Uid, point);
        m_Currency.SetUid(m_Uid);
        m_playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        // A panel opened from the bullet entry point turns on the effects tab; any other opening
        // turns on the role tab.
        if (m_OpenFromBullet)
        {
            m_Tog_Tab_4.IsOn = true;
        }
        else
        {
            m_Tog_Tab_1.IsOn = true;
        }
        
    }
    
    /// <summary>
    /// Acts only on a Proto_SC_RedPoint of the player type, and only its BP-subtype dots change the
    /// Dot child under tab 2. If several BP dots are listed, the last one wins: for Dots [BP true,
    /// BP false] the dot ends up hidden.
    /// </summary>
    public  void RefreshRedPoint(string uid, object obj)
    {
        if (obj is Proto_SC_RedPoint redPoint)
        {
            if (redPoint.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PLAYER)
            {
                for (int i = 0; i < redPoint.Dots.Count; i++)
                {
                    var dot = redPoint.Dots[i];
                    if (dot.Subtype == (int)PROTO_REDPOINT_SUB_TYPE.PROTO_REDPOINT_SUB_TYPE_BP)
                    {
                        m_Tog_Tab_2.transform.Find("Dot").gameObject.SetActive(dot.Status);
                    }
                }
            }  
        }
    }
}
