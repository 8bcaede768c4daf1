/*
 * Shows a dialog built from either a server message (Proto_SC_MessageBox) or a client
 * MessageBoxData, chosen by the MessageNotify passed to Open. Once shown, OnShow wires the buttons
 * and a NEW_MESSAGE listener, and RefershUI fills labels, button layout, text and title. For
 * server messages it also builds a list of money and item entries cloned from two template
 * widgets. Clicking an entry records its Select value in m_selectId; confirm sends that value back
 * through NotifyManager.SendMessageBox with kind 0, and cancel sends kind 1. Client dialogs
 * instead invoke the callbacks stored in their data.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/messageboxpanel.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Title;

    public CustomButton m_Btn_CloseEx;

    public TextMeshProUGUI m_Txt_ContentSever;

    public TextMeshProUGUI m_Txt_ContentClient;

    public ScrollRect m_Rollv_Consume;

    public CustomButton m_Btn_Cancel;

    public CustomButton m_Btn_Confirm;

    public Com_Money1 m_Com_Money1;

    public Com_Item m_Com_Item;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tReferenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tReferenceCollector != null)
        {
            InitGeneralObjects(tReferenceCollector);
        }
    }

    /// <summary>
    /// Slots are read by position from the prefab's ReferenceMap; slots 7 and 8 wrap the money and
    /// item widgets that SetConsume clones for each consume entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Title =
            objs[0] as TextMeshProUGUI; 
        m_Btn_CloseEx =
            objs[1] as CustomButton; 
        m_Txt_ContentSever =
            objs[2] as TextMeshProUGUI; 
        m_Txt_ContentClient =
            objs[3] as TextMeshProUGUI; 
        m_Rollv_Consume =
            objs[4] as ScrollRect; 
        m_Btn_Cancel =
            objs[5] as CustomButton; 
        m_Btn_Confirm =
            objs[6] as CustomButton; 
        m_Com_Money1 = new Com_Money1();
        m_Com_Money1.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[8] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Btn_CloseEx = null;
        m_Txt_ContentSever = null;
        m_Txt_ContentClient = null;
        m_Rollv_Consume = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
        m_Com_Money1.ClearGeneralObjects();
        m_Com_Money1 = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
    }

    /// <summary>
    /// Source of the current content; every setter and button handler branches on it.
    /// </summary>
    MessageNotify m_NotityType;
    public MessageBoxPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }

    protected TextMeshProUGUI confirmLabel;
    protected TextMeshProUGUI cancelLabel;

    private Proto_SC_MessageBox m_SeverInfo;
    private MessageBoxData m_ClientInfo;

    private String m_type;
    /// <summary>
    /// Server selection mode: 0 means select all, which sets m_selectId to 0, while SelectOne acts
    /// only when the mode is 1.
    /// </summary>
    private int m_selectType;
    private List<object> ItemList;
    private Proto_MessageBox m_currSelectInfo;
    /// <summary>
    /// Select value sent with a confirm reply. It is -1 until SelectAll or SelectOne sets it, and
    /// OnSubmit refuses to send while it is -1.
    /// </summary>
    private int m_selectId = -1;

    /// <summary>
    /// The object must match the source, a Proto_SC_MessageBox for Server and a MessageBoxData for
    /// Client, or the cast throws.
    /// </summary>
    public void Open(System.Object _obj, MessageNotify type)
    {
        m_NotityType = type;
        if (type == MessageNotify.Server)
        {
            m_SeverInfo = (Proto_SC_MessageBox) _obj;
            m_type = m_SeverInfo.Type;
            m_selectType = m_SeverInfo.SelectType;
        }

        if (type == MessageNotify.Client)
        {
            m_ClientInfo = (MessageBoxData) _obj;
        }

        Open();
    }

    protected override void OnShow()
    {
        // The notify listener lets a NEW_MESSAGE refresh or close this dialog while it is shown.
        TrustEventHandle(Manager<NotifyManager>.Instance.OnEvent.Add(OnEvent));
        ItemList = new List<object>();
        m_Btn_Confirm.onClick.AddListener(OnSubmit);
        m_Btn_Cancel.onClick.AddListener(OnCancel);
        m_Btn_CloseEx.onClick.AddListener(OnCancel);
        // Labels are looked up before RefershUI because SetButtonText and OnSubmit write to them.
        confirmLabel = m_Btn_Confirm.GetComponentInChildren<TextMeshProUGUI>();
        cancelLabel = m_Btn_Cancel.GetComponentInChildren<TextMeshProUGUI>();

        RefershUI();
    }

    /// <summary>
    /// SetContent runs before SetConsume, so an empty server consume list can switch back to the
    /// plain text layout afterwards.
    /// </summary>
    private void RefershUI()
    {
        SetButtonText();
        SetType();
        SetContent();
        SetTitle();
        SetConsume();
    }

    /// <summary>
    /// Drops the entry list and the stored server state used by the handlers.
    /// </summary>
    protected override void OnDestroy()
    {
        ItemList.Clear();
        ItemList = null;
        m_SeverInfo = null;
        m_currSelectInfo = null;
    }

    private void OnEvent(NOTIFY_TYPE_EVENT type, object _obj)
    {
        if (type == NOTIFY_TYPE_EVENT.NEW_MESSAGE)
        {
            // The payload must be a Proto_SC_MessageBox; when Rfclose is set, the dialog closes
            // without refreshing.
            m_SeverInfo = (Proto_SC_MessageBox) _obj;

            if (m_SeverInfo.Rfclose)
            {
                Close();
                return;
            }

            // Type and selection mode are read again, so RefershUI rebuilds the list.
            // m_currSelectInfo is kept, so the previous choice is reapplied by its Select value.
            m_type = m_SeverInfo.Type;
            m_selectType = m_SeverInfo.SelectType;
            RefershUI();
        }
    }

    /// <summary>
    /// 服务端与客户端事件的提交事件
    /// </summary>
    protected void OnSubmit()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            if (string.IsNullOrEmpty(m_type))
            {
                Manager<NotifyManager>.Instance.Tip("类型错误，请重试");
                return;
            }

            // m_selectId stays -1 until SelectAll or SelectOne has run; until then, a confirm only
            // shows a tip.
            if (m_selectId == -1)
            {
                Manager<NotifyManager>.Instance.Tip("选择错误，请重试");
                return;
            }

            // This type turns the dialog into a second confirmation with a fixed message. The
            // confirm button's listeners are replaced, so only the next confirm sends the reply
            // and closes, while cancel still sends kind 1.
            if (m_type == "开通方案")
            {
                string str = "转职需要重置【职业试炼】任务";
                m_Txt_Title.text = "温馨提示";
                m_Txt_ContentSever.gameObject.SetActive(false);
                m_Txt_ContentClient.gameObject.SetActive(true);
                m_Rollv_Consume.gameObject.SetActive(false);
                m_Txt_ContentClient.text = str;
                confirmLabel.text = "确 定";
                cancelLabel.text = "取 消";
                m_Btn_Confirm.onClick.RemoveAllListeners();
                m_Btn_Confirm.onClick.AddListener(() =>
                {
                    Manager<NotifyManager>.Instance.SendMessageBox(m_SeverInfo.KUid, m_type, 0,
                        m_selectId);
                    Close();
                });
                return;
            }

            // Reply kind 0 carries the chosen Select value; the dialog stays open when the message
            // sets Noclose.
            Manager<NotifyManager>.Instance.SendMessageBox(m_SeverInfo.KUid, m_type, 0,
                m_selectId);
            if (m_SeverInfo.Noclose == false)
            {
                Close();
            }

            return;
        }

        if (m_NotityType == MessageNotify.Client)
        {
            // A client confirm always closes, with or without a callback.
            m_ClientInfo._callback?.Invoke();
            Close();
        }
    }

    /// <summary>
    /// 服务端与客户端事件的取消事件
    /// </summary>
    private void OnCancel()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            if (string.IsNullOrEmpty(m_type))
            {
                Manager<NotifyManager>.Instance.Tip("类型错误，请重试");
                return;
            }

            // Cancel replies with kind 1 and select 0, then closes below.
            Manager<NotifyManager>.Instance.SendMessageBox(m_SeverInfo.KUid, m_type, 1, 0);
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            m_ClientInfo._cancelcallback?.Invoke();
        }

        Close();
    }

    /// <summary>
    /// 设置类型
    /// </summary>
    private void SetType()
    {
        // Confirm is the fallback when the source is neither; the server's Btntype is cast
        // straight to MessageBoxType.
        MessageBoxType type = MessageBoxType.Confirm;

        if (m_NotityType == MessageNotify.Server)
        {
            type = (MessageBoxType) m_SeverInfo.Btntype;
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            type = m_ClientInfo.type;
        }

        switch (type)
        {
            case MessageBoxType.Confirm:
                m_Btn_Confirm.gameObject.SetActive(true);
                m_Btn_Cancel.gameObject.SetActive(true);
                break;
            // Hint only hides cancel and leaves confirm as it was; other values change neither
            // button.
            case MessageBoxType.Hint:
                m_Btn_Cancel.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 设置主题
    /// </summary>
    private void SetTitle()
    {
        // An empty or null title falls back to the default heading for both sources.
        if (m_NotityType == MessageNotify.Server)
        {
            if (string.IsNullOrEmpty(m_SeverInfo.Title))
            {
                m_Txt_Title.text = "温馨提示";
                return;
            }

            m_Txt_Title.text = m_SeverInfo.Title;
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            if (string.IsNullOrEmpty(m_ClientInfo.title))
            {
                m_Txt_Title.text = "温馨提示";
                return;
            }

            m_Txt_Title.text = m_ClientInfo.title;
        }
    }

    /// <summary>
    /// 设置内容
    /// </summary>
    private void SetContent()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            m_Txt_ContentSever.gameObject.SetActive(true);
            m_Txt_ContentClient.gameObject.SetActive(false);
            m_Rollv_Consume.gameObject.SetActive(true);
            m_Txt_ContentSever.text = m_SeverInfo.Msg;
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            m_Txt_ContentSever.gameObject.SetActive(false);
            m_Txt_ContentClient.gameObject.SetActive(true);
            m_Rollv_Consume.gameObject.SetActive(false);
            m_Txt_ContentClient.text = m_ClientInfo.msg;
        }
    }

    /// <summary>
    /// 设置两个按钮的名字
    /// </summary>
    private void SetButtonText()
    {
        // Each label falls back to its default text when the source leaves the name empty or null.
        if (m_NotityType == MessageNotify.Server)
        {
            if (string.IsNullOrEmpty(m_SeverInfo.ConfirmName))
            {
                confirmLabel.text = "确 定";
            }
            else
            {
                confirmLabel.text = m_SeverInfo.ConfirmName;
            }

            if (string.IsNullOrEmpty(m_SeverInfo.CancelName))
            {
                cancelLabel.text = "取 消";
            }
            else
            {
                cancelLabel.text = m_SeverInfo.CancelName;
            }
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            if (string.IsNullOrEmpty(m_ClientInfo.submitname))
            {
                confirmLabel.text = "确 定";
            }
            else
            {
                confirmLabel.text = m_ClientInfo.submitname;
            }

            if (string.IsNullOrEmpty(m_ClientInfo.cancelname))
            {
                cancelLabel.text = "取 消";
            }
            else
            {
                cancelLabel.text = m_ClientInfo.cancelname;
            }
        }
    }

    /// <summary>
    /// 设置消耗
    /// </summary>
    private void SetConsume()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            // Entries with ItemType 1 become money widgets and ItemType 2 item widgets, each an
            // activated clone of a template parented under the scroll content; other types get no
            // widget.
            var tList = m_SeverInfo.Info;

            if (tList.Count > 0)
            {
                // Old clones are removed and ItemList emptied first, so a refresh from a new
                // message does not stack entries.
                m_Rollv_Consume.content.RemoveChildren();

                ItemList.Clear();
                m_Rollv_Consume.gameObject.SetActive(true);
                for (int i = 0; i < tList.Count; i++)
                {
                    if (tList[i].ItemType == 1)
                    {
                        var tG = GameObject.Instantiate(m_Com_Money1.collector.gameObject, m_Rollv_Consume.content);
                        var tMoney = new Com_Money1();
                        tMoney.InitGeneralObjects(tG);
                        tMoney.collector.gameObject.SetActive(true);
                        // The entry and its index (and, for money, the message's KUid) go to the
                        // widget, which reports clicks through OnClickItemCallBack.
                        tMoney.SetData(m_SeverInfo.KUid,tList[i], i);
                        tMoney.SetOnClickCallback(OnClickItemCallBack);
                        ItemList.Add(tMoney);
                    }

                    if (tList[i].ItemType == 2)
                    {
                        var tG = GameObject.Instantiate(m_Com_Item.collector.gameObject, m_Rollv_Consume.content);
                        var tItem = new Com_Item();
                        tItem.InitGeneralObjects(tG);
                        tItem.collector.gameObject.SetActive(true);
                        tItem.SetData(tList[i], i);
                        tItem.SetOnClickCallback(OnClickItemCallBack);

                        ItemList.Add(tItem);
                    }
                }
            }
            else
            {
                // With no entries, the client text area shows the server message instead,
                // replacing SetContent's layout.
                m_Txt_ContentSever.gameObject.SetActive(false);
                m_Txt_ContentClient.gameObject.SetActive(true);
                m_Rollv_Consume.gameObject.SetActive(false);
                m_Txt_ContentClient.text = m_SeverInfo.Msg;
            }

            // Selection is reapplied on every refresh. Mode 0 selects all; otherwise the last
            // chosen entry is reapplied, or else the first one. For example, a fresh list of three
            // entries highlights the one matching entry 0's Select value.
            if (m_selectType == 0)
            {
                SelectAll();
            }
            else
            {
                if (m_currSelectInfo != null)
                {
                    SelectOne(m_currSelectInfo, 0);
                }
                else if (m_SeverInfo.Info.Count > 0)
                {
                    SelectOne(m_SeverInfo.Info[0], 0);
                }
            }
        }
    }

    /// <summary>
    /// 全选
    /// </summary>
    private void SelectAll()
    {
        m_selectId = 0;
    }

    /// <summary>
    /// 单选
    /// </summary>
    private void SelectOne(Proto_MessageBox rInfo, int Index)
    {
        // Highlights every entry whose Select equals rInfo.Select, sets m_selectId to it and
        // remembers rInfo for later refreshes; nothing changes outside single-select mode or for
        // null input.
        if (m_selectType == 1 && rInfo != null)
        {
            // Widget i is paired with Info[i] and cast by that entry's ItemType.
            for (int i = 0; i < ItemList.Count; i++)
            {
                if (m_SeverInfo.Info[i].ItemType == 1)
                {
                    var tMoney = ItemList[i] as Com_Money1;
                    if (rInfo.Select == m_SeverInfo.Info[i].Select)
                    {
                        tMoney.m_Img_Select.gameObject.SetActive(true);
                        m_selectId = rInfo.Select;
                    }
                    else
                    {
                        tMoney.m_Img_Select.gameObject.SetActive(false);
                    }
                }

                if (m_SeverInfo.Info[i].ItemType == 2)
                {
                    var tItem = ItemList[i] as Com_Item;
                    if (rInfo.Select == m_SeverInfo.Info[i].Select)
                    {
                        tItem.m_Obj_Select.SetActive(true);
                        m_selectId = rInfo.Select;
                    }
                    else
                    {
                        tItem.m_Obj_Select.SetActive(false);
                    }
                }
            }

            m_currSelectInfo = rInfo;
        }
    }

    /// <summary>
    /// Item选择回调
    /// </summary>
    /// <param name="rInfo"></param>
    /// <param name="Index"></param>
    private void OnClickItemCallBack(Proto_MessageBox rInfo, int Index)
    {
        SelectOne(rInfo, Index);

        if (rInfo.ItemType == 2)
        {
            // Item entries also open the item's detail template, placed at (-416, 0) with the
            // three Vector2 settings at the centre (0.5, 0.5).
            Manager<ItemManager>.Instance.ShowItemTemplate(rInfo.Item.Id, new Vector2(-416, 0),
                new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        }
    }
}
