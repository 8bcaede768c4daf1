/*
 * Shows a popup with the details of one inventory item, or of a configuration entry with no live
 * item, and reports the action the player picks back to the caller. InitGeneralObjects binds every
 * widget by its fixed position in a ReferenceCollector map. OnShow then wires the button
 * listeners, creates a countdown timer and branches on the ItemInfoData show type. That leads to
 * SetData for live Proto_ItemData, or to ShowTemplate for config-only data. SetData chooses which
 * action group and buttons are visible from the panel type, the appraisal and equipment flags and
 * the item type. Each action handler invokes the stored callback with a click type and the item's
 * Index and then closes the panel; Update closes it after a short frame delay when the player
 * clicks outside it and no mask is shown.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemInfoPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path handed out by GetResPath to satisfy IUIGeneral.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/iteminfopanel.prefab";
    /// <summary>
    /// Collector whose ReferenceMap supplied every widget below; set by InitGeneralObjects and
    /// reset to null by ClearGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;
    // Button
    public Button m_Btn_MaskBg;
    // GameObject
    public GameObject m_Obj_Main;
    // Image
    public Image m_Img_Quality;
    // Image
    public Image m_Img_LabelEquip;
    // Image
    public Image m_Img_LabelItem;
    // Image
    public Image m_Img_LabelJD;
    // Button
    public CustomButton m_Btn_Security;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_Name;
    // Com_Item
    public Com_Item m_Com_Item;
    // GameObject
    public GameObject m_Obj_Type;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_Type;
    // GameObject
    public GameObject m_Obj_Level;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_Level;
    // GameObject
    public GameObject m_Obj_Durable;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_Durable;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_Status;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_petExpPool;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_Jewelry;
    // GameObject
    public GameObject m_Obj_TimeCountDown;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_RemainTime;
    // Com_ItemAttributes
    public Com_ItemAttributes m_Com_ItemAttributes;
    // Com_ItemAttributes
    public Com_ItemAttributes m_Com_Enchant;
    // Button
    public Button m_Btn_Memo;
    // TextMeshProUGUI
    public TextMeshProUGUI m_Txt_Memo;
    // RectTransform
    public RectTransform m_Tran_MemoStatus;
    // GameObject
    public GameObject m_Obj_Resource;
    // Com_ItemSource
    public Com_ItemSource m_Com_ItemSource1;
    // Com_ItemSource
    public Com_ItemSource m_Com_ItemSource2;
    // Com_ItemSource
    public Com_ItemSource m_Com_ItemSource3;
    // Com_ItemSource
    public Com_ItemSource m_Com_ItemSource4;
    // GameObject
    public GameObject m_Obj_ItemUse;
    // CustomButton
    public CustomButton m_Btn_ItemMore;
    // GameObject
    public GameObject m_Obj_ItemMore;
    // CustomButton
    public CustomButton m_Btn_ItemCompound;
    // CustomButton
    public CustomButton m_Btn_Split;
    // CustomButton
    public CustomButton m_Btn_ItemDiscard2;
    // CustomButton
    public CustomButton m_Btn_ItemDiscard;
    // CustomButton
    public CustomButton m_Btn_Use;
    // GameObject
    public GameObject m_Obj_ItemUseMore;
    // CustomButton
    public CustomButton m_Btn_UseOne;
    // CustomButton
    public CustomButton m_Btn_UseAll;
    // CustomButton
    public CustomButton m_Btn_Split2;
    // CustomButton
    public CustomButton m_Btn_ItemAppraisal;
    // GameObject
    public GameObject m_Obj_EquipUse;
    // CustomButton
    public CustomButton m_Btn_EquipMore;
    // GameObject
    public GameObject m_Obj_EquipMore;
    // CustomButton
    public CustomButton m_Btn_EquipDiscard2;
    // CustomButton
    public CustomButton m_Btn_Repair;
    // CustomButton
    public CustomButton m_Btn_EquipDiscard;
    // CustomButton
    public CustomButton m_Btn_EquipUse;
    // CustomButton
    public CustomButton m_Btn_Remove;
    // CustomButton
    public CustomButton m_Btn_Appraisal;
    // GameObject
    public GameObject m_Obj_Warehouse;
    // CustomButton
    public CustomButton m_Btn_Putin;
    // CustomButton
    public CustomButton m_Btn_TakeOut;

    /// <summary>
    /// Returns the constant prefab path, so every instance reports the same prefab.
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Looks up the ReferenceCollector on the given object; if there is none, nothing is bound and
    /// every widget field keeps its previous value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var itemCollector = collectorObj.GetComponent<ReferenceCollector>();

        if (itemCollector != null) InitGeneralObjects(itemCollector);
    }

    /// <summary>
    /// Binds fields purely by position, so the prefab's ReferenceMap order must match these indices
    /// exactly. Each cast uses "as", so an entry of the wrong type gives a null field rather than
    /// an exception, and the failure only appears when that field is used. For example, entry 8
    /// must be the ExportUI behind Com_Item, and entries 26 to 29 must be the four source rows in
    /// order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_MaskBg = objs[0] as Button;
        m_Obj_Main = objs[1] as GameObject;
        m_Img_Quality = objs[2] as Image;
        m_Img_LabelEquip = objs[3] as Image;
        m_Img_LabelItem = objs[4] as Image;
        m_Img_LabelJD = objs[5] as Image;
        m_Btn_Security = objs[6] as CustomButton;
        m_Txt_Name = objs[7] as TextMeshProUGUI;
        // Nested components are created fresh on each bind and are initialised from their own
        // ExportUI entry, not from this collector.
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Type = objs[9] as GameObject;
        m_Txt_Type = objs[10] as TextMeshProUGUI;
        m_Obj_Level = objs[11] as GameObject;
        m_Txt_Level = objs[12] as TextMeshProUGUI;
        m_Obj_Durable = objs[13] as GameObject;
        m_Txt_Durable = objs[14] as TextMeshProUGUI;
        m_Txt_Status = objs[15] as TextMeshProUGUI;
        m_Txt_petExpPool = objs[16] as TextMeshProUGUI;
        m_Txt_Jewelry = objs[17] as TextMeshProUGUI;
        m_Obj_TimeCountDown = objs[18] as GameObject;
        m_Txt_RemainTime = objs[19] as TextMeshProUGUI;
        m_Com_ItemAttributes = new Com_ItemAttributes();
        m_Com_ItemAttributes.InitGeneralObjects(objs[20] as ExportUI);
        m_Com_Enchant = new Com_ItemAttributes();
        m_Com_Enchant.InitGeneralObjects(objs[21] as ExportUI);
        m_Btn_Memo = objs[22] as Button;
        m_Txt_Memo = objs[23] as TextMeshProUGUI;
        m_Tran_MemoStatus = objs[24] as RectTransform;
        m_Obj_Resource = objs[25] as GameObject;
        m_Com_ItemSource1 = new Com_ItemSource();
        m_Com_ItemSource1.InitGeneralObjects(objs[26] as ExportUI);
        m_Com_ItemSource2 = new Com_ItemSource();
        m_Com_ItemSource2.InitGeneralObjects(objs[27] as ExportUI);
        m_Com_ItemSource3 = new Com_ItemSource();
        m_Com_ItemSource3.InitGeneralObjects(objs[28] as ExportUI);
        m_Com_ItemSource4 = new Com_ItemSource();
        m_Com_ItemSource4.InitGeneralObjects(objs[29] as ExportUI);
        m_Obj_ItemUse = objs[30] as GameObject;
        m_Btn_ItemMore = objs[31] as CustomButton;
        m_Obj_ItemMore = objs[32] as GameObject;
        m_Btn_ItemCompound = objs[33] as CustomButton;
        m_Btn_Split = objs[34] as CustomButton;
        m_Btn_ItemDiscard2 = objs[35] as CustomButton;
        m_Btn_ItemDiscard = objs[36] as CustomButton;
        m_Btn_Use = objs[37] as CustomButton;
        m_Obj_ItemUseMore = objs[38] as GameObject;
        m_Btn_UseOne = objs[39] as CustomButton;
        m_Btn_UseAll = objs[40] as CustomButton;
        m_Btn_Split2 = objs[41] as CustomButton;
        m_Btn_ItemAppraisal = objs[42] as CustomButton;
        m_Obj_EquipUse = objs[43] as GameObject;
        m_Btn_EquipMore = objs[44] as CustomButton;
        m_Obj_EquipMore = objs[45] as GameObject;
        m_Btn_EquipDiscard2 = objs[46] as CustomButton;
        m_Btn_Repair = objs[47] as CustomButton;
        m_Btn_EquipDiscard = objs[48] as CustomButton;
        m_Btn_EquipUse = objs[49] as CustomButton;
        m_Btn_Remove = objs[50] as CustomButton;
        m_Btn_Appraisal = objs[51] as CustomButton;
        m_Obj_Warehouse = objs[52] as GameObject;
        m_Btn_Putin = objs[53] as CustomButton;
        m_Btn_TakeOut = objs[54] as CustomButton;

    }

    /// <summary>
    /// Nested Com_ components are told to release their own references before the field is nulled.
    /// This dereferences them, so it must follow a successful InitGeneralObjects.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_MaskBg = null;
        m_Obj_Main = null;
        m_Img_Quality = null;
        m_Img_LabelEquip = null;
        m_Img_LabelItem = null;
        m_Img_LabelJD = null;
        m_Btn_Security = null;
        m_Txt_Name = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Obj_Type = null;
        m_Txt_Type = null;
        m_Obj_Level = null;
        m_Txt_Level = null;
        m_Obj_Durable = null;
        m_Txt_Durable = null;
        m_Txt_Status = null;
        m_Txt_petExpPool = null;
        m_Txt_Jewelry = null;
        m_Obj_TimeCountDown = null;
        m_Txt_RemainTime = null;
        m_Com_ItemAttributes.ClearGeneralObjects();
        m_Com_ItemAttributes = null;
        m_Com_Enchant.ClearGeneralObjects();
        m_Com_Enchant = null;
        m_Btn_Memo = null;
        m_Txt_Memo = null;
        m_Tran_MemoStatus = null;
        m_Obj_Resource = null;
        m_Com_ItemSource1.ClearGeneralObjects();
        m_Com_ItemSource1 = null;
        m_Com_ItemSource2.ClearGeneralObjects();
        m_Com_ItemSource2 = null;
        m_Com_ItemSource3.ClearGeneralObjects();
        m_Com_ItemSource3 = null;
        m_Com_ItemSource4.ClearGeneralObjects();
        m_Com_ItemSource4 = null;
        m_Obj_ItemUse = null;
        m_Btn_ItemMore = null;
        m_Obj_ItemMore = null;
        m_Btn_ItemCompound = null;
        m_Btn_Split = null;
        m_Btn_ItemDiscard2 = null;
        m_Btn_ItemDiscard = null;
        m_Btn_Use = null;
        m_Obj_ItemUseMore = null;
        m_Btn_UseOne = null;
        m_Btn_UseAll = null;
        m_Btn_Split2 = null;
        m_Btn_ItemAppraisal = null;
        m_Obj_EquipUse = null;
        m_Btn_EquipMore = null;
        m_Obj_EquipMore = null;
        m_Btn_EquipDiscard2 = null;
        m_Btn_Repair = null;
        m_Btn_EquipDiscard = null;
        m_Btn_EquipUse = null;
        m_Btn_Remove = null;
        m_Btn_Appraisal = null;
        m_Obj_Warehouse = null;
        m_Btn_Putin = null;
        m_Btn_TakeOut = null;

    }
    /// <summary>
    /// Registers the panel on the PopUp layer with no repel behaviour in either direction.
    /// </summary>
    public ItemInfoPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }

    // Methods

    System.Action<ITEM_INFO_CLICK_TYPE, int> m_Callback;
    /// <summary>
    /// Invoked when the panel is dismissed through the overridden Close or through the delayed
    /// outside-click path; action buttons bypass it by calling base.Close.
    /// </summary>
    System.Action m_HideCallback;
    /// <summary>
    /// Item most recently passed to SetData. Action handlers read its Index and Type, and
    /// OnTimeCountDown reads its ExpireSec.
    /// </summary>
    Proto_ItemData m_Info;
    /// <summary>
    /// Raised by Update on an outside click and consumed by OnFrameCallback; a SHOW_ITEMINFO event
    /// lowers it, which cancels a pending close.
    /// </summary>
    private bool m_IsHide = false;
    /// <summary>
    /// Handle of the pending frame-delayed close; 0 means nothing is scheduled.
    /// </summary>
    int m_TimeId = 0;

    /// <summary>
    /// Arrow children of the two "more" buttons; they are looked up by name in OnShow and flipped
    /// to mirror whether the submenu is open.
    /// </summary>
    private GameObject m_ItemMoreUp = null;
    private GameObject m_ItemMoreDown = null;
    private GameObject m_EquipMoreUp = null;
    private GameObject m_EquipMoreDown = null;

    private GameObject m_ItemUseUp = null;
    private GameObject m_ItemUseDown = null;

    /// <summary>
    /// Up to two description messages built from the config's Exp1 and Exp2; m_MemoIndex selects
    /// the one on screen.
    /// </summary>
    List<string> m_Memos = null;
    private int m_MemoIndex = 0;

    /// <summary>
    /// Request that drives the panel. It arrives through Open or through a SHOW_ITEMINFO event, and
    /// OnShow and Update both read its fields.
    /// </summary>
    private ItemInfoData m_itemInfoData;
    /// <summary>
    /// Repeating timer created in OnShow that calls OnTimeCountDown; SetData restarts it for items
    /// with a positive ExpireSec.
    /// </summary>
    private Timer m_Timer = null;
    /// <summary>
    /// Copy of the shown item's Index; OnItemDataChanged uses it to find the same item in a
    /// refreshed item list.
    /// </summary>
    private int m_itemIndex;

    /// <summary>
    /// The four source rows gathered into an array so that config resources can be filled by index.
    /// </summary>
    private Com_ItemSource[] m_ResourceItem;

    /// <summary>
    /// Grid layout of the attribute rows; ShowTemplate adjusts its left padding.
    /// </summary>
    private GridLayoutGroup m_AttrLayout;
    /// <summary>
    /// Trade context passed to the trade buy or sell child panel when the show type asks for one.
    /// </summary>
    private TradeData m_TradeData;
    /// <summary>
    /// Image of the mask button, tinted in OnShow according to isOpenMask.
    /// </summary>
    private Image maskImage;

    /// <summary>
    /// Casts the payload directly, so anything other than an ItemInfoData throws
    /// InvalidCastException. m_TradeData is left as it was.
    /// </summary>
    public void Open(object _obj)
    {
        m_itemInfoData = (ItemInfoData)_obj;
        Open();
    }

    /// <summary>
    /// Stores both the item request and the trade context before opening, so OnShow can pass the
    /// trade data to the child panel.
    /// </summary>
    public void Open(ItemInfoData itemData, TradeData tradeData)
    {
        m_itemInfoData = itemData;
        m_TradeData = tradeData;
        Open();
    }


    protected override void OnShow()
    {
        // Cleared so that no outside-click close left over from an earlier display survives into
        // this one.
        m_IsHide = false;
        // Subscribes to ItemManager events so that an open panel can be retargeted to another
        // item, or dismissed, without being reopened.
        TrustEventHandle(Manager<ItemManager>.Instance.OnEvent.Add(OnEvent));
        // Static event subscription; OnDestroy removes it, and without that removal the static
        // event would keep calling into this panel.
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        // The timer is created here but only restarted for items that count down in seconds; see
        // the expiry branch of SetData.
        m_Timer = Timer.Create(OnTimeCountDown, 1f, 10000, false, 1f);
        m_Memos = new List<string>();
        // Order matters: resource entry 0 of the config goes to source row 1, entry 1 to row 2,
        // and so on.
        m_ResourceItem = new Com_ItemSource[]
    {
            m_Com_ItemSource1,
            m_Com_ItemSource2,
            m_Com_ItemSource3,
            m_Com_ItemSource4
    };


        // Children are found by name. If the prefab lacks an "ArrowUp" or "ArrowDown" child, Find
        // returns null and the .gameObject access throws.
        m_ItemMoreUp = m_Btn_ItemMore.transform.Find("ArrowUp").gameObject;
        m_ItemMoreDown = m_Btn_ItemMore.transform.Find("ArrowDown").gameObject;
        m_EquipMoreUp = m_Btn_EquipMore.transform.Find("ArrowUp").gameObject;
        m_EquipMoreDown = m_Btn_EquipMore.transform.Find("ArrowDown").gameObject;
        // Reaches into the attribute component's own collector for the "Attrs" grid, which
        // ShowTemplate pads.
        m_AttrLayout = m_Com_ItemAttributes.collector.transform.Find("Attrs").GetComponent<GridLayoutGroup>();

        // Clicking the mask goes through the overridden Close, so the hide callback fires.
        m_Btn_MaskBg.onClick.AddListener(Close);
        maskImage = m_Btn_MaskBg.gameObject.GetComponent<Image>();
        // Both submenus start in the collapsed-arrow state.
        m_ItemMoreUp.SetActive(true);
        m_EquipMoreUp.SetActive(true);
        m_Btn_ItemMore.onClick.AddListener(OnClickItemMore);
        // Several buttons share one handler: two discard buttons per group and two split buttons,
        // so each submenu copy behaves like its top-level twin.
        m_Btn_ItemDiscard.onClick.AddListener(OnClickDiscard);
        m_Btn_Split.onClick.AddListener(OnClickSplit);
        m_Btn_Split2.onClick.AddListener(OnClickSplit);
        m_Btn_ItemDiscard2.onClick.AddListener(OnClickDiscard);
        m_Btn_Use.onClick.AddListener(OnClickUse);
        m_Btn_EquipMore.onClick.AddListener(OnClickEquipMore);
        m_Btn_EquipDiscard2.onClick.AddListener(OnClickDiscard);
        m_Btn_Repair.onClick.AddListener(OnClickRepair);
        m_Btn_EquipDiscard.onClick.AddListener(OnClickDiscard);
        m_Btn_EquipUse.onClick.AddListener(OnClickUse);
        m_Btn_Remove.onClick.AddListener(OnClickRemove);
        m_Btn_Appraisal.onClick.AddListener(OnClickAppraisal);
        m_Btn_Putin.onClick.AddListener(OnClickPutin);
        m_Btn_TakeOut.onClick.AddListener(OnClickTakeOut);

        // Both the item and the equipment appraisal buttons report APPRAISAL.
        m_Btn_ItemAppraisal.onClick.AddListener(OnClickAppraisal);

        m_Btn_Memo.onClick.AddListener(OnClickMemo);
        m_Btn_ItemCompound.onClick.AddListener(OnClickItemCompound);
        // DEFAULT and TEMPLATE use the caller's anchors and pivot. The two trade types centre the
        // panel with 0.5 anchors and pivot, pass no callbacks, and open a child panel under
        // m_Obj_Main.
        if (m_itemInfoData != null)
        {
            if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.DEFAULT)
            {
                SetData(m_itemInfoData.info, m_itemInfoData.anchoredPosition, m_itemInfoData.anchorMin,
                    m_itemInfoData.anchorMax, m_itemInfoData.Poinv, m_itemInfoData.type, m_itemInfoData._callback,
                    m_itemInfoData._hidecallback);
            }
            else if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.TEMPLATE)
            {
                ShowTemplate(m_itemInfoData.id, m_itemInfoData.anchoredPosition, m_itemInfoData.anchorMin,
                    m_itemInfoData.anchorMax, m_itemInfoData.Poinv, m_itemInfoData._hidecallback);
            }
            else if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.TRADE_BUY)
            {
                // No action callback or hide callback is passed here, so action buttons only close
                // the panel in trade mode.
                SetData(m_itemInfoData.info, m_itemInfoData.anchoredPosition, new Vector2(0.5f, 0.5f),
                    new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), m_itemInfoData.type, null, null);
                // The child panel is parented to m_Obj_Main so that it moves with the positioned
                // info box.
                UIManager.GetChildPanel<TradeBuyChildPanel>().Open(this, m_Obj_Main.transform, m_TradeData);
            }
            else if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.TRADE_SELL)
            {
                SetData(m_itemInfoData.info, m_itemInfoData.anchoredPosition, new Vector2(0.5f, 0.5f),
                    new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), m_itemInfoData.type, null, null);
                UIManager.GetChildPanel<TradeSellChildPanel>().Open(this, m_Obj_Main.transform, m_TradeData);
            }
        }

        // The mask is shown darkened at alpha 125 of 255 when requested; otherwise it is
        // transparent and hidden.
        if (m_itemInfoData.isOpenMask)
        {
            maskImage.color = new Color32(0, 0, 0, 125);
        }
        else
        {
            maskImage.color = new Color32(0, 0, 0, 0);
        }

        // Hiding the mask is what lets Update's outside-click check run, because that check is
        // skipped when isOpenMask is true.
        m_Btn_MaskBg.gameObject.SetActive(m_itemInfoData.isOpenMask);

        NeedUpdate = true;
    }

    /// <summary>
    /// Teardown mirrors OnShow: it unhooks the static item-data event, drops callbacks and the
    /// current item, cancels any pending frame-delayed close and destroys the countdown timer.
    /// </summary>
    protected override void OnDestroy()
    {
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        m_Memos.Clear();
        m_Memos = null;
        m_Callback = null;
        m_HideCallback = null;
        m_Info = null;
        // A handle of 0 means no delayed close is pending, so there is nothing to cancel.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
        }
        m_TimeId = 0;
        m_Timer?.Destroy();
        m_Timer = null;
        m_IsHide = false;
    }

    /// <summary>
    /// Lets an already open panel react to ItemManager broadcasts. SHOW_ITEMINFO swaps in a new
    /// request and redraws it, and EXIT_ITEMINFO closes the panel through the override, which fires
    /// the hide callback.
    /// </summary>
    private void OnEvent(ITEM_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case ITEM_TYPE_EVENT.SHOW_ITEMINFO:
                // Cancels any outside-click close scheduled in the last few frames, so a click
                // that opens another item does not close the panel that now shows it.
                m_IsHide = false;
                m_itemInfoData = (ItemInfoData)_obj;
                // Only DEFAULT and TEMPLATE are redrawn here; trade show types arriving through
                // this event leave the display unchanged.
                if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.DEFAULT)
                {
                    SetData(m_itemInfoData.info, m_itemInfoData.anchoredPosition, m_itemInfoData.anchorMin,
                        m_itemInfoData.anchorMax, m_itemInfoData.Poinv, m_itemInfoData.type, m_itemInfoData._callback,
                        m_itemInfoData._hidecallback);
                }

                else if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.TEMPLATE)
                {
                    ShowTemplate(m_itemInfoData.id, m_itemInfoData.anchoredPosition, m_itemInfoData.anchorMin,
                        m_itemInfoData.anchorMax, m_itemInfoData.Poinv, m_itemInfoData._hidecallback);
                }
                break;
            case ITEM_TYPE_EVENT.EXIT_ITEMINFO:
                Close();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Toggles between the two memos only when there are exactly two. The arrow's Y scale mirrors
    /// the index: index 1 gives scale (1, 1, 1) and index 0 gives (1, -1, 1). With one memo, clicks
    /// change nothing.
    /// </summary>
    private void OnClickMemo()
    {
        if (m_Memos.Count == 2)
        {
            if (m_MemoIndex == 0)
            {
                m_MemoIndex = 1;
                m_Tran_MemoStatus.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                m_MemoIndex = 0;
                m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
            }
            m_Txt_Memo.text = m_Memos[m_MemoIndex];
        }
    }

    /// <summary>
    /// Flips the submenu and then derives both arrows from its new state. If the submenu was
    /// closed, it opens, the down arrow shows and the up arrow hides.
    /// </summary>
    private void OnClickItemMore()
    {
        m_Obj_ItemMore.SetActive(!m_Obj_ItemMore.activeSelf);
        m_ItemMoreDown.SetActive(m_Obj_ItemMore.activeSelf);
        m_ItemMoreUp.SetActive(!m_Obj_ItemMore.activeSelf);
    }

    /// <summary>
    /// Action handlers report the click type with the stored item Index and then call base.Close.
    /// This skips the overridden Close, so m_HideCallback is not invoked on these paths.
    /// </summary>
    private void OnClickItemCompound()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.COMPOUND, m_Info.Index);
        base.Close();
    }
    private void OnClickPetExpPotionEquip()
    {

    }

    /// <summary>
    /// Shared by the top-level and submenu discard buttons of both the item and the equipment
    /// groups.
    /// </summary>
    private void OnClickDiscard()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.DISCARD, m_Info.Index);
        base.Close();
    }

    private void OnClickSplit()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.SPLIT, m_Info.Index);
        base.Close();
    }

    /// <summary>
    /// Chooses the click type from the item's Type: the two branches marked by their comments, then
    /// GEM_MIX for Type 38, matching the use-button title that SetItemUseBtn gives that type. Every
    /// other type reports plain USE.
    /// </summary>
    private void OnClickUse()
    {
        if (m_Info.Type == 56)
        {
            //宝宝经验药水使用
            m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.PET_EXP_POTION_USE, m_Info.Index);
        }
        else if (m_Info.Type == 61)
        {
            //熔炼炉使用
            m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.GEM_BAG_USE, m_Info.Index);
        }
        else if (m_Info.Type == 38)
        {
            m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.GEM_MIX, m_Info.Index);
        }
        else
        {
            m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.USE, m_Info.Index);
        }
        base.Close();
    }

    /// <summary>
    /// Same open and close toggle as OnClickItemMore, applied to the equipment submenu and its
    /// arrows.
    /// </summary>
    private void OnClickEquipMore()
    {
        m_Obj_EquipMore.SetActive(!m_Obj_EquipMore.activeSelf);
        m_EquipMoreDown.SetActive(m_Obj_EquipMore.activeSelf);
        m_EquipMoreUp.SetActive(!m_Obj_EquipMore.activeSelf);
    }

    private void OnClickRepair()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.REPAIR, m_Info.Index);
        base.Close();
    }

    /// <summary>
    /// Type 56 reports a separate remove click type, as its comment marks; every other type reports
    /// REMOVE.
    /// </summary>
    private void OnClickRemove()
    {
        if (m_Info.Type == 56)
        {
            //宝宝经验药水卸下
            m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.PET_EXP_POTION_REMOVE, m_Info.Index);
        }
        else
        {
            m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.REMOVE, m_Info.Index);
        }
        base.Close();
    }

    /// <summary>
    /// Wired to both appraisal buttons, so items and equipment report the same click type.
    /// </summary>
    private void OnClickAppraisal()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.APPRAISAL, m_Info.Index);
        base.Close();
    }

    private void OnClickPutin()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.PUTIN, m_Info.Index);
        base.Close();
    }

    private void OnClickTakeOut()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.TAKEOUT, m_Info.Index);
        base.Close();
    }

    /// <summary>
    /// Draws a live item. It stores the item and callbacks, positions the box, and picks the action
    /// buttons from the panel type. Then it fills the name, memos, sources, quality frame, icon,
    /// stats, status flags, expiry and jewel text. State from a previous call is not reset in
    /// general, so every branch sets the visibility of the widgets it relies on.
    /// </summary>
    void SetData(Proto_ItemData info, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 pivot, ITEM_INFO_PANEL_TYPE type, System.Action<ITEM_INFO_CLICK_TYPE, int> _callback, System.Action _hidecallback)
    {
        // These stored values are what the click handlers and OnItemDataChanged read later.
        m_Info = info;
        m_Callback = _callback;
        m_HideCallback = _hidecallback;
        m_itemIndex = info.Index;
        // The caller's anchors, anchored position and pivot place the box relative to the item
        // that was clicked.
        var rectTran = m_Obj_Main.GetComponent<RectTransform>();
        rectTran.anchorMin = anchorMin;
        rectTran.anchorMax = anchorMax;
        rectTran.anchoredPosition = anchoredPosition;
        rectTran.pivot = pivot;

        // Appraisal comes from a proto flag and equipment status from ItemManager. The config
        // lookup can return null, and later code guards for that.
        bool isAppraisal = info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
        bool isEquip = Manager<ItemManager>.Instance.IsEquip(info);
        var _itemConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Id);
        // When UseFlag is false nothing below runs, so the panel keeps whatever the previous show
        // left on it.
        if (info != null && info.UseFlag)
        {
            switch (type)
            {
                // NONE shows no action group and no lock button, giving a read-only view.
                case ITEM_INFO_PANEL_TYPE.NONE:
                    m_Obj_ItemUse.SetActive(false);
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(false);
                    m_Btn_Security.gameObject.SetActive(false);
                    break;
                // BACKPACK shows exactly one of the equipment group and the item group, and no
                // warehouse buttons.
                case ITEM_INFO_PANEL_TYPE.BACKPACK:
                    m_Obj_Warehouse.SetActive(false);
                    m_Obj_EquipUse.SetActive(isEquip);
                    m_Obj_ItemUse.SetActive(!isEquip);
                    if (isEquip)
                    {
                        // 装备
                        m_Btn_Appraisal.gameObject.SetActive(!isAppraisal);
                        // Unappraised equipment offers only appraisal and discard.
                        if (!isAppraisal)
                        {
                            m_Btn_EquipMore.gameObject.SetActive(false);
                            m_Btn_EquipUse.gameObject.SetActive(false);
                            m_Btn_Remove.gameObject.SetActive(false);
                            m_Btn_EquipDiscard.gameObject.SetActive(true);
                        }
                        else
                        {
                            // Repair is offered when Type is at most 14, MaxDurable is positive
                            // and the two durability values differ. For example, 30/50 offers
                            // repair through the "more" submenu and hides the top-level discard,
                            // while 50/50 hides the submenu button and shows discard.
                            bool hasRepair = false;
                            if (info.Type <= 14)
                            {
                                if (info.MaxDurable > 0)
                                {
                                    if (info.MinDurable != info.MaxDurable)
                                    {
                                        hasRepair = true;
                                    }
                                }
                            }

                            m_Btn_EquipMore.gameObject.SetActive(hasRepair);
                            m_Btn_EquipDiscard.gameObject.SetActive(!hasRepair);
                            m_Obj_EquipMore.SetActive(false);
                            // The same flag is reused with a different meaning. An Index below 8
                            // shows Remove instead of Use; for example, Index 3 shows Remove and
                            // Index 12 shows Use.
                            hasRepair = info.Index < 8;
                            m_Btn_Remove.gameObject.SetActive(hasRepair);
                            m_Btn_EquipUse.gameObject.SetActive(!hasRepair);
                        }

                    }
                    else
                    {
                        // 道具
                        bool isOver = false;
                        // Stacks larger than one and the two listed ids get the "more" submenu in
                        // the usable branches, and an extra split button in the non-usable branch.
                        if (info.Pile > 1 || info.Id == 661378 || info.Id == 661377)
                        {
                            isOver = true;
                        }

                        m_Btn_ItemAppraisal.gameObject.SetActive(!isAppraisal);
                        // Unappraised items offer only appraisal and discard; the submenu and its
                        // button are hidden.
                        if (!isAppraisal)
                        {
                            m_Btn_Split2.gameObject.SetActive(false);
                            m_Btn_Use.gameObject.SetActive(false);
                            m_Obj_ItemMore.gameObject.SetActive(false);
                            m_Btn_ItemDiscard.gameObject.SetActive(true);
                            m_Btn_ItemMore.gameObject.SetActive(false);
                        }
                        else
                        {
                            // Usable types show Use. A stack moves discard into the submenu, and
                            // compound appears only for the two ids named in the trailing comment.
                            if (info.TypeUseFlag)
                            {
                                m_Btn_Split2.gameObject.SetActive(false);
                                m_Btn_Use.gameObject.SetActive(true);
                                m_Obj_ItemMore.gameObject.SetActive(false);
                                m_Btn_ItemDiscard.gameObject.SetActive(!isOver);
                                m_Btn_ItemMore.gameObject.SetActive(isOver);
                                m_Btn_ItemCompound.gameObject.SetActive(info.Id == 661378 || info.Id == 661377); //随机一级灵石 || 随机二级灵石

                            }
                            else
                            {
                                // Type 38 is laid out like a usable item but never shows compound;
                                // OnClickUse turns its Use click into GEM_MIX.
                                if (info.Type == 38)
                                {
                                    m_Btn_Split2.gameObject.SetActive(false);
                                    m_Btn_Use.gameObject.SetActive(true);
                                    m_Obj_ItemMore.gameObject.SetActive(false);
                                    m_Btn_ItemDiscard.gameObject.SetActive(!isOver);
                                    m_Btn_ItemMore.gameObject.SetActive(isOver);
                                    m_Btn_ItemCompound.gameObject.SetActive(false);
                                }
                                else
                                {
                                    // Items that cannot be used keep a top-level discard and show
                                    // the second split button for stacks.
                                    m_Btn_Split2.gameObject.SetActive(isOver);
                                    m_Obj_ItemMore.gameObject.SetActive(false);
                                    m_Btn_ItemDiscard.gameObject.SetActive(true);
                                    m_Btn_Use.gameObject.SetActive(false);
                                    m_Btn_ItemMore.gameObject.SetActive(false);
                                }
                            }
                        }
                    }

                    // These run after the layout above, so SetItemUseBtn can override it; for Type
                    // 56 it redraws the groups completely.
                    RefreshLockState(info.Locked, info.Index);
                    SetItemUseBtn(info);
                    break;
                // The warehouse types show one of Put-in or Take-out and hide the lock button and
                // both action groups.
                case ITEM_INFO_PANEL_TYPE.WAREHOUSE_PUTIN:
                    m_Obj_ItemUse.SetActive(false);
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(true);
                    m_Btn_Putin.gameObject.SetActive(true);
                    m_Btn_TakeOut.gameObject.SetActive(false);
                    m_Btn_Security.gameObject.SetActive(false);
                    break;
                case ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT:
                    m_Obj_ItemUse.SetActive(false);
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(true);
                    m_Btn_Putin.gameObject.SetActive(false);
                    m_Btn_TakeOut.gameObject.SetActive(true);
                    m_Btn_Security.gameObject.SetActive(false);
                    break;
                // Forcing isAppraisal true makes the detail block below draw stats even if the
                // flag is unset. The experience text uses Equip.DefencePower and Equip.Agility as
                // its two numbers.
                case ITEM_INFO_PANEL_TYPE.PET_EXP_POTION_REMOVE:
                    //宝宝经验药水已装备状态下
                    m_Obj_Warehouse.gameObject.SetActive(false);
                    m_Obj_ItemUse.gameObject.SetActive(false);
                    m_Obj_EquipUse.gameObject.SetActive(true);
                    m_Btn_EquipMore.gameObject.SetActive(false);
                    m_Btn_EquipDiscard.gameObject.SetActive(true);
                    m_Btn_EquipUse.gameObject.SetActive(false);
                    m_Btn_Remove.gameObject.SetActive(true);
                    m_Btn_Appraisal.gameObject.SetActive(false);
                    isAppraisal = true;
                    m_Txt_petExpPool.gameObject.SetActive(true);
                    m_Txt_petExpPool.text = $"经验：{info.Equip.DefencePower}/{info.Equip.Agility}";
                    break;
                // Any other panel type leaves the action buttons as the previous show left them.
                default:
                    break;
            }
            // Memos are rebuilt from the config each time, so an item without config ends up with
            // an empty list.
            m_Memos.Clear();
            if (_itemConfig != null)
            {
                // The config label is appended in parentheses only for appraised items that have a
                // non-empty label.
                if (isAppraisal && !string.IsNullOrEmpty(_itemConfig.Label))
                {
                    m_Txt_Name.text = $"{info.Name}({_itemConfig.Label})";
                }
                else
                {
                    m_Txt_Name.text = info.Name;
                }
                // Exp1 and Exp2 are message-table ids, and 0 means none. Each one whose message
                // exists and is non-empty adds a memo, giving zero, one or two memos.
                if (_itemConfig.Exp1 != 0)
                {
                    var msgConfig = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(_itemConfig.Exp1);
                    if (msgConfig != null && !string.IsNullOrEmpty(msgConfig.Msg))
                    {
                        m_Memos.Add(msgConfig.Msg);
                    }
                }
                if (_itemConfig.Exp2 != 0)
                {
                    var msgConfig = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(_itemConfig.Exp2);
                    if (msgConfig != null && !string.IsNullOrEmpty(msgConfig.Msg))
                    {
                        m_Memos.Add(msgConfig.Msg);
                    }
                }

                // Fills source rows by position and hides the rest. For example, two resources
                // show rows 1 and 2 and hide rows 3 and 4; resources past the fourth have no row.
                if (_itemConfig.Resource.Count > 0)
                {
                    m_Obj_Resource.SetActive(true);
                    for (int index = 0; index < m_ResourceItem.Length; index++)
                    {
                        if (index < _itemConfig.Resource.Count)
                        {
                            m_ResourceItem[index].Show(_itemConfig.Resource[index], info.Id);
                    }
                    else
                    {
                        m_ResourceItem[index].Hide();
                    }
                }
            }
            else
            {
                    m_Obj_Resource.SetActive(false);
                }
            }
            else
            {
                // Without config the plain name is used, and the source block's visibility is left
                // untouched.
                m_Txt_Name.text = info.Name;
            }

            // No config or an empty quality path hides the quality frame instead of loading a
            // sprite.
            var qualityPath = _itemConfig != null ? Manager<ItemManager>.Instance.GetQualityPath(_itemConfig.Quality) : null;
            if (string.IsNullOrEmpty(qualityPath))
            {
                m_Img_Quality.gameObject.SetActive(false);
            }
            else
            {
                m_Img_Quality.gameObject.SetActive(true);
                SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Quality, qualityPath);
            }

            m_Com_Item.SetData(info, false);
            // Unappraised view: it hides the type, level, durability, stats and status, puts fixed
            // text in the memo, and shows the label selected by SetLabel(0).
            if (!isAppraisal)
            {
                m_Obj_Type.SetActive(false);
                m_Obj_Level.SetActive(false);
                m_Obj_Durable.SetActive(false);
                m_Txt_Memo.text = "尚未鉴定";
                SetLabel(0);
                m_Com_ItemAttributes.collector.gameObject.SetActive(false);
                m_Txt_Status.gameObject.SetActive(false);
                m_Tran_MemoStatus.gameObject.SetActive(false);
            }
            else
            {
                // The type row appears only for equipment, while durability is shown for every
                // appraised item.
                m_Obj_Type.SetActive(isEquip);
                m_Obj_Durable.SetActive(true);
                m_Txt_Type.text = info.TypeName;
                // A maximum of 0 or -1 is displayed as "1/1"; otherwise the current and maximum
                // values are shown, for example "30/50".
                if (info.MaxDurable == 0 || info.MaxDurable == -1)
                {
                    m_Txt_Durable.text = $"1/1";
                }
                else
                {
                    m_Txt_Durable.text = $"{info.MinDurable}/{info.MaxDurable}";
                }

                if (info.Level > 0)
                {
                    m_Obj_Level.SetActive(true);
                    m_Txt_Level.text = info.Level.ToString();
                }
                else
                {
                    m_Obj_Level.SetActive(false);
                }
                // The first memo is shown with the arrow in its index-0 orientation. The memo
                // button needs at least one memo, and the arrow appears only when there are
                // exactly two.
                if (m_Memos.Count > 0)
                {
                    m_Txt_Memo.text = m_Memos[0];
                    m_MemoIndex = 0;
                    m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
                }
                m_Btn_Memo.gameObject.SetActive(m_Memos.Count > 0);
                m_Tran_MemoStatus.gameObject.SetActive(m_Memos.Count == 2);
                // The status line is built by appending one fixed phrase per flag, each followed
                // by a space, so an item with both flags shows both phrases.
                bool isShowStatus = false;
                m_Txt_Status.text = "";
                if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
                {
                    m_Txt_Status.text = $"登出消失 ";
                    isShowStatus = true;
                }
                if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
                {
                    m_Txt_Status.text += $"绑定道具 ";
                    isShowStatus = true;
                }
                m_Txt_Status.gameObject.SetActive(isShowStatus);

                if (isEquip)
                {
                    SetLabel(1);

                    // Each row's SetRealEquip returns whether it has something to show, and the
                    // block appears if any row does. Separate if statements make every row
                    // refresh, instead of stopping at the first true. The first eleven rows also
                    // receive info.Modify.
                    isShowStatus = false;
                    if (m_Com_ItemAttributes.m_Com_AttackPower.SetRealEquip(info.Equip.AttackPower, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_DefencePower.SetRealEquip(info.Equip.DefencePower, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Agility.SetRealEquip(info.Equip.Agility, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_MagicPower.SetRealEquip(info.Equip.MagicPower, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Recovery.SetRealEquip(info.Equip.Recovery, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Poison.SetRealEquip(info.Equip.Poison, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Sleep.SetRealEquip(info.Equip.Sleep, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Stone.SetRealEquip(info.Equip.Stone, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Drunk.SetRealEquip(info.Equip.Drunk, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Confusion.SetRealEquip(info.Equip.Confusion, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Amnesia.SetRealEquip(info.Equip.Amnesia, info.Modify))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Critical.SetRealEquip(info.Equip.ModCritical))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Counter.SetRealEquip(info.Equip.ModCounter))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Hitrate.SetRealEquip(info.Equip.ModHitrate))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Avoid.SetRealEquip(info.Equip.ModAvoid))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_HP.SetRealEquip(info.Equip.Hp))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_MP.SetRealEquip(info.Equip.Forcepoint))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Charm.SetRealEquip(info.Equip.FixCharm))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Adm.SetRealEquip(info.Equip.Adm))
                    {
                        isShowStatus = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Rss.SetRealEquip(info.Equip.Rss))
                    {
                        isShowStatus = true;
                    }

                    m_Com_ItemAttributes.collector.gameObject.SetActive(isShowStatus);
                }
                else
                {
                    // Non-equipment items get the label selected by SetLabel(2) and no attribute
                    // block.
                    SetLabel(2);
                    m_Com_ItemAttributes.collector.gameObject.SetActive(false);
                }
            }

            // ExpireSec takes precedence over ExpiredDate. The seconds case restarts the timer and
            // ticks once immediately, so the text is correct before the first interval passes.
            if (info.ExpiredDate > 0 || info.ExpireSec > 0)
            {
                //接口不一样，过期的道具不一样
                m_Obj_TimeCountDown.SetActive(true);
                if (info.ExpireSec > 0)
                {
                    //需要计时器来设置时间
                    m_Timer.ReStart();
                    OnTimeCountDown();
                }
                else if (info.ExpiredDate > 0)
                {
                    // The date number goes through its string form into TimeFormat.GetDateTime and
                    // is shown as yyyy-MM-dd HH:mm.
                    var sss = TimeFormat.GetDateTime(info.ExpiredDate.ToString()).ToString("yyyy-MM-dd HH:mm");
                    m_Txt_RemainTime.text = $"到期时间：{sss}";
                }
            }
            else
            {
                m_Obj_TimeCountDown.SetActive(false);
            }

            // The jewel text is shown whenever Jewelry differs from the empty string.
            if (info.Jewelry != string.Empty)
            {
                m_Txt_Jewelry.gameObject.SetActive(true);
                m_Txt_Jewelry.text = info.Jewelry;
            }
            else
            {
                m_Txt_Jewelry.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fires the hide callback before closing. The mask button, EXIT_ITEMINFO and OnFrameCallback
    /// come through here, while action buttons call base.Close directly.
    /// </summary>
    public override void Close()
    {
        m_HideCallback?.Invoke();
        base.Close();
    }

    /// <summary>
    /// Runs 8 frames after an outside click. It clears the handle and closes only if m_IsHide is
    /// still set, so a SHOW_ITEMINFO event arriving in between keeps the panel open.
    /// </summary>
    void OnFrameCallback()
    {
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        if (m_IsHide)
        {
            m_IsHide = false;
            m_HideCallback?.Invoke();
            Close();
        }
    }


    protected override void Update()
    {
        
        // Reacts only to the left-button press, and only while the panel object is active.
        if (gameObject.activeSelf && Input.GetMouseButtonDown(0))
        {
            // With no mask, a press outside the main box schedules the close instead of closing at
            // once. Any earlier pending close is cancelled first, so only one is ever queued.
            if (!m_itemInfoData.isOpenMask && !RectTransformUtility.RectangleContainsScreenPoint(m_Obj_Main.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
            {
                m_IsHide = true;
                if (m_TimeId != 0)
                {
                    Timer.KillInvoke(m_TimeId);
                }

                m_TimeId = Timer.AddFrameInvoke(8, OnFrameCallback);
            }
            // Collapses an open submenu when the press lands outside both the submenu and its
            // toggle button. Presses on the button are left to OnClickEquipMore, or the two
            // handlers would cancel each other.
            if (m_Obj_EquipMore.activeSelf)
            {
                var tran = m_Obj_EquipMore.GetComponent<RectTransform>();
                var but = m_Btn_EquipMore.GetComponent<RectTransform>();
                if (!RectTransformUtility.RectangleContainsScreenPoint(tran, Input.mousePosition, UIManager.UICamera) && !RectTransformUtility.RectangleContainsScreenPoint(but, Input.mousePosition, UIManager.UICamera))
                {
                    m_Obj_EquipMore.SetActive(false);
                    m_EquipMoreUp.SetActive(true);
                    m_EquipMoreDown.SetActive(false);
                }
            }


            // Same collapse rule for the item submenu and its arrows.
            if (m_Obj_ItemMore.activeSelf)
            {
                var tran = m_Obj_ItemMore.GetComponent<RectTransform>();
                var but = m_Btn_ItemMore.GetComponent<RectTransform>();
                if (!RectTransformUtility.RectangleContainsScreenPoint(tran, Input.mousePosition, UIManager.UICamera) && !RectTransformUtility.RectangleContainsScreenPoint(but, Input.mousePosition, UIManager.UICamera))
                {
                    m_Obj_ItemMore.SetActive(false);
                    m_ItemMoreUp.SetActive(true);
                    m_ItemMoreDown.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Draws a config entry by id with no live item. It returns without changes if the id has no
    /// config. It does not set m_Info or m_Callback, and it hides every action group, so the view
    /// is purely informational.
    /// </summary>
    public void ShowTemplate(int id, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 pivot, System.Action _hidecallback)
    {
        var _itemConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(id);
        if (_itemConfig == null)
        {
            return;
        }
        // Only the hide callback is replaced, so m_Callback and m_Info still refer to whatever
        // SetData last stored.
        m_HideCallback = _hidecallback;
        m_Obj_ItemUse.SetActive(false);
        m_Obj_EquipUse.SetActive(false);
        m_Obj_Warehouse.SetActive(false);
        m_Obj_Type.SetActive(true);
        m_Obj_Durable.SetActive(true);
        var rectTran = m_Obj_Main.GetComponent<RectTransform>();
        rectTran.anchorMin = anchorMin;
        rectTran.anchorMax = anchorMax;
        rectTran.anchoredPosition = anchoredPosition;
        rectTran.pivot = pivot;
        // Equipment is decided here by config Type below 23 rather than by ItemManager.IsEquip,
        // which SetData uses.
        bool isEquip = _itemConfig.Type < 23;

        m_Txt_Name.text = _itemConfig.Secretname;

        var qualityPath = Manager<ItemManager>.Instance.GetQualityPath(_itemConfig.Quality);
        if (string.IsNullOrEmpty(qualityPath))
        {
            m_Img_Quality.gameObject.SetActive(false);
        }
        else
        {
            m_Img_Quality.gameObject.SetActive(true);
            SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Quality, qualityPath);
        }

        // The icon is built from the id with count 0, and the count text is blanked so that no
        // number appears.
        m_Com_Item.SetDataById(id, 0, false);
        m_Com_Item.m_Txt_Num.text = "";
        var typeConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemTypeConfig().GetOrDefault(_itemConfig.Type);
        // An unknown item type falls back to fixed placeholder text instead of leaving the
        // previous type name.
        if (typeConfig == null)
        {
            m_Txt_Type.text = "未知";
        }
        else
        {
            m_Txt_Type.text = typeConfig.Name;
        }

        if (_itemConfig.Level > 0)
        {
            m_Obj_Level.SetActive(true);
            m_Txt_Level.text = _itemConfig.Level.ToString();
        }
        else
        {
            m_Obj_Level.SetActive(false);
        }

        // Same durability rule as SetData, read from the config's DurabilityMin and DurabilityMax.
        if (_itemConfig.DurabilityMax == 0 || _itemConfig.DurabilityMax == -1)
        {
            m_Txt_Durable.text = $"1/1";
        }
        else
        {
            m_Txt_Durable.text = $"{_itemConfig.DurabilityMin}/{_itemConfig.DurabilityMax}";
        }
        // Memo handling repeats SetData's: up to two messages from Exp1 and Exp2, the first shown,
        // the arrow only with two.
        m_Memos.Clear();

        if (_itemConfig.Exp1 != 0)
        {
            var msgConfig = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(_itemConfig.Exp1);
            if (msgConfig != null && !string.IsNullOrEmpty(msgConfig.Msg))
            {
                m_Memos.Add(msgConfig.Msg);
            }
        }
        if (_itemConfig.Exp2 != 0)
        {
            var msgConfig = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(_itemConfig.Exp2);
            if (msgConfig != null && !string.IsNullOrEmpty(msgConfig.Msg))
            {
                m_Memos.Add(msgConfig.Msg);
            }
        }
        if (m_Memos.Count > 0)
        {
            m_Txt_Memo.text = m_Memos[0];
            m_MemoIndex = 0;
            m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
        }
        m_Btn_Memo.gameObject.SetActive(m_Memos.Count > 0);
        m_Tran_MemoStatus.gameObject.SetActive(m_Memos.Count == 2);

        bool isShowStatus = false;
        m_Txt_Status.text = "";
        // Status comes from the config booleans Dropatlogout and Vanishatdrop instead of the proto
        // flags, producing the same two phrases as SetData.
        if (_itemConfig.Dropatlogout)
        {
            m_Txt_Status.text = $"登出消失 ";
            isShowStatus = true;
        }
        if (_itemConfig.Vanishatdrop)
        {
            m_Txt_Status.text += $"绑定道具 ";
            isShowStatus = true;
        }
        m_Txt_Status.gameObject.SetActive(isShowStatus);
        if (!isEquip)
        {
            SetLabel(2);
            m_Com_ItemAttributes.collector.gameObject.SetActive(false);
        }
        else
        {
            SetLabel(1);
            isShowStatus = false;
            // Template stats use each row's SetData with config min and max values instead of
            // SetRealEquip, with the same "any row shows the block" rule.
            if (m_Com_ItemAttributes.m_Com_AttackPower.SetData(_itemConfig.AttackMin, _itemConfig.AttackMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_DefencePower.SetData(_itemConfig.DefenceMin, _itemConfig.DefenceMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Agility.SetData(_itemConfig.AgilityMin, _itemConfig.AgilityMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_MagicPower.SetData(_itemConfig.MagicMin, _itemConfig.MagicMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Recovery.SetData(_itemConfig.RecoveryMin, _itemConfig.RecoveryMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Poison.SetData(_itemConfig.PoisonMin, _itemConfig.PoisonMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Sleep.SetData(_itemConfig.SleepMin, _itemConfig.SleepMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Stone.SetData(_itemConfig.StoneMin, _itemConfig.StoneMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Drunk.SetData(_itemConfig.DrunkMin, _itemConfig.DrunkMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Confusion.SetData(_itemConfig.ConfusionMin, _itemConfig.ConfusionMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Amnesia.SetData(_itemConfig.AmnesiaMin, _itemConfig.AmnesiaMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Critical.SetData(_itemConfig.CriticalMin, _itemConfig.CriticalMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Counter.SetData(_itemConfig.CounterMin, _itemConfig.CounterMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Hitrate.SetData(_itemConfig.HitrateMin, _itemConfig.HitrateMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Avoid.SetData(_itemConfig.AvoidMin, _itemConfig.AvoidMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_HP.SetData(_itemConfig.HpMin, _itemConfig.HpMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_MP.SetData(_itemConfig.FpMin, _itemConfig.FpMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Charm.SetData(_itemConfig.CharismaMin, _itemConfig.CharismaMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Adm.SetData(_itemConfig.AdmMin, _itemConfig.AdmMax))
            {
                isShowStatus = true;
            }
            if (m_Com_ItemAttributes.m_Com_Rss.SetData(_itemConfig.RssMin, _itemConfig.RssMax))
            {
                isShowStatus = true;
            }

            m_Com_ItemAttributes.collector.gameObject.SetActive(isShowStatus);
            if (isShowStatus)
            {
                // A left padding of 30 is applied and the layout recalculated. SetData never
                // touches this padding, so after a template view it stays at 30.
                m_AttrLayout.padding.left = 30;
                m_AttrLayout.SetLayoutHorizontal();
            }
        }

        // Lock button and jewel text are hidden because a template has no live item to lock or
        // inspect.
        m_Btn_Security.gameObject.SetActive(false);
        m_Txt_Jewelry.gameObject.SetActive(false);
        // Source rows are filled exactly as in SetData, passing the template id as the item id.
        if (_itemConfig.Resource.Count > 0)
        {
            m_Obj_Resource.SetActive(true);
            for (int index = 0; index < m_ResourceItem.Length; index++)
            {
                if (index < _itemConfig.Resource.Count)
                {
                    m_ResourceItem[index].Show(_itemConfig.Resource[index], id);

                }
                else
                {
                    m_ResourceItem[index].Hide();
                }
            }
        }
        else
        {
            m_Obj_Resource.SetActive(false);
        }
    }

    /// <summary>
    /// Handles the lock button. If the selected player's lockFlag is 0, it opens SecurityCodePanel
    /// with mode argument 1 and stops. Otherwise a state of 0 sends a lock request for the item
    /// index, and any other state opens the security panel with mode argument 0 and the index. The
    /// state is the locked value captured when the listener was attached.
    /// </summary>
    private void OnClickSecurityCallback(int state, int haveIndex)
    {
        var securityPanel = UIManager.GetUIPanel<SecurityCodePanel>();
        if (PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid).lockFlag == 0)
        {
            securityPanel.Open(PlayerDataHolder.SelectPlayerUid, 1, false);
            return;
        }
        if (state == 0)
        {
            // The request carries a fixed Type string, the item's index and the selected player's
            // uid as KUid.
            Proto_CS_Lock lockData = new Proto_CS_Lock();
            lockData.Type = "上锁道具";
            lockData.Index = haveIndex;
            lockData.KUid = PlayerDataHolder.SelectPlayerUid;
            Manager<RoleManager>.Instance.SendSecurityInfo(lockData);
        }
        else
        {
            securityPanel.Open(PlayerDataHolder.SelectPlayerUid, 0, false, haveIndex);
        }
    }

    private void OnTimeCountDown()
    {
        // Items without a seconds-based expiry are skipped, which keeps the timer from overwriting
        // a fixed date text.
        if (m_Info.ExpireSec <= 0)
        {
            return;
        }
        var nowTime = TimeManager.GetServerTime();
        // Remaining time is ExpireSec minus server time, with both treated as seconds. For
        // example, 90061 seconds gives 1 day, 1 hour, 1 minute and 1 second, each padded to two
        // digits ("01").
        var disTime = m_Info.ExpireSec - nowTime;
        if (disTime > 0)
        {
            var ts = System.TimeSpan.FromSeconds(disTime);
            m_Txt_RemainTime.text = $"剩余时间：{ts.Days.ToString("D2")}天{ts.Hours.ToString("D2")}小时{ts.Minutes.ToString("D2")}分{ts.Seconds.ToString("D2")}秒";
        }
        else
        {
            // Once expired, the same four fields are shown as single zeros.
            m_Txt_RemainTime.text = $"剩余时间：{0}天{0}小时{0}分{0}秒";
        }
    }

    /// <summary>
    /// When a player's item list changes, it finds the entry whose data has the shown Index and
    /// redraws the lock button. Entries with null data are skipped by the property pattern.
    /// </summary>
    private void OnItemDataChanged(string uid)
    {
        var datas = PlayerDataHolder.GetItemDatasFromUid(uid);
        foreach (var item in datas)
        {
            if (item.data is { Index: var index } && index == m_itemIndex)
            {
                RefreshLockState(item.data.Locked, m_itemIndex);
            }
        }
    }

    /// <summary>
    /// Shows the lock button with one sprite path when locked is 0 and another otherwise. Listeners
    /// are removed first so repeated refreshes do not stack handlers. The lambda captures locked
    /// and index, so the click uses the state from the last refresh.
    /// </summary>
    private void RefreshLockState(int locked, int index)
    {
        m_Btn_Security.gameObject.SetActive(true);
        SpriteLoaderExtension.LoadSpriteFromProject(m_Btn_Security.image, locked == 0 ? "Assets/Res/Art/UI/AtlasTex/bagresource/pop_suoopen.png" : "Assets/Res/Art/UI/AtlasTex/bagresource/pop_suo.png");
        m_Btn_Security.onClick.RemoveAllListeners();
        m_Btn_Security.onClick.AddListener(() =>
        {
            OnClickSecurityCallback(locked, index);
        });
    }

    void SetItemUseBtn(Proto_ItemData data)
    {
        // Final adjustments by item Type, applied after SetData's generic button layout.
        switch (data.Type)
        {
            case 56: //宝宝经验药水
                // When the two Equip values are equal, the item group with Use is shown; otherwise
                // the equipment group with Use is shown. Both paths show the experience text built
                // from the same two values.
                if (data.Equip.DefencePower == data.Equip.Agility)
                {
                    m_Obj_Warehouse.gameObject.SetActive(false);
                    m_Obj_ItemUse.gameObject.SetActive(true);
                    m_Obj_EquipUse.gameObject.SetActive(false);
                    m_Btn_ItemMore.gameObject.SetActive(false);
                    m_Btn_ItemDiscard.gameObject.SetActive(true);
                    m_Btn_Use.gameObject.SetActive(true);
                    m_Btn_Split2.gameObject.SetActive(false);
                    m_Btn_ItemAppraisal.gameObject.SetActive(false);
                }
                else
                {
                    m_Obj_Warehouse.gameObject.SetActive(false);
                    m_Obj_ItemUse.gameObject.SetActive(false);
                    m_Obj_EquipUse.gameObject.SetActive(true);
                    m_Btn_EquipMore.gameObject.SetActive(false);
                    m_Btn_EquipDiscard.gameObject.SetActive(true);
                    m_Btn_EquipUse.gameObject.SetActive(true);
                    m_Btn_Remove.gameObject.SetActive(false);
                    m_Btn_Appraisal.gameObject.SetActive(false);

                }
                m_Txt_petExpPool.gameObject.SetActive(true);
                m_Txt_petExpPool.text = $"经验：{data.Equip.DefencePower}/{data.Equip.Agility}";
                break;
            case 57: //暂休关闭装备经验药水
                // An AttackPower of 0 or 1 picks one of two fixed button titles; any other value
                // leaves the title as it was.
                if (data.Equip.AttackPower == 0)
                {
                    m_Btn_Use.Title.text = "开 启";
                }
                else if (data.Equip.AttackPower == 1)
                {
                    m_Btn_Use.Title.text = "关 闭";
                }
                break;
            case 58: //装备经验药水自动使用
                if (data.Equip.AttackPower == 0)
                {
                    m_Btn_Use.Title.text = "开 启";
                }
                else if (data.Equip.AttackPower == 1)
                {
                    m_Btn_Use.Title.text = "关 闭";
                }
                break;
            // Type 38 gets its own Use title, matching OnClickUse reporting GEM_MIX for it.
            case 38: //60102032	镶嵌宝石
                m_Btn_Use.Title.text = "合 成";
                break;
            // Only the default branch hides the experience text, so types 57, 58 and 38 keep
            // whatever visibility it already had.
            default:
                m_Btn_Use.Title.text = "使 用";
                m_Txt_petExpPool.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Shows exactly one of the three label images for 0, 1 or 2; any other value hides all three.
    /// </summary>
    private void SetLabel(int type)
    {
        m_Img_LabelJD.gameObject.SetActive(type == 0);
        m_Img_LabelEquip.gameObject.SetActive(type == 1);
        m_Img_LabelItem.gameObject.SetActive(type == 2);
    }
}
