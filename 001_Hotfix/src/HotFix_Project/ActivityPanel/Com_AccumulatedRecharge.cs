/*
 * Draws the accumulated-recharge activity: a total-score header, a countdown to the activity end,
 * and a scrolling list with one row per reward tier. Com_AccumulatedRecharge pairs the tier states
 * in the server message with the TotalRechargeConfig table by index. It orders unclaimed tiers
 * before claimed ones and hands each pair to a pooled Com_AccumulatedRechargeList row. Each row
 * shows progress toward its tier's score, the tier's awards, and a claim button whose look follows
 * the state; pressing the button sends a claim request with the tier Id. Both classes must be
 * bound with InitGeneralObjects before use, since that is where their pools and config are set up.
 */
using TMPro;
using UnityEngine.UI;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using cfg;
public class Com_AccumulatedRecharge : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_accumulatedrecharge.prefab";

    //ui代码
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_ActivityTime;
    public TextMeshProUGUI m_Txt_RemainingTime;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Accumulated;
    public Com_TipBtn m_Com_TipBtn;
    public Com_AccumulatedRechargeList m_Com_AccumulatedRechargeList;
    public ScrollRect m_URollv_Infos;

    private Proto_SC_Activity m_Info;

    private string m_Uid;
    /// <summary>
    /// Tier rows from the config table; row i is paired with state SevenDaysBox[i].
    /// </summary>
    private List<cfg.Active.TotalRechargeConfig> m_Config;
    private List<AccumulatedRecharge> m_DataList;

    /// <summary>
    /// Pooled rows keyed by display position and reused across refreshes.
    /// </summary>
    private Dictionary<int, Com_AccumulatedRechargeList> showList;

    /// <summary>
    /// Countdown timer, created on the first refresh that has time left and restarted on later
    /// ones; destroyed in OnClear.
    /// </summary>
    private Timer m_Timer;
    int m_EndTime;
    int m_activityId = -1;
    /// <summary>
    /// Runs at the end of InitGeneralObjects, so the pools and config exist before any RefreshUI.
    /// </summary>
    void OnInit()
    {
        m_Config = Manager<ConfigManager>.Instance.GetTbTotalRechargeConfig().DataList;
        showList = new Dictionary<int, Com_AccumulatedRechargeList>();
        m_DataList = new List<AccumulatedRecharge>();

    }

    /// <summary>
    /// Releases pooled rows and stops the timer. The pools are null afterwards, so RefreshUI cannot
    /// run again until the object is rebound.
    /// </summary>
    void OnClear()
    {
        m_Config = null;
        foreach(Com_AccumulatedRechargeList item in showList.Values)
        {
            item.ClearGeneralObjects();
        }
        showList.Clear();
        showList = null;
        m_Timer?.Destroy();
        m_Timer = null;
        m_DataList.Clear();
        m_DataList = null;
    }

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
    /// Binds by ReferenceMap position 0 to 6, so the prefab order must stay fixed. Entry 5 serves
    /// as the row template that RefreshUI clones.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_ActivityTime = objs[0] as TextMeshProUGUI;
        m_Txt_RemainingTime = objs[1] as TextMeshProUGUI;
        m_Img_Icon = objs[2] as Image;
        m_Txt_Accumulated = objs[3] as TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_AccumulatedRechargeList = new Com_AccumulatedRechargeList();
        m_Com_AccumulatedRechargeList.InitGeneralObjects(objs[5] as ExportUI);
        m_URollv_Infos = objs[6] as ScrollRect;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;

        m_Txt_ActivityTime = null;
        m_Txt_RemainingTime = null;
        m_Img_Icon = null;
        m_Txt_Accumulated = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Com_AccumulatedRechargeList.ClearGeneralObjects();
        m_Com_AccumulatedRechargeList = null;
        m_URollv_Infos = null;
    }

    /// <summary>
    /// Hides all pooled rows, then shows one per sorted entry and creates rows on demand. Entries
    /// beyond the config count are skipped.
    /// </summary>
    public void RefreshUI(Proto_SC_Activity info, string uid)
    {
        m_Uid = uid;

        foreach (Com_AccumulatedRechargeList item in showList.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
        m_Info = info;
        // The end time is treated as seconds on the same scale as TimeManager.GetServerTime, since
        // the difference below goes to TimeSpan.FromSeconds.
        m_EndTime = info.Time.ToInt();
        m_Txt_Accumulated.text = (info.SevenDaysIntegral).ToString();
        SortList(info);
        for (int i = 0; i < m_DataList.Count; i++)
        {
            if (m_Config.Count > i)
            {
                Com_AccumulatedRechargeList panel = null;
                if (showList.ContainsKey(i))
                {
                    panel = showList[i];

                }
                else
                {
                    panel = new Com_AccumulatedRechargeList();
                    GameObject obj = GameObject.Instantiate(m_Com_AccumulatedRechargeList.collector.gameObject, m_URollv_Infos.content);
                    panel.InitGeneralObjects(obj);
                    showList.Add(i, panel);
                }
                panel.Show(m_DataList[i],m_Uid, info);
                panel.collector.gameObject.SetActive(true);
            }
        }

        int time = TimeManager.GetServerTime();
        // Example: an end of 1,000,000 and a server time of 913,600 leave 86,400 seconds, shown as
        // 01天:00:00:00.
        int endTimeNum = m_EndTime - time;
        if (endTimeNum > 0)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(endTimeNum);
            m_Txt_RemainingTime.text = "活动倒计时:" + timeSpan.Days.ToString("D2") + "天:" + timeSpan.Hours.ToString("D2") + ":"
                + timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2");
            if (m_Timer == null)
            {
                // The loop count is set to the remaining seconds because OnTimeCountDown reads the
                // timer's current loop count as the seconds left. An existing timer is reset
                // rather than a second one created.
                m_Timer = Timer.Create(OnTimeCountDown, 1, endTimeNum, false, 1);
            }else
            {
                m_Timer.SetLoop(endTimeNum);
            }
            m_Timer.ReStart();
        }
        else
        {
            m_Txt_RemainingTime.text = "活动倒计时:已结束";
        }
    }

    /// <summary>
    /// Pairs state i with config row i up to the shorter of the two lists. States 0 and 1 keep
    /// their order, and state 2 moves to the end; for example, states [2, 1, 0] give rows 1, 2, 0.
    /// </summary>
    private void SortList(Proto_SC_Activity rInfo)
    {
        List<AccumulatedRecharge> getList = new List<AccumulatedRecharge>();
        m_DataList.Clear();
        AccumulatedRecharge temp = new AccumulatedRecharge();
        for (int i = 0; i < rInfo.SevenDaysBox.Count; i++)
        {// 0不可领取 1可领取 2已领取
            if (m_Config.Count > i)
            {
                temp.state = rInfo.SevenDaysBox[i];
                temp.config = m_Config[i];
                if (rInfo.SevenDaysBox[i] == 2)
                {
                    getList.Add(temp);
                }
                else
                {
                    m_DataList.Add(temp);
                }
            }
        }

        if (getList.Count > 0)
        {
            for (int j = 0; j < getList.Count; j++)
            {
                m_DataList.Add(getList[j]);
            }
        }
    }

    /// <summary>
    /// Redraws the countdown from the timer's remaining loop count and shows the ended text once it
    /// reaches zero.
    /// </summary>
    private void OnTimeCountDown()
    {
        if (m_Timer.CurLoopTimes > 0)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(Convert.ToDouble(m_Timer.CurLoopTimes));
            m_Txt_RemainingTime.text = "活动倒计时:" + timeSpan.Days.ToString("D2") + "天:" + timeSpan.Hours.ToString("D2") + ":"
                + timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2");
        }
        else
        {
            m_Txt_RemainingTime.text = "活动倒计时:已结束";
        }
    }


}

/// <summary>
/// One reward row: a progress bar toward the tier's NeedScore, award slots pooled by position, and
/// a claim button whose look follows the tier state.
/// </summary>
public class Com_AccumulatedRechargeList : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_accumulatedrechargelist.prefab";

    //ui代码
    public ReferenceCollector collector;


    public ScrollRect m_URollv_AwardsList;
    public Com_Item m_Com_Item;
    public CustomButton m_Btn_Submit;
    public Image m_Img_MoneyIcon;
    public Image m_Img_Money;
    public TextMeshProUGUI m_Txt_Money;
    public Image m_Img_Receive;

    int m_ActivityId = -1;
    private string m_Uid;

    private Dictionary<int, Com_Item> itemList;
    /// <summary>
    /// Child named "dot" under the claim button, shown only when the tier can be claimed.
    /// </summary>
    GameObject redDot;

    private int m_Id;
    private int m_needScore;

    /// <summary>
    /// Needs m_Btn_Submit bound, so it runs after the field assignments; the click listener is
    /// added once per row object.
    /// </summary>
    void OnInit()
    {
        itemList = new Dictionary<int, Com_Item>();
        redDot = m_Btn_Submit.transform.Find("dot").gameObject;
        m_Btn_Submit.onClick.AddListener(OnClickSubmitBtn);
    }

    void OnClear()
    {
       
        foreach (Com_Item item in itemList.Values)
        {
            item.ClearGeneralObjects();
        }

        itemList.Clear();
        itemList = null;
    }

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

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_URollv_AwardsList = objs[0] as ScrollRect;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[1] as ExportUI);
        m_Btn_Submit = objs[2] as CustomButton;
        m_Img_MoneyIcon = objs[3] as Image;
        m_Img_Money = objs[4] as Image;
        m_Txt_Money = objs[5] as TextMeshProUGUI;
        m_Img_Receive = objs[6] as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;

        m_URollv_AwardsList = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Btn_Submit = null;
        m_Img_MoneyIcon = null;
        m_Img_Money = null;
        m_Txt_Money = null;
        m_Img_Receive = null;
    }
    /// <summary>
    /// Example: a total of 300 against a NeedScore of 500 shows 300/500 and fills 0.6. A total
    /// above the need gives a ratio over 1, which Image.fillAmount clamps to a full bar.
    /// </summary>
    public void Show(AccumulatedRecharge data, string uid,Proto_SC_Activity info)
    {
        m_Uid = uid;
        m_ActivityId = info.ActivityId;
        m_Id = data.config.Id;
        m_needScore = data.config.NeedScore;
        m_Txt_Money.text = string.Format("{0}/{1}", info.SevenDaysIntegral, m_needScore);
        m_Img_Money.fillAmount = (float)info.SevenDaysIntegral / (float)m_needScore;
        RefreshState(data.state);

        foreach (Com_Item item in itemList.Values)
        {
            item.collector.gameObject.SetActive(false);
        }

        // Award slots are reused by index; slots beyond this tier's award count stay hidden by the
        // loop above.
        for (int i = 0; i < data.config.GoAward.Count; i++)
        {
            Com_Item item = null;
            Award_s award = data.config.GoAward[i];
            if (itemList.ContainsKey(i))
            {
                item = itemList[i];
            }
            else
            {
                item = new Com_Item();
                GameObject obj = GameObject.Instantiate(m_Com_Item.collector.gameObject, m_URollv_AwardsList.content);
                item.InitGeneralObjects(obj);
                itemList.Add(i, item);
            }

            // Type 1 awards show an item that opens a tooltip on click. Listeners are cleared
            // first because pooled slots are reused across Show calls, and award is declared
            // inside the loop, so each lambda captures its own award.
            if (award.Type == 1)
            {
                item.SetDataById(award.Id, award.Count, false, false);
                item.m_Button.onClick.RemoveAllListeners();
                item.m_Button.onClick.AddListener(()=> Manager<ItemManager>.Instance.ShowItemTemplate(award.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f)));
            }
            else if (award.Type == 3)//金币
            {
                // Currency awards look up the currency table by award Id; an unknown id leaves the
                // slot empty.
                cfg.Currency.CurrencyTypeConfig currency = Manager<ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault(award.Id);
                if (currency != null)
                {
                    item.SetCurrenyData(currency.Image, award.Count, award.Id);
                    item.m_Button.onClick.RemoveAllListeners();
                }
                else
                {
                    item.SetEmpty();
                }
            }
            item.collector.gameObject.SetActive(true);
        }
    }

 

    /// <summary>
    /// State 0 shows a disabled grey button and state 1 an enabled button with the red dot. Any
    /// other value hides the button and shows the received mark.
    /// </summary>
    public void RefreshState(int state)
    {
        Image btnImg = m_Btn_Submit.GetComponent<Image>();
        if (state == 0)//不可领取
        {
            redDot.gameObject.SetActive(false);
            m_Btn_Submit.enabled = false;
            m_Btn_Submit.Title.text = "未达成";
            btnImg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/btn_little_hui.png");
            m_Btn_Submit.Title.color = new Color32(255, 255, 255, 255);
            m_Img_Receive.gameObject.SetActive(false);
            m_Btn_Submit.gameObject.SetActive(true);
            
        }
        else if (state == 1)
        {
            redDot.gameObject.SetActive(true);
            m_Btn_Submit.enabled = true;
            m_Btn_Submit.Title.text = "领 取";
            btnImg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/btn_little_lv.png");
            m_Btn_Submit.Title.color = new Color32(44, 101, 111, 255);
            m_Img_Receive.gameObject.SetActive(false);
            m_Btn_Submit.gameObject.SetActive(true);
        }
        else
        {
            m_Img_Receive.gameObject.SetActive(true);
            m_Btn_Submit.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Sends the claim request for this row's config Id and activity; the row's state is not
    /// changed here.
    /// </summary>
    private void OnClickSubmitBtn()
    {
        Manager<ActivityManager>.Instance.SendActivity("累充奖励领取", m_Uid, m_Id, m_ActivityId, "", 0);
        
    }


    

}
