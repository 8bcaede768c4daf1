/*
 * Asks which currency to pay with. Two Com_Money1 widgets show the gold and coin amounts from the
 * server message, and clicking one marks it selected. Confirm sends the message's KUid with the
 * chosen currency through NotifyManager. m_currType and m_selectObj hold the current choice, and
 * OnShow starts with gold selected by calling its click handler.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;

public class UseCurrencyTipsPanel : UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/tips/usecurrencytipspanel.prefab";
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Title;
	public CustomButton m_Btn_CloseEx;
	public TextMeshProUGUI m_Txt_Content;
	public Com_Money1 m_Com_Money1Gold;
	public Com_Money1 m_Com_Money1Coins;
	public CustomButton m_Btn_Cancel;
	public CustomButton m_Btn_Confirm;

	public string GetResPath() { return RESPATH; }
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Txt_Title = objs[0] as TextMeshProUGUI;
		m_Btn_CloseEx = objs[1] as CustomButton;
		m_Txt_Content = objs[2] as TextMeshProUGUI;
		m_Com_Money1Gold = new Com_Money1();
		m_Com_Money1Gold.InitGeneralObjects(objs[3] as ExportUI);
		m_Com_Money1Coins = new Com_Money1();
		m_Com_Money1Coins.InitGeneralObjects(objs[4] as ExportUI);
		m_Btn_Cancel = objs[5] as CustomButton;
		m_Btn_Confirm = objs[6] as CustomButton;
	}
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Txt_Title = null;
		m_Btn_CloseEx = null;
		m_Txt_Content = null;
		m_Com_Money1Gold.ClearGeneralObjects();
		m_Com_Money1Gold = null;
		m_Com_Money1Coins.ClearGeneralObjects();
		m_Com_Money1Coins = null;
		m_Btn_Cancel = null;
		m_Btn_Confirm = null;
	}
	public UseCurrencyTipsPanel() : base(EUILayer.PopUp)
	{
	}

	private Proto_SC_UseCurrencyTip m_Info;
    private string m_Uid;
    private PROTO_CURRENCY m_currType;

    private GameObject m_selectObj;
    public void Open(Proto_SC_UseCurrencyTip rInfo)
    {
        m_Info = rInfo;
        m_Uid = m_Info.KUid;
        this.Open();
    }
	protected override void OnShow()
	{
        m_Btn_CloseEx.onClick.AddListener(this.Close);
        m_Btn_Confirm.onClick.AddListener(OnClcikConfirmCallback);
        m_Btn_Cancel.onClick.AddListener(OnClickCancelCallback);

        m_Com_Money1Gold.SetData(PROTO_CURRENCY.PROTO_CURRENCY_GOLD, m_Info.Gold);
        // Listeners are cleared first so the widget's button runs only this panel's handler and
        // reopening the panel doesn't stack extra handlers on it.
        m_Com_Money1Gold.Button.onClick.RemoveAllListeners();
        m_Com_Money1Gold.Button.onClick.AddListener(OnClickMoneyGoldCallback);
        m_Com_Money1Coins.SetData(PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_Info.Coins);
        m_Com_Money1Coins.Button.onClick.RemoveAllListeners();
        m_Com_Money1Coins.Button.onClick.AddListener(OnClickMoneyCoinsCallback);

        // Makes gold the default choice; this also sets m_selectObj, which the next click on
        // either widget hides.
        OnClickMoneyGoldCallback();
    }

	protected override void OnDestroy()
	{
        m_Info = null;
    }

    /// <summary>
    /// Both money handlers follow one pattern: hide the previous highlight (skipped while none
    /// exists), store the currency, then show this widget's highlight, so only one highlight is
    /// active.
    /// </summary>
    private void OnClickMoneyGoldCallback()
    {
        m_currType = PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
        if (m_selectObj != null)
        {
            m_selectObj.SetActive(false);
        }
        m_selectObj = m_Com_Money1Gold.m_Img_Select.gameObject;
        m_selectObj.SetActive(true);
    }

    private void OnClickMoneyCoinsCallback()
    {
        m_currType = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
        if (m_selectObj != null)
        {
            m_selectObj.SetActive(false);
        }
        m_selectObj = m_Com_Money1Coins.m_Img_Select.gameObject;
        m_selectObj.SetActive(true);
    }

    private void OnClcikConfirmCallback()
    {
        // The currency enum is sent as its int value.
        Manager<NotifyManager>.Instance.SendUseCurrencyTip(m_Uid, (int)m_currType);
        Close();
    }

    private void OnClickCancelCallback()
    {
        Close();
    }
}
