/*
 * Currency exchange dialog built from a server exchange offer. Open stores the uid and the
 * Proto_SC_CurrencyExchange, and OnShow reads them, so Open must come first. The chosen amount
 * lives in m_Num, whose setter keeps the count text, the slider and the target money box in step.
 * The add and cut buttons (click or long press) and the slider all change that amount within 1 to
 * ExchangedCurrencyAmount. RefershUI fills the title, the owned amount and the rate text from the
 * currency config, and submit sends the amount to RoleManager and closes.
 */
using cfg.Currency;
using com.proto.game;

public class CurrencyExchangePanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/currencyexchangepanel.prefab";

	public ReferenceCollector collector;

	public TMPro.TextMeshProUGUI m_Txt_Title;

	public CustomButton m_Btn_CloseEx;

	public TMPro.TextMeshProUGUI m_Txt_Exchanged;

	public Com_MoneyBox m_Com_Money1;

	public TMPro.TextMeshProUGUI m_Txt_ExchangeNum;

	public CustomButton m_Btn_Cut;

	public CustomButton m_Btn_Add;

	public UnityEngine.UI.Slider m_Sld_ExchangeNum;

	public TMPro.TextMeshProUGUI m_Txt_Target;

	public Com_MoneyBox m_Com_Money2;

	public TMPro.TextMeshProUGUI m_Txt_Rate;

	public CustomButton m_Btn_Submit;

	private string m_Uid;

	private Proto_SC_CurrencyExchange m_Info;

	private int m_Num1;

	/// <summary>
	/// The setter writes the count with thousand separators and moves the slider without raising
	/// onValueChanged, so OnChangeSld is not re-entered. The target amount is value times Rate,
	/// times 60 for PROTO_CURRENCY_AREA_TIME: with Rate 2 and value 3 it shows 360 for that type
	/// and 6 for any other.
	/// </summary>
	private int m_Num {
		get {
			return m_Num1;
		}
		set {
			m_Num1 = value;
			m_Txt_ExchangeNum.text = value.ToString("N0");
			m_Sld_ExchangeNum.SetValueWithoutNotify(value);
			m_Com_Money2.m_Com_Money.SetData(m_Uid, m_Info.TargetCurrencyType,
				value * m_Info.Rate * (m_Info.TargetCurrencyType == PROTO_CURRENCY.PROTO_CURRENCY_AREA_TIME ? 60 : 1),
				false,
				"#FBF4E1",
				"#FF7E56");
		}
	}

	public string GetResPath() => RESPATH;

	public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
	{
		var c = collectorObj.GetComponent<ReferenceCollector>();
		if (c != null) {
			this.InitGeneralObjects(c);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		this.m_Txt_Title = objs[0] as TMPro.TextMeshProUGUI;
		this.m_Btn_CloseEx = objs[1] as CustomButton;
		this.m_Txt_Exchanged = objs[2] as TMPro.TextMeshProUGUI;
		this.m_Com_Money1 = new Com_MoneyBox();
		this.m_Com_Money1.InitGeneralObjects(objs[3] as ExportUI);
		this.m_Txt_ExchangeNum = objs[4] as TMPro.TextMeshProUGUI;
		this.m_Btn_Cut = objs[5] as CustomButton;
		this.m_Btn_Add = objs[6] as CustomButton;
		this.m_Sld_ExchangeNum = objs[7] as UnityEngine.UI.Slider;
		this.m_Txt_Target = objs[8] as TMPro.TextMeshProUGUI;
		this.m_Com_Money2 = new Com_MoneyBox();
		this.m_Com_Money2.InitGeneralObjects(objs[9] as ExportUI);
		this.m_Txt_Rate = objs[10] as TMPro.TextMeshProUGUI;
		this.m_Btn_Submit = objs[11] as CustomButton;
	}
	public void ClearGeneralObjects()
	{
		this.collector = null;
		this.m_Txt_Title = null;
		this.m_Btn_CloseEx = null;
		this.m_Txt_Exchanged = null;
		this.m_Com_Money1.ClearGeneralObjects();
		this.m_Com_Money1 = null;
		this.m_Txt_ExchangeNum = null;
		this.m_Btn_Cut = null;
		this.m_Btn_Add = null;
		this.m_Sld_ExchangeNum = null;
		this.m_Txt_Target = null;
		this.m_Com_Money2.ClearGeneralObjects();
		this.m_Com_Money2 = null;
		this.m_Txt_Rate = null;
		this.m_Btn_Submit = null;
	}

	public CurrencyExchangePanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
	{
	}

	public void Open(string uid, Proto_SC_CurrencyExchange info)
	{
		m_Uid = uid;
		m_Info = info;
		base.Open();
	}

	protected override void OnShow()
	{
		m_Btn_CloseEx.onClick.AddListener(Close);
		m_Btn_Add.SetClickListener((e) => { OnClickAdd(e); });
		m_Btn_Add.SetLongPressListener((e) => { OnClickAdd(e); },
			99999999,
			0.02f);
		m_Btn_Cut.SetClickListener((e) => { OnClickCnt(e); });
		m_Btn_Cut.SetLongPressListener((e) => { OnClickCnt(e); },
			99999999,
			0.02f);
		m_Btn_Submit.onClick.AddListener(OnClickSubmit);

		// The slider floor is 1, and an owned amount of zero or less still gets a maximum of 1 so
		// the range stays valid.
		m_Sld_ExchangeNum.minValue = 1;
		m_Sld_ExchangeNum.maxValue = m_Info.ExchangedCurrencyAmount > 0 ? m_Info.ExchangedCurrencyAmount : 1;
		m_Sld_ExchangeNum.onValueChanged.AddListener(OnChangeSld);

		// Assigning through the setter draws the first target preview; RefershUI then fills the
		// remaining texts.
		m_Num = 1;
		RefershUI();
	}

	protected override void OnDestroy()
	{
		m_Info = null;
		m_Uid = "";
	}

	private void OnChangeSld(float num)
	{
		// The float slider value is truncated to int, so 4.9 becomes 4.
		m_Num = (int)num;
	}

	private void OnClickAdd(CustomButton btn)
	{
		// Stops at ExchangedCurrencyAmount, so holding the button at the maximum leaves the value
		// unchanged.
		if (m_Num + 1 > m_Info.ExchangedCurrencyAmount)
		{
			return;
		}
		m_Num += 1;
	}

	private void OnClickCnt(CustomButton btn)
	{
		// Never goes below 1, matching the slider minimum.
		if (m_Num - 1 < 1)
		{
			return;
		}
		m_Num -= 1;
	}

	private void RefershUI()
	{
		// Lookups by currency type: config1 names the currency being spent and config2 names the
		// one received.
		CurrencyTypeConfig config1 = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault((int)m_Info.ExchangedCurrencyType);
		CurrencyTypeConfig config2 = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault((int)m_Info.TargetCurrencyType);
		m_Txt_Title.text = config2.Name + "兑换";
		m_Txt_Exchanged.text = "我的" + config1.Name + "：";
		m_Com_Money1.m_Com_Money.SetData(m_Uid, m_Info.ExchangedCurrencyType, m_Info.ExchangedCurrencyAmount,
			false,
			"#FBF4E1",
			"#FF7E56");
		m_Txt_Rate.text = m_Info.RateDescribe;
	}

	protected void OnClickSubmit()
	{
		// Sends the target currency type and the count m_Num, then closes without waiting for a
		// reply.
		Manager<RoleManager>.Instance.SendCurrencyExchange(m_Uid, "兑换货币", m_Info.TargetCurrencyType, m_Num);
		Close();
	}
}
