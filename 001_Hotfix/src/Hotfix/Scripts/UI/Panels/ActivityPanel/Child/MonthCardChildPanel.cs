/*
 * Runs the month-card child panel. It shows the card description, the time left or an inactive
 * notice, a daily reward list and a daily claim button. It sends activity requests to claim and to
 * switch automatic card destruction. Open stores the activity data and uid. OnShow loads the card
 * config, wires the buttons, sets the toggle from TqkDele and fills the reward list with pooled
 * Com_PetAndItem clones keyed by index. ResetGetBtn lets an outside caller show or hide the claim
 * button for the matching uid only.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Active;
using Elravex;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ConfigManager = cfg.ConfigManager;
using TimeSpan = System.TimeSpan;

public class MonthCardChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/monthcardchildpanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Describe;
    public TextMeshProUGUI m_Txt_Money;
    public CustomButton m_Btn_Active;
    public TextMeshProUGUI m_Txt_TimeLeft;
    public Com_TipBtn m_Com_TipBtn;
    public Button m_Btn_DestroyCard;
    public Toggle m_UTog_DestroyCard;
    public Com_PetAndItem m_Com_PetAndItem;
    public CustomButton m_Btn_Get;
    public ScrollRect m_URollv_AwardList;

    private Proto_SC_Activity m_Info;
    private string m_Uid;
    
    private TbAdvVipCardConfig m_Config;

    /// <summary>
    /// Reward cells keyed by their index in DayGet, reused on later builds and released in
    /// OnDestroy.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> m_AwardBtn;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Without a ReferenceCollector on the object no field is bound.
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
            InitGeneralObjects(_collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Each ReferenceMap slot maps to one fixed field, so reordering the prefab's references
        // binds the wrong objects; entries 4 and 7 are wrapped as ExportUI into new components.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_Describe = objs[0] as TextMeshProUGUI;
        m_Txt_Money = objs[1] as TextMeshProUGUI;
        m_Btn_Active = objs[2] as CustomButton;
        m_Txt_TimeLeft = objs[3] as TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[4] as ExportUI);
        m_Btn_DestroyCard = objs[5] as Button;
        m_UTog_DestroyCard = objs[6] as Toggle;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[7] as ExportUI);
        m_Btn_Get = objs[8] as CustomButton;
        m_URollv_AwardList = objs[9] as ScrollRect;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Describe = null;
        m_Txt_Money = null;
        m_Btn_Active = null;
        m_Txt_TimeLeft = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_DestroyCard = null;
        m_UTog_DestroyCard = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Btn_Get = null;
        m_URollv_AwardList = null;
    }

    public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
    {
        m_Info = info;
        m_Uid = uid;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Config = Manager<ConfigManager>.Instance.GetTbAdvVipCardConfig();
        m_AwardBtn = new Dictionary<int, Com_PetAndItem>();
        m_Txt_Describe.text = m_Config.Message;
        m_Btn_Active.onClick.AddListener(OnClickActive);
        // The toggle mirrors TqkDele only here; pressing the destroy button sends a request but
        // leaves the toggle as set.
        m_UTog_DestroyCard.isOn = m_Info.TqkDele;
        m_Btn_DestroyCard.onClick.AddListener(OnDestroyCardCallback);
        RefreshLeftTime();
        RefreshDayilyAwards();
        // The claim button is visible only while TqkbDay is false.
        m_Btn_Get.gameObject.SetActive(!m_Info.TqkbDay);
        m_Btn_Get.onClick.AddListener(OnClickGet);
    }

    protected override void OnDestroy()
    {
        foreach (Com_PetAndItem PandIs in m_AwardBtn.Values)
        {
            PandIs.ClearGeneralObjects();
        }

        m_AwardBtn.Clear();
        m_AwardBtn = null;
    }

    private void RefreshLeftTime()
    {
        // TqkTime is an absolute end time, so a negative remainder means no active card; exactly 0
        // still takes the countdown branch and shows all zeros.
        int time = m_Info.TqkTime - TimeManager.GetServerTime();
        if (time < 0)
        {
            m_Txt_TimeLeft.text = "未激活";
        }
        else
        {
            TimeSpan ts = TimeSpan.FromSeconds(time);
            m_Txt_TimeLeft.text = $"{ts.Days:D2}天{ts.Hours:D2}小时{ts.Minutes:D2}分";
        }
    }

    private void OnClickActive()
    {
        Manager<ActivityManager>.Instance.GotoBuyMonthCard();
        // The whole activity panel is closed after handing off to the purchase flow.
        UIManager.GetUIPanel<ActivityPanel>().Close();
    }

    private void OnDestroyCardCallback()
    {
        // Uses the same inactive test as RefreshLeftTime, so the setting can't be requested
        // without an active card.
        if (m_Info.TqkTime - TimeManager.GetServerTime() < 0)
        {
            Manager<NotifyManager>.Instance.Tip("还未开通月卡，不能设置!");
            return;
        }
        // The request string depends on the current TqkDele: one string when it is on, the other
        // when it is off.
        string str = m_Info.TqkDele ? "关闭自动销毁卡片" : "开启自动销毁卡片";
        Manager<ActivityManager>.Instance.SendActivity(str, m_Uid, 0, m_Info.ActivityId);
    }

    private void RefreshDayilyAwards()
    {
        List<Award_s> FLList = m_Config.DayGet;
        for (int i = 0; i < FLList.Count; i++)
        {
            Award_s awards = FLList[i];
            int index = i;
            Com_PetAndItem pAndI;
            // Cells are reused by index; a missing one is cloned from the m_Com_PetAndItem
            // template into the scroll content and added to the pool.
            if (m_AwardBtn.ContainsKey(index))
            {
                pAndI = m_AwardBtn[index];
            }
            else
            {
                pAndI = new Com_PetAndItem();
                GameObject pAndIObj = GameObject.Instantiate(m_Com_PetAndItem.collector.gameObject, m_URollv_AwardList.content);
                pAndI.InitGeneralObjects(pAndIObj);
                m_AwardBtn.Add(index,pAndI);
            }
            pAndI.SetData(awards);
            pAndI.collector.gameObject.SetActive(true);
        }
    }

    public void ResetGetBtn(bool get,string uid)
    {
        // Calls for any other uid are ignored, so one player's claim state never changes this
        // panel.
        if (uid == m_Uid)
        {
            m_Btn_Get.gameObject.SetActive(!get);
        }
    }

    private void OnClickGet()
    {
        Manager<ActivityManager>.Instance.SendActivity("领取每日奖励", m_Uid, 0, m_Info.ActivityId);
    }
}
