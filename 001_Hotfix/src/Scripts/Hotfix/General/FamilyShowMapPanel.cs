/*
 * Shows who occupies one zone in the family battle and lets family officers adjust its tax rate.
 * Open stores a Proto_SC_FamilyBattle message, then OnShow wires the buttons and the FamilyManager
 * event and calls RefreshUI to draw from m_Data. Each later FamilyBattle event replaces m_Data and
 * redraws. RefreshUI picks one of three views: an empty view when nobody holds the zone, a member
 * view with timers, income and tax controls when the player's own family holds it, or a summary
 * view for any other family. The add and subtract buttons move a 1-based index through the
 * configured tax list, and confirm sends that index to the server.
 */
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Bottom-layer panel whose widget fields are filled by InitGeneralObjects; OnShow and RefreshUI
/// dereference them without null checks.
/// </summary>
public class FamilyShowMapPanel : UIPanel, IUIGeneral
{
    //预制体路径
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familyshowmappanel.prefab";
    public string GetResPath()
    {
        return RESPATH;
    }

    // 组件导出的类
    public ReferenceCollector collector;
    // 组件信息
    public CustomButton m_Btn_Close; //Btn_Close
    public TextMeshProUGUI m_Txt_Title; //Txt_Title
    public GameObject m_Obj_TabList; //Obj_TabList
    public CustomToggle m_Tog_Tab_1; //Tog_Tab_1
    public CustomToggle m_Tog_Tab_2; //Tog_Tab_2
    public CustomToggle m_Tog_Tab_3; //Tog_Tab_3
    public CustomToggle m_Tog_Tab_4; //Tog_Tab_4
    public CustomToggle m_Tog_Tab_5; //Tog_Tab_5
    public Com_Mulit m_Com_Mulit; //Com_Mulit
    public GameObject m_Obj_Default; //Obj_Default
    public Image m_Img_DefautMap; //Img_DefautMap
    public GameObject m_Obj_Map; //Obj_Map
    public Image m_Img_Map; //Img_Map
    public GameObject m_Obj_Common; //Obj_Common
    public TextMeshProUGUI m_Txt_AreaName; //Txt_AreaName
    public TextMeshProUGUI m_Txt_FamilyName; //Txt_FamilyName
    public Image m_Img_FamilyIcon; //Img_FamilyIcon
    public TextMeshProUGUI m_Txt_FamilyTxt; //Txt_FamilyTxt
    public TextMeshProUGUI m_Txt_PresidentName; //Txt_PresidentName
    public TextMeshProUGUI m_Txt_CongregationNum; //Txt_CongregationNum
    public TextMeshProUGUI m_Txt_Days; //Txt_Days
    public GameObject m_Obj_FamilyMember; //Obj_FamilyMember
    public TextMeshProUGUI m_Txt_TimeRemaining; //Txt_TimeRemaining
    public TextMeshProUGUI m_Txt_TimeAll; //Txt_TimeAll
    public TextMeshProUGUI m_Txt_DamageLow; //Txt_DamageLow
    public TextMeshProUGUI m_Txt_DamageReductionLow; //Txt_DamageReductionLow
    public TextMeshProUGUI m_Txt_Revenue; //Txt_Revenue
    public TextMeshProUGUI m_Txt_IncomeAll; //Txt_IncomeAll
    public TextMeshProUGUI m_Txt_TaxRate; //Txt_TaxRate
    public GameObject m_Obj_DdjustTaxRate; //Obj_DdjustTaxRate
    public TextMeshProUGUI m_Txt_DdjustTaxRate; //Txt_DdjustTaxRate
    public CustomButton m_Btn_DdjustTaxRateAdd; //Btn_DdjustTaxRateAdd
    public CustomButton m_Btn_DdjustTaxRateSub; //Btn_DdjustTaxRateSub
    public CustomButton m_Btn_Confirm; //Btn_Confirm
    public Com_TipBtn m_Com_TipBtn; //Com_TipBtn
    public GameObject m_Obj_Empty; //Obj_Empty
    public TextMeshProUGUI m_Txt_Name; //Txt_Name
    public Com_Currency m_Currency; //Com_Currency

    /// <summary>
    /// Latest battle state for the shown zone. It is set by Open, replaced on each FamilyBattle
    /// event, and read by every refresh and by the confirm handler.
    /// </summary>
    private Proto_SC_FamilyBattle m_Data;
    /// <summary>
    /// Taken from FamilyManager in OnShow; its TaxRate list is the set of rates the adjust buttons
    /// step through.
    /// </summary>
    private cfg.Active.TbFamilyBattleNewBaseConfig m_Config;

    /// <summary>
    /// 1-based: the shown rate is TaxRate[m_TaxRateIndex - 1], and the button handlers keep it
    /// between 1 and TaxRate.Count. For example, TaxRate {5, 10, 15} with a current rate of 10
    /// gives index 2.
    /// </summary>
    private int m_TaxRateIndex;  // 不是税率,是税率下标
    /// <summary>
    /// If the object has no ReferenceCollector, nothing is bound and every widget field stays null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<global::ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds fields by position in ReferenceMap, so the slot order here must match the collector's
    /// order in the prefab; a wrong type in a slot makes that cast throw. Slots 8, 34 and 37 hold
    /// nested exports, which are wrapped in new component objects that bind their own widgets.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var what = collector.ReferenceMap;
        m_Btn_Close = (CustomButton)what[0]; //Btn_Close
        m_Txt_Title = (TextMeshProUGUI)what[1]; //Txt_Title
        m_Obj_TabList = (GameObject)what[2]; //Obj_TabList
        m_Tog_Tab_1 = (CustomToggle)what[3]; //Tog_Tab_1
        m_Tog_Tab_2 = (CustomToggle)what[4]; //Tog_Tab_2
        m_Tog_Tab_3 = (CustomToggle)what[5]; //Tog_Tab_3
        m_Tog_Tab_4 = (CustomToggle)what[6]; //Tog_Tab_4
        m_Tog_Tab_5 = (CustomToggle)what[7]; //Tog_Tab_5
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects((ExportUI)what[8]); //Com_Mulit
        m_Obj_Default = (GameObject)what[9]; //Obj_Default
        m_Img_DefautMap = (Image)what[10]; //Img_DefautMap
        m_Obj_Map = (GameObject)what[11]; //Obj_Map
        m_Img_Map = (Image)what[12]; //Img_Map
        m_Obj_Common = (GameObject)what[13]; //Obj_Common
        m_Txt_AreaName = (TextMeshProUGUI)what[14]; //Txt_AreaName
        m_Txt_FamilyName = (TextMeshProUGUI)what[15]; //Txt_FamilyName
        m_Img_FamilyIcon = (Image)what[16]; //Img_FamilyIcon
        m_Txt_FamilyTxt = (TextMeshProUGUI)what[17]; //Txt_FamilyTxt
        m_Txt_PresidentName = (TextMeshProUGUI)what[18]; //Txt_PresidentName
        m_Txt_CongregationNum = (TextMeshProUGUI)what[19]; //Txt_CongregationNum
        m_Txt_Days = (TextMeshProUGUI)what[20]; //Txt_Days
        m_Obj_FamilyMember = (GameObject)what[21]; //Obj_FamilyMember
        m_Txt_TimeRemaining = (TextMeshProUGUI)what[22]; //Txt_TimeRemaining
        m_Txt_TimeAll = (TextMeshProUGUI)what[23]; //Txt_TimeAll
        m_Txt_DamageLow = (TextMeshProUGUI)what[24]; //Txt_DamageLow
        m_Txt_DamageReductionLow = (TextMeshProUGUI)what[25]; //Txt_DamageReductionLow
        m_Txt_Revenue = (TextMeshProUGUI)what[26]; //Txt_Revenue
        m_Txt_IncomeAll = (TextMeshProUGUI)what[27]; //Txt_IncomeAll
        m_Txt_TaxRate = (TextMeshProUGUI)what[28]; //Txt_TaxRate
        m_Obj_DdjustTaxRate = (GameObject)what[29]; //Obj_DdjustTaxRate
        m_Txt_DdjustTaxRate = (TextMeshProUGUI)what[30]; //Txt_DdjustTaxRate
        m_Btn_DdjustTaxRateAdd = (CustomButton)what[31]; //Btn_DdjustTaxRateAdd
        m_Btn_DdjustTaxRateSub = (CustomButton)what[32]; //Btn_DdjustTaxRateSub
        m_Btn_Confirm = (CustomButton)what[33]; //Btn_Confirm
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects((ExportUI)what[34]); //Com_TipBtn
        m_Obj_Empty = (GameObject)what[35]; //Obj_Empty
        m_Txt_Name = (TextMeshProUGUI)what[36]; //Txt_Name
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects((ExportUI)what[37]); //Com_Currency
    }

    /// <summary>
    /// Nested components clear their own widget references before this panel drops them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Close = null; //Btn_Close
        m_Txt_Title = null; //Txt_Title
        m_Obj_TabList = null; //Obj_TabList
        m_Tog_Tab_1 = null; //Tog_Tab_1
        m_Tog_Tab_2 = null; //Tog_Tab_2
        m_Tog_Tab_3 = null; //Tog_Tab_3
        m_Tog_Tab_4 = null; //Tog_Tab_4
        m_Tog_Tab_5 = null; //Tog_Tab_5
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null; //Com_Mulit
        m_Obj_Default = null; //Obj_Default
        m_Img_DefautMap = null; //Img_DefautMap
        m_Obj_Map = null; //Obj_Map
        m_Img_Map = null; //Img_Map
        m_Obj_Common = null; //Obj_Common
        m_Txt_AreaName = null; //Txt_AreaName
        m_Txt_FamilyName = null; //Txt_FamilyName
        m_Img_FamilyIcon = null; //Img_FamilyIcon
        m_Txt_FamilyTxt = null; //Txt_FamilyTxt
        m_Txt_PresidentName = null; //Txt_PresidentName
        m_Txt_CongregationNum = null; //Txt_CongregationNum
        m_Txt_Days = null; //Txt_Days
        m_Obj_FamilyMember = null; //Obj_FamilyMember
        m_Txt_TimeRemaining = null; //Txt_TimeRemaining
        m_Txt_TimeAll = null; //Txt_TimeAll
        m_Txt_DamageLow = null; //Txt_DamageLow
        m_Txt_DamageReductionLow = null; //Txt_DamageReductionLow
        m_Txt_Revenue = null; //Txt_Revenue
        m_Txt_IncomeAll = null; //Txt_IncomeAll
        m_Txt_TaxRate = null; //Txt_TaxRate
        m_Obj_DdjustTaxRate = null; //Obj_DdjustTaxRate
        m_Txt_DdjustTaxRate = null; //Txt_DdjustTaxRate
        m_Btn_DdjustTaxRateAdd = null; //Btn_DdjustTaxRateAdd
        m_Btn_DdjustTaxRateSub = null; //Btn_DdjustTaxRateSub
        m_Btn_Confirm = null; //Btn_Confirm
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null; //Com_TipBtn
        m_Obj_Empty = null; //Obj_Empty
        m_Txt_Name = null; //Txt_Name
        m_Currency.ClearGeneralObjects();
        m_Currency = null; //Com_Currency
    }

    public FamilyShowMapPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// Stores the message before Open so it is already in place when OnShow calls RefreshUI.
    /// </summary>
    public void Open(Proto_SC_FamilyBattle data)
    {
        m_Data = data;

        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "占领";

        m_Config = Manager<FamilyManager>.Instance.BattleBaseConfig;

        // FamilyManager events are routed to OnEventCallback, and the handle returned by Add is
        // passed to TrustEventHandle.
        this.TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEventCallback));

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_DdjustTaxRateAdd.onClick.AddListener(OnClickDdjustTaxRateAddCallback);
        m_Btn_DdjustTaxRateSub.onClick.AddListener(OnClickDdjustTaxRateSubCallback);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirmCallback);

        // Starts at the first config entry. RefreshUI moves the index to the entry that matches
        // the current rate, but only when the player's family holds the zone.
        m_TaxRateIndex = 1;

        m_Txt_Name.text = MapManager.instance.currentFloorName;

        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Data = null;
        m_Config = null;
    }
    #region 事件
    /// <summary>
    /// Ignores every event type except FamilyBattle. For that type, rObj is cast directly to
    /// Proto_SC_FamilyBattle and the whole panel is redrawn from it.
    /// </summary>
    private void OnEventCallback(FamilyEventType type, object rObj)
    {
        if (type == FamilyEventType.FamilyBattle)
        {
            m_Data = (Proto_SC_FamilyBattle)rObj;

            RefreshUI();
        }
    }
    #endregion
    #region 方法
    /// <summary>
    /// Zones 1, 2 and 3 each set the area name to the current floor name plus a district suffix and
    /// load a matching map sprite. Any other zone leaves the previous text and sprite in place.
    /// </summary>
    private void RefreshUI()
    {
        if (m_Data.Zone == 1)
        {
            m_Txt_AreaName.text = MapManager.instance.currentFloorName + "东区";
            m_Img_Map.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/VerifyPictures/dong_qu.png");
        }
        else if (m_Data.Zone == 2)
        {
            m_Txt_AreaName.text = MapManager.instance.currentFloorName + "西区";
            m_Img_Map.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/VerifyPictures/xi_qu.png");
        }
        else if (m_Data.Zone == 3)
        {
            m_Txt_AreaName.text = MapManager.instance.currentFloorName + "南区";
            m_Img_Map.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/VerifyPictures/nan_qu.png");
        }

        // An OccupyFamilyId of 0 means no holder: only the empty view is shown, and OccupyFamily
        // is not read.
        if (m_Data.OccupyFamilyId == 0)
        {
            m_Obj_Common.gameObject.SetActive(false);
            m_Obj_FamilyMember.gameObject.SetActive(false);
            m_Obj_Empty.gameObject.SetActive(true);
        }
        else
        {
            m_Obj_Empty.gameObject.SetActive(false);

            m_Txt_FamilyName.text = m_Data.OccupyFamily.FamilyName;
            // The icon path is built from the family's image id; for example, image 3 loads
            // img_3.png.
            m_Img_FamilyIcon.LoadSpriteFromProject("assets/res/art/ui/atlastex/family/img_" + m_Data.OccupyFamily.FamilyImage + ".png");

            // When the player's own family holds the zone, the member view with timers, income and
            // tax controls replaces the summary view.
            if (m_Data.OccupyFamilyId == PlayerDataHolder.playerData.familyId)
            {
                m_Obj_Common.gameObject.SetActive(false);
                m_Obj_FamilyMember.gameObject.SetActive(true);

                int time = TimeManager.GetServerTime(); // 注释: 服务器时间
                // Uses only the first timer config whose Land matches this zone and whose State is
                // ready. If none matches, both time texts keep what they showed before.
                foreach (cfg.Active.FamilyBattleTimerListConfig config in Manager<FamilyManager>.Instance.FamilyBattleTimerConfig)
                {
                    if (config.Land == m_Data.Zone && config.State == "ready")
                    {
                        // Seconds until the nearest date for the config's wday and hour: its Unix
                        // time minus the server time, with a fixed 28800 also subtracted.
                        TimeSpan timeRemaining = TimeSpan.FromSeconds(((DateTimeOffset)TimeManager.GetNearestDateByWeek(config.Timer["wday"], config.Timer["hour"])).ToUnixTimeSeconds() - time - 28800);

                        // Only days, hours and minutes are shown, each padded to two digits. For
                        // example, 90061 seconds shows as 01天01时01分, and the leftover second is
                        // dropped.
                        m_Txt_TimeRemaining.text = string.Format("{0:D2}天{1:D2}时{2:D2}分", timeRemaining.Days, timeRemaining.Hours, timeRemaining.Minutes);

                        // Time held so far: server time minus OccupyTime, both in seconds.
                        TimeSpan timeAll = TimeSpan.FromSeconds(time - m_Data.OccupyTime);

                        m_Txt_TimeAll.text = string.Format("{0:D2}天{1:D2}时{2:D2}分", timeAll.Days, timeAll.Hours, timeAll.Minutes);

                        break;
                    }
                }

                m_Txt_DamageLow.text = string.Format("{0}%", m_Data.DamageDown);
                m_Txt_DamageReductionLow.text = string.Format("{0}%", m_Data.DefenceDown);
                m_Txt_Revenue.text = m_Data.TodayTax.ToString();
                m_Txt_IncomeAll.text = m_Data.TotalTax.ToString();
                m_Txt_TaxRate.text = string.Format("{0}%", m_Data.TaxRate);
                m_Txt_DdjustTaxRate.text = string.Format("{0}%", m_Data.TaxRate);

                // Stores the 1-based position of the config entry equal to the current rate. If
                // the rate is not in the list, the index keeps its earlier value.
                for (int i = 0; i < m_Config.TaxRate.Count; i++)
                {
                    if (m_Data.TaxRate == m_Config.TaxRate[i])
                    {
                        m_TaxRateIndex = i + 1;
                        break;
                    }
                }

                // The tax adjuster, confirm button and tip button are shown only for familyJob 3
                // and above.
                if (PlayerDataHolder.playerData.familyJob >= 3)
                {
                    m_Obj_DdjustTaxRate.gameObject.SetActive(true);
                    m_Btn_Confirm.gameObject.SetActive(true);
                    m_Com_TipBtn.collector.gameObject.SetActive(true);
                }
                else
                {
                    m_Obj_DdjustTaxRate.gameObject.SetActive(false);
                    m_Btn_Confirm.gameObject.SetActive(false);
                    m_Com_TipBtn.collector.gameObject.SetActive(false);
                }
            }
            else
            {
                // When another family holds the zone, the panel shows its name, leader, member
                // count as current/max, and whole days held.
                m_Obj_Common.gameObject.SetActive(true);
                m_Obj_FamilyMember.gameObject.SetActive(false);

                m_Txt_FamilyTxt.text = m_Data.OccupyFamily.FamilyName;
                m_Txt_PresidentName.text = m_Data.OccupyFamily.LeaderName;
                m_Txt_CongregationNum.text = string.Format("{0}/{1}", m_Data.OccupyFamily.FamilyNum, m_Data.OccupyFamily.FamilyMaxNum);

                m_Img_FamilyIcon.LoadSpriteFromProject("assets/res/art/ui/atlastex/family/img_" + m_Data.OccupyFamily.FamilyImage + ".png");

                TimeSpan timeAll = TimeSpan.FromSeconds(TimeManager.GetServerTime() - m_Data.OccupyTime);

                // Only the Days part is shown, so 47 hours held displays as 01天.
                m_Txt_Days.text = string.Format("{0:D2}天", timeAll.Days);
            }
        }
    }

    /// <summary>
    /// Steps to the next configured rate and clamps at the last entry. With TaxRate {5, 10, 15} at
    /// index 3, a click gives 4, which clamps back to 3 and still shows 15%. Only the adjust text
    /// changes; nothing is sent until confirm.
    /// </summary>
    private void OnClickDdjustTaxRateAddCallback()
    {
        m_TaxRateIndex++;

        if (m_Config.TaxRate.Count < m_TaxRateIndex)
        {
            m_TaxRateIndex = m_Config.TaxRate.Count;
        }

        m_Txt_DdjustTaxRate.text = string.Format("{0}%", m_Config.TaxRate[m_TaxRateIndex - 1]);
    }

    /// <summary>
    /// Steps to the previous rate and clamps at the first entry: from index 1 a click gives 0,
    /// which is reset to 1 and shows TaxRate[0].
    /// </summary>
    private void OnClickDdjustTaxRateSubCallback()
    {
        m_TaxRateIndex--;

        if (m_TaxRateIndex < 1)
        {
            m_TaxRateIndex = 1;
        }

        m_Txt_DdjustTaxRate.text = string.Format("{0}%", m_Config.TaxRate[m_TaxRateIndex - 1]);
    }

    /// <summary>
    /// Sends a request only when the selected rate differs from the current one. The server
    /// receives the 1-based index rather than the percentage, along with the zone, -1 and two empty
    /// strings.
    /// </summary>
    private void OnClickConfirmCallback()
    {
        if (m_Data.TaxRate != m_Config.TaxRate[m_TaxRateIndex - 1])
        {
            Manager<FamilyManager>.Instance.SendFamilyBattle("设置税率", -1, m_Data.Zone, "", "", m_TaxRateIndex);
        }
    }
    #endregion
}
