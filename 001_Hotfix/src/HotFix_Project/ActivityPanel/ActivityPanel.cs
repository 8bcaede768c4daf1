/*
 * Runs the activity window: a left column of tabs built from the server's activity list, and a
 * right area that shows one activity at a time, either as an embedded section or as a child panel.
 * Open(info) stores the message and raises isOpen. While OnShow renders the cached list and that
 * message, uid changes and tab selections send no requests, and RefreshUi does not replace m_Info.
 * After that, ActivityManager events feed RefreshUi, which routes on the message's Type string,
 * and RedDotManager events switch the dots on matching tabs. OnDestroy unregisters both handlers
 * and releases the pooled tabs.
 */
using Hotfix.Core;
using PKSG;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System.Collections.Generic;
using cfg;
using System;
using Google.Protobuf.Collections;
using UnityEngine.Events;

public class ActivityPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/activitypanel.prefab";

    //ui代码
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
    public RectTransform m_Tran_Right;
    public Com_OnlineRewards m_Com_OnlineRewards;
    public Com_LevelingUp m_Com_LevelingUp;
    public Com_Share m_Com_Share;
    public Com_AccumulatedRecharge m_Com_AccumulatedRecharge;
    public Com_ActivityPageTog m_Com_ActivityPageTog;
    public ScrollRect m_URollv_Page;
    public Com_Currency m_Currency;
    public Com_ActivityTips m_Com_ActivityTips;
    
    /// <summary>
    /// Handle returned by ActivityManager.OnEvent.Add; OnDestroy needs it to unregister OnEvent.
    /// </summary>
    private MEventHandle m_EventHandle;

    /// <summary>
    /// Last activity message. The detail refresh methods read this field instead of a parameter, so
    /// RefreshUi must store the message before it dispatches.
    /// </summary>
    private Proto_SC_Activity m_Info = null;


    /// <summary>
    /// Embedded right-side section currently shown, which RefreshUi hides before another detail
    /// type is drawn. It stays null for activities drawn by child panels.
    /// </summary>
    private GameObject m_BackObj;

    /// <summary>
    /// Titles from the latest list message. Tab listeners index into it when clicked, so a reused
    /// tab reports the title now at its position.
    /// </summary>
    private RepeatedField<Proto_ActivityTitleData> Titles;

    private string m_Uid;

    private MEventHandle mRedPointEvent;
    /// <summary>
    /// Pool of left-column tabs, reused by position across list refreshes; created in OnShow.
    /// </summary>
    private List<Com_ActivityPageTog> m_leftPage = null;
    /// <summary>
    /// True only from Open(info) until the end of OnShow. During that first render it blocks
    /// outgoing requests and stops RefreshUi from overwriting m_Info.
    /// </summary>
    private bool isOpen = false;
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null)
        {
            InitGeneralObjects(c);
        }
    }

    /// <summary>
    /// Binds fields by position in the collector's ReferenceMap, so entries 0 to 18 must keep this
    /// order in the prefab. Composite entries are wrapped in new helper objects that bind their own
    /// ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
   

        m_Tog_Tab_1 = objs[3] as CustomToggle;
     

        m_Tog_Tab_2 = objs[4] as CustomToggle;


        m_Tog_Tab_3 = objs[5] as CustomToggle;
    

        m_Tog_Tab_4 = objs[6] as CustomToggle;

        m_Tog_Tab_5 = objs[7] as CustomToggle;

        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);


        m_Obj_Default = objs[9] as GameObject;
        m_Tran_Right = objs[10] as RectTransform;
        m_Com_OnlineRewards = new Com_OnlineRewards();
        m_Com_OnlineRewards.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_LevelingUp = new Com_LevelingUp();
        m_Com_LevelingUp.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_Share = new Com_Share();
        m_Com_Share.InitGeneralObjects(objs[13] as ExportUI);
        m_Com_AccumulatedRecharge = new Com_AccumulatedRecharge();
        m_Com_AccumulatedRecharge.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_ActivityPageTog = new Com_ActivityPageTog();
        m_Com_ActivityPageTog.InitGeneralObjects(objs[15] as ExportUI);
        m_URollv_Page = objs[16] as ScrollRect;

        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[17] as ExportUI);
        m_Com_ActivityTips = new Com_ActivityTips();
        m_Com_ActivityTips.InitGeneralObjects(objs[18] as ExportUI);

    }

    /// <summary>
    /// Releases the nested helpers through their own ClearGeneralObjects before dropping the
    /// references, so this must follow InitGeneralObjects, or those calls meet null fields.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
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
        m_Tran_Right = null;
        m_Com_OnlineRewards.ClearGeneralObjects();
        m_Com_OnlineRewards = null;
        m_Com_LevelingUp.ClearGeneralObjects();
        m_Com_LevelingUp = null;
        m_Com_Share.ClearGeneralObjects();
        m_Com_Share = null;
        m_Com_AccumulatedRecharge.ClearGeneralObjects();
        m_Com_AccumulatedRecharge = null;
        m_Com_ActivityPageTog.ClearGeneralObjects();
        m_Com_ActivityPageTog = null;
        m_URollv_Page = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        m_Com_ActivityTips.ClearGeneralObjects();
        m_Com_ActivityTips = null;

    }

    //构造函数中 规定 本窗口的 所属层 重复点击类型 和 切换场景时的状态
    public ActivityPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None)
    {
        // Assigns the custom repel group EUIRepelGroup.ALL on top of the base settings.
        customRepelGroupId = (int)EUIRepelGroup.ALL; 
    }

    /// <summary>
    /// Entry point that carries an activity message into the first render. isOpen is raised before
    /// Open() so that OnShow runs with requests suppressed.
    /// </summary>
    public void Open(Proto_SC_Activity info)
    {
        m_Info = info;
        isOpen = true;
        Open();
    }
    //一打开 执行此函数
    protected override void OnShow()
    {
        SetTitle("活 动");
        // The tab pool must exist before RefreshUi runs, because a list message reaches
        // RefreshLeftList.
        m_leftPage = new List<Com_ActivityPageTog>();
        m_Btn_Close.onClick.AddListener(Close);

        m_Com_ActivityTips.m_Btn_Bg.onClick.AddListener(() => {m_Com_ActivityTips.collector.gameObject.SetActive(false);});
        // Handlers are registered before the first render so that later messages also reach
        // RefreshUi; both handles are removed in OnDestroy.
        m_EventHandle = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);
        mRedPointEvent = Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointCallback);
        m_Com_Mulit.Init(OnChangeUid, "");
        // Renders the cached list first to build the tabs, then the message given to Open. With
        // isOpen set, neither call replaces m_Info.
        RefreshUi(Manager<ActivityManager>.Instance.activeListInfo);
        RefreshUi(m_Info);
        // From here on, uid changes and tab selections send requests.
        isOpen = false;
    }
    /// <summary>
    /// Callback from the multi-account component. It records the uid and passes it to the currency
    /// bar; outside the first render it also asks ActivityManager for that uid's activity list.
    /// </summary>
    void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        if (!isOpen)
        {
            Manager<ActivityManager>.Instance.SendActivity("活动列表", m_Uid, 0, 0, "", 0);
        }
        
    }
    protected override void OnDestroy()
    {
        Manager<ActivityManager>.Instance.OnEvent.Remove(m_EventHandle);
        Manager<RedDotManager>.Instance.OnRedPointEvent.Remove(mRedPointEvent);
        m_EventHandle = null;
        mRedPointEvent = null;
        m_Info = null;
        m_BackObj = null;
        foreach (Com_ActivityPageTog page in m_leftPage)
        {
            page.ClearGeneralObjects();
        }
        
        m_leftPage.Clear();
        m_leftPage = null;
        isOpen = false;
        // Clears the list cached in ActivityManager, which OnShow would otherwise render on the
        // next opening.
        Manager<ActivityManager>.Instance.activeListInfo = null;
    }
    /// <summary>
    /// Only ACTIVITY events are handled, and their payload is cast to Proto_SC_Activity.
    /// </summary>
    private void OnEvent(ACTIVITY_TYPE_EVENT type, object _obj)
    {
        if (type == ACTIVITY_TYPE_EVENT.ACTIVITY)
        {
           RefreshUi((Proto_SC_Activity)_obj);
        }
    }

    /// <summary>
    /// Routes a message by Type. The list type rebuilds the tabs and applies stored red dots. Any
    /// other type first hides the shown section and closes open child panels, so the previous
    /// activity is cleared before the new one is drawn.
    /// </summary>
    void RefreshUi(Proto_SC_Activity info)
    {
        // During the first render, m_Info keeps the message passed to Open.
        if (!isOpen)
        {
            m_Info = info;
        }

        if (info.Type != "活动列表")
        {
            if (m_BackObj != null)
            {
                m_BackObj.SetActive(false);
            }

            if (UIManager.FindChildPanelByType<MonthCardChildPanel>() != null)
            {
                UIManager.GetChildPanel<MonthCardChildPanel>().Close();
            }

            if (UIManager.FindChildPanelByType<SingInChildPanel>() != null)
            {
                UIManager.GetChildPanel<SingInChildPanel>().Close();
            }

            if(UIManager.FindChildPanelByType<NationalDayChildPanel>() != null)
            {
                UIManager.FindChildPanelByType<NationalDayChildPanel>().Close();
            }
            
            if(UIManager.FindChildPanelByType<MidAutumnChildPanel>() != null)
            {
                UIManager.FindChildPanelByType<MidAutumnChildPanel>().Close();
            }
        }
       
        
        switch (info.Type)
        {
            case "活动列表":
                RefreshLeftList(info);
                // Red dots stored in RedDotManager for the current uid are applied once the tabs
                // exist.
                Proto_SC_RedPoint value = Manager<RedDotManager>.Instance.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_ACTIVITY, m_Uid);
                if (value != null)
                {
                    RefreshRedPoint(value);
                }
                break;
            case "累计在线奖励":
                m_BackObj = m_Com_OnlineRewards.collector.gameObject;
                RefreshOnLine();
                break;
            case "练级达人奖励":
                m_BackObj = m_Com_LevelingUp.collector.gameObject;
                RefreshLevelUp();
                break;
            case "分享活动":
                m_BackObj = m_Com_Share.collector.gameObject;
                RefreshShare();
                break;
            case "累充活动":
                m_BackObj = m_Com_AccumulatedRecharge.collector.gameObject;
                RefreshAccumulatedRecharge();
                break;
            case "特权月卡":
                // Child-panel activities leave m_BackObj null, so the final step shows nothing,
                // and the next detail message has no section to hide.
                m_BackObj = null;
                RefreshVipCard();
                break;
            case "周期14日签到":
                m_BackObj = null;
                RefreshSingInWeek();
                break;
            case "集字纳福信息23":
                m_BackObj = null;
                RefreshNationalDay();
                break;
            case "集字纳福信息24":
                m_BackObj = null;
                RefreshMidAutumn();
                break;
        }

        // Shows the section chosen by the switch; list messages leave the right area unchanged.
        if (info.Type != "活动列表")
        {
            if (m_BackObj != null)
            {
                m_BackObj.SetActive(true);
            }
        }
        
    }

    /// <summary>
    /// Reuses tabs by index and clones the template only for extra titles. For example, a first
    /// list of 3 titles creates 3 tabs; a later list of 2 reuses the first 2 and leaves the third
    /// hidden. New tabs join the content's ToggleGroup and get their listener only once.
    /// </summary>
    void RefreshLeftList(Proto_SC_Activity info)
    {
        foreach (var item in m_leftPage)
        {
            item.collector.gameObject.SetActive(false);
        }
        ToggleGroup tGroup = m_URollv_Page.content.GetComponent<ToggleGroup>();
        Titles = info.Titles;
        for (int i = 0; i < info.Titles.Count; i++)
        {
            // Per-iteration copy, so each listener keeps its own position instead of the final
            // loop value.
            int index = i;
            Com_ActivityPageTog tog = null;
            if (m_leftPage.Count > i)
            {
                tog = m_leftPage[i];
            }
            else
            {
                tog = new Com_ActivityPageTog();
                ReferenceCollector ex = GameObject.Instantiate(m_Com_ActivityPageTog.collector, m_URollv_Page.content);
                tog.InitGeneralObjects(ex);
                tog.Toggle.group = tGroup;
                m_leftPage.Add(tog);
                tog.Toggle.onValueChanged.AddListener((ison)=> {
                    if (ison)
                    {
                        if (!isOpen)
                        {
                            // Selecting a tab requests that activity's details by title Id, except
                            // during the first render.
                            Manager<ActivityManager>.Instance.SendActivity("活动信息", m_Uid, Titles[index].Id, 0, "", 0);
                        }
                        SetTitle(Titles[index].Name);
                    }
                });
            }
            
            tog.ItemIndex = info.Titles[i].Id;
            tog.m_Txt_Name.text = info.Titles[i].Name;
            tog.m_Txt_UnName.text = info.Titles[i].Name;
            tog.collector.gameObject.SetActive(true);
        }
        // An OpenActivityId of -1 means nothing is preselected, so the first tab is selected.
        // Otherwise the tab whose ItemIndex equals the id is selected and the list scrolls to its
        // bottom end. The id is then reset to -1, so the preselection applies once.
        int id = Manager<ActivityManager>.Instance.OpenActivityId;
        if(id == -1)
        {
            if (info.Titles.Count > 0)
            {
                m_leftPage[0].Toggle.IsOn = true;
            }
        }else
        {
            for(int i = 0; i < m_leftPage.Count; i++)
            {
                if(m_leftPage[i].ItemIndex == id)
                {
                    m_leftPage[i].Toggle.IsOn = true;
                    m_URollv_Page.verticalNormalizedPosition = 0;
                    Manager<ActivityManager>.Instance.OpenActivityId = -1;
                    break;
                } 
            }
        }
       
    }

    //刷新累计在线奖励的界面
    void RefreshOnLine()
    {
        m_Com_OnlineRewards.SetOnlineRewards(m_Info, m_Uid);
    }

    //刷新练级达人奖励的界面
    void RefreshLevelUp()
    {
        m_Com_LevelingUp.SetLevelingList(m_Info, m_Uid);
    }

    void RefreshShare()
    {
        m_Com_Share.SetShareView(m_Info, m_Uid);
    }

    /// <summary>
    /// Passes the uid carried in the message (KUid), not m_Uid.
    /// </summary>
    void RefreshAccumulatedRecharge()
    {
        m_Com_AccumulatedRecharge.RefreshUI(m_Info, m_Info.KUid);
    }

    void RefreshPVPSkyLadder()
    {

    }
    void RefreshWholePeople()
    {

    }
    void RefreshVipCard()
    {
        UIManager.GetChildPanel<MonthCardChildPanel>().Open(this,m_Tran_Right.transform, m_Info, m_Uid);
    }
    /// <summary>
    /// Refreshes the sign-in child panel in place when it reports IsOpen; otherwise opens it under
    /// the right-hand container.
    /// </summary>
    void RefreshSingInWeek()
    {
        SingInChildPanel panel = UIManager.GetChildPanel<SingInChildPanel>();
        if(panel.eUIState == EUIState.IsOpen)
        {
            panel.RefreshUI(m_Info,m_Uid);
        }else
        {
            panel.Open(this, m_Tran_Right.transform, m_Info,m_Uid);
        }
    }
    /// <summary>
    /// Opens under m_Obj_Default rather than the right container; when the panel is already open it
    /// refreshes without new arguments.
    /// </summary>
    void RefreshNationalDay()
    {
        NationalDayChildPanel panel = UIManager.GetChildPanel<NationalDayChildPanel>();
        if(panel.eUIState == EUIState.IsOpen)
        {
            panel.RefreshUI();
        }else
        {
            panel.Open(this, m_Obj_Default.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// Same open-or-refresh rule as RefreshNationalDay, also parented to m_Obj_Default.
    /// </summary>
    void RefreshMidAutumn()
    {
        MidAutumnChildPanel panel = UIManager.GetChildPanel<MidAutumnChildPanel>();
        if(panel.eUIState == EUIState.IsOpen)
        {
            panel.RefreshUI();
        }else
        {
            panel.Open(this, m_Obj_Default.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// Red-dot events deliver the payload as object, so it is cast before being forwarded.
    /// </summary>
    private void OnRedPointCallback(string uid, object obj)
    {
        Proto_SC_RedPoint info = obj as Proto_SC_RedPoint;
        RefreshRedPoint(info);
    }
    /// <summary>
    /// Matches each dot's Id against every tab's ItemIndex and sets that tab's dot to the dot's
    /// Status. Dots without a matching tab are ignored, and non-activity types change nothing.
    /// </summary>
    void RefreshRedPoint(Proto_SC_RedPoint info)
    {
        if (info.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_ACTIVITY)
        {
            for (int i = 0; i < info.Dots.Count; i++)
            {
                for (int j = 0; j < m_leftPage.Count; j++)
                {
                    if (m_leftPage[j].ItemIndex == info.Dots[i].Id)
                    {
                        m_leftPage[j].m_Obj_dot.SetActive(info.Dots[i].Status);
                    }
                }
            }
        }
    }



    /// <summary>
    /// Fills the tips box and shows it; the box's background button, wired in OnShow, hides it
    /// again.
    /// </summary>
    void ShowTip(string msg)
    {
        m_Com_ActivityTips.m_Txt_Message.text = msg;
        m_Com_ActivityTips.collector.gameObject.SetActive(true);
    }

    void SetTitle(string name)
    {
        m_Txt_Title.text = name;
    }
}
