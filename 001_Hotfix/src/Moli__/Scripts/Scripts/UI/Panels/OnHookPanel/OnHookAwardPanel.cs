/*
 * Shows the idle-battle rewards of one selected character: a running idle-duration clock, a
 * scrolling list of experience and item rewards, and the total experience multiplier. Open stores
 * the multiplier data, and OnShow wires the buttons, the scroll cell callback, the role event
 * listener and the character switcher. The switcher's OnChangeUid either renders the cached
 * rewards or asks the server for them. The server reply comes back through OnEvent, which
 * re-renders with RefreshUi, or closes the panel when idle battle was stopped. RefreshUi drives
 * the clock, the item list and the multiplier text in that order, all keyed by m_Uid.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 挂机收益面板
/// </summary>
public class OnHookAwardPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/onhookpanel/onhookawardpanel.prefab";
    /// <summary>
    /// 导出组件
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 主节点
    /// </summary>
    public GameObject m_Obj_Main=null;
    /// <summary>
    /// 挂机时间
    /// </summary>
    public TextMeshProUGUI m_Txt_Time=null;
    /// <summary>
    /// 物品滚动列表
    /// </summary>
    public LoopGridScroll m_GRoll_ItemScrollView=null;
    /// <summary>
    /// 状态
    /// </summary>
    public TextMeshProUGUI m_Txt_State=null;
    /// <summary>
    /// 停止挂机按钮
    /// </summary>
    public CustomButton m_Btn_Stop=null;
    /// <summary>
    /// 取消挂机按钮
    /// </summary>
    public CustomButton m_Btn_Cancel=null;
    /// <summary>
    /// 切换角色组件
    /// </summary>
    public Com_Mulit m_Com_Mulit=null;
    /// <summary>
    /// 空节点
    /// </summary>
    public GameObject m_Obj_Null = null;
    /// <summary>
    /// 空状态文本
    /// </summary>
    public TextMeshProUGUI m_Txt_Null = null;
    /// <summary>
    /// 双物品组件
    /// </summary>
    public Com_PetAndItem m_Com_PetAndItem = null;
    /// <summary>
    /// 记录当前角色Uid
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// 奖励列表数据
    /// </summary>
    private List<Proto_AutoBattle_Reward> m_RewardList;
    /// <summary>
    /// 计时器
    /// </summary>
    private Timer m_Time;
    /// <summary>
    /// 计时器传入时间
    /// </summary>
    private int m_time;
    ///<summary>
    ///物品模板缓存 key:hashcode value:Com_PetAndItem
    ///</summary>
    private Dictionary<int,Com_PetAndItem> m_Items;
    /// <summary>
    /// 特效状态
    /// </summary>
    private Dictionary<string, Dictionary<string, OnHookEfficiencyStruct>> m_info;
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化UI
    /// </summary>
    /// <param name="collector">节点准备</param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is bound and every node reference stays
        // unset.
        ReferenceCollector tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化UI
    /// </summary>
    /// <param name="collector">节点准备</param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // The indices below must follow the order of the prefab's reference map. Slots 6 and 9
        // hold ExportUI sub-components that are wrapped in their own helper objects, so reordering
        // the map gives null casts.
        UnityEngine.Object[] data = collector.ReferenceMap;
        m_Obj_Main = data[0] as GameObject;
        m_Txt_Time = data[1] as TextMeshProUGUI;
        m_GRoll_ItemScrollView = data[2] as LoopGridScroll;
        m_Txt_State = data[3] as TextMeshProUGUI;
        m_Btn_Stop = data[4] as CustomButton;
        m_Btn_Cancel = data[5] as CustomButton;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(data[6] as ExportUI);
        m_Obj_Null = data[7] as GameObject;
        m_Txt_Null = data[8] as TextMeshProUGUI;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(data[9] as ExportUI);
    }
    /// <summary>
    /// 清理UI
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
        m_Txt_Time = null;
        m_GRoll_ItemScrollView = null;
        m_Txt_State = null;
        m_Btn_Stop = null;
        m_Btn_Cancel = null;
        // Each sub-component is cleared before its reference is dropped, so it also releases its
        // own node references.
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Null = null;
        m_Txt_Null = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
    }

    public OnHookAwardPanel() : base(EUILayer.Normal,EUIRepelType.None,EUIRepelType.None,0)
    {

    }

    /// <summary>
    /// 面板打开
    /// </summary>
    public void Open(Dictionary<string, Dictionary<string, OnHookEfficiencyStruct>> info)
    {
        // The multiplier data is stored before Open so it is in place when RefreshState reads
        // m_info.
        m_info = info;
        Open();
    }
    protected override void OnShow()
    {
        // 事件监听
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        // A new cell-wrapper cache is made each time the panel is shown, and OnDestroy empties it.
        m_Items = new Dictionary<int, Com_PetAndItem>();
        m_Btn_Cancel.onClick.AddListener(OnClickCancelCallback);
        m_Btn_Stop.onClick.AddListener(OnClickStopCallback);
        m_GRoll_ItemScrollView.OnCellValid = OnItemListCallback;
        // OnChangeUid is handed to the switcher as its callback, with the selected player uid as
        // the starting choice.
        m_Com_Mulit.Init(OnChangeUid, PlayerDataHolder.SelectPlayerUid,false);
    }
    protected override void OnDestroy()
    {
        //清理
        foreach(var item in m_Items)
        {
            // Each cached cell wrapper releases its node references before the cache is dropped.
            item.Value.ClearGeneralObjects();
        }
        m_Items.Clear();
        m_Items = null;
        // The clock timer exists only after RefreshUi has seen a positive start time.
        if (m_Time != null)
        {
            m_Time.Destroy();
            m_Time = null;
        }
        m_info = null;
    }
    /// <summary>
    /// 切换角色
    /// </summary>
    /// <param name="uid">角色Uid</param>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        // Rewards are requested from the server once per character. After the first request, the
        // list cached in RoleManager is rendered directly.
        if (Manager<RoleManager>.Instance.GetOnHookHasAskedByUid(uid))
        {
            RefreshUi();
        }
        else
        {
            // 尚未请求过，向服务器请求奖励数据
            Manager<RoleManager>.Instance.SendAutoBattle("奖励查看",m_Uid);
            // The flag is set right after sending, so switching back and forth does not resend.
            // The reply reaches RefreshUi through OnEvent.
            Manager<RoleManager>.Instance.SetOnHookHasAskedByByUid(uid, true);
        }
    }
    /// <summary>
    /// 事件监听
    /// </summary>
    /// <param name="type"></param>
    /// <param name="_obj"></param>
    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        if(type== ROLE_TYPE_EVENT.AUTO_BATTLE)
        {
            // The payload of an AUTO_BATTLE event is cast directly, so it must be a
            // Proto_SC_AutoBattle.
            Proto_SC_AutoBattle back = (Proto_SC_AutoBattle)_obj;
            // The reply's Type text matches the request strings sent by OnChangeUid and
            // OnMessageBoxCallback.
            if (back.Type == "奖励查看")
            {
                RefreshUi();
            }
            else if(back.Type== "停止挂机")
            {
                // A stop reply closes the panel without checking which character it was for.
                Close();
            }
        }
    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshUi()
    {//挂机时长
        // Zero means no start time, either because the uid has no entry or because the stored
        // value is not positive.
        int stopTime=0;
        if (Manager<RoleManager>.Instance.OnHookStartTime.ContainsKey(m_Uid))
            stopTime= Manager<RoleManager>.Instance.OnHookStartTime[m_Uid];
        if (stopTime> 0)
        {
            // This is the number of seconds elapsed since the start. For example, 90061 gives 1
            // day, 1 hour and 1 minute, shown as 01天01时01分; seconds are not displayed.
            m_time = TimeManager.GetServerTime() - stopTime;
            TimeSpan countdownTimespan = TimeSpan.FromSeconds(m_time);
            m_Txt_Time.text = string.Format("当前挂机时长：{0:D2}天{1:D2}时{2:D2}分", countdownTimespan.Days, countdownTimespan.Hours, countdownTimespan.Minutes);
            if (m_Time == null)
            {
                // The timer is created once and kept across refreshes. ReStart is called on every
                // refresh, including right after creation.
                m_Time = Timer.Create(OnTimeCall, 1f, -1,false,1f);
            }
            m_Time.ReStart();
        }
        else
        {
            // With no start time, the timer is destroyed, so OnTimeCall no longer overwrites the
            // zero text.
            m_Time?.Destroy();
            m_Time=null;
            m_Txt_Time.text = "当前挂机时长：0";
        }
        //物品滚动列表
        RefreshItemList();
        // 状态刷新
        RefreshState();
    }

    private void OnTimeCall()
    {
        // Each call adds one second to the elapsed count set in RefreshUi and redraws it in the
        // same format.
        m_time++;
        TimeSpan countdownTimespan = TimeSpan.FromSeconds(m_time);
        m_Txt_Time.text = string.Format("当前挂机时长：{0:D2}天{1:D2}时{2:D2}分", countdownTimespan.Days, countdownTimespan.Hours, countdownTimespan.Minutes);
    }
    /// <summary>
    /// 刷新物品滚动列表
    /// </summary>
    private void RefreshItemList()
    {
        // The list is kept in m_RewardList because OnItemListCallback indexes into it for each
        // cell the scroll view binds.
        m_RewardList = Manager<RoleManager>.Instance.GetRewardListInfoByUid(m_Uid);
        // A null or empty list hides the scroll view and shows the empty-state node instead.
        if (m_RewardList is null || m_RewardList.Count <= 0)
        {
            m_GRoll_ItemScrollView.gameObject.SetActive(false);
            m_Obj_Null.SetActive(true);
        }
        else
        {
            // Load receives only the count. Cell contents are filled later through
            // OnItemListCallback.
            m_GRoll_ItemScrollView.Load(m_RewardList.Count);
            m_GRoll_ItemScrollView.gameObject.SetActive(true);
            m_Obj_Null.SetActive(false);
        }
    }
    /// <summary>
    /// 物品滚动列表
    /// </summary>
    /// <param name="index"></param>
    /// <param name="_obj"></param>
    private void OnItemListCallback(int index,GameObject _obj)
    {
        // The scroll view recycles cells, so one Com_PetAndItem wrapper is cached per cell object,
        // keyed by that object's hash.
        int _hash = _obj.GetHashCode();
        Proto_AutoBattle_Reward _data = m_RewardList[index];
        Com_PetAndItem temp;
        if (m_Items.ContainsKey(_hash))
        {
            temp = m_Items[_hash];
        }
        else
        {
            temp = new Com_PetAndItem();
            temp.InitGeneralObjects(_obj);
            m_Items.Add(_hash, temp);
        }
        // Old listeners are removed first, because a recycled cell may still carry the click
        // handler of the reward it showed before. Experience rewards end up with no click handler,
        // and any other Type leaves the previous contents in place.
        temp.button.onClick.RemoveAllListeners();
        //1经验 2物品
        if(_data.Type == 2) 
        {
            temp.SetData(_data.Item);
            //添加监听
            temp.button.onClick.AddListener(() =>
            {
                // The lambda captures this binding's _data, so a click shows the item the cell
                // held when it was last bound.
                Manager<ItemManager>.Instance.ShowItem(_data.Item, new Vector2(-396f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null, null, false);
            });
        }
        else if(_data.Type == 1)
        {
            // Type 1 rewards are shown as the experience currency with the reward's Exp amount.
            temp.SetData(PROTO_CURRENCY.PROTO_CURRENCY_EXP, _data.Exp);
        }
    }
    /// <summary>
    /// 停止挂机按钮点击
    /// </summary>
    private void OnClickStopCallback()
    { //队员状态下提示
        // A party member who is not the leader gets a tip and no confirmation box.
        if (Manager<PlayerManager>.Instance.playerEntity.IsParty() &&
          !Manager<PlayerManager>.Instance.playerEntity.IsLeader())
        {
            Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟", false);
            return;
        }
        // Nothing is sent until the user confirms. The confirm callback sends the stop request.
        Manager<NotifyManager>.Instance.ShowMessageBox("是否停止挂机？", "温馨提示", OnMessageBoxCallback, "", "", MessageBoxType.Confirm, null);
    }
    /// <summary>
    /// 确认框执行方法
    /// </summary>
    private void OnMessageBoxCallback()
    {
        // The stop request uses the main player's uid rather than m_Uid. Its reply closes the
        // panel through OnEvent.
        Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
    }
    /// <summary>
    /// 取消挂机按钮点击
    /// </summary>
    private void OnClickCancelCallback()
    {
        Close();
    }
    /// <summary>
    /// 刷新特效状态
    /// </summary>
    private void RefreshState()
    {
        // The multiplier starts at 100 percent, and each buff entry for this character adds its
        // value. For example, entries of 20 and 30 give 150%, and a character with no entry shows
        // 100%.
        int buff = 100;
        if (m_info.TryGetValue(m_Uid, out var info))
        {
            foreach (var item in info.Values)
            {
                buff += item.value;
            }
        }
        m_Txt_State.text = string.Format("当前经验倍数：<color=#97EDB1>{0}%</color>", buff);
    }
    /// <summary>
    /// 角色数据修改时刷新数据
    /// </summary>
    /// <param name="info">新数据</param>
    public void ChangeData(Dictionary<string, Dictionary<string, OnHookEfficiencyStruct>> info)
    {
        // Only the multiplier text is refreshed; the clock and the reward list keep their current
        // contents.
        m_info = info;
        RefreshState();
    }
}
