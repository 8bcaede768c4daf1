/*
 * Shows the mail list for one uid in a recycling scroll list, with the selected mail's text,
 * expiry and reward slots beside it. OnShow subscribes to ChatManager events, sets up the loop
 * view and buttons, then loads the list through OnChangeUid. Every list rebuild goes through
 * RefreshUI, which fetches up to 99 mails, sorts them newest first and resets the loop view.
 * ClickMail stores nowSelectIndex, which the item callback, the expiry callback and OnEvent all
 * read. A mail already holding its data is shown at once; otherwise a read request is sent. Claim
 * and delete requests go to ChatManager, and the panel redraws when its refresh events arrive.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using Newtonsoft.Json;
using Proto;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChildMailPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/mailpanel/childmailpanel.prefab";
    public ReferenceCollector collector;

    #region 通用普通引用
    public Com_MailListBtn m_Com_MailListBtn;
    public TextMeshProUGUI m_Txt_Num;
    public ScrollRect m_URollv_MailList;
    public CustomButton m_Btn_Delete;
    public CustomButton m_Btn_WholeReceive;
    public GameObject m_Obj_NotEmpty;
    public Com_NameTitle m_Title;
    public TextMeshProUGUI m_Txt_MailText;
    public Com_PetAndItem m_Com_PetAndItem;
    public ScrollRect m_URollv_Rewards;
    public TextMeshProUGUI m_Txt_Time;
    public CustomButton m_Btn_DelMail;
    public CustomButton m_Btn_Receive;
    public Com_Empty m_Com_Empty;
    #endregion

    /// <summary>
    /// Wrappers for list item GameObjects, keyed by the GameObject's hash code. When the loop view
    /// reuses an item, it gets the same wrapper back instead of being initialised again.
    /// </summary>
    Dictionary<int, Com_MailListBtn> mailListDict;
    List<Proto_SC_MailInfo> mailList;
    /// <summary>
    /// Reward slot wrappers keyed by attachment position (0, 1, 2…). Slots are created on first
    /// need and reused, or hidden, for every later mail.
    /// </summary>
    Dictionary<int, Com_PetAndItem> rewardsDict;
    /// <summary>
    /// The mail most recently passed to ShowMail. OnReciveOne, OnDelOne and OnClickItem read it,
    /// and it stays null until a mail has been shown.
    /// </summary>
    Proto_SC_MailInfo nowMail;

    LoopListView2 m_MessageLoopView;

    string m_Uid;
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

    /// <summary>
    /// Fields are filled by fixed position in ReferenceMap (0 to 13), so the prefab's reference
    /// order must match. Because of the `as` casts, a mismatched entry becomes null instead of
    /// throwing here.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Com_MailListBtn = new Com_MailListBtn();
        m_Com_MailListBtn.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_Num = objs[1] as TextMeshProUGUI;
        m_URollv_MailList = objs[2] as ScrollRect;
        m_Btn_Delete = objs[3] as CustomButton;
        m_Btn_WholeReceive = objs[4] as CustomButton;
        m_Obj_NotEmpty = objs[5] as GameObject;
        m_Title = new Com_NameTitle();
        m_Title.InitGeneralObjects(objs[6] as ExportUI);
        m_Txt_MailText = objs[7] as TextMeshProUGUI;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[8] as ExportUI);
        m_URollv_Rewards = objs[9] as ScrollRect;
        m_Txt_Time = objs[10] as TextMeshProUGUI;
        m_Btn_DelMail = objs[11] as CustomButton;
        m_Btn_Receive = objs[12] as CustomButton;
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[13] as ExportUI);
    }
    /// <summary>
    /// Clears the nested wrappers before dropping them, so it needs a prior InitGeneralObjects;
    /// otherwise the first nested call throws on null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Com_MailListBtn.ClearGeneralObjects();
        m_Com_MailListBtn = null;
        m_Txt_Num = null;
        m_URollv_MailList = null;
        m_Btn_Delete = null;
        m_Btn_WholeReceive = null;
        m_Obj_NotEmpty = null;
        m_Title.ClearGeneralObjects();
        m_Title = null;
        m_Txt_MailText = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_URollv_Rewards = null;
        m_Txt_Time = null;
        m_Btn_DelMail = null;
        m_Btn_Receive = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
    }

    /// <summary>
    /// The uid is stored before base.Open because OnShow passes m_Uid to OnChangeUid.
    /// </summary>
    public void Open(UIBase ui, Transform parent, string uid)
    {
        m_Uid = uid;
        base.Open(ui, parent);
    }
    protected override void OnShow()
    {
        m_Event = Manager<ChatManager>.Instance.OnEvent.Add(OnEvent);
        mailListDict = new Dictionary<int, Com_MailListBtn>();
        rewardsDict = new Dictionary<int, Com_PetAndItem>();

        mailList = new List<Proto_SC_MailInfo>();
        GridViewLayoutParam gridLayoutParam = new GridViewLayoutParam();
        gridLayoutParam.mPadding1 = 0;
        gridLayoutParam.mPadding2 = 0;
        gridLayoutParam.mColumnOrRowCount = 1;
        gridLayoutParam.mItemWidthOrHeight = 436;
        m_MessageLoopView = m_URollv_MailList.GetComponent<LoopListView2>();
        // Starts the loop view with a count of 99. The callback returns null while mailList is
        // empty, and OnChangeUid below resets the count to the real number through RefreshUI.
        m_MessageLoopView.InitListView(99, OnMailListChange);

        m_Btn_Delete.onClick.AddListener(OnDeleteAll);
        m_Btn_WholeReceive.onClick.AddListener(OnReciveAll);
        m_Btn_Receive.onClick.AddListener(OnReciveOne);
        m_Btn_DelMail.onClick.AddListener(OnDelOne);

        OnChangeUid(m_Uid);
    }
    /// <summary>
    /// Clears every cached list and reward wrapper and unsubscribes from ChatManager.
    /// nowSelectIndex goes back to 0 so a later show starts on the first mail.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in mailListDict)
        {
            item.Value.ClearGeneralObjects();
        }
        mailListDict.Clear();
        mailListDict = null;
        foreach (var item in rewardsDict)
        {
            item.Value.ClearGeneralObjects();
        }
        rewardsDict.Clear();
        rewardsDict = null;
        nowMail = null;
        Manager<ChatManager>.Instance.OnEvent.Remove(m_Event);
        nowSelectIndex = 0;
        m_MessageLoopView = null;
    }

    /// <summary>
    /// Item provider for LoopListView2. It returns null for an index outside mailList or for a null
    /// entry, so no item is built there.
    /// </summary>
    LoopListViewItem2 OnMailListChange(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= mailList.Count)
        {
            return null;
        }
        var data = mailList[index];
        if (data == null)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("Com_MailListBtn");
        if (!item.IsInitHandlerCalled)
        {
            item.IsInitHandlerCalled = true;
        }
        // Pooled GameObjects keep their hash code, so a recycled item finds its existing wrapper.
        // Only new GameObjects get InitGeneralObjects.
        var key = item.gameObject.GetHashCode();
        Com_MailListBtn itemScript = new Com_MailListBtn();
        if (!mailListDict.ContainsKey(key))
        {
            itemScript.InitGeneralObjects(item.gameObject);
            mailListDict.Add(key, itemScript);
        }
        else
        {
            itemScript = mailListDict[key];
        }
        // The index passed here comes back through OutTimeCallback when this mail expires on
        // screen.
        itemScript.SetData(data, index, OutTimeCallback);
        // Listeners are removed first because a recycled item would otherwise keep the click
        // handlers of every index it showed before.
        itemScript.button.onClick.RemoveAllListeners();
        itemScript.button.onClick.AddListener(() => 
        {
            ClickMail(index);
        });

        // The highlight is changed only when it differs from the current selection. A recycled
        // item that was selected at another index is turned off, and the item at nowSelectIndex is
        // turned on.
        if (nowSelectIndex != index && itemScript.m_Img_Select.gameObject.activeSelf)
        {
            itemScript.SetSelected(false);
        }
        if (nowSelectIndex == index && !itemScript.m_Img_Select.gameObject.activeSelf)
        {
            itemScript.SetSelected(true);
        }
        return item;
    }

    void RefreshUI()
    {
        mailList = GetData();
        // Sorts by Time, larger first. Equal times compare the last four characters of Id as
        // integers, larger first: ids ending "0012" and "0007" with the same Time put "0012"
        // first. Ids must be at least four characters long, or Substring throws.
        mailList.Sort((Proto_SC_MailInfo x, Proto_SC_MailInfo y) => {
            if (x.Time > y.Time)
            {
                return -1;
            }
            else if (x.Time == y.Time)
            {
                var xid = x.Id.Substring(x.Id.Length - 4, 4);
                var yid = y.Id.Substring(y.Id.Length - 4, 4);
                if (xid.ToInt() > yid.ToInt())
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        });
        // Shows the count against the 99 cap, e.g. 5 mails gives "(5/99)".
        m_Txt_Num.text = $"({mailList.Count}/99)";
        // The count is set before toggling the empty view. RefreshAllShownItem then redraws
        // visible items, since the same indexes may now hold different mails.
        m_MessageLoopView.SetListItemCount(mailList.Count, false);
        if (mailList.Count <= 0)
        {
            m_Com_Empty.collector.gameObject.SetActive(true);
            m_Obj_NotEmpty.SetActive(false);
        }
        else
        {
            m_Com_Empty.collector.gameObject.SetActive(false);
            m_Obj_NotEmpty.SetActive(true);
        }
        m_MessageLoopView.RefreshAllShownItem();
    }

    /// <summary>
    /// A confirmation is needed if any mail has attachments and Status is not 2, which ShowMail
    /// also treats as unclaimed. "0" is sent in place of a single mail id, the list-wide
    /// counterpart of OnDelOne.
    /// </summary>
    void OnDeleteAll()
    {
        bool flg = false;
        for (int i = 0; i < mailList.Count; i++)
        {
            var data = mailList[i];
            if (data.Attach != null && data.Attach.Count > 0 && data.Status!=2)
            {
                flg = true;
                break;
            }
        }
        if (flg)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("您尚有奖励未领取,确定要删除该邮件吗？", "", () =>
            {
                Manager<ChatManager>.Instance.ProcessSendMail("删除邮件", "0", m_Uid);
            },"删 除","", MessageBoxType.Confirm);
        }
        else
        {
            Manager<ChatManager>.Instance.ProcessSendMail("删除邮件", "0", m_Uid);
        }
    }

    void OnReciveAll()
    {
        Manager<ChatManager>.Instance.ProcessSendMail("领取邮件", "0", m_Uid);
    }

    /// <summary>
    /// A Dtime of 0 shows the permanent-time text. A non-zero Dtime earlier than server time hides
    /// Receive and shows Delete. Otherwise Status 0 hides both buttons, and any other status shows
    /// Receive only while unclaimed attachments remain, else Delete.
    /// </summary>
    void ShowMail(Proto_SC_MailInfo mailData)
    {
        nowMail = mailData;
        m_Title.m_Txt_Name.text = mailData.Title;
        m_Txt_MailText.text = mailData.Message;
        m_Txt_Time.text = mailData.Dtime == 0 ? "永久" : TimeFormat.GetDateTime(mailData.Dtime.ToString()).ToString("yyyy-MM-dd HH:mm");
        if (mailData.Dtime != 0 && mailData.Dtime < TimeManager.GetServerTime())
        {
            m_Btn_Receive.gameObject.SetActive(false);
            m_Btn_DelMail.gameObject.SetActive(true);
        }
        else
        {
            if (mailData.Status == 0) {
                m_Btn_Receive.gameObject.SetActive(false);
                m_Btn_DelMail.gameObject.SetActive(false);
            }
            else {
                bool flg = mailData.Attach != null && mailData.Attach.Count > 0 && mailData.Status != 2;
                m_Btn_Receive.gameObject.SetActive(flg);
                m_Btn_DelMail.gameObject.SetActive(!flg);
            }
        }
        // Every slot is hidden first so leftovers from the previous mail stay hidden. Example:
        // after a mail with 3 attachments, showing one with 1 reactivates slot 0 only.
        foreach (var item in rewardsDict)
        {
            item.Value.collector.gameObject.SetActive(false);
        }
        if(mailData.Attach!=null && mailData.Attach.Count > 0)
        {
            for (int i = 0; i < mailData.Attach.Count; i++)
            {
                //位置编号
                var id = i;
                var attach = nowMail.Attach[id];
                if (!rewardsDict.ContainsKey(id))
                {
                    // New slots are clones of the m_Com_PetAndItem template, placed under the
                    // rewards scroll content.
                    var go = UnityEngine.Object.Instantiate<GameObject>(m_Com_PetAndItem.collector.gameObject, m_URollv_Rewards.content);
                    Com_PetAndItem com = new Com_PetAndItem();
                    com.InitGeneralObjects(go);
                    com.button.onClick.AddListener(() => {
                        OnClickItem(id);
                    });
                    rewardsDict.Add(id, com);
                }
                // Tp 1 is an item, 2 a pet and 3 a currency given by Id and Count. When Asbyte is
                // set, the item or pet comes from the byte field decoded with ReadMsg instead of
                // the plain field.
                if (attach.Tp == 1)
                {
                    var itemData = attach.Item;
                    if (attach.Asbyte)
                    {
                        itemData = NetManager.ReadMsg<Proto_ItemData>(attach.Bitem.ToByteArray());
                    }
                    rewardsDict[id].SetData(itemData);
                }
                else if (attach.Tp == 2)
                {
                    var petData = attach.Pet;
                    if (attach.Asbyte)
                    {
                        petData = NetManager.ReadMsg<Proto_PetInfo>(attach.Bpet.ToByteArray());
                    }
                    rewardsDict[id].SetData(petData);
                }
                else if (attach.Tp == 3)
                {
                    rewardsDict[id].SetData((PROTO_CURRENCY)attach.Id, attach.Count);

                }
                rewardsDict[id].collector.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Needs a shown mail; nowMail is null before the first ShowMail.
    /// </summary>
    void OnReciveOne()
    {
        Manager<ChatManager>.Instance.ProcessSendMail("领取邮件", nowMail.Id, m_Uid);
    }

    /// <summary>
    /// Uses the same unclaimed-reward test as OnDeleteAll, but only for the shown mail, and sends
    /// its own Id.
    /// </summary>
    void OnDelOne()
    {
        if(nowMail.Attach!=null && nowMail.Attach.Count > 0 && nowMail.Status != 2)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("您尚有奖励未领取？确定要删除该邮件吗？", "", () =>
            {
                Manager<ChatManager>.Instance.ProcessSendMail("删除邮件", nowMail.Id, m_Uid);
            }, "删 除", "", MessageBoxType.Confirm);
        }
        else
        {
            Manager<ChatManager>.Instance.ProcessSendMail("删除邮件", nowMail.Id, m_Uid);
        }
    }
    /// <summary>
    /// Position of the selection in the sorted, capped mailList, not a mail id.
    /// </summary>
    int nowSelectIndex = 0;

    MEventHandle m_Event;
    /// <summary>
    /// REFRESH_MAIL_ALL keeps the selected position and shows it again if it is still in range.
    /// REFRESH_MAIL_DELONE moves to the previous position (3 becomes 2, 0 stays 0).
    /// REFRESH_MAIL_DELALL selects the first mail; an empty list selects nothing.
    /// </summary>
    void OnEvent(CHAT_TYPE_EVENT type, object obj)
    {
        if (type == CHAT_TYPE_EVENT.REFRESH_MAIL_ALL)
        {
            RefreshUI();
            if(nowSelectIndex!=-1 && nowSelectIndex < mailList.Count)
            {
                var data = mailList[nowSelectIndex];
                ShowMail(data);
            }
        }
        else if (type == CHAT_TYPE_EVENT.REFRESH_MAIL_DELONE)
        {
            RefreshUI();
            if(mailList.Count > 0)
            {
                var index = 0;
                if (nowSelectIndex > 0)
                {
                    index = nowSelectIndex - 1;
                }
                ClickMail(index);
            }
        }
        else if (type == CHAT_TYPE_EVENT.REFRESH_MAIL_DELALL)
        {
            RefreshUI();
            if(mailList.Count > 0)
            {
                ClickMail(0);
            }
        }
    }

    /// <summary>
    /// Reloads for the new uid and selects the first mail if there is one.
    /// </summary>
    public void OnChangeUid(string uid)
    {
        m_Uid = uid;
        RefreshUI();
        if(mailList.Count > 0)
        {
            ClickMail(0);
        }
    }

    /// <summary>
    /// Cuts the list to its first 99 entries before RefreshUI sorts it. Which mails are kept
    /// therefore depends on the order ChatManager returns.
    /// </summary>
    List<Proto_SC_MailInfo> GetData()
    {
        var data = Manager<ChatManager>.Instance.GetMailListByUID(m_Uid);
        if (data.Count > 99)
        {
            return data.GetRange(0, 99);
        }
        return data;
    }

    /// <summary>
    /// Byte-decoded attachments open the full item or pet view from the decoded data. Plain ones
    /// open a template view by id, and currencies show a money tip.
    /// </summary>
    void OnClickItem(int id)
    {
        var attach = nowMail.Attach[id];
        if (attach.Tp == 1)
        {
            var itemData = attach.Item;
            if (attach.Asbyte)
            {
                itemData = NetManager.ReadMsg<Proto_ItemData>(attach.Bitem.ToByteArray());
                Manager<ItemManager>.Instance.ShowItem(itemData, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Manager<ItemManager>.Instance.ShowItemTemplate(itemData.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
            }
        }
        else if (attach.Tp == 2)
        {
            if (attach.Asbyte)
            {
                var petData = attach.Pet;
                petData = NetManager.ReadMsg<Proto_PetInfo>(attach.Bpet.ToByteArray());
                Manager<PetManager>.Instance.ShowPet(petData, Vector2.zero);
            }
            else
            {
                Manager<PetManager>.Instance.ShowPetTemplate(attach.Id);
            }
        }
        else if (attach.Tp == 3)
        {
            Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)attach.Id);
        }
    }
    /// <summary>
    /// Called by a list item when its mail expires. It updates the buttons only if that item is the
    /// selected one, matching ShowMail's expired branch.
    /// </summary>
    void OutTimeCallback(int index)
    {
        if(index == nowSelectIndex)
        {
            m_Btn_Receive.gameObject.SetActive(false);
            m_Btn_DelMail.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The index is stored before anything else, so the highlight refresh and any later
    /// REFRESH_MAIL_ALL use it. A mail without its data (Isdata false) only sends a read request
    /// here and is not shown yet.
    /// </summary>
    void ClickMail(int index)
    {
        nowSelectIndex = index;
        var data = mailList[index];
        if (data.Isdata)
        {
            m_MessageLoopView.RefreshAllShownItem();
            ShowMail(data);
        }
        else
        {
            Manager<ChatManager>.Instance.ProcessSendMail("读取邮件", data.Id, m_Uid);
        }
        // Selecting the first mail also scrolls the list back to the top.
        if(index == 0)
        {
            m_MessageLoopView.MovePanelToItemIndex(0, 0);
        }
    }
}
