/*
 * Builds the offline-trade hub panel. InitGeneralObjects binds the prefab's widgets by fixed
 * index, and OnShow wires the buttons and sets the red dot from RedDotManager's cached state for
 * the main player. OnRedPointCallback then keeps the dot in step with pushed red-point updates.
 * The buyer button opens an inline code-entry overlay whose confirm sends a lookup to
 * TradeManager, and the seller button opens OfflineTradeSellPanel. The record button asks
 * TradeManager for the purchase history, and every request and red-point filter uses the m_Uid
 * captured in OnShow.
 */
using Hotfix.Core;
using PKSG;
using Proto;
using System;
using UnityEngine;
using UnityEngine.UI;

public class OfflineTradeMainPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/offlinetradepanel/offlinetrademainpanel.prefab";
    public ReferenceCollector collector;

    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public Com_TipBtn m_Com_TipBtn;
    public CustomButton m_Btn_TradeRecord;
    public GameObject m_Obj_RedDot;
    public CustomButton m_Btn_Buyer;
    public CustomButton m_Btn_Seller;
    public GameObject m_Obj_Search;
    public Button m_Btn_SearchBg;
    public CustomButton m_Btn_CloseSearch;
    public TMPro.TMP_InputField m_ITxt_Code;
    public CustomButton m_Btn_Confirm;
    private string m_Uid;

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
    /// Each slot index must match the order of the prefab's ReferenceCollector map. The as casts
    /// yield null rather than throwing when a slot holds another type, so a reordered prefab only
    /// shows up later as a null reference. Slot 3 is wrapped in a new Com_TipBtn instead of being
    /// stored directly.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as CustomButton;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[3] as ExportUI);
        m_Btn_TradeRecord = objs[4] as CustomButton;
        m_Obj_RedDot = objs[5] as GameObject;
        m_Btn_Buyer = objs[6] as CustomButton;
        m_Btn_Seller = objs[7] as CustomButton;
        m_Obj_Search = objs[8] as GameObject;
        m_Btn_SearchBg = objs[9] as Button;
        m_Btn_CloseSearch = objs[10] as CustomButton;
        m_ITxt_Code = objs[11] as TMPro.TMP_InputField;
        m_Btn_Confirm = objs[12] as CustomButton;
    }
    /// <summary>
    /// Com_TipBtn is cleared before its reference is dropped so its own bindings are released too.
    /// This needs InitGeneralObjects to have run first, since m_Com_TipBtn is dereferenced
    /// unconditionally.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_TradeRecord = null;
        m_Obj_RedDot = null;
        m_Btn_Buyer = null;
        m_Btn_Seller = null;
        m_Obj_Search = null;
        m_Btn_SearchBg = null;
        m_Btn_CloseSearch = null;
        m_ITxt_Code = null;
        m_Btn_Confirm = null;
    }

    public OfflineTradeMainPanel() : base()
    {
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "秘 阁";
        // Subscribes before the cached state is read below, so updates arriving while the panel is
        // open still reach OnRedPointCallback.
        TrustEventHandle(Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointCallback));
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Buyer.onClick.AddListener(OnClickBuyerBtn);
        m_Btn_Seller.onClick.AddListener(OnClickSellerBtn);
        m_Btn_TradeRecord.onClick.AddListener(OnClickRecordBtn);
        m_Btn_SearchBg.onClick.AddListener(CloseSearch);
        m_Btn_CloseSearch.onClick.AddListener(CloseSearch);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirmBtn);

        // The uid is captured at show time, so later requests and red-point filtering use the
        // player who was main when the panel opened.
        m_Uid = PlayerDataHolder.MainPlayerUid;
        // A null result means no offline-trade red point is recorded for this player, and it is
        // treated the same as a cleared dot.
        Proto_SC_RedPoint redPointData = Manager<RedDotManager>.Instance.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_OFFLINE_TRADE, m_Uid);
        if (redPointData != null)
        {
            m_Obj_RedDot.SetActive(redPointData.Status);
        }
        else
        {
            m_Obj_RedDot.SetActive(false);
        }
    }
    protected override void OnDestroy()
    {
    }
    private void OnClickBuyerBtn()
    {
        // The overlay stays visible until CloseSearch runs from its background or close button, or
        // a valid code is confirmed.
        m_Obj_Search.SetActive(true);
    }
    private void OnClickSellerBtn()
    {
        UIManager.GetUIPanel<OfflineTradeSellPanel>().Open();
    }
    private void OnClickRecordBtn()
    {
        // The trade code is left empty and the last argument is 0 for a history query, unlike the
        // order lookup in OnClickConfirmBtn.
        Manager<TradeManager>.Instance.SendOfflineTradeMsg("购买记录", m_Uid,"",0);
    }
    private void CloseSearch()
    {
        m_Obj_Search.SetActive(false);
    }
    private void OnClickConfirmBtn()
    {
        string code = m_ITxt_Code.text;
        // Only the length is checked. Inputs like "12345" or "1234567" show the tip and leave the
        // overlay open, while any six characters, digits or not, are sent.
        if (string.IsNullOrEmpty(code) || code.Length != 6)
        {
            Manager<NotifyManager>.Instance.Tip("请输入6位数的交易码！", false);
        }
        else
        {
            Manager<TradeManager>.Instance.SendOfflineTradeMsg("查询订单", m_Uid, code, 0);
            CloseSearch();
        }
    }
    /// <summary>
    /// Updates for other players are ignored. The cast assumes obj is a Proto_SC_RedPoint, and the
    /// type check stops other red-point kinds from toggling this dot.
    /// </summary>
    private void OnRedPointCallback(string uid, object obj)
    {
        if (uid == m_Uid)
        {
            Proto_SC_RedPoint data = obj as Proto_SC_RedPoint;
            if (data.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_OFFLINE_TRADE)
            {
                m_Obj_RedDot.SetActive(data.Status);
            }
        }
    }
}
