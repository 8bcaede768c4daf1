/*
 * Runs the on-hook window on the main UI: it shows the total experience multiplier and a
 * pause/resume and a stop button, and opens the detail and efficiency panels. OnShow subscribes to
 * RoleManager events, builds m_effectInfo for the main player with RefreshBuffData and draws it
 * with RefreshUI. m_effectInfo maps a character uid to that character's buff entries, keyed by
 * display name. The same dictionary object is handed to OnHookEfficiencyPanel and
 * OnHookAwardPanel, and again whenever a buff event arrives. Button clicks only send requests; the
 * visible state changes when the matching AUTO_BATTLE event comes back.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
/// <summary>
/// 挂机面板
/// </summary>
public class OnHookWindowPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/onhookpanel/onhookwindowpanel.prefab";
    /// <summary>
    /// 导出组件
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 主节点
    /// </summary>
    public GameObject m_Obj_Main;
    /// <summary>
    /// 图片节点
    /// </summary>
    public GameObject m_Obj_Img=null;
    /// <summary>
    /// 特效节点
    /// </summary>
    public GameObject m_Obj_Anim=null;
    /// <summary>
    /// 效率文本
    /// </summary>
    public TextMeshProUGUI m_Txt_Efficiency=null;
    /// <summary>
    /// 详情按钮
    /// </summary>
    public Button m_Btn_Detail=null;
    /// <summary>
    /// 效率按钮
    /// </summary>
    public CustomButton m_Btn_Efficiency=null;
    /// <summary>
    /// 暂停挂机按钮
    /// </summary>
    public CustomButton m_Btn_Pause=null;
    /// <summary>
    /// 停止挂机按钮
    /// </summary>
    public CustomButton m_Btn_Stop=null;
    /// <summary>
    /// 特效状态
    /// </summary>
    private Dictionary<string, Dictionary<string, OnHookEfficiencyStruct>> m_effectInfo;
    /// <summary>
    /// 计时器
    /// </summary>
    private long unixTimeSeconds;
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
        // Without a ReferenceCollector on the object nothing is bound.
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
        // Slot order in ReferenceMap must match these assignments; a wrong type in a slot leaves
        // that field null.
        UnityEngine.Object[] data = collector.ReferenceMap;
        m_Obj_Main = data[0] as GameObject;
        m_Obj_Img = data[1] as GameObject;
        m_Obj_Anim = data[2] as GameObject;
        m_Txt_Efficiency = data[3] as TextMeshProUGUI;
        m_Btn_Detail = data[4] as Button;
        m_Btn_Efficiency = data[5] as CustomButton;
        m_Btn_Pause = data[6] as CustomButton;
        m_Btn_Stop = data[7] as CustomButton;
    }
    /// <summary>
    /// 清理UI
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
        m_Obj_Img = null;
        m_Obj_Anim = null;
        m_Txt_Efficiency = null;
        m_Btn_Detail = null;
        m_Btn_Efficiency = null;
        m_Btn_Pause = null;
        m_Btn_Stop = null;
    }

    public OnHookWindowPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
    {

    }
    protected override void OnShow()
    {
        //事件监听
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        // Must exist before RefreshBuffData writes into it and RefreshUI reads it.
        m_effectInfo = new Dictionary<string, Dictionary<string, OnHookEfficiencyStruct>>();
        m_Btn_Pause.onClick.AddListener(OnClickPauseCallback);
        m_Btn_Stop.onClick.AddListener(OnClickStopCallback);
        m_Btn_Detail.onClick.AddListener(OnClickDetailCallback);
        m_Btn_Efficiency.onClick.AddListener(OnClickEfficiency);
        //因为main界面一直存在, 记录面板打开或关闭
        m_Obj_Main.SetActive(Manager<RoleManager>.Instance.isShowOrHideOnHookWindow);
        RefreshBuffData(PlayerDataHolder.MainPlayerUid);
        RefreshUI();
        // Only the main node is scaled, and only when AppManager reports that the main UI needs
        // it.
        if (AppManager.NeedsMainUIScale())
        {
            m_Obj_Main.transform.localScale = AppManager.ScaleUI;
        }
    }
    protected override void OnDestroy()
    {
        //清理
        m_effectInfo.Clear();
        m_effectInfo = null;
    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshUI()
    {
        // Starts from a base of 100 and adds every buff value of the main player only: buffs of 10
        // and 20 give 130%. A main player with no entry shows 100%.
        int buff = 100;
        if (m_effectInfo.TryGetValue(PlayerDataHolder.MainPlayerUid, out var info))
        {
            foreach (var item in info)
            {
                buff += item.Value.value;
            }
        }
        m_Txt_Efficiency.text = string.Format("经验倍数<color=#97EDB1>{0}%</color>", buff);
        RefreshPauseBtnState();
    }
    /// <summary>
    /// 刷新按钮状态
    /// </summary>
    private void RefreshPauseBtnState()
    {
        // Any status other than 1 or 2 leaves the button text and the effect node as they were.
        int state= PlayerDataHolder.playerData.encounterStatus;
        if(state==1)
        {//已开启
            m_Btn_Pause.Title.text = "暂停挂机";
            m_Obj_Anim.SetActive(true);
        }else if(state==2)
        {//已关闭
            m_Btn_Pause.Title.text = "继续挂机";
            m_Obj_Anim.SetActive(false);
        }
    }
    /// <summary>
    /// 刷新buff数据
    /// </summary>
    private void RefreshBuffData(string uid)
    {
        // Only RoleManager data whose Type matches the player-buff marker is used; otherwise the
        // cached entries for this uid stay untouched.
        if (Manager<RoleManager>.Instance.m_buffInfo.TryGetValue(uid, out var info)&&info.Type== "玩家BUFF数据")
        {
            // The uid's entries are dropped first so that buffs the server no longer lists
            // disappear. If no item qualifies, the uid ends up with no entry at all.
            m_effectInfo.Remove(uid);
            for (int i = 0; i < info.Info.Count; i++)
            {
                Proto_BuffInfo item = info.Info[i];
                // Items with any other id are skipped and add nothing to the multiplier.
                if (item.Id==1|| item.Id == 2 || item.Id == 4 || item.Id == 16 || item.Id == 101)
                {//1打卡 2 等级冲刺 4组队加成 16 工会 
                    // Ids 1, 2, 4 and 16 get fixed names, while id 101 uses the server's Str.
                    // Because entries are keyed by name, two 101 buffs only coexist when their
                    // texts differ.
                    string name = "";
                    if(item.Id == 1)
                        name = "打卡";
                    else if (item.Id == 2)
                        name = "等级冲刺";
                    else if (item.Id == 4)
                        name = "组队加成";
                    else if (item.Id == 16)
                        name = "公会加成";
                    else
                        name = item.Str;
                    OnHookEfficiencyStruct hookStruct = new OnHookEfficiencyStruct()
                    {
                        id=item.Id,
                        value=item.Value,
                        name= name,
                        iconPath = "assets/res/art/ui/atlastex/CommonIconResource/" + item.Icon + ".png",
                    };
                    //工会剩余天数
                    if (item.Id == 16|| item.Id == 101)
                    {
                        // Only ids 16 and 101 can carry an end time. For every other id, and for a
                        // Time of -1 or lower, countDownTime is left unset here, and the row
                        // template shows such entries as permanent.
                        if (item.Time > -1)//不小于0为计时
                        {
                            hookStruct.countDownTime = item.Time;
                        }
                    }
                    // A second item with the same name replaces the first instead of being added.
                    if (m_effectInfo.TryGetValue(uid, out var effect))
                    {
                        if (effect.ContainsKey(hookStruct.name))
                        {
                            effect[hookStruct.name] = hookStruct;
                        }
                        else
                        {
                            effect.Add(hookStruct.name, hookStruct);
                        }
                        m_effectInfo[uid] = effect;
                    }
                    else
                    {
                        // The first qualifying item for this uid creates its inner dictionary.
                        Dictionary<string, OnHookEfficiencyStruct> dic=new Dictionary<string, OnHookEfficiencyStruct>();
                        dic.Add(hookStruct.name, hookStruct);
                        effect = dic;
                        m_effectInfo.Add(uid, effect);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 事件监听
    /// </summary>
    /// <param name="type"></param>
    /// <param name="_obj"></param>
    private void OnEvent(ROLE_TYPE_EVENT type,object _obj)
    {
        if(type== ROLE_TYPE_EVENT.AUTO_BATTLE)
        {
            // For AUTO_BATTLE the payload must be a Proto_SC_AutoBattle; the cast throws
            // otherwise.
            Proto_SC_AutoBattle back = (Proto_SC_AutoBattle)_obj;
            if (back.Type == "开始挂机")
            {
                // Buffs are reread for the uid in the message, but RefreshUI still shows only the
                // main player's total.
                RefreshBuffData(back.KUid);
                RefreshUI();
            }else if(back.Type== "暂停挂机")
            {
                // Pause and resume only redraw the button from encounterStatus.
                RefreshPauseBtnState();
            }
            else if (back.Type == "继续挂机")
            {
                RefreshPauseBtnState();
            }
            else if (back.Type == "停止挂机")
            {
                // A stop reported by the server closes the window without any confirmation.
                StopOnHookCallback();
            }
        }
        else if (type == ROLE_TYPE_EVENT.PLAYER_BUFF)
        {
            // For PLAYER_BUFF the payload is the uid whose buffs changed.
            string uid = (string)_obj;
            RefreshBuffData(uid);
            RefreshUI();
            //刷新效率面板
            OnHookEfficiencyPanel panel=UIManager.GetUIPanel<OnHookEfficiencyPanel>();
            // Open panels get the dictionary again so they redraw. Closed ones are left alone and
            // receive it when they are opened.
            if(panel.eUIState == EUIState.Active)
            {
                panel.Refresh(m_effectInfo);
            }
            //刷新奖励面板
            OnHookAwardPanel awardPanel = UIManager.GetUIPanel<OnHookAwardPanel>();
            if (awardPanel.eUIState == EUIState.Active)
            {
                awardPanel.ChangeData(m_effectInfo);
            }
        }
    }
    /// <summary>
    /// 暂停按钮点击
    /// </summary>
    private void OnClickPauseCallback()
    {//队员状态下提示
        // A party member who is not its leader gets a tip and no request is sent; the stop button
        // uses the same check.
        if (Manager<PlayerManager>.Instance.playerEntity.IsParty() &&
          !Manager<PlayerManager>.Instance.playerEntity.IsLeader())
        {
            Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟", false);
            return;
        }
        // The request is the opposite of the current status. The button text changes only once the
        // server's AUTO_BATTLE reply triggers RefreshPauseBtnState.
        int state = PlayerDataHolder.playerData.encounterStatus;
        if (state == 1)
        {//已开启
            Manager<RoleManager>.Instance.SendAutoBattle("暂停挂机", PlayerDataHolder.MainPlayerUid);
        }
        else if (state == 2)
        {//已关闭
            Manager<RoleManager>.Instance.SendAutoBattle("继续挂机", PlayerDataHolder.MainPlayerUid);
        }
    }
    /// <summary>
    /// 停止挂机按钮点击
    /// </summary>
    private void OnClickStopCallback()
    {//队员状态下提示
        if (Manager<PlayerManager>.Instance.playerEntity.IsParty() &&
          !Manager<PlayerManager>.Instance.playerEntity.IsLeader())
        {
            Manager<NotifyManager>.Instance.Tip("队员状态下无法操作哟", false);
            return;
        }
        // Stopping goes through a confirm box, and OnMessageBoxCallback sends the actual request
        // from it.
        Manager<NotifyManager>.Instance.ShowMessageBox("是否停止挂机？", "温馨提示", OnMessageBoxCallback, "", "", MessageBoxType.Confirm, null);
    }
    /// <summary>
    /// 详情按钮点击
    /// </summary>
    private void OnClickDetailCallback()
    {
        // Both panels receive the dictionary object itself, so they see the entries later
        // refreshes write into it.
        UIManager.GetUIPanel<OnHookAwardPanel>().Open(m_effectInfo);
    }
    /// <summary>
    /// 效率按钮点击
    /// </summary>
    private void OnClickEfficiency()
    {
        UIManager.GetUIPanel<OnHookEfficiencyPanel>().Open(m_effectInfo);
    }
    /// <summary>
    /// 确认框执行方法
    /// </summary>
    private void OnMessageBoxCallback()
    {
        // The window closes right after sending, without waiting for the server's reply.
        Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
        Close();
    }
    /// <summary>
    /// 停止挂机
    /// </summary>
    private void StopOnHookCallback()
    {
        // Reached when the server reports the stop, including a stop requested by another party
        // member.
        Close();
    }
}
