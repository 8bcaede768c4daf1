/*
 * Backpack screen with two working tabs, a character selector (Com_Mulit) and a currency display.
 * Tab 1 shows the backpack child, and tab 2 shows a warehouse child that is built lazily.
 * InitGeneralObjects binds widgets by fixed positions in the collector's ReferenceMap, and
 * ClearGeneralObjects releases them. OnShow wires the close buttons, the tab toggles, the item
 * event and the selector, and each of these routes into OnChangeUid or a tab opener. Both
 * warehouse paths first compare the character's MonthCardTime with server time and show the
 * month-card prompt when it has run out. The parameterless OpenWareHouse creates the warehouse
 * child and parents it under m_Obj_Default.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class BackPackPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/backpackpanel.prefab";
    public ReferenceCollector collector;

    public Button m_Btn_Background;
    public CustomButton m_Btn_Close;

    public TMPro.TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;

    public ChildBackPackPanel m_ChildBackPackPanel;
    public Com_Currency m_Currency;

    /// <summary>
    /// Stays null until the parameterless OpenWareHouse creates it; it is reset to null in
    /// OnDestroy.
    /// </summary>
    ChildWareHousePanel m_ChildWH;


    /// <summary>
    /// Uid of the selected character. OnShow resets it from PlayerDataHolder, and selector changes
    /// replace it.
    /// </summary>
    string m_Uid;
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collecorBase = collectorObj.GetComponent<ReferenceCollector>();
        if (collecorBase != null)
        {
            InitGeneralObjects(collecorBase);
        }
    }

    /// <summary>
    /// Indices must follow the prefab's ReferenceMap order, and a slot of the wrong type becomes
    /// null through "as". Slots 9, 11 and 12 are ExportUI objects, each wrapped in a new
    /// sub-component.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        object[] objs = collector.ReferenceMap;

        m_Btn_Background = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;

        m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = objs[3] as GameObject;
        m_Tog_Tab_1 = objs[4] as CustomToggle;
        m_Tog_Tab_2 = objs[5] as CustomToggle;
        m_Tog_Tab_3 = objs[6] as CustomToggle;
        m_Tog_Tab_4 = objs[7] as CustomToggle;
        m_Tog_Tab_5 = objs[8] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_Default = objs[10] as GameObject;

        m_ChildBackPackPanel = new ChildBackPackPanel();
        m_ChildBackPackPanel.InitGeneralObjects(objs[11] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[12] as ExportUI);
    }

    /// <summary>
    /// Must follow InitGeneralObjects, because the sub-components are dereferenced before they are
    /// set to null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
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

        m_ChildBackPackPanel.ClearGeneralObjects();
        m_ChildBackPackPanel = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
    public BackPackPanel() : base(EUILayer.Bottom, (EUIRepelType)60, (EUIRepelType)12)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }


    
    /// <summary>
    /// True once the warehouse child exists.
    /// </summary>
    public bool IsWHReady => m_ChildWH != null;
    protected override void OnShow()
    {
        m_Uid = PlayerDataHolder.SelectPlayerUid;
        TrustEventHandle(Manager<ItemManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);

        m_Tog_Tab_1.onValueChanged.AddListener(
            (ison) =>
            {
                OpenBackPack(ison);
            });
        m_Tog_Tab_2.onValueChanged.AddListener(
            (ison) =>
            {
                OpenWareHouse(ison);
            });



        // Every selection made in the selector is passed to OnChangeUid.
        m_Com_Mulit.Init((uid) => { OnChangeUid(uid); }, "", true);
    }

    protected override void OnDestroy()
    {
        m_ChildWH = null;
    }


    /// <summary>
    /// Only PET_EXP_POTION is handled. msg.Type picks between the data reply and the removal reply.
    /// </summary>
    private void OnEvent(ITEM_TYPE_EVENT rType, object rObj)
    {
        switch (rType)
        {
            case ITEM_TYPE_EVENT.PET_EXP_POTION:
                {
                    Proto_SC_PetExpPotion msg = (Proto_SC_PetExpPotion)rObj;
                    if (msg.Type == "获取数据")
                    {
                        // With no item, the slot falls back to the placeholder icon with quality
                        // background -2, the same as on removal.
                        if (msg.Item != null)
                        {
                            m_ChildBackPackPanel.m_Com_other.SetData(msg.Item, false, false, false);
                            m_ChildBackPackPanel.m_petExpPotion = msg.Item;
                        }
                        else
                        {
                            m_ChildBackPackPanel.m_petExpPotion = null;
                            m_ChildBackPackPanel.m_Com_other.m_Img_Icon.enabled = true;
                            m_ChildBackPackPanel.m_Com_other.SetQualityBg(-2);
                            m_ChildBackPackPanel.m_Com_other.m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/BagResource/jyd.png").SetNativeSize();
                        }
                    }
                    else if (msg.Type == "卸下经验丹")
                    {
                        m_ChildBackPackPanel.m_petExpPotion = null;
                        m_ChildBackPackPanel.m_Com_other.m_Img_Icon.enabled = true;
                        m_ChildBackPackPanel.m_Com_other.m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/BagResource/jyd.png").SetNativeSize();
                        m_ChildBackPackPanel.m_Com_other.SetQualityBg(-2);
                    }

                }
                break;
        }
    }
    /// <summary>
    /// m_Uid and the currency display are updated first. After that, only the child of the tab that
    /// is on is refreshed.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);

        if (m_Tog_Tab_1.isOn)
        {
            //背包
            m_ChildBackPackPanel.OnChangeUid(uid);
        }
        else if (m_Tog_Tab_2.isOn)
        {
            //仓库
            if(m_ChildWH != null)
            {
                //Hotfix纠正版月卡时间提前校验
                if(PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
                {
                    var msg = $"该角色尚未开通月卡功能，无法使用随身银行仓库";
                    Manager<ActivityManager>.Instance.ShowActiveMonthCard(1,msg,Close);
                    m_Com_Mulit.ReturnLastSelect();
                    return;
                }
                m_ChildWH.OnChangeUid(uid);
            }
        }
    }

    private void OpenCallback()
    {
        SetHide(false);
    }


    /// <summary>
    /// Acts only when the tab turns on, and hides the warehouse if it is visible.
    /// </summary>
    void OpenBackPack(bool ison)
    {
        if (ison)
        {
            m_ChildBackPackPanel.collector.gameObject.SetActive(true);
            m_ChildBackPackPanel.OnChangeUid(m_Uid);
            if (m_ChildWH != null && m_ChildWH.isHided == false)
                m_ChildWH.SetHide(true);
        }
    }

    void OpenWareHouse(bool ison)
    {
        if (ison)
        {
            if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
            {
                var msg = $"您尚未开通月卡功能，无法使用随身银行仓库";
                Manager<ActivityManager>.Instance.ShowActiveMonthCard(1, msg, Close);
                // The toggles are reset without firing their listeners, so neither OpenBackPack
                // nor this method runs again.
                m_Tog_Tab_1.SetIsOnWithoutInvoke(true);
                m_Tog_Tab_2.SetIsOnWithoutInvoke(false);
                return;
            }


            Manager<RoleManager>.Instance.OpenBankFromBag = true;
            // The first time, only the activity request is sent; m_ChildWH stays null until the
            // parameterless OpenWareHouse runs.
            if (m_ChildWH == null)
            {
                Manager<ActivityManager>.Instance.SendActivity("远程个人道具仓库", m_Uid, 0, 19);
            }
            else
            {
                m_ChildWH.SetHide(false);
                m_ChildWH.OnChangeUid(m_Uid);
            }
            // The backpack child is hidden on both branches.
            m_ChildBackPackPanel.collector.gameObject.SetActive(false);
        }
    }

    public void OpenWareHouse()
    {
        // The null check ensures only one warehouse child is created; later openings reuse it
        // through SetHide and OnChangeUid.
        if (m_ChildWH == null)
        {
            m_ChildWH = UIManager.GetChildPanel<ChildWareHousePanel>();
            m_ChildWH.Open(this, m_Obj_Default.transform, m_Uid);
        }
    }
}
