/*
 * Shows a stall's trade log in pages of rows and lets the player claim the proceeds of single
 * entries or of all entries at once. Data comes from StallManager. Switching tabs, claiming and
 * turning to an uncached page send a request to the server. The reply arrives through OnEvent,
 * which sets the page, refreshes the "current/max" counter in SetPageData and redraws the rows in
 * ShowLog. The fields nowPage, nowTypeIsAll, changeType and getRewardInPage carry the browsing
 * state between these handlers and are reset in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hotfix.Core;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using Elravex;

public class TradeRecordPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/tradepanel/traderecordpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Background;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Content;
    public Com_TradeItem m_Com_TradeItem0;
    public Com_TradeItem m_Com_TradeItem1;
    public Com_TradeItem m_Com_TradeItem2;
    public Com_TradeItem m_Com_TradeItem3;
    public Com_TradeItem m_Com_TradeItem4;
    public Com_TradeItem m_Com_TradeItem5;
    public Com_TradeItem m_Com_TradeItem6;
    public Com_TradeItem m_Com_TradeItem7;
    public TextMeshProUGUI m_Txt_ViewNum;
    public CustomButton m_Btn_Previous;
    public CustomButton m_Btn_Next;
    public CustomButton m_Btn_AllReward;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public GameObject m_Obj_LogEmpty;
    public CustomButton m_Btn_Close;
    /// <summary>
    /// Owner uid passed to Open; it goes into every StallManager request and every price display in
    /// this panel.
    /// </summary>
    string m_Uid;
    /// <summary>
    /// One-based page index; OnEvent overwrites it with the page number carried in each server
    /// reply.
    /// </summary>
    int nowPage = 1;
    /// <summary>
    /// Page on which a single entry was last claimed, or -1 when no claim has happened since the
    /// last tab switch or claim-all.
    /// </summary>
    int getRewardInPage = -1;
    /// <summary>
    /// When true, the next SetPageData call decides between the content area and the empty-log
    /// placeholder, then clears the flag.
    /// </summary>
    bool changeType = true;
    /// <summary>
    /// Row slots filled by ShowLog in order; its length sets how many log entries one page draws.
    /// </summary>
    private Com_TradeItem[] stallSellLogDic;
    private MEventHandle m_Event;
    /// <summary>
    /// False for the first tab and true for the second; it picks which log set is paged, requested
    /// and claimed.
    /// </summary>
    bool nowTypeIsAll;
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, so the view fields stay unassigned.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// ReferenceMap is read by fixed position (0 to 18), so the prefab's reference order must match
    /// these indices exactly.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiRefs = collector.ReferenceMap;
        this.m_Btn_Background = uiRefs[0] as CustomButton;
        this.m_Txt_Title = uiRefs[1] as TextMeshProUGUI;
        this.m_Obj_Content = uiRefs[2] as GameObject;
        this.m_Com_TradeItem0 = new Com_TradeItem();
        this.m_Com_TradeItem0.InitGeneralObjects(uiRefs[3] as ExportUI);
        this.m_Com_TradeItem1 = new Com_TradeItem();
        this.m_Com_TradeItem1.InitGeneralObjects(uiRefs[4] as ExportUI);
        this.m_Com_TradeItem2 = new Com_TradeItem();
        this.m_Com_TradeItem2.InitGeneralObjects(uiRefs[5] as ExportUI);
        this.m_Com_TradeItem3 = new Com_TradeItem();
        this.m_Com_TradeItem3.InitGeneralObjects(uiRefs[6] as ExportUI);
        this.m_Com_TradeItem4 = new Com_TradeItem();
        this.m_Com_TradeItem4.InitGeneralObjects(uiRefs[7] as ExportUI);
        this.m_Com_TradeItem5 = new Com_TradeItem();
        this.m_Com_TradeItem5.InitGeneralObjects(uiRefs[8] as ExportUI);
        this.m_Com_TradeItem6 = new Com_TradeItem();
        this.m_Com_TradeItem6.InitGeneralObjects(uiRefs[9] as ExportUI);
        this.m_Com_TradeItem7 = new Com_TradeItem();
        this.m_Com_TradeItem7.InitGeneralObjects(uiRefs[10] as ExportUI);
        this.m_Txt_ViewNum = uiRefs[11] as TextMeshProUGUI;
        this.m_Btn_Previous = uiRefs[12] as CustomButton;
        this.m_Btn_Next = uiRefs[13] as CustomButton;
        this.m_Btn_AllReward = uiRefs[14] as CustomButton;
        this.m_Tog_Tab_1 = uiRefs[15] as CustomToggle;
        this.m_Tog_Tab_2 = uiRefs[16] as CustomToggle;
        this.m_Obj_LogEmpty = uiRefs[17] as GameObject;
        this.m_Btn_Close = uiRefs[18] as CustomButton;
    }

    /// <summary>
    /// Calls ClearGeneralObjects on each row wrapper before dropping it, so InitGeneralObjects must
    /// have run first.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Background = null;
        this.m_Txt_Title = null;
        this.m_Obj_Content = null;
        this.m_Com_TradeItem0.ClearGeneralObjects();
        this.m_Com_TradeItem0 = null;
        this.m_Com_TradeItem1.ClearGeneralObjects();
        this.m_Com_TradeItem1 = null;
        this.m_Com_TradeItem2.ClearGeneralObjects();
        this.m_Com_TradeItem2 = null;
        this.m_Com_TradeItem3.ClearGeneralObjects();
        this.m_Com_TradeItem3 = null;
        this.m_Com_TradeItem4.ClearGeneralObjects();
        this.m_Com_TradeItem4 = null;
        this.m_Com_TradeItem5.ClearGeneralObjects();
        this.m_Com_TradeItem5 = null;
        this.m_Com_TradeItem6.ClearGeneralObjects();
        this.m_Com_TradeItem6 = null;
        this.m_Com_TradeItem7.ClearGeneralObjects();
        this.m_Com_TradeItem7 = null;
        this.m_Txt_ViewNum = null;
        this.m_Btn_Previous = null;
        this.m_Btn_Next = null;
        this.m_Btn_AllReward = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Obj_LogEmpty = null;
        this.m_Btn_Close = null;
    }

    /// <summary>
    /// Normal UI layer, no repel types, and the custom repel group set to ALL.
    /// </summary>
    public TradeRecordPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None) {
        this.customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// The uid has to be stored before base.Open.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        base.Open();
    }

    /// <summary>
    /// Unsubscribes from StallManager, restores the field defaults and empties the cached log data
    /// of both tabs, so the next open starts on page 1 with no stale pages.
    /// </summary>
    protected override void OnDestroy()
    {
        stallSellLogDic = null;
        m_Uid = null;
        Manager<StallManager>.Instance.OnEvent.Remove(m_Event);
        nowPage = 1;
        getRewardInPage = -1;
        changeType = true;
        nowTypeIsAll = false;
        Manager<StallManager>.Instance.CleanStallLogData(true);
        Manager<StallManager>.Instance.CleanStallLogData(false);
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "摊位记录";
        // The returned handle is kept so OnDestroy can remove exactly this subscription.
        m_Event = Manager<StallManager>.Instance.OnEvent.Add(OnEvent);
        // Only the first six row wrappers are put into the slot array.
        stallSellLogDic = new Com_TradeItem[] { m_Com_TradeItem0,m_Com_TradeItem1,m_Com_TradeItem2, 
            m_Com_TradeItem3, m_Com_TradeItem4,m_Com_TradeItem5,};
        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_AllReward.onClick.AddListener(SendGetAllStllLog);
        // The first tab maps to the plain log and the second to the full log.
        m_Tog_Tab_1.onValueChanged.AddListener((bool ison) => { OnClickChangeLogType(ison, false); });
        m_Tog_Tab_2.onValueChanged.AddListener((bool ison) => { OnClickChangeLogType(ison, true); });
        m_Btn_Previous.onClick.AddListener(() => { OnClickChangePage(false); });
        m_Btn_Next.onClick.AddListener(() => { OnClickChangePage(true); });
        // First draw uses the first tab's cached data. If nothing is cached yet, the counter reads
        // "1/max" and every row is hidden.
        SetPageData(false);
        ShowLog(nowPage,false);
    }

    /// <summary>
    /// Gets the cached entries for the page from StallManager and fills slots from the start. Slots
    /// past the entry count are hidden, so a short last page shows fewer rows.
    /// </summary>
    private void ShowLog(int page, bool all)
    {
        var nowLog = Manager<StallManager>.Instance.GetLog(page, all);
        // A page that is not cached is treated as empty, which hides every slot instead of
        // failing.
        if(nowLog == null)
            nowLog = new List<Proto_LogInfo>();
        for (int i = 0; i < stallSellLogDic.Length; i++)
        {
            if(i < nowLog.Count)
            {
                Proto_LogInfo logInfo = nowLog[i];
                // A price type of 0 is drawn as currency value 6; any other value is cast
                // directly.
                PROTO_CURRENCY priceType = (PROTO_CURRENCY)(logInfo.PricType == 0 ? 6 : logInfo.PricType);
                stallSellLogDic[i].m_Com_Money.SetData(m_Uid, priceType, logInfo.Pric, false, "#77C200", "#FF7E56");
                // Only entries whose Flg is 0 get an active, clickable claim button.
                stallSellLogDic[i].m_Btn_GetReward.interactable = logInfo.Flg == 0;
                // The timestamp is turned into a string, parsed by TimeFormat.GetDateTime and
                // shown as month-day hour:minute.
                stallSellLogDic[i].m_Txt_Time.text = TimeFormat.GetDateTime(logInfo.Time.ToString()).ToString("MM-dd HH:mm");
                if (logInfo.Flg == 0)
                {
                    stallSellLogDic[i].m_Btn_GetReward.gameObject.SetActive(true);
                }
                else
                {
                    stallSellLogDic[i].m_Btn_GetReward.gameObject.SetActive(false);
                }
                // Slots are reused on every redraw, so old listeners are removed before new ones
                // are added; otherwise one click would run the handlers of every earlier entry
                // drawn in the slot.
                stallSellLogDic[i].m_Com_PetAndItem.button.onClick.RemoveAllListeners();
                // An ItemType of 1 shows the entry's Item; any other value shows its Pet.
                if (logInfo.ItemType == 1)
                {
                    stallSellLogDic[i].m_Com_PetAndItem.SetData(logInfo.Item);
                    stallSellLogDic[i].m_Txt_Name.text = logInfo.Item.Name;
                    stallSellLogDic[i].m_Com_PetAndItem.button.onClick.AddListener(delegate
                    {
                        Manager<ItemManager>.Instance.ShowItem(logInfo.Item, Vector2.zero, new Vector2(0.5f, 0.5f),
                        new Vector2(0.5f, 0.5f));
                    });
                }
                else
                {
                    stallSellLogDic[i].m_Com_PetAndItem.SetData(logInfo.Pet);
                    stallSellLogDic[i].m_Txt_Name.text = logInfo.Pet.Name;
                    stallSellLogDic[i].m_Com_PetAndItem.button.onClick.AddListener(delegate
                    {
                        Manager<PetManager>.Instance.ShowPet(logInfo.Pet, Vector2.zero);
                    });
                }
                stallSellLogDic[i].m_Btn_GetReward.onClick.RemoveAllListeners();
                // logInfo is declared inside the loop, so each closure keeps its own entry. The
                // command depends on the tab that is active at click time.
                stallSellLogDic[i].m_Btn_GetReward.onClick.AddListener(delegate
                {
                    string cmd = "领取日志";
                    if (nowTypeIsAll)
                        cmd = "领取全量";
                    Manager<StallManager>.Instance.GetStallLogCurr(cmd, logInfo.Id, m_Uid, nowPage);
                    // Remembering the page means a later "next" press from this page asks the
                    // server again instead of showing cached rows.
                    getRewardInPage = nowPage;
                });
                stallSellLogDic[i].collector.gameObject.SetActive(true);
            }
            else
            {
                // Unused slots are hidden by deactivating the wrapper's collector object.
                stallSellLogDic[i].collector.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Claims every entry, then drops the cached pages of the current tab and asks for page 1
    /// again, so the redraw comes from the server reply.
    /// </summary>
    private void SendGetAllStllLog()
    {
        Manager<StallManager>.Instance.GetAllStallLog(m_Uid);
        Manager<StallManager>.Instance.CleanStallLogData(nowTypeIsAll);
        getRewardInPage = -1;
        if (!nowTypeIsAll)
        {
            // On the first tab the placeholder decision is redone after the reload.
            changeType = true;
            Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位日志", "", 1);
        }
        else
        {
            Manager<StallManager>.Instance.SendStallMessage(m_Uid, "全量日志", "", 1);
        }
    }

    /// <summary>
    /// Server replies carry the page number as a boxed int in obj; a different payload type makes
    /// the cast throw. STALL_LOG redraws the first tab and STALL_ALL_LOG the second.
    /// </summary>
    private void OnEvent(STALLTYPE type, object obj)
    {
        if (type == STALLTYPE.STALL_LOG)
        {
            nowPage = (int)obj;
            SetPageData(false);
            ShowLog(nowPage, false);
        }
        else if (type == STALLTYPE.STALL_ALL_LOG)
        {
            nowPage = (int)obj;
            SetPageData(true);
            ShowLog(nowPage, true);
        }
    }

    /// <summary>
    /// Reads the page count for the uid and tab and writes the "nowPage/maxPage" counter, e.g.
    /// "2/5".
    /// </summary>
    private void SetPageData(bool all)
    {
        int maxPage = Manager<StallManager>.Instance.GetLogPageByUid(m_Uid, all);
        m_Txt_ViewNum.text = string.Format("{0}/{1}", nowPage, maxPage);
        // The empty-state check runs once per tab switch or reload. With maxPage 0 the content is
        // hidden and the placeholder shown; later page turns only update the counter.
        if (changeType)
        {
            changeType = false;
            if(maxPage == 0)
            {
                m_Obj_Content.SetActive(false);
                m_Obj_LogEmpty.SetActive(true);
            }
            else
            {
                m_Obj_Content.SetActive(true);
                m_Obj_LogEmpty.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The off event of a toggle is ignored, so only the tab turning on resets the state and
    /// requests page 1 of its log.
    /// </summary>
    private void OnClickChangeLogType(bool ison, bool all)
    {
        if (ison)
        {
            changeType = true;
            nowTypeIsAll = all;
            getRewardInPage = -1;
            if (!all)
            {
                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位日志", "", 1);
            }
            else
            {
                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "全量日志", "", 1);
            }
        }
    }

    /// <summary>
    /// "Previous" never goes below page 1 and only uses cached data. "Next" stops at the
    /// server-reported page count and loads from the cache or the server.
    /// </summary>
    private void OnClickChangePage(bool nextPage)
    {
        // Going back assumes the earlier page is still cached; if it is not, ShowLog hides all
        // rows.
        if (!nextPage && nowPage > 1)
        {
            //上一页
            nowPage--;
            SetPageData(nowTypeIsAll);
            ShowLog(nowPage, nowTypeIsAll);
        }
        else if (nextPage)
        {
            //下一页
            int maxPage = Manager<StallManager>.Instance.GetLogPageByUid(m_Uid, nowTypeIsAll);
            // On the last page, e.g. 5 of 5, a "next" press does nothing.
            if (nowPage < maxPage)
            {
                // After a claim on the current first-tab page, the next page is fetched fresh from
                // the server instead of read from the cache, and the marker moves forward with it.
                if(!nowTypeIsAll && getRewardInPage != -1 && getRewardInPage == nowPage)
                {
                    getRewardInPage++;
                    string cmd = "摊位日志";
                    if (nowTypeIsAll)
                        cmd = "全量日志";
                    Manager<StallManager>.Instance.SendStallMessage(m_Uid, cmd, "", nowPage + 1);
                }
                else
                {
                    // A cached next page is shown at once without a request.
                    if (Manager<StallManager>.Instance.GetLog(nowPage + 1, nowTypeIsAll) != null)
                    {
                        nowPage++;
                        SetPageData(nowTypeIsAll);
                        ShowLog(nowPage, nowTypeIsAll);
                    }
                    else
                    {
                        // nowPage is not changed here; it advances when the reply reaches OnEvent.
                        string cmd = "摊位日志";
                        if (nowTypeIsAll)
                            cmd = "全量日志";
                        Manager<StallManager>.Instance.SendStallMessage(m_Uid, cmd, "", nowPage + 1);
                    }
                }
            }
        }
    }
}
