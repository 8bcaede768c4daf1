/*
 * Shows the family bank popup: bank level, the player's money against the level cap, coin and
 * crystal donation panels, donation-experience reward boxes and a donation log. All values come
 * from one Proto_SC_Family snapshot, which is set by Open and replaced on each FamilyBank event
 * from FamilyManager. After each replacement, RefreshUI repaints every section. Reward boxes and
 * donate buttons send requests through FamilyManager.SendFamily, and the server's reply arrives
 * back as another FamilyBank event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravex;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Proto;

public class FamilyBankPanel : UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familybankpanel.prefab";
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
	public TextMeshProUGUI m_Txt_BondLevel;
	public Image m_Img_Bond;
	public TextMeshProUGUI m_Txt_BondNum;
	public Com_TipBtn m_Com_TipBtn;
	public LoopGridScroll m_GRoll_Record;
	public TextMeshProUGUI m_Txt_RecordItem;
	public GameObject m_Obj_NoRecord;
	public TextMeshProUGUI m_Txt_DonateCount;
	public Image m_Img_PresonCoinIcon;
	public TextMeshProUGUI m_Txt_PresonCoinCount;
	public Image m_Img_FamilyCoinIcon;
	public TextMeshProUGUI m_Txt_FamilyCoinCount;
	public Com_Money m_Com_CoinMoney;
	public CustomButton m_Btn_CoinDonate;
	public TextMeshProUGUI m_Txt_CoinExperience;
	public TextMeshProUGUI m_Txt_DonateCrystalCount;
	public Image m_Img_PresonCrystalIcon;
	public TextMeshProUGUI m_Txt_PresonCrystalCount;
	public Image m_Img_FamilyCrystalIcon;
	public TextMeshProUGUI m_Txt_FamilyCrystalCount;
	public Com_Money m_Com_CrystalMoney;
	public CustomButton m_Btn_CrystalDonate;
	public TextMeshProUGUI m_Txt_CrystalExperience;
	public TextMeshProUGUI m_Txt_GetMoney;
	public Image m_Img_AwardSlider;
	public Com_AwardBox m_Com_AwardBox1;
	public Com_AwardBox m_Com_AwardBox2;
	public Com_AwardBox m_Com_AwardBox3;
	public Com_AwardBox m_Com_AwardBox4;
	public Com_Currency m_Currency;
	private Proto_SC_Family m_Info;
    private string m_Uid;
    /// <summary>
    /// Holds the four reward box components in display order, so config entry i maps to box i.
    /// </summary>
    private List<Com_AwardBox> m_Awards;
    /// <summary>
    /// Caches the text component of each reused log cell, keyed by GameObject instance ID.
    /// </summary>
    private Dictionary<int, TextMeshProUGUI> m_ItemDic;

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
	/// Slots are read by position in ReferenceMap, so this order must match the prefab's collector.
	/// Composite slots are wrapped in component objects that are initialised from the exported UI.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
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
		m_Txt_BondLevel = objs[10] as TextMeshProUGUI;
		m_Img_Bond = objs[11] as Image;
		m_Txt_BondNum = objs[12] as TextMeshProUGUI;
		m_Com_TipBtn = new Com_TipBtn();
		m_Com_TipBtn.InitGeneralObjects(objs[13] as ExportUI);
		m_GRoll_Record = objs[14] as LoopGridScroll;
		m_Txt_RecordItem = objs[15] as TextMeshProUGUI;
		m_Obj_NoRecord = objs[16] as GameObject;
		m_Txt_DonateCount = objs[17] as TextMeshProUGUI;
		m_Img_PresonCoinIcon = objs[18] as Image;
		m_Txt_PresonCoinCount = objs[19] as TextMeshProUGUI;
		m_Img_FamilyCoinIcon = objs[20] as Image;
		m_Txt_FamilyCoinCount = objs[21] as TextMeshProUGUI;
		m_Com_CoinMoney = new Com_Money();
		m_Com_CoinMoney.InitGeneralObjects(objs[22] as ExportUI);
		m_Btn_CoinDonate = objs[23] as CustomButton;
		m_Txt_CoinExperience = objs[24] as TextMeshProUGUI;
		m_Txt_DonateCrystalCount = objs[25] as TextMeshProUGUI;
		m_Img_PresonCrystalIcon = objs[26] as Image;
		m_Txt_PresonCrystalCount = objs[27] as TextMeshProUGUI;
		m_Img_FamilyCrystalIcon = objs[28] as Image;
		m_Txt_FamilyCrystalCount = objs[29] as TextMeshProUGUI;
		m_Com_CrystalMoney = new Com_Money();
		m_Com_CrystalMoney.InitGeneralObjects(objs[30] as ExportUI);
		m_Btn_CrystalDonate = objs[31] as CustomButton;
		m_Txt_CrystalExperience = objs[32] as TextMeshProUGUI;
		m_Txt_GetMoney = objs[33] as TextMeshProUGUI;
		m_Img_AwardSlider = objs[34] as Image;
		m_Com_AwardBox1 = new Com_AwardBox();
		m_Com_AwardBox1.InitGeneralObjects(objs[35] as ExportUI);
		m_Com_AwardBox2 = new Com_AwardBox();
		m_Com_AwardBox2.InitGeneralObjects(objs[36] as ExportUI);
		m_Com_AwardBox3 = new Com_AwardBox();
		m_Com_AwardBox3.InitGeneralObjects(objs[37] as ExportUI);
		m_Com_AwardBox4 = new Com_AwardBox();
		m_Com_AwardBox4.InitGeneralObjects(objs[38] as ExportUI);
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(objs[39] as ExportUI);
	}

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
		m_Txt_BondLevel = null;
		m_Img_Bond = null;
		m_Txt_BondNum = null;
		m_Com_TipBtn.ClearGeneralObjects();
		m_Com_TipBtn = null;
		m_GRoll_Record = null;
		m_Txt_RecordItem = null;
		m_Obj_NoRecord = null;
		m_Txt_DonateCount = null;
		m_Img_PresonCoinIcon = null;
		m_Txt_PresonCoinCount = null;
		m_Img_FamilyCoinIcon = null;
		m_Txt_FamilyCoinCount = null;
		m_Com_CoinMoney.ClearGeneralObjects();
		m_Com_CoinMoney = null;
		m_Btn_CoinDonate = null;
		m_Txt_CoinExperience = null;
		m_Txt_DonateCrystalCount = null;
		m_Img_PresonCrystalIcon = null;
		m_Txt_PresonCrystalCount = null;
		m_Img_FamilyCrystalIcon = null;
		m_Txt_FamilyCrystalCount = null;
		m_Com_CrystalMoney.ClearGeneralObjects();
		m_Com_CrystalMoney = null;
		m_Btn_CrystalDonate = null;
		m_Txt_CrystalExperience = null;
		m_Txt_GetMoney = null;
		m_Img_AwardSlider = null;
		m_Com_AwardBox1.ClearGeneralObjects();
		m_Com_AwardBox1 = null;
		m_Com_AwardBox2.ClearGeneralObjects();
		m_Com_AwardBox2 = null;
		m_Com_AwardBox3.ClearGeneralObjects();
		m_Com_AwardBox3 = null;
		m_Com_AwardBox4.ClearGeneralObjects();
		m_Com_AwardBox4 = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
	}

	/// <summary>
	/// Opens on the pop-up layer, with its custom repel group set to ALL.
	/// </summary>
	public FamilyBankPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
	{
		this.customRepelGroupId = (int)EUIRepelGroup.ALL;
	}

	/// <summary>
	/// The snapshot and its KUid are stored before base.Open, because RefreshUI in OnShow reads
	/// both.
	/// </summary>
	public void Open(Proto_SC_Family info)
	{
		m_Info = info;
		m_Uid = info.KUid;
		base.Open();
	}

	/// <summary>
	/// m_ItemDic, m_Awards and the scroll callback are all set before RefreshUI, which relies on
	/// them.
	/// </summary>
	protected override void OnShow()
	{
		m_Txt_Title.text = "银 行";
		m_Btn_Close.onClick.AddListener(Close);
		m_Btn_CoinDonate.onClick.AddListener(OnClickCoinDonateCallback);
		m_Btn_CrystalDonate.onClick.AddListener(OnClickCrystalDonateCallback);
		this.TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent));
		m_ItemDic = new Dictionary<int, TextMeshProUGUI>();
		m_Awards = new List<Com_AwardBox>() { m_Com_AwardBox1, m_Com_AwardBox2, m_Com_AwardBox3, m_Com_AwardBox4 };
		m_GRoll_Record.OnCellValid = OnCellValidCallback;
		RefreshUI();
	}
	
	protected override void OnDestroy()
	{
		m_Info = null;
		m_Awards.Clear();
		m_Awards = null;
		m_ItemDic.Clear();
		m_ItemDic = null;
	}
	
	/// <summary>
	/// Only FamilyBank events are handled. Each one replaces the whole snapshot and repaints.
	/// </summary>
	private void OnEvent(FamilyEventType type,object _obj)
	{
		switch (type)
		{
			case FamilyEventType.FamilyBank:
				var info = (Proto_SC_Family)_obj;
				m_Info = info;
				m_Uid = info.KUid;
				RefreshUI();
				break;
		}
	}
	
	/// <summary>
	/// Both configs are indexed by the current bank level, so a new level from an event switches
	/// the caps and rewards shown.
	/// </summary>
	private void RefreshUI()
	{
		m_Txt_BondLevel.text = string.Format("lv.{0}", m_Info.BuildingInfo.BankLevel);
        var levelCfg = Manager<FamilyManager>.Instance.BankLevelConfig[m_Info.BuildingInfo.BankLevel];
        var uplevelCfg= Manager<FamilyManager>.Instance.UplevelConfig[m_Info.BuildingInfo.BankLevel];
        // The MaxMoney check avoids dividing by zero. For example, Money 300 with MaxMoney 1200
        // gives a fill of 0.25. With no cap, the bar is empty but the text still shows both
        // numbers.
        if (levelCfg.MaxMoney>0)
        {
            m_Img_Bond.fillAmount = (float)m_Info.SelfInfo.Money / levelCfg.MaxMoney;
            m_Txt_BondNum.text = string.Format("{0}/{1}", m_Info.SelfInfo.Money, levelCfg.MaxMoney);
        }
        else
        {
            m_Img_Bond.fillAmount = 0;
            m_Txt_BondNum.text = string.Format("{0}/{1}", m_Info.SelfInfo.Money, levelCfg.MaxMoney);
        }

        m_Txt_DonateCount.text = string.Format("捐献次数<color=#E16427> {0}</color>/{1}", m_Info.SelfInfo.CoinDonateTimes, Manager<FamilyManager>.Instance.BaseConfig.DonateTimes);
        // The contribution and fund amounts are looked up in the level's reward dictionary by
        // fixed keys. The crystal block below follows the same pattern.
        m_Txt_PresonCoinCount.text = levelCfg.CoinDonateAward["贡献"].ToString();
        m_Txt_FamilyCoinCount.text = levelCfg.CoinDonateAward["资金"].ToString();
        // This becomes 1 once any coin donation has been made, and is shown as progress toward the
        // single daily bonus.
        int _currTimes0 = m_Info.SelfInfo.CoinDonateTimes < 1 ? 0 : 1;
        // ExpLast is divided by 3600 to turn seconds into hours. For example, 7200 becomes 2,
        // which prints as "02" under the 00 format.
        m_Txt_CoinExperience.text = string.Format("每日首次捐献可获得\n {0:00}小时{1}%经验加成（<color=#77C200>{2}</color>/1）", uplevelCfg.ExpLast / 3600f, uplevelCfg.ExpAdd, _currTimes0);
        m_Com_CoinMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, Manager<FamilyManager>.Instance.BaseConfig.CoinDonateCost, true, "#E16427", "#FF7E56");

        m_Txt_DonateCrystalCount.text = string.Format("捐献次数<color=#19AE67> {0}</color>/{1}", m_Info.SelfInfo.CrystalDonateTimes, Manager<FamilyManager>.Instance.BaseConfig.DonateTimes);
        m_Txt_PresonCrystalCount.text = levelCfg.CrystalDonateAward["贡献"].ToString();
        m_Txt_FamilyCrystalCount.text = levelCfg.CrystalDonateAward["资金"].ToString();
        int _currTimes1 = m_Info.SelfInfo.CrystalDonateTimes < 1 ? 0 : 1;
        m_Txt_CrystalExperience.text = string.Format("每日首次捐献可获得\n {0:00}小时{1}%经验加成（<color=#77C200>{2}</color>/1）", uplevelCfg.ExpLast / 3600f, uplevelCfg.ExpAdd, _currTimes1);
        m_Com_CrystalMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, Manager<FamilyManager>.Instance.BaseConfig.CrystalDonateCost, true, "#19AE67", "#FF7E56");

        m_Txt_GetMoney.text =string.Format("{0}", m_Info.SelfInfo.DonateExp);
        var awards = Manager<FamilyManager>.Instance.DonateExpAwardConfig;
        // Fill is measured against the last config entry's requirement. For example, DonateExp 150
        // against a final DonateExpNeed of 600 gives 0.25.
        m_Img_AwardSlider.fillAmount = (float)m_Info.SelfInfo.DonateExp /awards[awards.Count-1].DonateExpNeed;

        RefreshAward(awards);
        RefreRecord();

    }

    /// <summary>
    /// The log list and its placeholder are shown in place of each other, and the list loads one
    /// cell per entry from index 0.
    /// </summary>
    private void RefreRecord()
    {
        if(m_Info.DonateLogInfo.Count>0)
        {
            m_GRoll_Record.gameObject.SetActive(true);
            m_Obj_NoRecord.SetActive(false);
            m_GRoll_Record.Load(m_Info.DonateLogInfo.Count, 0);
        }
        else
        {
            m_GRoll_Record.gameObject.SetActive(false);
            m_Obj_NoRecord.SetActive(true);
        }
    }

    /// <summary>
    /// The cell's text component is fetched once and reused. The cell then shows the log entry's
    /// Info string at rIndex.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var instanceID = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(instanceID))
        {
            var component = rObj.GetComponent<TextMeshProUGUI>();
            m_ItemDic.Add(instanceID, component);
        }
        var info = m_Info.DonateLogInfo[rIndex];
        m_ItemDic[instanceID].text = info.Info;
    }

    /// <summary>
    /// Only as many config entries as there are boxes (four) are drawn, and any further entries are
    /// skipped.
    /// </summary>
    private void RefreshAward(List<cfg.Family.FamilyDonateExpAwardConfig> awardList)
    {
        for(int i=0;i<awardList.Count;i++)
        {
            if(m_Awards.Count > i)
            {
                // The loop index is copied into _index so that each click lambda captures its own
                // value instead of the shared loop variable.
                var _index=i;
                m_Awards[i].m_Com_Item.SetDataById(awardList[i].DonateExpAward.Id, awardList[i].DonateExpAward.Count, false, false, true);
                // The mask marks rewards already claimed, and the lock marks those whose
                // experience requirement is not yet met.
                m_Awards[i].m_Img_Mask.gameObject.SetActive(IsGetAward(i));
                m_Awards[i].m_Img_Lock.gameObject.SetActive(isLock(m_Info.SelfInfo.DonateExp, awardList[i].DonateExpNeed));
                m_Awards[i].m_Txt_Award.text = string.Format("{0}", awardList[i].DonateExpNeed);
                // Clicking is enabled once the requirement is reached, or when the reward is
                // marked claimed. Existing listeners are removed first, so repeated refreshes
                // never stack duplicate requests. The request carries the config entry's Id as a
                // string.
                if (!isLock(m_Info.SelfInfo.DonateExp,awardList[i].DonateExpNeed) || IsGetAward(i))
                {
                    m_Awards[i].m_Com_Item.m_Button.onClick.RemoveAllListeners();
                    m_Awards[i].m_Com_Item.m_Button.onClick.AddListener(() => { Manager<FamilyManager>.Instance.SendFamily("捐献奖励", 0, awardList[_index].Id.ToString(), "", "", 0); });
                    m_Awards[i].m_Com_Item.m_Button.enabled = true;
                }
                else
                {
                    m_Awards[i].m_Com_Item.m_Button.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// The comparison is strict, so experience exactly equal to the requirement counts as unlocked.
    /// </summary>
    private bool isLock(int curr,int max)
    {
        return curr < max;
    }

    /// <summary>
    /// Bit i of DonateExpAwardFlag marks reward i as claimed. For example, a flag of 5 (binary 101)
    /// marks boxes 0 and 2.
    /// </summary>
    private bool IsGetAward(int flag)
    {
        return ((m_Info.SelfInfo.DonateExpAwardFlag >> flag) & 1) == 1;
    }

    /// <summary>
    /// Both donate buttons send the same command and differ only in the currency key string. The
    /// updated data comes back through a FamilyBank event.
    /// </summary>
    private void OnClickCoinDonateCallback()
    {
        Manager<FamilyManager>.Instance.SendFamily("捐献", 0, "魔币", "", "", 0);
    }

    private void OnClickCrystalDonateCallback()
    {
        Manager<FamilyManager>.Instance.SendFamily("捐献", 0, "钻石", "", "", 0);
    }

}
