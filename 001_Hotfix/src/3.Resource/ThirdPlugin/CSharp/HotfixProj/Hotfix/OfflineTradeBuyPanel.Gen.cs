/*
 * Binds the order-detail panel prefab to typed fields. InitGeneralObjects walks ReferenceMap in a
 * fixed order over 34 slots, numbered 0 to 33. It casts plain widgets directly and wraps six
 * ExportUI slots in nested components. Unlike the record cell, it calls no OnInit hook; the
 * panel's other half does its wiring in OnShow. ClearGeneralObjects calls each nested component's
 * ClearGeneralObjects, then nulls every reference.
 */
using UnityEngine;

public partial class OfflineTradeBuyPanel : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/offlinetradepanel/offlinetradebuypanel.prefab";
    public ReferenceCollector collector;
    /// <summary>
    /// Clicking the background closes the panel; OnShow wires this.
    /// </summary>
    public UnityEngine.UI.Button m_Btn_Bg;
    public CustomButton m_Btn_Close;

    public TMPro.TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;

    public Com_Mulit m_Com_Mulit;

    public GameObject m_Obj_Default;

    /// <summary>
    /// Header texts that OnShow fills from the order: id, creation time and price.
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_OrderId;
    public TMPro.TextMeshProUGUI m_Txt_CreateTime;
    public TMPro.TextMeshProUGUI m_Txt_OrderMoney;
    public Com_StoreItem m_Com_StoreItem;

    /// <summary>
    /// Goods list. Its cells are wrapped as Com_StoreItem in OnCellValid, separately from the
    /// m_Com_StoreItem slot above.
    /// </summary>
    public LoopGridScroll m_GRoll_ItemList;
    public CustomButton m_Btn_AskHelp;
    /// <summary>
    /// Detail views; OnClickCommodity activates the item view for Tp 1 and the pet view for Tp 2.
    /// </summary>
    public Com_ItemInfoInStore m_Com_ItemInfoInStore;
    public Com_PetInfoInStore m_Com_PetInfoInStore;

    /// <summary>
    /// Currency detail group shown for Tp 3, with amount and config description.
    /// </summary>
    public GameObject m_Obj_Curr;
    public Com_Money1 m_Com_ShowCurr;
    public TMPro.TextMeshProUGUI m_Txt_CurrDescribe;

    /// <summary>
    /// Seller name, trade code, state text and the main action button, whose caption and gray state
    /// RefreshState sets.
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_PlayerName;
    public TMPro.TextMeshProUGUI m_Txt_Code;
    public TMPro.TextMeshProUGUI m_Txt_State;
    public CustomButton m_Btn_Operate;

    /// <summary>
    /// Receives the viewer's uid in OnShow.
    /// </summary>
    public Com_Currency m_Currency;

    /// <summary>
    /// Lock confirmation overlay. A buyer opens it on an unlocked order, and the confirm button
    /// sends the lock request.
    /// </summary>
    public GameObject m_Obj_LockConfirm;
    public UnityEngine.UI.Button m_Btn_LockConfirmBg;
    public CustomButton m_Btn_CloseConfirm;
    public TMPro.TextMeshProUGUI m_Txt_SellerName;
    public TMPro.TextMeshProUGUI m_Txt_MoneyConfirm;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if(collector != null)
            InitGeneralObjects(collector);
    }

    /// <summary>
    /// Adding or moving a widget in the prefab shifts these indices, so this method and
    /// ClearGeneralObjects must be updated together.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = (objs[0] as UnityEngine.UI.Button) ;
        m_Btn_Close = (objs[1] as CustomButton) ;
        m_Txt_Title = (objs[2] as TMPro.TextMeshProUGUI) ;
        m_Obj_TabList = (objs[3] as GameObject) ;
        m_Tog_Tab_1 = (objs[4] as CustomToggle) ;
        m_Tog_Tab_2 = (objs[5] as CustomToggle) ;
        m_Tog_Tab_3 = (objs[6] as CustomToggle) ;
        m_Tog_Tab_4 = (objs[7] as CustomToggle) ;
        m_Tog_Tab_5 = (objs[8] as CustomToggle) ;
        // Each nested component is created here and initialised from its ExportUI slot, so it must
        // be cleared through its own ClearGeneralObjects.
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects((objs[9] as ExportUI));
        m_Obj_Default = (objs[10] as GameObject) ;

        m_Txt_OrderId = (objs[11] as TMPro.TextMeshProUGUI) ;
        m_Txt_CreateTime = (objs[12] as TMPro.TextMeshProUGUI) ;
        m_Txt_OrderMoney = (objs[13] as TMPro.TextMeshProUGUI) ;
        m_Com_StoreItem = new Com_StoreItem();
        m_Com_StoreItem.InitGeneralObjects((objs[14] as ExportUI));
        m_GRoll_ItemList = (objs[15] as LoopGridScroll) ;
        m_Btn_AskHelp = (objs[16] as CustomButton) ;
        m_Com_ItemInfoInStore = new Com_ItemInfoInStore();
        m_Com_ItemInfoInStore.InitGeneralObjects((objs[17] as ExportUI));
        m_Com_PetInfoInStore = new Com_PetInfoInStore();
        m_Com_PetInfoInStore.InitGeneralObjects((objs[18] as ExportUI));
        m_Obj_Curr = (objs[19] as GameObject) ;
        m_Com_ShowCurr = new Com_Money1();
        m_Com_ShowCurr.InitGeneralObjects((objs[20] as ExportUI));
        m_Txt_CurrDescribe = (objs[21] as TMPro.TextMeshProUGUI) ;

        m_Txt_PlayerName = (objs[22] as TMPro.TextMeshProUGUI) ;
        m_Txt_Code = (objs[23] as TMPro.TextMeshProUGUI) ;
        m_Txt_State = (objs[24] as TMPro.TextMeshProUGUI) ;
        m_Btn_Operate = (objs[25] as CustomButton) ;

        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects((objs[26] as ExportUI));
        m_Obj_LockConfirm = (objs[27] as GameObject) ;
        m_Btn_LockConfirmBg = (objs[28] as UnityEngine.UI.Button) ;
        m_Btn_CloseConfirm = (objs[29] as CustomButton) ;
        m_Txt_SellerName = (objs[30] as TMPro.TextMeshProUGUI) ;
        m_Txt_MoneyConfirm = (objs[31] as TMPro.TextMeshProUGUI) ;
        m_Btn_Cancel = (objs[32] as CustomButton) ;
        m_Btn_Confirm = (objs[33] as CustomButton) ;
    }

    /// <summary>
    /// No OnClear hook runs here; the list cell wrappers are released by OnDestroy in the other
    /// half.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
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

        m_Txt_OrderId = null;
        m_Txt_CreateTime = null;
        m_Txt_OrderMoney = null;
        m_Com_StoreItem.ClearGeneralObjects();
        m_Com_StoreItem = null;
        m_GRoll_ItemList = null;
        m_Btn_AskHelp = null;
        m_Com_ItemInfoInStore.ClearGeneralObjects();
        m_Com_ItemInfoInStore = null;
        m_Com_PetInfoInStore.ClearGeneralObjects();
        m_Com_PetInfoInStore = null;
        m_Obj_Curr = null;
        m_Com_ShowCurr.ClearGeneralObjects();
        m_Com_ShowCurr = null;
        m_Txt_CurrDescribe = null;

        m_Txt_PlayerName = null;
        m_Txt_Code = null;
        m_Txt_State = null;
        m_Btn_Operate = null;

        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        m_Obj_LockConfirm = null;
        m_Btn_LockConfirmBg = null;
        m_Btn_CloseConfirm = null;
        m_Txt_SellerName = null;
        m_Txt_MoneyConfirm = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
    }
}
