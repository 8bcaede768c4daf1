/*
 * Shows the guild-battle signup panel for one zone: who occupies it, which families have signed
 * up, and the entry times the player can pick from. Open stores the battle data, and OnShow wires
 * the buttons and the FamilyManager event, builds the time choices, then calls RefreshUI. A
 * FamilyBattle event replaces the data and redraws the panel. The scroll list asks
 * RankListCellCallback to fill each visible cell, and the Start button sends a signup with the
 * chosen time index and zone.
 */
using System;
using System.Collections.Generic;
using Text = UnityEngine.UI.Text;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
using Transform = UnityEngine.Transform;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using DG.Tweening.Core;
using cfg;
using cfg.Active;


public class FamilyPVPPanel : UIPanel, IUIGeneral
{
	 public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familypvppanel.prefab";
	 public ReferenceCollector collector;
	 public CustomButton m_Btn_Close;
	 public TextMeshProUGUI m_Txt_Title;
	 public GameObject m_Obj_TabList;
	 public CustomToggle m_Tog_Tab_1;
	 public CustomToggle m_Tog_Tab_2;
	 public CustomToggle m_Tog_Tab_3;
	 public CustomToggle m_Tog_Tab_4;
	 public CustomToggle m_Tog_Tab_5;
	 public Com_Mulit m_Com_Mulit;
	 public GameObject m_Obj_Default;
	 public Image m_Img_Arae;
	 public TextMeshProUGUI m_Txt_AraeName;
	 public TextMeshProUGUI m_Txt_Occupater;
	 public Image m_Img_FamilyIcon;
	 public GameObject m_Obj_EmptyFamily;
	 public TextMeshProUGUI m_Txt_CongregationNum;
	 public TextMeshProUGUI m_Txt_FamilyTxt;
	 public TextMeshProUGUI m_Txt_PresidentName;
	 public GameObject m_Obj_Rank;
	 public LoopGridScroll m_GRoll_RankList;
	 public Com_FamilyRankListPrefab m_Com_FamilyRankListPrefab;
	 public Com_Empty m_Com_RankEmpty;
	 public TextMeshProUGUI m_Txt_Challenger;
	 public Image m_Img_StartTime;
	 public TextMeshProUGUI m_Txt_StartTime;
	 public TMP_Dropdown m_Drd_StartTime;
	 public Com_TipBtn m_Com_TipBtn;
	 public CustomButton m_Btn_Start;
	 public Com_Currency m_Currency;
	
	 public string GetResPath()
	{
			return RESPATH;
	}

	 public void InitGeneralObjects(GameObject collectorObj)
	{
			ReferenceCollector tCollector = collectorObj.GetComponent<ReferenceCollector>();
			if (tCollector != null)
			{
					InitGeneralObjects(tCollector);
			}
	}

	 /// <summary>
	 /// Reads each widget by its fixed position in ReferenceMap, so the prefab's collector order
	 /// must match these indices exactly. A slot holding the wrong type turns into null through
	 /// `as`. Nested widgets get a fresh wrapper that binds its own ExportUI collector.
	 /// </summary>
	 public void InitGeneralObjects(ReferenceCollector collector)
	{
			this.collector = collector;
			Object[] objs = collector.ReferenceMap;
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
			m_Img_Arae = objs[10] as Image;
			m_Txt_AraeName = objs[11] as TextMeshProUGUI;
			m_Txt_Occupater = objs[12] as TextMeshProUGUI;
			m_Img_FamilyIcon = objs[13] as Image;
			m_Obj_EmptyFamily = objs[14] as GameObject;
			m_Txt_CongregationNum = objs[15] as TextMeshProUGUI;
			m_Txt_FamilyTxt = objs[16] as TextMeshProUGUI;
			m_Txt_PresidentName = objs[17] as TextMeshProUGUI;
			m_Obj_Rank = objs[18] as GameObject;
			m_GRoll_RankList = objs[19] as LoopGridScroll;
			m_Com_FamilyRankListPrefab = new Com_FamilyRankListPrefab();
			m_Com_FamilyRankListPrefab.InitGeneralObjects(objs[20] as ExportUI);
			m_Com_RankEmpty = new Com_Empty();
			m_Com_RankEmpty.InitGeneralObjects(objs[21] as ExportUI);
			m_Txt_Challenger = objs[22] as TextMeshProUGUI;
			m_Img_StartTime = objs[23] as Image;
			m_Txt_StartTime = objs[24] as TextMeshProUGUI;
			m_Drd_StartTime = objs[25] as TMP_Dropdown;
			m_Com_TipBtn = new Com_TipBtn();
			m_Com_TipBtn.InitGeneralObjects(objs[26] as ExportUI);
			m_Btn_Start = objs[27] as CustomButton;
			m_Currency = new Com_Currency();
			m_Currency.InitGeneralObjects(objs[28] as ExportUI);
	}

	 /// <summary>
	 /// Only valid after InitGeneralObjects, because the nested wrappers are cleared through their
	 /// own ClearGeneralObjects before the fields are dropped.
	 /// </summary>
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
			m_Img_Arae = null;
			m_Txt_AraeName = null;
			m_Txt_Occupater = null;
			m_Img_FamilyIcon = null;
			m_Obj_EmptyFamily = null;
			m_Txt_CongregationNum = null;
			m_Txt_FamilyTxt = null;
			m_Txt_PresidentName = null;
			m_Obj_Rank = null;
			m_GRoll_RankList = null;
			m_Com_FamilyRankListPrefab.ClearGeneralObjects();
			m_Com_FamilyRankListPrefab = null;
			m_Com_RankEmpty.ClearGeneralObjects();
			m_Com_RankEmpty = null;
			m_Txt_Challenger = null;
			m_Img_StartTime = null;
			m_Txt_StartTime = null;
			m_Drd_StartTime = null;
			m_Com_TipBtn.ClearGeneralObjects();
			m_Com_TipBtn = null;
			m_Btn_Start = null;
			m_Currency.ClearGeneralObjects();
			m_Currency = null;
	}





	/// <summary>
	/// The selected row of the start-time dropdown, sent as-is by OnClickStartCallback; it stays 0
	/// until the player picks another option.
	/// </summary>
	private int m_Index;
    private Proto_SC_FamilyBattle m_Data;
    /// <summary>
    /// Cell wrappers cached by the hash code of each scroll cell's GameObject, so a recycled cell
    /// reuses the wrapper bound on its first use.
    /// </summary>
    private Dictionary<int, Com_FamilyRankListPrefab> m_rankList;

    private DateTime singTime;
    /// <summary>
    /// Ends up as the date of the last "enter" timer entry for this zone, and is used in the
    /// default start-time text when nobody occupies the zone.
    /// </summary>
    private DateTime enterTime;
    
    public FamilyPVPPanel()
        : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None) { customRepelGroupId = (int)EUIRepelGroup.ALL; }
    
    /// <summary>
    /// The data must be stored before the panel shows, since OnShow, SetTimeData and RefreshUI all
    /// dereference m_Data without a null check.
    /// </summary>
    public void Open(Proto_SC_FamilyBattle data)
    {
        m_Data = data;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "公会争霸";
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Start.onClick.AddListener(OnClickStartCallback);
        TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEventCallback));
        m_rankList = new Dictionary<int, Com_FamilyRankListPrefab>();
        singTime = DateTime.Now;
        enterTime = DateTime.Now;

        // Fills the dropdown before its listener is attached and before the value is set to 0, so
        // the first option lines up with m_Index's starting value.
        SetTimeData();
        m_Drd_StartTime.onValueChanged.AddListener(StartTimeCallback);
        m_Drd_StartTime.value = 0;
        
        // The scroll calls this for each cell it needs to fill, so the handler must be set before
        // RefreshUI calls Load.
        m_GRoll_RankList.OnCellValid = RankListCellCallback;
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Data = null;
        // Releases every cached cell wrapper before the cache is dropped; OnShow builds a new one
        // the next time the panel shows.
        foreach (var item in m_rankList)
        {
            item.Value.ClearGeneralObjects();
        }
        m_rankList.Clear();
        m_rankList = null;
    }

    private void OnEventCallback(FamilyEventType type, object rObj)
    {
        if (type == FamilyEventType.FamilyBattle)
        {
            m_Data = (Proto_SC_FamilyBattle)rObj;
            RefreshUI();
        }
    }

    /// <summary>
    /// Scans every battle-timer entry for this zone. Each "enter" entry adds one dropdown option,
    /// dated by GetNearestDateByWeek from its weekday and hour. The zone's occupancy then decides
    /// what the player sees: the dropdown when a family holds the zone, otherwise a fixed label
    /// built from BattleBaseConfig.DefaultEnterTime.
    /// </summary>
    private void SetTimeData()
    {
        foreach (var item in Manager<FamilyManager>.Instance.FamilyBattleTimerConfig)
        {
            if (m_Data.Zone == item.Land)
            {
                if (item.State == "enter")
                {
                    enterTime = TimeManager.GetNearestDateByWeek(item.Timer["wday"], item.Timer["hour"]);
                    m_Drd_StartTime.options.Add(new TMP_Dropdown.OptionData(string.Format("{0}月{1}日 {2}:{3}",
                        enterTime.Month, enterTime.Day, item.Timer["hour"], item.Timer["min"])));
                }
                if (item.State == "sing")
                {
                    singTime = TimeManager.GetNearestDateByWeek(item.Timer["wday"], item.Timer["hour"]).AddHours(item.Timer["hour"]).AddMinutes(item.Timer["min"]).AddSeconds(item.Timer["sec"]);
                }
            }
        }

        if(m_Data.OccupyFamily != null && !string.IsNullOrEmpty(m_Data.OccupyFamily.FamilyName))
        {
            m_Drd_StartTime.gameObject.SetActive(true);
            m_Img_StartTime.gameObject.SetActive(false);
        }
        else
        {
            m_Drd_StartTime.gameObject.SetActive(false);
            m_Img_StartTime.gameObject.SetActive(true);

            // DefaultEnterTime[0] and [1] are printed as two-digit hour and minute, so values 9
            // and 5 give "09:05" after the month and day of enterTime.
            m_Txt_StartTime.text = string.Format("{0}月{1}日 {2:00}:{3:00}", enterTime.Month, enterTime.Day
                , Manager<FamilyManager>.Instance.BattleBaseConfig.DefaultEnterTime[0], 
                Manager<FamilyManager>.Instance.BattleBaseConfig.DefaultEnterTime[1]);
        }
    }

    /// <summary>
    /// A zone counts as occupied only when OccupyFamily is non-null and has a non-empty name. It
    /// fills the occupier card, or the placeholder text with the empty-family view. The signed-list
    /// check runs afterwards, so it always has the last word on whether the rank list or its empty
    /// view is visible.
    /// </summary>
    private void RefreshUI()
    {
        if (m_Data.OccupyFamily !=  null && !string.IsNullOrEmpty(m_Data.OccupyFamily.FamilyName))
        {
            m_Txt_FamilyTxt.text = m_Data.OccupyFamily.FamilyName;
            m_Txt_PresidentName.text = m_Data.OccupyFamily.LeaderName;
            m_Txt_CongregationNum.text = string.Format("{0}/{1}", m_Data.OccupyFamily.FamilyNum, m_Data.OccupyFamily.FamilyMaxNum);
            m_Obj_EmptyFamily.SetActive(false);
            m_Img_FamilyIcon.gameObject.SetActive(true);
            // The icon path is built from the family's image number, so FamilyImage 3 loads
            // "img_3.png" from the family atlas folder.
            SpriteLoaderExtension.LoadSpriteFromProject(m_Img_FamilyIcon, string.Format("assets/res/art/ui/atlastex/family/img_{0}.png",
            m_Data.OccupyFamily.FamilyImage), null, false, true);
        }
        else
        {
            m_Txt_FamilyTxt.text = "无";
            m_Txt_PresidentName.text = "无";
            m_Txt_CongregationNum.text ="无";
            m_Obj_EmptyFamily.SetActive(true);
            m_Img_FamilyIcon.gameObject.SetActive(false);
            m_Com_RankEmpty.collector.gameObject.SetActive(true);
            m_GRoll_RankList.gameObject.SetActive(false);
        }

        if(m_Data.SignedFamilyList != null && m_Data.SignedFamilyList.Count > 0)
        {
            m_Com_RankEmpty.collector.gameObject.SetActive(false);
            m_GRoll_RankList.gameObject.SetActive(true);
            // Loads one cell per signed family, and RankListCellCallback fills each cell from
            // SignedFamilyList by the same index.
            m_GRoll_RankList.Load(m_Data.SignedFamilyList.Count, 0);
            
        }
        else
        {
            m_Com_RankEmpty.collector.gameObject.SetActive(true);
            m_GRoll_RankList.gameObject.SetActive(false);
        }

        // Each of zones 1 to 3 gets its own name suffix after the current floor name and its own
        // marker position; any other zone number leaves the previous text and position unchanged.
        if (m_Data.Zone == 1)
        {
            m_Txt_AraeName.text = MapManager.instance.currentFloorName + "东区";
            m_Img_Arae.transform.localPosition = new Vector3(220, 85, 0);
        }
        else if (m_Data.Zone == 2)
        {
            m_Txt_AraeName.text = MapManager.instance.currentFloorName + "西区";
            m_Img_Arae.transform.localPosition = new Vector3(0, 90, 0);
        }
        else if (m_Data.Zone == 3)
        {
            m_Txt_AraeName.text = MapManager.instance.currentFloorName + "南区";
            m_Img_Arae.transform.localPosition = new Vector3(-15, -85, 0);
        }

    }

    /// <summary>
    /// Looks up the wrapper for this cell by the GameObject's hash code and binds a new one only on
    /// the first visit. rIndex must be below SignedFamilyList.Count, which RefreshUI passed to
    /// Load.
    /// </summary>
    private void RankListCellCallback(int rIndex, GameObject rObj)
    {
        int index = rIndex;
        int hashCode = rObj.GetHashCode();
        Com_FamilyRankListPrefab tCom;
        if (m_rankList.ContainsKey(hashCode))
        {
            tCom = m_rankList[hashCode];
        }
        else
        {
            tCom = new Com_FamilyRankListPrefab();
            tCom.InitGeneralObjects(rObj);

            m_rankList.Add(hashCode, tCom);
        }
        tCom.collector.gameObject.SetActive(true);
        tCom.SetData(m_Data.SignedFamilyList[index], index);
    }

	/// <summary>
	/// Sends the dropdown index rather than a time value, alongside the panel's zone, so the index
	/// order must match the order in which SetTimeData added the options.
	/// </summary>
	private void OnClickStartCallback()
	{
		Manager<FamilyManager>.Instance.SendFamilyBattle("比赛报名", m_Index, m_Data.Zone, "", "",0,0);
	}
	
    private void StartTimeCallback(int index)
	{
		m_Index = index;
	}
}
