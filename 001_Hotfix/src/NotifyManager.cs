/*
 * Shows player notifications: hint tips, message boxes, name, number and purchase dialogs,
 * verification prompts and broadcasts. Some come from server packets through the handlers
 * registered in OnInit, others from client calls to the Show and Tip methods. Most routes check
 * the target panel's eUIState: when it is not NORMAL the panel is opened with the data, otherwise
 * an OnEvent carrying the same data is dispatched. Hint items are recycled through a GameObject
 * stack and an instance-id map shared by PoolGet, PoolDelete and ClearHintItems. OnInit must run
 * first, because every other member dereferences the collections and OnEvent it creates, and
 * OnDestroy sets them back to null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Hotfix;
using Hotfix.Core;
using cfg;
using cfg.Message;
using UnityEngine;
using UnityEngine.UI;

public class NotifyManager: Manager<NotifyManager>
{
    /// <summary>
    /// Created in OnInit and destroyed in OnDestroy. Payloads are MessageBoxData or
    /// Proto_SC_MessageBox for NEW_MESSAGE, Proto_SC_ToolTip for HINT_MESSAGE,
    /// VerificationMessageData for NEW_CODE_MESSAGE, and null for BROADCAST_ADD.
    /// </summary>
    public MEvent<NOTIFY_TYPE_EVENT, object> OnEvent;

    public int MSG_LIMIT = 3; // 消息提示数量上限
    public float MSG_TIME = 2f;   // 显示消息的时间
    public float FADE_TIME = 1.5f;   // 消息渐隐的时间
    public float HEIGHT_TIME = 0.4f;
    public float MSG_HEIGHT = 42f; // 消息之间的高度

    /// <summary>
    /// Filled by BroadcastAdd in arrival order; OnDestroy empties it and sets it to null.
    /// </summary>
    public Queue<BroadcastMsg> BroadcastMsgs;
    /// <summary>
    /// BroadcastAdd sets this to true on the first message. Nothing in this class sets it back to
    /// false, so until something else does, later BroadcastAdd calls only enqueue.
    /// </summary>
    public bool IsShowBroadcast = false;

    /// <summary>
    /// Holds deactivated hint GameObjects pushed by PoolDelete. PoolGet resolves each popped object
    /// through m_Com_HintMessages by GetInstanceID, so any object pushed here must have been
    /// created by PoolGet, or the lookup throws KeyNotFoundException.
    /// </summary>
    private Stack<GameObject> m_MsgTempllatePool; // 预制件对象池
    /// <summary>
    /// Maps a hint GameObject's instance id to its HintMessageItem wrapper. Entries are added only
    /// in PoolGet and removed only by ClearHintItems or OnDestroy.
    /// </summary>
    private Dictionary<int, HintMessageItem> m_Com_HintMessages;
    /// <summary>
    /// PoolDelete reads this list's Count and resets StartFlag when it is empty.
    /// </summary>
    public List<HintMessageItem> MsgItemList;
    public List<HintMessageItem> BackMsgItemList;

    /// <summary>
    /// Cleared by PoolDelete once MsgItemList is empty.
    /// </summary>
    public bool StartFlag = false;
    /// <summary>
    /// string.Empty means the tip text has not been built yet; WindowsTips fills it on first read.
    /// </summary>
    private string windowsTips = string.Empty;
    public string WindowsTips
    {
        get 
        {
            // The text is built once and cached. If the computed result is itself an empty string,
            // this check passes again and the config lookup repeats on the next read.
            if (windowsTips == string.Empty)
            {
                int id = 28;
                var tb = ConfigManager.Instance.GetTbWindowsTipsConfig().GetOrDefault(id);
                if (tb == null)
                {
                    // A missing config entry caches a placeholder that names the id, so later
                    // reads return it without retrying the lookup.
                    windowsTips = $"{id}配置尚未设置,请策划跟进";
                }
                else
                {
                    windowsTips = ChatManager.Instance.InsertZeroWidthSpaces(tb.Msg, 2);
                }
            }
            return windowsTips; 
        }
    }

    /// <summary>
    /// Creates every collection and the event channel, then registers four protocol handlers. Any
    /// Show, Tip or Pool call made before this runs would hit null fields.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        m_Com_HintMessages = new Dictionary<int, HintMessageItem>();
        BackMsgItemList = new List<HintMessageItem>();
        MsgItemList = new List<HintMessageItem>();
        m_MsgTempllatePool = new Stack<GameObject>();
        BroadcastMsgs = new Queue<BroadcastMsg>();

        OnEvent = MEvent<NOTIFY_TYPE_EVENT, object>.Create();

        NetManager.Instance.Register(LSSPROTO.LSSPROTO_MESSAGE_CODE_FUNC, OnPhoneVerificationCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_TOOL_TIP_FUNC, OnToolTipCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, OnMessageBoxCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_USE_CURRENCY_TIP, OnUseCurrencyTipCallback);

    }

    protected override void OnDisConnect()
    {

    }

    /// <summary>
    /// Tears down in this order: event channel, pooled item objects, the collections, then the
    /// protocol registrations. Every field set to null here makes later calls throw
    /// NullReferenceException.
    /// </summary>
    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        
        // ClearGeneralObjects runs on every wrapper while the map still holds them; clearing the
        // map first would lose the references.
        foreach (KeyValuePair<int, HintMessageItem> kvp in m_Com_HintMessages)
        {
            kvp.Value.ClearGeneralObjects();
        }
        
        m_Com_HintMessages.Clear();
        m_Com_HintMessages = null;
        
        MsgItemList.Clear();
        MsgItemList = null;
        
        BackMsgItemList.Clear();
        BackMsgItemList = null;
        
        m_MsgTempllatePool.Clear();
        m_MsgTempllatePool = null;
        
        BroadcastMsgs.Clear();
        BroadcastMsgs = null;

        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_MESSAGE_CODE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_TOOL_TIP_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC);
    }

    /// <summary>
    /// Handles a server message box. It opens MessageBoxPanel tagged MessageNotify.Server when the
    /// panel is not NORMAL, and otherwise dispatches NEW_MESSAGE with the raw proto.
    /// </summary>
    private void OnMessageBoxCallback(byte[] data)
    {
        Proto_SC_MessageBox info = NetManager.ReadMsg<Proto_SC_MessageBox>(data);

        var panel = UIManager.GetUIPanel<MessageBoxPanel>();
        if (panel.eUIState != EUIState.NORMAL)
        {
            panel.Open(info, MessageNotify.Server);
        }
        else
        {
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.NEW_MESSAGE, info);
        }
    }
    
    /// <summary>
    /// Handles a server currency-use tip. Unlike the other handlers it has no else branch, so a tip
    /// that arrives while UseCurrencyTipsPanel is NORMAL produces no visible effect.
    /// </summary>
    private void OnUseCurrencyTipCallback(byte[] data)
    {
        Proto_SC_UseCurrencyTip info = NetManager.ReadMsg<Proto_SC_UseCurrencyTip>(data);
        UseCurrencyTipsPanel panel = UIManager.GetUIPanel<UseCurrencyTipsPanel>();
        if (panel.eUIState != EUIState.NORMAL)
        {
            panel.Open(info);
        }
    }
    
    /// <summary>
    /// Sends a request on LSSPROTO_USE_CURRENCY_TIP, the same protocol id whose reply
    /// OnUseCurrencyTipCallback handles.
    /// </summary>
    public void SendUseCurrencyTip(string uid,int currType)
    {
        Proto_CS_UseCurrencyTip cs = new Proto_CS_UseCurrencyTip();
        cs.CurrencyType = currType;
        cs.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_USE_CURRENCY_TIP, cs);
    }

    public void SendMessageBox(string uid, string messageType, int btntype, int select = 0)
    {
        Proto_CS_MessageBox cs = new Proto_CS_MessageBox();
        cs.Type = messageType;
        cs.Btntype = btntype;
        cs.Select = select;
        cs.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, cs);
    }

    /// <summary>
    /// Decodes a server tooltip, shows it as a hint, and also posts it to chat as a system-channel
    /// entry with messagetype 1. The same info object is used in both places.
    /// </summary>
    void OnToolTipCallback(byte[] data)
    {
        Proto_SC_ToolTip info = NetManager.ReadMsg<Proto_SC_ToolTip>(data);
        // Each space becomes U+00A0, a non-breaking space, so UI text does not wrap at those
        // spaces. The replacement runs before Tip, so the hint and the chat copy get the same
        // text.
        info.Message = info.Message.Replace(" ", "\u00A0");
        Tip(info);
        var cit = new ChatMessageInfo();
        cit.messagetype = 1;
        cit.tooltip = info;
        cit.talk = new Proto_SC_TalkEx();
        cit.talk.Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM;
        ChatManager.Instance.AddMessage(cit);
    }
    void OnPhoneVerificationCallback(byte[] data)
    {
        Proto_SC_MessageCode info = NetManager.ReadMsg<Proto_SC_MessageCode>(data);
    }

    private void OnVerificationComplite(string code)
    {
        SendMessageCode("短信验证", code);
    }


    /// <summary>
    /// Null or empty labels fall back to defaults. For example, ShowMessageBox("x", null, cb)
    /// yields the title "温馨提示", the buttons "确 定" and "取 消", and the type Confirm. Routing matches
    /// OnMessageBoxCallback, except the panel is tagged MessageNotify.Client.
    /// </summary>
    public void ShowMessageBox(string msg, string title, System.Action _callback, string txtBtnSubmit = "", string txtBtnCancel = "", MessageBoxType type = MessageBoxType.Confirm, Action _cancelcallback = null)
    {
        MessageBoxData data = new MessageBoxData();

        if (string.IsNullOrEmpty(txtBtnSubmit))
            txtBtnSubmit = "确 定";
        
        if (string.IsNullOrEmpty(txtBtnCancel))
            txtBtnCancel = "取 消";
        
        if (string.IsNullOrEmpty(title))
            title = "温馨提示";
        
        data.title = title;
        data.msg = msg;
        data.cancelname = txtBtnCancel;
        data.submitname = txtBtnSubmit;
        data._callback = _callback;
        data._cancelcallback = _cancelcallback;
        data.type = type;

        var panel = UIManager.GetUIPanel<MessageBoxPanel>();
        if (panel.eUIState != EUIState.NORMAL)
        {
            panel.Open(data, MessageNotify.Client);
        }
        else
        {
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.NEW_MESSAGE, data);
        }
    }

    /// <summary>
    /// Fills the same label defaults plus a placeholder name. It opens ChangeNamePanel directly
    /// without checking eUIState, so it never dispatches an event.
    /// </summary>
    public void ShowChangeName(string msg, string title, string defaultname, System.Action<string> _callback, ChangeNameData.ChangeNameType rType, string txtBtnSubmit = "", string txtBtnCancel = "")
    {
        ChangeNameData data = new ChangeNameData();
        
        if (string.IsNullOrEmpty(txtBtnSubmit))
            txtBtnSubmit = "更 改";
        
        if (string.IsNullOrEmpty(txtBtnCancel))
            txtBtnCancel = "取 消";
        
        if (string.IsNullOrEmpty(title))
            title = "温馨提示";
        
        if (string.IsNullOrEmpty(defaultname))
            defaultname = "请输入名字";
        
        data.title = title;
        data.message = msg;
        data.cancelname = txtBtnCancel;
        data.submitname = txtBtnSubmit;
        data._callback = _callback;
        data.defaultname = defaultname;
        data.type = rType;
        UIManager.GetUIPanel<ChangeNamePanel>().Open(data);
    }

    /// <summary>
    /// maxNum and defaultNum (a string, "1" by default) are passed through unchanged. The panel is
    /// opened directly without a state check.
    /// </summary>
    public void ShowSelectNum(string msg, string title, string numTxt, int maxNum, System.Action<int> _callback, string txtBtnSubmit = "", string txtBtnCancel = "", string defaultNum = "1")
    {
        SelectNumData data = new SelectNumData();

        if (string.IsNullOrEmpty(txtBtnSubmit))
            txtBtnSubmit = "确 定";

        if (string.IsNullOrEmpty(txtBtnCancel))
            txtBtnCancel = "取 消";

        if (string.IsNullOrEmpty(title))
            title = "温馨提示";

        data.title = title;
        data.message = msg;
        data.numtext = numTxt;
        data.maxItemNum = maxNum;
        data.cancelname = txtBtnCancel;
        data.submitname = txtBtnSubmit;
        data._callback = _callback;
        data.defaultnum = defaultNum;
        UIManager.GetUIPanel<SelectNumPanel>().Open(data);
    }

    /// <summary>
    /// Builds a purchase dialog around a Proto_ItemData, with defaulted labels and isPet set to
    /// false.
    /// </summary>
    public void ShowBuyItemPanel(string title, PROTO_CURRENCY currType, int currNum, int itemNum, System.Action _callback, Proto_ItemData itemdata, Proto_PetInfo petdata = null, bool showAppaisal = true, string txtBtnSubmit = "", string txtBtnCancel = "")
    {
        BuyItemData data = new BuyItemData();

        if (string.IsNullOrEmpty(txtBtnSubmit))
            txtBtnSubmit = "确 定";

        if (string.IsNullOrEmpty(txtBtnCancel))
            txtBtnCancel = "取 消";

        if (string.IsNullOrEmpty(title))
            title = "温馨提示";

        data.title = title;
        data.currType = currType;
        data.currNum = currNum;
        data.cancelname = txtBtnCancel;
        data.submitname = txtBtnSubmit;
        data.item = itemdata;
        data.itemNum = itemNum;
        data.petInfo = petdata;
        data.showAppaisal = showAppaisal;
        data.isPet = false;
        data._callback = _callback;
        UIManager.GetUIPanel<BuyItemPanel>().Open(data);
    }

    /// <summary>
    /// Same dialog for a Proto_AwardData. It fills awardItem rather than item, and its title and
    /// button labels are fixed.
    /// </summary>
    public void ShowBuyItemPanel(PROTO_CURRENCY currType, int currNum, int itemNum, System.Action _callback, Proto_AwardData itemdata, Proto_PetInfo petdata, bool showAppaisal = true)
    {
        BuyItemData data = new BuyItemData();
        data.title = "购买商品";
        data.currType = currType;
        data.currNum = currNum;
        data.cancelname = "取 消";
        data.submitname = "确 定";
        data.awardItem = itemdata;
        data.itemNum = itemNum;
        data.petInfo = petdata;
        data.showAppaisal = showAppaisal;
        data.isPet = false;
        data._callback = _callback;
        UIManager.GetUIPanel<BuyItemPanel>().Open(data);
    }

    /// <summary>
    /// Sets isPet to true and supplies needItemData and needItemNum in place of the item fields
    /// used by the other two purchase overloads.
    /// </summary>
    public void ShowBuyPetAndRideCard(PROTO_CURRENCY currType,int currNum,cfg.Item.ItemConfig itemdata,int itemnum, System.Action _callback)
    {
        BuyItemData data = new BuyItemData();
        data.title = "购买商品";
        data.currType = currType;
        data.currNum = currNum;
        data.needItemData = itemdata;
        data.needItemNum = itemnum;
        data.cancelname = "取 消";
        data.submitname = "确 定";
        data.isPet = true;
        data._callback = _callback;
        UIManager.GetUIPanel<BuyItemPanel>().Open(data);
    }

    /// <summary>
    /// Unlike the other Show methods, empty labels are not replaced with defaults. The panel is
    /// opened when it is not NORMAL, and otherwise NEW_CODE_MESSAGE is dispatched.
    /// </summary>
    public void ShowVerificationMessage(MessageCode type,string uid,string msgContent, string winTitle, string txtBtnSubmit, string txtBtnCancel, System.Action<string> _callback)
    {
        VerificationMessageData data = new VerificationMessageData();
        data.winTitle = winTitle;
        data.msgContent = msgContent;
        data.txtBtnCancel = txtBtnCancel;
        data.txtBtnSubmit = txtBtnSubmit;
        data._callback = _callback;
        data.type = type;
        data.m_Uid = uid;

        var panel = UIManager.GetUIPanel<messageCodePanel>();
        if (panel.eUIState != EUIState.NORMAL)
        {
            panel.Open(data);
        }
        else
        {
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.NEW_CODE_MESSAGE, data);
        }
    }

    /// <summary>
    /// The left button maps to _cancelcallback and the right button to _callback. There is no event
    /// path: the panel is always opened with the new data.
    /// </summary>
    public void ShowTowChoicePanel(string leftName, string rightName, string msg, Action leftAction, Action rigthAction, string title = "温馨提示")
    {
        MessageBoxData data = new MessageBoxData();
        data.cancelname = leftName;
        data.submitname = rightName;
        data.msg = msg;
        data.title = title;
        //关闭
        data._cancelcallback = leftAction;
        //确认
        data._callback = rigthAction;

        var panel = UIManager.GetUIPanel<TowChoiceBoxPanel>();
        if (panel.eUIState != EUIState.NORMAL)
        {
            // A panel that is already NORMAL is closed first so that the following Open starts
            // from the new data.
            panel.Close();
        }
        panel.Open(data);
    }
    
    private void SendMessageCode(string type, string code)
    {
        Proto_CS_MessageCode cs = new Proto_CS_MessageCode();
        cs.Type = type;
        cs.Code = code;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_MESSAGE_CODE_FUNC, cs);
    }

    /// <summary>
    /// Wraps a plain string as a NONE-type tooltip with spaces made non-breaking. With isMessage
    /// set to true, it also copies the tip to the system chat channel the same way
    /// OnToolTipCallback does. A null str throws on Replace.
    /// </summary>
    public void Tip(string str, bool isMessage = false)
    {
        Proto_SC_ToolTip info = new Proto_SC_ToolTip();
        info.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_NONE;
        info.Message = str.Replace(" ", "\u00A0");
        Tip(info);
        if (isMessage)
        {
            ChatMessageInfo cit = new ChatMessageInfo();
            cit.messagetype = 1;
            cit.tooltip = info;
            cit.talk = new Proto_SC_TalkEx();
            cit.talk.Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM;
            ChatManager.Instance.AddMessage(cit);
        }
    }

    /// <summary>
    /// Opens HintMessagePanel with the tip and returns when the panel is not NORMAL; otherwise it
    /// dispatches HINT_MESSAGE.
    /// </summary>
    public void Tip(Proto_SC_ToolTip info)
    {
        var panel = UIManager.GetUIPanel<HintMessagePanel>();
        if (panel.eUIState != EUIState.NORMAL)
        {
            panel.Open(info);
            return;
        }
        OnEvent.Dispatch(NOTIFY_TYPE_EVENT.HINT_MESSAGE, info);
    }

    /// <summary>
    /// Reports the shortfall as num minus the amount owned. For example, needing 500 while owning
    /// 320 gives Num = 180. If the player already has enough, Num is zero or negative and is sent
    /// unchanged.
    /// </summary>
    public void NotCurrencyTip(PROTO_CURRENCY type,int num,string uid)
    {
        int selfnum = Manager<RoleManager>.Instance.GetCurrenyNum(uid, type);
        int difnum = num - selfnum;

        Proto_SC_ToolTip info = new Proto_SC_ToolTip();
        info.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_CURRENCY;
        info.Currency = new Proto_ToolTipCurrency();
        info.Currency.Ctype = type;
        info.Currency.Operation = (int)MessageTip_CurrencyType.MessageTip_CurrencyType_NotEnough;
        info.Currency.Num = difnum;
        Tip(info);
    }

    public void SendBroadcast(string uid, string msg)
    {
        Proto_CS_AllTalk cs = new Proto_CS_AllTalk();
        cs.Data = msg;
        cs.Type = "发送喇叭";
        cs.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ALLTALK_FUNC, cs);
    }

    /// <summary>
    /// The message is queued before anything else, so it is already in BroadcastMsgs when the panel
    /// opens or BROADCAST_ADD fires. Only the call that finds IsShowBroadcast false opens the panel
    /// or fires the event.
    /// </summary>
    public void BroadcastAdd(string talk, string msg, int type = 0, int count = 1, int status = (int)PROTO_NOTICE_STATUS.PROTO_NOTICE_STATUS_START)
    {
        BroadcastMsgs.Enqueue(new BroadcastMsg(talk, msg,type,count,status));
        if (IsShowBroadcast == false)
        {
            IsShowBroadcast = true;
            var panel = UIManager.GetUIPanel<BroadcastPanel>();
            if(panel.eUIState == EUIState.NORMAL) {
                OnEvent.Dispatch(NOTIFY_TYPE_EVENT.BROADCAST_ADD, null);
            }
            else {
                panel.Open();
            }
        }
    }

    /// <summary>
    /// Deactivates a hint object and returns it to the stack without removing it from MsgItemList.
    /// StartFlag is reset only when MsgItemList is already empty.
    /// </summary>
    public void PoolDelete(GameObject msgInstance)
    {
        msgInstance.SetActive(false);
        m_MsgTempllatePool.Push(msgInstance);
        if(MsgItemList.Count == 0) {
            StartFlag = false;
        }
    }

    /// <summary>
    /// Reuses the top pooled object when one exists; otherwise it instantiates _prefab under
    /// _container, wraps it, and registers it by instance id. A reused object keeps the parent it
    /// was created under, because _container is used only for new ones.
    /// </summary>
    public HintMessageItem PoolGet(GameObject _prefab, RectTransform _container)
    {
        HintMessageItem _instance = null;
        if (m_MsgTempllatePool.Count > 0)
        {
            int instanceId = m_MsgTempllatePool.Pop().GetInstanceID();
            _instance = m_Com_HintMessages[instanceId];
        }

        // This is null only when the stack was empty; a missing map entry throws instead of
        // returning null.
        if (_instance == null)
        {
            GameObject temp = UnityEngine.Object.Instantiate(_prefab, _container);
            int instanceId = temp.GetInstanceID();
            _instance = new HintMessageItem();
            _instance.InitGeneralObjects(temp);
            m_Com_HintMessages.Add(instanceId, _instance);
        }

        // Activated for both reused and new items, which undoes PoolDelete's SetActive(false) for
        // recycled ones.
        _instance.collector.gameObject.SetActive(true);
        return _instance;
    }
    
    /// <summary>
    /// Releases every wrapper's objects and empties the map, the pool and both item lists, so the
    /// next PoolGet instantiates afresh. StartFlag is left unchanged.
    /// </summary>
    public void ClearHintItems()
    {
        foreach (KeyValuePair<int, HintMessageItem> kvp in m_Com_HintMessages)
        {
            kvp.Value.ClearGeneralObjects();
        }
        m_Com_HintMessages.Clear();
        m_MsgTempllatePool.Clear();
        MsgItemList.Clear();
        BackMsgItemList.Clear();
    }

}
