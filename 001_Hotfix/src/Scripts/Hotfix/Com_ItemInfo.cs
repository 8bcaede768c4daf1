/*
 * Fills and runs a reusable item-detail popup: it binds its widgets from a ReferenceCollector,
 * shows one Proto_ItemData (name, quality, memos, sources, durability, attributes, expiry, jewelry
 * text) and decides which action buttons appear for the calling screen. InitGeneralObjects must
 * run first; it ends in OnInit, which subscribes to item-data changes, creates the countdown timer
 * and wires every button. SetData is then called per item and keeps the item, callback and index
 * in fields. Button clicks report through the stored callback and then dispatch EXIT_ITEMINFO, and
 * ClearGeneralObjects undoes OnInit and releases all references.
 */
using System;
using System.Collections.Generic;
using Proto;
using cfg.Item;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using DG.Tweening;

/// <summary>
/// ItemInfo面板类 UI_Com_ItemInfo
/// </summary>
public class Com_ItemInfo : IUIGeneral
{
    /// <summary>
    /// Returned by GetResPath so the UI loader knows which prefab to create for this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_iteminfo.prefab";
    
    /// <summary>
    /// Holder of the ordered ReferenceMap that InitGeneralObjects reads widgets from; also kept so
    /// callers can reach the root object.
    /// </summary>
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_Quality;
    public UnityEngine.UI.Image m_Img_Label;
    public CustomButton m_Btn_Security;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public Com_Item m_Com_Item;
    public UnityEngine.GameObject m_Obj_Type;
    public TMPro.TextMeshProUGUI m_Txt_Type;
    public UnityEngine.GameObject m_Obj_Level;
    public TMPro.TextMeshProUGUI m_Txt_Level;
    public UnityEngine.GameObject m_Obj_Durable;
    public TMPro.TextMeshProUGUI m_Txt_Durable;
    public TMPro.TextMeshProUGUI m_Txt_Status;
    public TMPro.TextMeshProUGUI m_Txt_petExpPool;
    public TMPro.TextMeshProUGUI m_Txt_Jewelry;
    public UnityEngine.GameObject m_Obj_TimeCountDown;
    public TMPro.TextMeshProUGUI m_Txt_RemainTime;
    public Com_ItemAttributes m_Com_ItemAttributes;
    public Com_ItemAttributes m_Com_Enchant;
    public UnityEngine.UI.Button m_Btn_Memo;
    public TMPro.TextMeshProUGUI m_Txt_Memo;
    public UnityEngine.RectTransform m_Tran_MemoStatus;
    public UnityEngine.GameObject m_Obj_Resource;
    public Com_ItemSource m_Com_ItemSource1;
    public Com_ItemSource m_Com_ItemSource2;
    public Com_ItemSource m_Com_ItemSource3;
    public Com_ItemSource m_Com_ItemSource4;
    public UnityEngine.GameObject m_Obj_EquipUse;
    public CustomButton m_Btn_EquipMore;
    public UnityEngine.GameObject m_Obj_EquipMore;
    public CustomButton m_Btn_EquipDiscard2;
    public CustomButton m_Btn_Repair;
    public CustomButton m_Btn_EquipDiscard;
    public CustomButton m_Btn_EquipUse;
    public CustomButton m_Btn_Remove;
    public CustomButton m_Btn_Appraisal;
    public UnityEngine.GameObject m_Obj_Warehouse;
    public CustomButton m_Btn_Putin;
    public CustomButton m_Btn_TakeOut;

    /// <summary>
    /// Set on every SetData call, possibly to null; the click handlers use ?.Invoke, so a panel
    /// opened without a callback still closes on click.
    /// </summary>
    private Action<ITEM_INFO_CLICK_TYPE, int> m_Callback;
    /// <summary>
    /// Created once in OnInit and restarted by SetData only for items with ExpireSec above zero;
    /// each tick calls OnTimeCountDown.
    /// </summary>
    private Timer m_Timer;
    /// <summary>
    /// Holds zero, one or two message strings built by SetData from the item config's Exp1 and Exp2
    /// entries; OnClickMemo toggles only when there are exactly two.
    /// </summary>
    private List<string> m_Memos;
    /// <summary>
    /// Index into m_Memos of the text currently shown, kept in step with the flip of
    /// m_Tran_MemoStatus.
    /// </summary>
    private int m_MemoIndex;
    /// <summary>
    /// The four source slots in fixed order, so SetData can fill them by index from the config's
    /// Resource list.
    /// </summary>
    private Com_ItemSource[] m_ResourceItem;
    /// <summary>
    /// Arrow children of the "more" button; OnClickEquipMore shows exactly one of them depending on
    /// whether the extra panel is open.
    /// </summary>
    private GameObject m_EquipMoreUp;
    private GameObject m_EquipMoreDown;
    /// <summary>
    /// Item currently displayed; the click handlers read its Index, so SetData must have run before
    /// any button is pressed.
    /// </summary>
    private Proto_ItemData m_Info;
    private Proto_ItemData m_CompareInfo;
    /// <summary>
    /// Copy of the shown item's Index that OnItemDataChanged matches against to refresh only this
    /// item's lock icon.
    /// </summary>
    private int m_itemIndex;

    /// <summary>
    /// Runs at the end of InitGeneralObjects because it uses the buttons and source components that
    /// method has just assigned.
    /// </summary>
    private void OnInit()
    {
        // The handler is an instance method on a static event, so OnClear must remove it or the
        // event keeps calling into a cleared panel.
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        // The timer is created here and only restarted in SetData, so one timer object serves
        // every item shown in this panel.
        m_Timer = Timer.Create(OnTimeCountDown, 1f, 10000, false, 1);
        m_Memos = new List<string>();
        // Built after the four Com_ItemSource fields exist; building it earlier would store nulls.
        m_ResourceItem = new Com_ItemSource[] {m_Com_ItemSource1, m_Com_ItemSource2, m_Com_ItemSource3, m_Com_ItemSource4 };
        // Find looks up the child by name, so a prefab without "ArrowUp" or "ArrowDown" children
        // would make these lines throw.
        m_EquipMoreUp = m_Btn_EquipMore.transform.Find("ArrowUp").gameObject;
        m_EquipMoreDown = m_Btn_EquipMore.transform.Find("ArrowDown").gameObject;
        // Start with the up arrow visible, matching the extra action panel being closed.
        m_EquipMoreUp.SetActive(true);
        m_Btn_EquipMore.onClick.AddListener(OnClickEquipMore);
        m_Btn_EquipDiscard2.onClick.AddListener(OnClickDiscard);
        m_Btn_Repair.onClick.AddListener(OnClickRepair);
        m_Btn_EquipDiscard.onClick.AddListener(OnClickDiscard);
        m_Btn_EquipUse.onClick.AddListener(OnClickUse);
        m_Btn_Remove.onClick.AddListener(OnClickRemove);
        m_Btn_Appraisal.onClick.AddListener(OnClickAppraisal);
        m_Btn_Putin.onClick.AddListener(OnClickPutin);
        m_Btn_TakeOut.onClick.AddListener(OnClickTakeOut);
        m_Btn_Memo.onClick.AddListener(OnClickMemo);
    }

    /// <summary>
    /// Undoes OnInit; it runs from ClearGeneralObjects before the widget fields are nulled.
    /// </summary>
    private void OnClear()
    {
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        m_Memos.Clear();
        m_Memos = null;
        m_Callback = null;
        m_Info = null;
        // Null-conditional so clearing twice, or clearing before a timer exists, does not throw.
        m_Timer?.Destroy();
        m_Timer = null;
        m_CompareInfo = null;
    }

    #region 模板方法

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Overload for callers holding only the root GameObject; if it has no ReferenceCollector
    /// nothing is bound and OnInit does not run.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var refer = collectorObj.GetComponent<ReferenceCollector>();
        if (refer != null)
        {
            InitGeneralObjects(refer);
        }
    }

    /// <summary>
    /// Each widget is taken by fixed position in ReferenceMap, so the prefab's reference order must
    /// match these indices exactly; a wrong type at a slot gives null through "as" rather than an
    /// error.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Img_Quality = objs[0] as UnityEngine.UI.Image;
        m_Img_Label = objs[1] as UnityEngine.UI.Image;
        m_Btn_Security = objs[2] as CustomButton;
        m_Txt_Name = objs[3] as TMPro.TextMeshProUGUI;
        // Nested components get their own instances and bind themselves from the ExportUI at that
        // slot.
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[4] as ExportUI);
        m_Obj_Type = objs[5] as UnityEngine.GameObject;
        m_Txt_Type = objs[6] as TMPro.TextMeshProUGUI;
        m_Obj_Level = objs[7] as UnityEngine.GameObject;
        m_Txt_Level = objs[8] as TMPro.TextMeshProUGUI;
        m_Obj_Durable = objs[9] as UnityEngine.GameObject;
        m_Txt_Durable = objs[10] as TMPro.TextMeshProUGUI;
        m_Txt_Status = objs[11] as TMPro.TextMeshProUGUI;
        m_Txt_petExpPool = objs[12] as TMPro.TextMeshProUGUI;
        m_Txt_Jewelry = objs[13] as TMPro.TextMeshProUGUI;
        m_Obj_TimeCountDown = objs[14] as UnityEngine.GameObject;
        m_Txt_RemainTime = objs[15] as TMPro.TextMeshProUGUI;
        m_Com_ItemAttributes = new Com_ItemAttributes();
        m_Com_ItemAttributes.InitGeneralObjects(objs[16] as ExportUI);
        m_Com_Enchant = new Com_ItemAttributes();
        m_Com_Enchant.InitGeneralObjects(objs[17] as ExportUI);
        m_Btn_Memo = objs[18] as UnityEngine.UI.Button;
        m_Txt_Memo = objs[19] as TMPro.TextMeshProUGUI;
        m_Tran_MemoStatus = objs[20] as UnityEngine.RectTransform;
        m_Obj_Resource = objs[21] as UnityEngine.GameObject;
        m_Com_ItemSource1 = new Com_ItemSource();
        m_Com_ItemSource1.InitGeneralObjects(objs[22] as ExportUI);
        m_Com_ItemSource2 = new Com_ItemSource();
        m_Com_ItemSource2.InitGeneralObjects(objs[23] as ExportUI);
        m_Com_ItemSource3 = new Com_ItemSource();
        m_Com_ItemSource3.InitGeneralObjects(objs[24] as ExportUI);
        m_Com_ItemSource4 = new Com_ItemSource();
        m_Com_ItemSource4.InitGeneralObjects(objs[25] as ExportUI);
        m_Obj_EquipUse = objs[26] as UnityEngine.GameObject;
        m_Btn_EquipMore = objs[27] as CustomButton;
        m_Obj_EquipMore = objs[28] as UnityEngine.GameObject;
        m_Btn_EquipDiscard2 = objs[29] as CustomButton;
        m_Btn_Repair = objs[30] as CustomButton;
        m_Btn_EquipDiscard = objs[31] as CustomButton;
        m_Btn_EquipUse = objs[32] as CustomButton;
        m_Btn_Remove = objs[33] as CustomButton;
        m_Btn_Appraisal = objs[34] as CustomButton;
        m_Obj_Warehouse = objs[35] as UnityEngine.GameObject;
        m_Btn_Putin = objs[36] as CustomButton;
        m_Btn_TakeOut = objs[37] as CustomButton;
        // Must stay last: OnInit wires listeners onto the buttons assigned above.
        OnInit();
    }

    /// <summary>
    /// Reverse of InitGeneralObjects: OnClear runs first while fields are still set, and nested
    /// components are cleared before their references are dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_Quality = null;
        this.m_Img_Label = null;
        this.m_Btn_Security = null;
        this.m_Txt_Name = null;
        m_Com_Item.ClearGeneralObjects();
        this.m_Com_Item = null;
        this.m_Obj_Type = null;
        this.m_Txt_Type = null;
        this.m_Obj_Level = null;
        this.m_Txt_Level = null;
        this.m_Obj_Durable = null;
        this.m_Txt_Durable = null;
        this.m_Txt_Status = null;
        this.m_Txt_petExpPool = null;
        this.m_Txt_Jewelry = null;
        this.m_Obj_TimeCountDown = null;
        this.m_Txt_RemainTime = null;
        m_Com_ItemAttributes.ClearGeneralObjects();
        this.m_Com_ItemAttributes = null;
        m_Com_Enchant.ClearGeneralObjects();
        this.m_Com_Enchant = null;
        this.m_Btn_Memo = null;
        this.m_Txt_Memo = null;
        this.m_Tran_MemoStatus = null;
        this.m_Obj_Resource = null;
        m_Com_ItemSource1.ClearGeneralObjects();
        this.m_Com_ItemSource1 = null;
        m_Com_ItemSource2.ClearGeneralObjects();
        this.m_Com_ItemSource2 = null;
        m_Com_ItemSource3.ClearGeneralObjects();
        this.m_Com_ItemSource3 = null;
        m_Com_ItemSource4.ClearGeneralObjects();
        this.m_Com_ItemSource4 = null;
        this.m_Obj_EquipUse = null;
        this.m_Btn_EquipMore = null;
        this.m_Obj_EquipMore = null;
        this.m_Btn_EquipDiscard2 = null;
        this.m_Btn_Repair = null;
        this.m_Btn_EquipDiscard = null;
        this.m_Btn_EquipUse = null;
        this.m_Btn_Remove = null;
        this.m_Btn_Appraisal = null;
        this.m_Obj_Warehouse = null;
        this.m_Btn_Putin = null;
        this.m_Btn_TakeOut = null;
    }

    #endregion

    /// <summary>
    /// Timer tick that rewrites the remaining-time text from the server clock; it does nothing for
    /// items whose ExpireSec is zero or less.
    /// </summary>
    void OnTimeCountDown()
    {
        if (m_Info.ExpireSec <= 0)
        {
            return;
        }
        int currTime = TimeManager.GetServerTime();
        // ExpireSec is an absolute server time in seconds, so the remaining time is the difference
        // from now.
        int leftSec = m_Info.ExpireSec - currTime;
        if (leftSec > 0)
        {
            var timeSpan = TimeSpan.FromSeconds(leftSec);
            // Example: 90061 seconds left gives 1 day, 1 hour, 1 minute, 1 second, shown as 01,
            // 01, 01, 01 in the four fields; D2 pads to two digits but does not cut, so 120 days
            // shows as 120.
            m_Txt_RemainTime.text = "剩余时间：" + timeSpan.Days.ToString("D2") + "天" + timeSpan.Hours.ToString("D2") + "小时" + timeSpan.Minutes.ToString("D2") + "分" + timeSpan.Seconds.ToString("D2") + "秒";
        }
        else
        {
            // Once expired the text stays at all zeros rather than going negative.
            m_Txt_RemainTime.text =
                string.Format("剩余时间：{0}天{1}小时{2}分{3}秒", 0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Handler for the player-data change event; scans the items returned for that uid and
    /// refreshes the lock button when one has the shown item's index.
    /// </summary>
    void OnItemDataChanged(string uid)
    {
        var items = PlayerDataHolder.GetItemDatasFromUid(uid);
        foreach (var item in items)
        {
            // Entries with null data are skipped; a match only updates the lock icon, not the rest
            // of the panel.
            if (item.data != null && item.data.Index == m_itemIndex)
            {
                RefreshLockState(item.data.Locked, m_itemIndex);
            }
        }
    }

    /// <summary>
    /// Shows the lock button with one sprite when locked is 0 and another otherwise, and binds a
    /// click that uses this lock state and index.
    /// </summary>
    void RefreshLockState(int locked, int index)
    {
        m_Btn_Security.gameObject.SetActive(true);
        SpriteLoaderExtension.LoadSpriteFromProject(m_Btn_Security.image, locked == 0 ? "Assets/Res/Art/UI/AtlasTex/bagresource/pop_suoopen.png" : "Assets/Res/Art/UI/AtlasTex/bagresource/pop_suo.png", null, false, true);
        // Clearing first keeps a single listener, since this runs on every SetData for the
        // backpack and on every matching data change; without it one click would fire several
        // requests.
        m_Btn_Security.onClick.RemoveAllListeners();
        m_Btn_Security.onClick.AddListener(() =>
        {
            OnClickSecurityCallback(locked, index);
        });
    }

    /// <summary>
    /// Lock-button click: with player.lockFlag at 0 it only opens the security code panel;
    /// otherwise state 0 sends a lock request to the server and any other state opens the code
    /// panel for this item index.
    /// </summary>
    void OnClickSecurityCallback(int state, int haveIndex)
    {
        SecurityCodePanel securityCodePanel = UIManager.GetUIPanel<SecurityCodePanel>();
        var player = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
        // Checked before the item's own state, so none of the item's lock handling runs while the
        // player flag is 0.
        if (player.lockFlag == 0)
        {
            securityCodePanel.Open((PlayerDataHolder.SelectPlayerUid), 1, false, 0);
            return;
        }

        // Only this branch talks to the server directly; the other branches leave the next step to
        // SecurityCodePanel.
        if (state == 0) //是否开锁 0表示关锁
        {
            //关锁状态
            var sendData = new Proto_CS_Lock();
            sendData.Type = "上锁道具";
            sendData.Index = haveIndex;
            sendData.KUid = PlayerDataHolder.SelectPlayerUid;
            RoleManager roleManager = Manager<RoleManager>.Instance;
            roleManager.SendSecurityInfo(sendData);
        }
        else
        {
            //开锁状态
            securityCodePanel.Open(PlayerDataHolder.SelectPlayerUid, 0, false, haveIndex);
        }
    }

    /// <summary>
    /// Toggles the extra action panel and swaps the arrows; reading activeSelf after the first line
    /// makes both arrows follow the new state.
    /// </summary>
    void OnClickEquipMore()
    {
        m_Obj_EquipMore.SetActive(!m_Obj_EquipMore.activeSelf);
        m_EquipMoreDown.SetActive(m_Obj_EquipMore.activeSelf);
        m_EquipMoreUp.SetActive(!m_Obj_EquipMore.activeSelf);
    }

    /// <summary>
    /// Discard from either discard button: reports the shown item's index to the caller, then
    /// closes the info view through the item manager event.
    /// </summary>
    void OnClickDiscard()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.DISCARD, m_Info.Index);
        // Dispatched even when no callback was given, so the popup closes on every action button.
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    void OnClickRepair()
    {
        // Same report-then-close pattern as discard, with REPAIR as the action type.
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.REPAIR, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    void OnClickUse()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.USE, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    void OnClickRemove()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.REMOVE, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    void OnClickAppraisal()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.APPRAISAL, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    void OnClickPutin()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.PUTIN, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    void OnClickTakeOut()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.TAKEOUT, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// Memo toggle: only acts when there are two memos; with one or none the click changes nothing.
    /// </summary>
    void OnClickMemo()
    {
        // Example: index 0 moves to 1 and the status marker gets y scale 1; clicking again returns
        // to 0 with y scale -1, matching SetData's initial state.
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
    /// 设置数据
    /// </summary>
    public void SetData(Proto_ItemData info, ITEM_INFO_PANEL_TYPE type, Proto_ItemData compareInfo, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null)
    {
        // Everything the click handlers and OnItemDataChanged use is stored first, before any
        // display work.
        m_Info = info;
        m_Callback = _callback;
        // info is dereferenced here and on the next lines, before the null test further down.
        m_itemIndex = info.Index;
        // Whether the item has been appraised; that decides which buttons show, whether the label
        // is added to the name and whether attributes are drawn.
        bool isAppraisal = ((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
        bool isEquip = Manager<ItemManager>.Instance.IsEquip(info);
        // Config row for the item id; it may be null, and the name, memo and source steps below
        // branch on that.
        ItemConfig baseConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Id);
        // Nothing is refreshed when UseFlag is false, so the panel keeps whatever the previous
        // item showed.
        if (info != null && info.UseFlag)
        {
            switch (type)
            {
                // Plain view: both action groups and the lock button are hidden.
                case ITEM_INFO_PANEL_TYPE.NONE:
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(false);
                    m_Btn_Security.gameObject.SetActive(false);
                    break;
                case ITEM_INFO_PANEL_TYPE.BACKPACK://穿戴界面
                    m_Obj_Warehouse.SetActive(false);
                    // The wear/remove group appears only for items ItemManager treats as
                    // equipment.
                    m_Obj_EquipUse.SetActive(isEquip);
                    m_Btn_Appraisal.gameObject.SetActive(!isAppraisal);
                    // Unappraised items can only be appraised or discarded; use, remove and the
                    // "more" menu stay hidden.
                    if (!isAppraisal)
                    {
                        //未鉴定
                        m_Btn_EquipMore.gameObject.SetActive(false);
                        m_Btn_EquipUse.gameObject.SetActive(false);
                        m_Btn_Remove.gameObject.SetActive(false);
                        m_Btn_EquipDiscard.gameObject.SetActive(true);
                    }
                    else
                    {
                        bool isShow = false;
                        
                        // The "more" menu, which holds repair and a second discard, is offered
                        // only when Type is at most 14 and durability is below a positive maximum.
                        // Example: Type 3, MinDurable 30, MaxDurable 50 shows "more" and hides the
                        // plain discard; 50/50 does the opposite.
                        if(info.Type <= 14 && info.MaxDurable > 0 && info.MinDurable != info.MaxDurable)
                        {
                            isShow = true;
                        }
                        m_Btn_EquipMore.gameObject.SetActive(isShow);
                        m_Btn_EquipDiscard.gameObject.SetActive(!isShow);
                        m_Obj_EquipMore.SetActive(false);
                        // Index below 8 shows Remove and hides Use; 8 and above does the reverse.
                        bool unuseState = info.Index < 8;
                        m_Btn_Remove.gameObject.SetActive(unuseState);
                        m_Btn_EquipUse.gameObject.SetActive(!unuseState);
                    }
                    // Only the backpack view binds the lock button; the other views hide it.
                    RefreshLockState(info.Locked, info.Index);
                    break;
                // Warehouse views show one of the two warehouse buttons, chosen by direction, and
                // hide the equip group and lock button.
                case ITEM_INFO_PANEL_TYPE.WAREHOUSE_PUTIN://仓库界面存入
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(true);
                    m_Btn_Putin.gameObject.SetActive(true);
                    m_Btn_TakeOut.gameObject.SetActive(false);
                    m_Btn_Security.gameObject.SetActive(false);
                    break;
                case ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT://仓库界面取出
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(true);
                    m_Btn_Putin.gameObject.SetActive(false);
                    m_Btn_TakeOut.gameObject.SetActive(true);
                    m_Btn_Security.gameObject.SetActive(false);
                    break;
            }

            // Memos are rebuilt for each item so text from the previous item does not remain.
            m_Memos.Clear();
            if (baseConfig != null)
            {
                // The config label is added in brackets only for unappraised items with a
                // non-empty label.
                if (!isAppraisal && !string.IsNullOrEmpty(baseConfig.Label))
                {
                    m_Txt_Name.text = info.Name + "(" + baseConfig.Label + ")";
                }
                else
                {
                    m_Txt_Name.text = info.Name;
                }
                // An Exp id of 0 means no memo; a missing message row or empty text is skipped
                // too, so the list can end up with 0, 1 or 2 entries.
                if (baseConfig.Exp1 != 0)
                {
                    var msg1 = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(baseConfig.Exp1);
                    if (msg1 != null && !string.IsNullOrEmpty(msg1.Msg))
                    {
                        m_Memos.Add(msg1.Msg);
                    }
                }

                if (baseConfig.Exp2 != 0)
                {
                    var msg2 = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(baseConfig.Exp2);
                    if (msg2 != null && !string.IsNullOrEmpty(msg2.Msg))
                    {
                        m_Memos.Add(msg2.Msg);
                    }
                }
                //来源
                if (baseConfig.Resource.Count > 0)
                {
                    // Fill slots by position: with two sources, slots 0 and 1 show them and slots
                    // 2 and 3 hide; entries past the fourth are not shown.
                    m_Obj_Resource.SetActive(true);
                    for (int i = 0; i < m_ResourceItem.Length; i++)
                    {
                        if (i < baseConfig.Resource.Count)
                        {
                            m_ResourceItem[i].Show(baseConfig.Resource[i], info.Id);
                        }
                        else
                        {
                            m_ResourceItem[i].Hide();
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
                m_Txt_Name.text = info.Name;
            }

            //品质
            {
                // Without a config row or a quality path, the quality frame is hidden rather than
                // left showing the previous sprite.
                string qualityPath = baseConfig != null ? Manager<ItemManager>.Instance.GetQualityPath(baseConfig.Quality) : null;
                if (string.IsNullOrEmpty(qualityPath))
                {
                    m_Img_Quality.gameObject.SetActive(false);
                }
                else
                {
                    m_Img_Quality.gameObject.SetActive(true);
                    SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Quality, qualityPath, null, false, true);
                }
            }
            //图标
            m_Com_Item.SetData(info, false);
            //属性
            if (!isAppraisal)
            {
                //未鉴定
                m_Obj_Type.SetActive(false);
                m_Obj_Durable.SetActive(false);
                m_Obj_Level.SetActive(false);
                // The unappraised layout hides type, durability, level, status and the attribute
                // block, and shows a fixed memo text in place of the config memos.
                m_Txt_Memo.text = "尚未鉴定";
                SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Label, "assets/res/art/ui/atlastex/bagresource/tag_wjd.png", null, false, true);
                m_Com_ItemAttributes.collector.gameObject.SetActive(false);
                m_Txt_Status.gameObject.SetActive(false);
                m_Tran_MemoStatus.gameObject.SetActive(false);
            }
            else
            {
                m_Obj_Type.SetActive(isEquip);
                m_Obj_Durable.SetActive(true);
                m_Txt_Type.text = info.TypeName;
                // A MaxDurable of 0 or -1 is shown as 1/1; otherwise current over maximum, such as
                // 30/50.
                if (info.MaxDurable == 0 || info.MaxDurable == -1)
                {
                    m_Txt_Durable.text = "1/1";
                }
                else
                {
                    m_Txt_Durable.text = string.Format("{0}/{1}", info.MinDurable, info.MaxDurable);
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
                // Start on the first memo with the status marker at y scale -1, the state
                // OnClickMemo expects for index 0.
                if (m_Memos.Count > 0)
                {
                    m_Txt_Memo.text = m_Memos[0];
                    m_MemoIndex = 0;
                    m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
                }
                // The memo button hides when there is no memo, and the toggle marker appears only
                // when there are exactly two.
                m_Btn_Memo.gameObject.SetActive(m_Memos.Count > 0);
                m_Tran_MemoStatus.gameObject.SetActive(m_Memos.Count == 2);
                bool bFlag = false;
                // Reset before appending, since both flags can be set and add their text in turn.
                m_Txt_Status.text = "";
                if (((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
                {
                    m_Txt_Status.text = "登出消失 ";
                    bFlag = true;
                }

                if (((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
                {
                    // Uses += so both flag texts can appear together, in this fixed order.
                    m_Txt_Status.text += "绑定道具 ";
                    bFlag = true;
                }

                m_Txt_Status.gameObject.SetActive(bFlag);
                SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Label, "assets/res/art/ui/atlastex/bagresource/tag_zb.png", null, false, true);
                //按照固定顺序添加属性描述
                bFlag = false;
                // Attributes are set in a fixed order, each compared with the same field of
                // compareInfo; the block is shown only if at least one SetRealEquip call returns
                // true, and bFlag was reset above to collect that.
                if (m_Com_ItemAttributes.m_Com_AttackPower.SetRealEquip(info.Equip.AttackPower, info.Modify, compareInfo.Equip.AttackPower))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_DefencePower.SetRealEquip(info.Equip.DefencePower, info.Modify, compareInfo.Equip.DefencePower))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Agility.SetRealEquip(info.Equip.Agility, info.Modify, compareInfo.Equip.Agility))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_MagicPower.SetRealEquip(info.Equip.MagicPower, info.Modify, compareInfo.Equip.MagicPower))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Recovery.SetRealEquip(info.Equip.Recovery, info.Modify, compareInfo.Equip.Recovery))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Poison.SetRealEquip(info.Equip.Poison, info.Modify, compareInfo.Equip.Poison))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Sleep.SetRealEquip(info.Equip.Sleep, info.Modify, compareInfo.Equip.Sleep))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Stone.SetRealEquip(info.Equip.Stone, info.Modify, compareInfo.Equip.Stone))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Drunk.SetRealEquip(info.Equip.Drunk, info.Modify, compareInfo.Equip.Drunk))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Confusion.SetRealEquip(info.Equip.Confusion, info.Modify, compareInfo.Equip.Confusion))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Amnesia.SetRealEquip(info.Equip.Amnesia, info.Modify, compareInfo.Equip.Amnesia))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Critical.SetRealEquip(info.Equip.ModCritical, info.Modify, compareInfo.Equip.ModCritical))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Counter.SetRealEquip(info.Equip.ModCounter, info.Modify, compareInfo.Equip.ModCounter))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Hitrate.SetRealEquip(info.Equip.ModHitrate, info.Modify, compareInfo.Equip.ModHitrate))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Avoid.SetRealEquip(info.Equip.ModAvoid, info.Modify, compareInfo.Equip.ModAvoid))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_HP.SetRealEquip(info.Equip.Hp, info.Modify, compareInfo.Equip.Hp))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_MP.SetRealEquip(info.Equip.Forcepoint, info.Modify, compareInfo.Equip.Forcepoint))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Charm.SetRealEquip(info.Equip.FixCharm, info.Modify, compareInfo.Equip.FixCharm))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Adm.SetRealEquip(info.Equip.Adm, info.Modify, compareInfo.Equip.Adm))
                {
                    bFlag = true;
                }

                if (m_Com_ItemAttributes.m_Com_Rss.SetRealEquip(info.Equip.Rss, info.Modify, compareInfo.Equip.Rss))
                {
                    bFlag = true;
                }

                // Hides the whole attribute block when none of the calls above returned true.
                m_Com_ItemAttributes.collector.gameObject.SetActive(bFlag);
            }
            // Resizes the label image to the sprite loaded in either branch above.
            m_Img_Label.SetNativeSize();

            // ExpireSec takes precedence: it starts a live countdown, while ExpiredDate alone
            // shows a fixed end date.
            if (info.ExpiredDate > 0 || info.ExpireSec > 0)
            {
                m_Obj_TimeCountDown.SetActive(true);
                if (info.ExpireSec > 0)
                {
                    m_Timer.ReStart();
                    // Called once right away so the text is filled before the timer's first tick.
                    OnTimeCountDown();
                }
                else if (info.ExpiredDate > 0)
                {
                    // ExpiredDate is passed as a string to TimeFormat.GetDateTime and shown to the
                    // minute.
                    string time = TimeFormat.GetDateTime(info.ExpiredDate.ToString()).ToString("yyyy-MM-dd HH:mm");
                    m_Txt_RemainTime.text = "到期时间：" + time;
                }
            }
            else
            {
                m_Obj_TimeCountDown.SetActive(false);
            }

            // The jewelry line shows only when the item carries jewelry text; otherwise it is
            // hidden.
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
}
