/*
 * Popup for buying vigor for the player whose uid is passed to Open. OnShow subscribes to
 * RoleManager events, wires the buttons and fills the view from the Proto_SC_Vigor data. Confirm
 * sends a vigor request to the server and leaves the panel open. A later BUY_VIGOR role event
 * replaces the stored data and refreshes the view. OnDestroy removes the subscription with the
 * handle saved in OnShow.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class buyVigorPanel : UIPanel , IUIGeneral
{
	#region 组件
	public ReferenceCollector collector;
	public Button m_Btn_Bg;
	public TextMeshProUGUI m_Txt_Title;
	public Com_Money m_Com_Card;
	public Com_Money m_Com_Need;
	public TextMeshProUGUI m_Txt_Content;
	public CustomButton m_Btn_Close;
	public CustomButton m_Btn_Confirm;

	private Hotfix.Core.MEventHandle m_MEventHandle;
	private Proto_SC_Vigor m_Info;
	private string m_Uid;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
		{
			InitGeneralObjects(referenceCollector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] references = collector.ReferenceMap;
		m_Btn_Bg = references[0] as Button;
		m_Txt_Title = references[1] as TextMeshProUGUI;
		m_Com_Card = new Com_Money();
		m_Com_Card.InitGeneralObjects(references[2] as ExportUI);
		m_Com_Need = new Com_Money();
		m_Com_Need.InitGeneralObjects(references[3] as ExportUI);
		m_Txt_Content = references[4] as TextMeshProUGUI;
		m_Btn_Close = references[5] as CustomButton;
		m_Btn_Confirm = references[6] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Bg = null;
		m_Txt_Title = null;
		m_Com_Card.ClearGeneralObjects();
		m_Com_Card = null;
		m_Com_Need.ClearGeneralObjects();
		m_Com_Need = null;
		m_Txt_Content = null;
		m_Btn_Close = null;
		m_Btn_Confirm = null;
	}
	#endregion

	#region 构造
	public const string RESPATH = "assets/res/prefabs/ui/panels/buyvigorpanel.prefab";
	public buyVigorPanel() : base(EUILayer.PopUp)
	{

	}
	#endregion
	#region 界面打开与初始化

	public void Open(string uid, Proto_SC_Vigor _info)
	{
		m_Info = _info;
		m_Uid = uid;
		Open();

	}

	protected override void OnShow()
	{
		m_MEventHandle = Manager<RoleManager>.Instance.OnEvent.Add(OnEvent);
		m_Btn_Close.onClick.AddListener(Close);
		m_Btn_Bg.onClick.AddListener(Close);
		// Confirm does not close the panel; the updated values arrive through OnEvent.
		m_Btn_Confirm.onClick.AddListener(()=> {
			Proto_CS_Vigor proto_CS_Vigor = new Proto_CS_Vigor();
			// The Type string is sent as written, so changing its text changes what the server
			// receives.
			proto_CS_Vigor.Type = "购买活力";
			proto_CS_Vigor.KUid = m_Uid;
			Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_VIGOR_FUNC, proto_CS_Vigor);
		});
		OnRefresh();
	}

    private void OnRefresh()
    {
		// The card field shows m_Info.Vigor under the card currency, and the need field shows
		// m_Info.Crystal under the all-crystal currency. Both use the same two colours.
		m_Com_Card.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CARD, m_Info.Vigor, false, "#77C200", "#FF7E56");
		m_Txt_Content.text = m_Info.Message;
		m_Com_Need.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL, m_Info.Crystal, true, "#77C200", "#FF7E56");
    }
    #endregion
    #region 关闭销毁

    protected override void OnDestroy()
	{
		Manager<RoleManager>.Instance.OnEvent.Remove(m_MEventHandle);
		m_MEventHandle = null;
		m_Info = null;
		// The uid is reset to an empty string rather than null.
		m_Uid = "";
	}
	#endregion

	#region 事件管理
	private void OnEvent(ROLE_TYPE_EVENT type,object _obj)
    {
		switch (type)
		{
		case ROLE_TYPE_EVENT.BUY_VIGOR:
			// With the `as` cast, a payload that is not a Proto_SC_Vigor sets m_Info to null, and
			// OnRefresh then throws when it reads m_Info.Vigor.
			m_Info = _obj as Proto_SC_Vigor;
			OnRefresh();
			break;
		default:
			break;
		}
    }
	#endregion
}
