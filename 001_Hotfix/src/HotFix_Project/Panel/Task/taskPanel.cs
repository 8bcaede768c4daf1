/*
 * A task journal panel. The tabs pick a mission list from TaskManager, and a LoopListView2 shows
 * its titles as pooled rows. The detail area shows the selected mission's start conditions,
 * description, rewards and start or reset buttons. Com_Mulit chooses which uid is viewed. Changing
 * it, or a MissionDataHolder refresh for that uid, reloads the data and reselects the first entry.
 * backMissionData holds the mission the buttons act on, and m_CurrentSelectIndex decides which row
 * is highlighted. Condition labels and reward cells are cloned from template objects on demand and
 * reused across selections.
 */
using System.Collections.Generic;
using cfg;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class taskPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/taskpanel.prefab";
    public ReferenceCollector collector;
    /// <summary>
    /// The mission shown in the detail area. It is null when the current tab's list is empty, and
    /// then the start and reset handlers do nothing.
    /// </summary>
    private MissionData backMissionData;
    //CustomButton
    public CustomButton m_Btn_Close;
    //Text
    public TextMeshProUGUI m_Txt_Title;
    //GameObject
    public GameObject m_Obj_TabList;
    //CustomToggle
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    //Com_Mulit
    public Com_Mulit m_Com_Mulit;
    //GameObject
    public GameObject m_Obj_Default;
    //ScrollRect
    public ScrollRect m_Rollv_TaskNameScrollView;
    //Com_PageThirdBtn
    public Com_PageThirdBtn m_Com_PageThirdBtn;
    //CustomToggle
    public CustomToggle m_Tog_TaskTrace;
    //GameObject
    public GameObject m_Obj_Have;
    //RectTransform
    public RectTransform m_Tran_TaskConditionRoot;
    //Text
    public TextMeshProUGUI m_Txt_TaskCondition;
    //Text
    public TextMeshProUGUI m_Txt_Message;
    //RectTransform
    public RectTransform m_Tran_ItemGroup;
    //Com_TaskAwardItem
    public Com_TaskAwardItem m_Com_TaskAwardItem;
    //CustomButton
    public CustomButton m_Btn_StartButton;
    public CustomButton m_Btn_ResetBtn;
    //Com_Currency
    public Com_Currency m_Currency;
    //Com_Empty
    public Com_Empty m_Com_Empty;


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

        // Slots 0 to 22 are bound by position, so the prefab's reference order must match these
        // indices. Slots holding a nested ExportUI become their own component instances, and
        // ClearGeneralObjects clears each of them.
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
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_Rollv_TaskNameScrollView = objs[10] as ScrollRect;
        m_Com_PageThirdBtn = new Com_PageThirdBtn();
        m_Com_PageThirdBtn.InitGeneralObjects(objs[11] as ExportUI);
        m_Tog_TaskTrace = objs[12] as CustomToggle;
        m_Obj_Have = objs[13] as GameObject;
        m_Tran_TaskConditionRoot = objs[14] as RectTransform;
        m_Txt_TaskCondition = objs[15] as TextMeshProUGUI;
        m_Txt_Message = objs[16] as TextMeshProUGUI;
        m_Tran_ItemGroup = objs[17] as RectTransform;
        m_Com_TaskAwardItem = new Com_TaskAwardItem();
        m_Com_TaskAwardItem.InitGeneralObjects(objs[18] as ExportUI);
        m_Btn_StartButton = objs[19] as CustomButton;
        m_Btn_ResetBtn = objs[20] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[21] as ExportUI);
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[22] as ExportUI);
    }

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
        m_Rollv_TaskNameScrollView = null;
        m_Com_PageThirdBtn.ClearGeneralObjects();
        m_Com_PageThirdBtn = null;
        m_Tog_TaskTrace = null;
        m_Obj_Have = null;
        m_Tran_TaskConditionRoot = null;
        m_Txt_TaskCondition = null;
        m_Txt_Message = null;
        m_Tran_ItemGroup = null;
        m_Com_TaskAwardItem.ClearGeneralObjects();
        m_Com_TaskAwardItem = null;
        m_Btn_StartButton = null;
        m_Btn_ResetBtn = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
    }

    /// <summary>
    /// List row components keyed by the hash code of the row GameObject, so a pooled row handed
    /// back by LoopListView2 reuses the component already bound to it.
    /// </summary>
    private Dictionary<int, Com_PageThirdBtn> m_SecondChildItemDic = null;
    private List<Com_TaskAwardItem> m_ItemList;
    private bool m_IsDirty = true;
    /// <summary>
    /// Position in m_MissionList of the highlighted row. It is reset to 0 whenever the tab, the uid
    /// or the mission data changes.
    /// </summary>
    private int m_CurrentSelectIndex;
    /// <summary>
    /// Set to TaskManager's principal or completed mission list by SetTaskDataByMainType, depending
    /// on the active tab.
    /// </summary>
    private List<MissionData> m_MissionList;


    public taskPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "任 务";
        m_MissionList = new List<MissionData>();
        m_Btn_Close.onClick.AddListener(Close);
        // Subscribed here and removed in OnDestroy. OnRefreshed ignores events for any uid other
        // than the one on display.
        MissionDataHolder.OnMissionDataRefreshed += OnRefreshed;
        m_SecondChildItemDic = new Dictionary<int, Com_PageThirdBtn>();
        m_ConditionList = new List<TextMeshProUGUI>();
        m_ItemList = new List<Com_TaskAwardItem>();
        // Tab 1 loads mission type 1, the principal list, and tab 2 loads type 3, the completed
        // list. The handlers ignore ison, so a change in either direction reloads the list.
        m_Tog_Tab_1.onValueChanged.AddListener((bool ison) =>
        {
            TaskScrollViewInit(1);
        });
        m_Tog_Tab_2.onValueChanged.AddListener((bool ison) =>
        {
            TaskScrollViewInit(3);
        });
        // Start acts only on the selected mission. The optional start hint is shown whenever it is
        // set, but running the mission needs at least one move point. When it runs, AutoWarpIndex
        // restarts at 0 before RunTask, and the panel closes.
        m_Btn_StartButton.onClick.AddListener(() =>
        {
            if (backMissionData != null)
            {
                if (!string.IsNullOrEmpty(backMissionData.scriptData.stepStartHint))
                {
                    Manager<NotifyManager>.Instance.Tip(backMissionData.scriptData.stepStartHint);
                }
                if (backMissionData.scriptData.movePoint.Count != 0)
                {
                    backMissionData.AutoWarpIndex = 0;//重置自动寻路状态
                    Manager<TaskManager>.Instance.RunTask(backMissionData);
                    this.Close();
                }
            }
        });
        // Reset asks for confirmation first. The confirm callback reads backMissionData and m_Uid
        // at the moment it runs, so it sends the mission that is selected at that time, with its
        // resetId as a string.
        m_Btn_ResetBtn.onClick.AddListener(() =>
        {
            if (backMissionData != null)
            {
                var proto = new Proto_CS_ResetTask();
                proto.Type = "重置任务";
                proto.Id = backMissionData.resetId.ToString();
                Manager<NotifyManager>.Instance.ShowMessageBox("您是否重置[" + backMissionData.title + "]任务？", "", () =>
                {
                    var proto = new Proto_CS_ResetTask();
                    proto.Type = "重置任务";
                    proto.Id = backMissionData.resetId.ToString();
                    proto.KUid = m_Uid;
                    Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_RESET_TASK_FUNC, proto);
                }, "重 置", "取 消", MessageBoxType.Confirm);
            }
        });

        // OnChangeUid ends in RefreshData, which returns early while m_loop is still null. A uid
        // set before any tab has built the list view therefore only loads data.
        m_Com_Mulit.Init(OnChangeUid, "", true);
        m_Tog_Tab_1.IsOn = true;
    }

    string m_Uid;
    /// <summary>
    /// Switches the viewed character. It stores the uid for the currency display and for reset
    /// requests, asks TaskManager to reload that uid's missions, re-reads the active tab's list and
    /// redraws with the first mission selected.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
        m_CurrentSelectIndex = 0;
        Manager<TaskManager>.Instance.RefreshMissionData(m_Uid);
        // m_mainType stays 0 until a tab has been chosen, and SetTaskDataByMainType handles only 1
        // and 3, so before that point the list and buttons are left unchanged.
        SetTaskDataByMainType(m_mainType);
        RefreshData();
    }

    protected override void OnDestroy()
    {
        // The refresh event is unhooked first so the panel no longer reacts after this point. Then
        // the bindings of every reward cell and row component are cleared.
        MissionDataHolder.OnMissionDataRefreshed -= OnRefreshed;
        if (m_ItemList != null)
        {
            foreach (var item in m_ItemList)
            {
                item.ClearGeneralObjects();
            }
            m_ItemList.Clear();
            m_ItemList = null;
        }
        if (m_SecondChildItemDic != null)
        {
            foreach (var item in m_SecondChildItemDic)
            {
                item.Value.ClearGeneralObjects();
            }
            m_SecondChildItemDic.Clear();
            m_SecondChildItemDic = null;
        }
        backMissionData = null;
        m_MissionList.Clear();
        m_MissionList = null;
        m_loop = null;
        m_ConditionList.Clear();
        m_ConditionList = null;
    }

    int m_mainType;
    /// <summary>
    /// Switches tab. It loads the list for mainType, then creates the list view with InitListView
    /// on first use or, on later calls, resizes it and redraws the shown rows. Finally it selects
    /// index 0. For example, with 4 missions there are 4 rows and row 0 is highlighted and shown,
    /// while with 0 missions backMissionData becomes null and the empty view appears.
    /// </summary>
    private void TaskScrollViewInit(int mainType)
    {
        m_mainType = mainType;
        SetTaskDataByMainType(mainType);
        if (m_loop == null)
        {
            m_loop = m_Rollv_TaskNameScrollView.GetComponent<LoopListView2>();
            m_loop.InitListView(m_MissionList.Count, OnGetItemByIndex);
        }
        else
        {
            m_loop.SetListItemCount(m_MissionList.Count);
            m_loop.RefreshAllShownItem();
        }

        if (m_MissionList.Count > 0)
        {
            backMissionData = m_MissionList[0];
            m_CurrentSelectIndex = 0;
            showInfo(backMissionData);
        }
        else
        {
            backMissionData = null;
            m_CurrentSelectIndex = 0;
            showInfo(backMissionData);
        }
    }

    private void SetTaskDataByMainType(int type)
    {
        // Only types 1 and 3 are handled. Type 1 uses the principal list and shows Start, type 3
        // uses the completed list and shows Reset, and any other value changes nothing.
        switch (type)
        {
            case 1:
                m_MissionList = Manager<TaskManager>.Instance.PricipalMissionData;
                m_Btn_StartButton.gameObject.SetActive(true);
                m_Btn_ResetBtn.gameObject.SetActive(false);
                break;
            case 3:
                m_MissionList = Manager<TaskManager>.Instance.CompleteMissionData;
                m_Btn_StartButton.gameObject.SetActive(false);
                m_Btn_ResetBtn.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// The LoopListView2 item callback. It takes a pooled row of the Com_PageThirdBtn prefab, finds
    /// or creates the component bound to it, and registers the click handler once per row through
    /// IsInitHandlerCalled. It then fills the row with the mission at index and highlights it when
    /// index equals m_CurrentSelectIndex.
    /// </summary>
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }
        MissionData e = m_MissionList[index];
        LoopListViewItem2 item = listView.NewListViewItem("Com_PageThirdBtn");

        // The hash code identifies the pooled GameObject, so a recycled row finds the component
        // created for it earlier instead of binding a second one.
        int nHashCode = item.gameObject.GetHashCode();
        Com_PageThirdBtn component;
        if (m_SecondChildItemDic.ContainsKey(nHashCode))
        {
            component = m_SecondChildItemDic[nHashCode];
        }
        else
        {
            component = new Com_PageThirdBtn();
            component.InitGeneralObjects(item.gameObject);
            m_SecondChildItemDic.Add(nHashCode, component);
        }
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            component.Init(OnClickThirdBtnCallBack);
        }
        component.SetItemData(e, index);
        bool selected = m_CurrentSelectIndex == index;
        component.SetItemSelected(selected);
        return item;
    }

    /// <summary>
    /// A row click. It records the new index and redraws the shown rows so only that row is
    /// highlighted, then shows the clicked mission in the detail area.
    /// </summary>
    private void OnClickThirdBtnCallBack(MissionData data, int secondChildIndex)
    {
        m_CurrentSelectIndex = secondChildIndex;
        var loop = m_Rollv_TaskNameScrollView.GetComponent<LoopListView2>();
        loop.SetListItemCount(m_MissionList.Count, false);
        loop.RefreshAllShownItem();

        backMissionData = data;
        showInfo(backMissionData);
    }

    private List<TextMeshProUGUI> m_ConditionList;
    /// <summary>
    /// Fills the detail area. A null mission hides the details, shows the empty component and hides
    /// all condition labels, and it leaves the buttons and reward cells as they were.
    /// </summary>
    private void showInfo(MissionData info)
    {
        m_Obj_Have.SetActive(info != null);
        m_Com_Empty.collector.gameObject.SetActive(info == null);

        foreach (var item in m_ConditionList)
        {
            item.gameObject.SetActive(false);
        }
        if (info != null)
        {
            // Start is drawn normal only for started missions. Reset is drawn normal only for
            // ended missions whose resetId is not -1. In every other case each button is grayed.
            if (info.taskstatus == MissionStatus.Started)
            {
                m_Btn_StartButton.SetNormal();
            }
            else
            {
                m_Btn_StartButton.SetGray();
            }

            if (info.taskstatus == MissionStatus.Ended && info.resetId != -1)
            {
                m_Btn_ResetBtn.SetNormal();
            }
            else
            {
                m_Btn_ResetBtn.SetGray();
            }

            // TaskCondition is looked up by mission id, and EvaluateStartCondition is given each
            // condition's position within startCondition.
            var condition = Manager<TaskManager>.Instance.TaskCondition[info.id];

            // Index counts every start condition, including the ones named 无 that get no label.
            // This keeps the value passed to EvaluateStartCondition equal to the condition's
            // position in the list.
            int Index = 0;
            foreach (var item in info.startCondition)
            {
                if (item.Name != "无")
                {
                    TextMeshProUGUI Item;
                    if (m_ConditionList.Count > Index)
                    {
                        Item = m_ConditionList[Index];
                    }
                    else
                    {
                        Item = GameObject.Instantiate(m_Txt_TaskCondition.gameObject, m_Tran_TaskConditionRoot).GetComponent<TextMeshProUGUI>();
                        m_ConditionList.Add(Item);
                    }

                    Item.gameObject.SetActive(true);
                    // Each name is split at colons and needs at least one, because name[1] is
                    // read. The part before the colon is kept plain, and the part after is colored
                    // with the first color when the condition is met and the second when it is
                    // not.
                    var name = item.Name.Split(':');
                    if (condition.EvaluateStartCondition(Index))
                    {
                        Item.text = name[0] + ":<color=#8E460F>" + name[1] + "</color>";
                    }
                    else
                    {
                        Item.text = name[0] + ":<color=#E14E27>" + name[1] + "</color>";
                    }
                }
                Index++;
            }

            m_Txt_Message.text = info.description_bak;

            // All reward cells are hidden first, and only the first missionRewards.Count cells are
            // shown again. The code reuses clones of the template cell and creates more when this
            // mission has more rewards than any earlier one.
            foreach (var item in m_ItemList)
            {
                item.collector.gameObject.SetActive(false);
            }

            if (info.missionRewards.Count > 0)
            {
                m_Tran_ItemGroup.gameObject.SetActive(true);
                var list = info.missionRewards;
                for (int i = 0; i < list.Count; i++)
                {
                    var data = list[i];
                    Com_TaskAwardItem item;
                    if (m_ItemList.Count > i)
                    {
                        item = m_ItemList[i];
                    }
                    else
                    {
                        item = new Com_TaskAwardItem();
                        var newItem = GameObject.Instantiate(m_Com_TaskAwardItem.collector.gameObject, m_Tran_ItemGroup);
                        item.InitGeneralObjects(newItem);
                        m_ItemList.Add(item);
                    }
                    item.m_Com_PetAndItem.SetData(data);
                    // The first-award marker is set only when firstAwardState has entries, read at
                    // the same index as the reward. Otherwise the cell keeps the marker state it
                    // had before.
                    if (info.firstAwardState != null && info.firstAwardState.Count > 0)
                    {
                        item.m_Img_First.gameObject.SetActive(info.firstAwardState[i]);
                    }
                    item.collector.gameObject.SetActive(true);
                }
            }
            else
            {
                m_Tran_ItemGroup.gameObject.SetActive(false);
            }
        }
    }

    private LoopListView2 m_loop;
    /// <summary>
    /// Handles MissionDataHolder refreshes only for the uid on display. It reloads that uid's data,
    /// falls back to the first entry and redraws in the same way as OnChangeUid.
    /// </summary>
    private void OnRefreshed(string uid)
    {
        if (uid == m_Uid)
        {
            Manager<TaskManager>.Instance.RefreshMissionData(m_Uid);
            m_CurrentSelectIndex = 0;
            SetTaskDataByMainType(m_mainType);
            RefreshData();
        }
    }

    /// <summary>
    /// Redraws after a data change and does nothing until a tab has created m_loop. An out-of-range
    /// index, such as 0 on an empty list, sets the row count to 0 and shows the empty state.
    /// Otherwise it redraws the rows, shows the selected mission and moves the list to that row.
    /// </summary>
    private void RefreshData()
    {
        var index = m_CurrentSelectIndex;
        if (m_loop == null)
        {
            return;
        }
        if (index < 0 || index >= m_MissionList.Count)
        {
            m_loop.SetListItemCount(0);
            showInfo(null);
        }
        else
        {
            m_loop.SetListItemCount(m_MissionList.Count, false);
            m_loop.RefreshAllShownItem();

            backMissionData = m_MissionList[m_CurrentSelectIndex];
            showInfo(backMissionData);

            m_loop.MovePanelToItemIndex(m_CurrentSelectIndex, 100);
        }
    }
}
