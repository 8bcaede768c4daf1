using cfg.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one player's items, chosen by uid, in a Com_Back grid and, in equip mode, in six extra
/// equipment slots, and lets the user act on one of them. Clicking an entry in either place runs
/// OnClickItems, which records the list index and shows the item's details through ItemManager
/// beside the panel. It also decides which of the Confirm and Close buttons appear and what Confirm
/// says. Confirm passes the recorded index to the caller's callback and closes. The panel also
/// closes itself on a battle auto-UI event, on a screen effect, or after a timer that starts when
/// the user clicks outside both the main and equipment rectangles. Calling Open while the panel is
/// already open only reruns RefreshUI with the new arguments.
/// </summary>
public class ItemSelectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/itemselectpanel.prefab";
    public string GetResPath() { return RESPATH; }

    public ReferenceCollector collector;
    public GameObject m_Obj_Main;
    public Com_PlayerHead m_Com_PlayerHead;
    public GameObject m_Obj_Equip;
    public Com_Item m_Com_Item1;
    public Com_Item m_Com_Item2;
    public Com_Item m_Com_Item3;
    public Com_Item m_Com_Item4;
    public Com_Item m_Com_Item5;
    public Com_Item m_Com_Item6;
    public Com_Back m_Com_Back;
    public CustomButton m_Btn_Confirm;
    public CustomButton m_Btn_Close;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Widgets are bound by their position in ReferenceMap (slots 0 to 11 in prefab order).
        // Slots 1, 3 to 8 and 9 are wrapped in new component objects.
        UnityEngine.Object[] objects = collector.ReferenceMap;
        m_Obj_Main = objects[0] as GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(objects[1] as ExportUI);
        m_Obj_Equip = objects[2] as GameObject;
        m_Com_Item1 = new Com_Item();
        m_Com_Item1.InitGeneralObjects(objects[3] as ExportUI);
        m_Com_Item2 = new Com_Item();
        m_Com_Item2.InitGeneralObjects(objects[4] as ExportUI);
        m_Com_Item3 = new Com_Item();
        m_Com_Item3.InitGeneralObjects(objects[5] as ExportUI);
        m_Com_Item4 = new Com_Item();
        m_Com_Item4.InitGeneralObjects(objects[6] as ExportUI);
        m_Com_Item5 = new Com_Item();
        m_Com_Item5.InitGeneralObjects(objects[7] as ExportUI);
        m_Com_Item6 = new Com_Item();
        m_Com_Item6.InitGeneralObjects(objects[8] as ExportUI);
        m_Com_Back = new Com_Back();
        m_Com_Back.InitGeneralObjects(objects[9] as ExportUI);
        m_Btn_Confirm = objects[10] as CustomButton;
        m_Btn_Close = objects[11] as CustomButton;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
        // Nested components are cleared before their references are dropped; this requires that
        // InitGeneralObjects has run.
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Obj_Equip = null;
        m_Com_Item1.ClearGeneralObjects();
        m_Com_Item1 = null;
        m_Com_Item2.ClearGeneralObjects();
        m_Com_Item2 = null;
        m_Com_Item3.ClearGeneralObjects();
        m_Com_Item3 = null;
        m_Com_Item4.ClearGeneralObjects();
        m_Com_Item4 = null;
        m_Com_Item5.ClearGeneralObjects();
        m_Com_Item5 = null;
        m_Com_Item6.ClearGeneralObjects();
        m_Com_Item6 = null;
        m_Com_Back.ClearGeneralObjects();
        m_Com_Back = null;
        m_Btn_Confirm = null;
        m_Btn_Close = null;
    }

    private string m_Uid;
    /// <summary>
    /// Holds the selected index into the player's item list, or -1 when no valid entry is selected.
    /// OnClickConfirm only fires the callback when it is above -1.
    /// </summary>
    private int m_Index;
    private Action<int> m_Callback = null;
    /// <summary>
    /// Gives the placeholder icon name for each equipment slot, indexed the same way as m_ComItems.
    /// It is used only when the slot's entry is empty.
    /// </summary>
    string[] m_EquipTypes = new string[] { "mz", "jz", "xl", "kj", "zd", "zd" };
    /// <summary>
    /// Maps equipment slot i to an index in the player's item list: slot 1 shows list entry 5, and
    /// slot 4 shows entry 2. RefreshUI reads entries up to index 6, so the list needs at least
    /// seven entries in equip mode.
    /// </summary>
    int[] m_EquipIndexs = new int[] { 0, 5, 6, 1, 2, 3 };
    public ItemSelectPanel() : base(EUILayer.Normal) { }
    private RectTransform m_Main;
    private RectTransform m_Equip;
    private Vector2 m_AnchoredPosition;
    private Vector2 m_AnchorMin;
    private Vector2 m_AnchorMax;
    private Func<int, bool> m_Conditioncallback;
    private string m_Name;
    /// <summary>
    /// Set by an outside click and checked when the hide timer fires. Open resets it, and because
    /// it is public it can also be cleared from outside to keep the panel open.
    /// </summary>
    public bool IsHideFlag = false;
    /// <summary>
    /// Holds the pending hide timer, or 0 when none is pending.
    /// </summary>
    private int m_TimeId = 0;
    private bool m_IsEquip = false;
    private Action m_HideCallback;
    /// <summary>
    /// Gates m_HideCallback so that it runs only on the outside-click path, not on other closes.
    /// </summary>
    private bool m_HideCallbackFlag;
    private Com_Item[] m_ComItems;
    private bool m_isChangeBtnName = false;
    public void Open(string uid, string btnname, Action<int> _callback, Func<int, bool> _conditioncallback)
    {
        // This overload anchors the panel at the parent's centre with no offset, no preselected
        // index, equip mode off and button renaming on.
        Open(uid, btnname, _callback, _conditioncallback, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
    }
    public void Open(string uid, string btnname, Action<int> _callback, Func<int, bool> _conditioncallback, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, int index = -1, bool isequip = false
        ,bool ischangeBtnName = true, Action _hidecallback = null)
    {
        m_HideCallback = _hidecallback;
        m_IsEquip = isequip;
        m_Index = index;
        m_Name = btnname;
        m_Uid = uid;
        m_Callback = _callback;
        m_Conditioncallback = _conditioncallback;
        m_AnchoredPosition = anchoredPosition;
        m_AnchorMin = anchorMin;
        m_AnchorMax = anchorMax;
        IsHideFlag = false;
        m_HideCallbackFlag = false;
        m_isChangeBtnName = ischangeBtnName;
        // An already-open panel is only redrawn with the new arguments, so the listener and slot
        // setup in OnShow is not repeated.
        if (eUIState == EUIState.Open)
        {
            RefreshUI();
        }
        else
        {
            Open();
        }
    }

    protected override void OnShow()
    {
        // These cached rects are used for anchoring in RefreshUI and for the outside-click tests
        // in Update.
        m_Equip = m_Obj_Equip.GetComponent<RectTransform>();
        m_Main = m_Obj_Main.GetComponent<RectTransform>();
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
        m_Btn_Close.onClick.AddListener(this.CloseSelf);
     

        TrustEventHandle(Manager<BattleManager>.Instance.OnEvent.Add(OnEvent));
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenEffect.Add(OnScreenEffectEvent));

        // The array lets slot index i address the six slot widgets in the same order as
        // m_EquipIndexs and m_EquipTypes.
        m_ComItems = new Com_Item[6];
        m_ComItems[0] = m_Com_Item1;
        m_ComItems[1] = m_Com_Item2;
        m_ComItems[2] = m_Com_Item3;
        m_ComItems[3] = m_Com_Item4;
        m_ComItems[4] = m_Com_Item5;
        m_ComItems[5] = m_Com_Item6;
        for (int i = 0; i < m_ComItems.Length; i++)
        {
            m_ComItems[i].m_Button.SignInt = i;
            // Each iteration gets its own copy, so each lambda keeps its own slot index. A lambda
            // capturing the shared loop variable i would see 6 after the loop ends.
            int mindex = i;
            m_ComItems[i].m_Button.onClick.AddListener(() => { OnClickItem(mindex); });
            m_ComItems[i].SetEmpty();
        }
        // In battle with a scaled main UI, the view is rescaled and its anchored position is
        // replaced by a fixed one, overriding the value passed to Open.
        if (AppManager.NeedsMainUIScale() && BattleDataHolder.IsInBattle)
        {
            m_Obj_Main.transform.localScale = AppManager.ScaleUI;
            m_AnchoredPosition = new Vector2(-285, 302);
        }
        // RefreshUI depends on m_ComItems and the cached rects set above.
        RefreshUI();
        NeedUpdate = true;
    }

    protected override void OnDestroy()
    {
        m_ComItems = null;
        m_Index = -1;
        m_Uid = "";
        m_Callback = null;
        // Killing the pending timer stops OnTimeCallback from running after the panel is
        // destroyed.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
        IsHideFlag = false;
        m_HideCallback = null;
    }

    private void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        if (type == BATTLE_TYPE_EVENT.SHOW_AUTO_UI)
        {
            // The payload must be a bool, and only true closes the panel.
            if ((bool)_obj)
            {
                CloseSelf();
            }
        }
    }

    private void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
    {
        if (type == SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT)
        {
            CloseSelf();
        }
    }
    private void OnClickItem(int index)
    {
        // The slot index is translated to a list index before taking the shared click path, so
        // clicking slot 2 acts on list entry 6.
        OnClickItems(m_EquipIndexs[index]);
        // Com_Back.Obj_Select holds the one visible highlight, shared between the grid and the
        // slots. The previous highlight is turned off, and the clicked slot's highlight takes its
        // place.
        if(m_Com_Back.Obj_Select != null)
        {
            m_Com_Back.Obj_Select.SetActive(false);
        }
        m_Com_Back.Obj_Select = m_ComItems[index].m_Obj_Select;
        m_Com_Back.Obj_Select.SetActive(true);
    }

    private void OnTimeCallback()
    {
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        // Runs once the hide delay has passed. If IsHideFlag was cleared in the meantime, for
        // example by a new Open, the panel stays open.
        if (IsHideFlag)
        {
            IsHideFlag = false;
            if (m_HideCallbackFlag)
            {
                m_HideCallback?.Invoke();
            }
            CloseSelf();
        }
    }

    private void RefreshUI()
    {
        // Only Close is shown until an item is picked through OnClickItems.
        m_Btn_Confirm.gameObject.SetActive(false);
        m_Btn_Close.gameObject.SetActive(true);
        PlayerData playerdata = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_Com_PlayerHead.SetData(playerdata);
        // The next line replaces this text with the bare name, or an empty string when the name is
        // null.
        m_Com_PlayerHead.m_Txt_Name.text = string.Format("Lv.{0} {1}", playerdata.level.ToString(), playerdata.name);
        m_Com_PlayerHead.m_Txt_Name.text = playerdata.name ?? "";


        m_Main.anchorMin = m_AnchorMin;
        m_Main.anchorMax = m_AnchorMax;
        m_Main.anchoredPosition = m_AnchoredPosition;

        // The previous selection is cleared, and Com_Back gets OnClickItems so that clicks in the
        // grid take the same path as the slots. m_Index is passed as the initial selection.
        m_Com_Back.ClearSelect();
        m_Com_Back.SetData(m_Uid, OnClickItems, m_Conditioncallback, m_Index, null);
        if (!String.IsNullOrEmpty(m_Name))
        {
            // The custom label is applied only when one was given, and OnClickItems may still
            // replace it.
            m_Btn_Confirm.Title.text = m_Name;
        }
        if (m_IsEquip)
        {
            m_Obj_Equip.SetActive(true);
            List<ItemData> list = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
            for (int i = 0; i < m_EquipIndexs.Length; i++)
            {
                ItemData data = list[m_EquipIndexs[i]];
                // Only entries with useFlag 1 are drawn as items; other entries, including null
                // ones, get the empty placeholder.
                if (data != null && data.useFlag == 1)
                {
                    #region 设置物品框
                    m_ComItems[i].SetData(data, true, false, true);
                    #endregion
                    m_ComItems[i].RefreshDurability();
                    // UseFlag is true only for slots 4 and 5, which show list entries 2 and 3.
                    m_ComItems[i].UseFlag = i == 4 || i == 5;

                }
                else
                {
                    #region 设置空物品框
                    // An empty slot shows the placeholder icon for its slot type and has its
                    // number, name and durability cleared.
                    m_ComItems[i].SetQualityBg(-2);
                    m_ComItems[i].m_Obj_PrayIcon.SetActive(false);
                    m_ComItems[i].m_Img_Icon.enabled = true;
                    m_ComItems[i].m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/bagresource/" + m_EquipTypes[i] + ".png", null, false, true).SetNativeSize(true);
                    m_ComItems[i].m_Txt_Num.text = string.Empty;
                    m_ComItems[i].m_Txt_Name.text = string.Empty;
                    m_ComItems[i].m_Txt_Durability.gameObject.SetActive(false);
                    m_ComItems[i].m_Img_Durability.gameObject.SetActive(false);
                    #endregion
                }
            }
        }
        else
        {
            m_Obj_Equip.SetActive(false);
        }
    }

    private void OnClickConfirm()
    {
        // The callback fires only for a valid selection, but the panel always closes.
        if (m_Index > -1)
        {
            m_Callback?.Invoke(m_Index);
        }
        CloseSelf();
    }

    public void CloseSelf()
    {
        // EXIT_ITEMINFO is dispatched before closing. Every close in this class goes through here:
        // the Close button, Confirm, both events and the hide timer.
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO);
        Close();
    }

    private void OnClickItems(int index)
    {
        List<ItemData> list = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
   
        // An entry without useFlag 1 clears the selection and leaves only Close visible.
        if (list[index].useFlag == 1)
        {
            bool flag = false;
            m_Index = index;
            if (m_IsEquip)
            {
                // The details view is placed to the left of this panel's anchored position,
                // shifted further in equip mode, and uses the same anchors.
                Vector2 pos = new Vector2(m_AnchoredPosition.x - 549.6f, m_AnchoredPosition.y);
                Manager<ItemManager>.Instance.ShowItem(list[index].data, pos, m_AnchorMin, m_AnchorMax);
            }
            else
            {
                Vector2 pos = new Vector2(m_AnchoredPosition.x - 408f, m_AnchoredPosition.y);
                Manager<ItemManager>.Instance.ShowItem(list[index].data, pos, m_AnchorMin, m_AnchorMax);
            }
            // With button renaming off, Confirm is shown with whatever label it already has.
            if (m_isChangeBtnName)
            {
                // This check runs only when there is no custom label and a condition callback
                // exists. Every branch inside it sets flag, so the block below runs only when a
                // custom label was given or no callback exists, and it then replaces that label
                // too.
                if (String.IsNullOrEmpty(m_Name) && m_Conditioncallback != null)
                {
                    // When the condition rejects the index, only Close is offered.
                    if (!m_Conditioncallback(index))
                    {
                        m_Btn_Confirm.gameObject.SetActive(false);
                        m_Btn_Close.gameObject.SetActive(true);
                        flag = true;
                    }
                    else
                    {
                        if (Manager<ItemManager>.Instance.IsEquip(list[index].data))
                        {
                            // For equipment at index 3, Confirm shows "卸 下" and Close is hidden.
                            // At index 5, Confirm is hidden and Close is shown. At index 9,
                            // Confirm shows "装 备".
                            if (index < 8)
                            {
                                m_Btn_Confirm.gameObject.SetActive(index == 2 || index == 3);
                                m_Btn_Close.gameObject.SetActive(!(index == 2 || index == 3));
                                m_Btn_Confirm.Title.text = index == 2 || index == 3 ? "卸 下" : "关 闭";
                                flag = true;
                            }
                            else
                            {
                                m_Btn_Confirm.gameObject.SetActive(true);
                                m_Btn_Close.gameObject.SetActive(false);
                                m_Btn_Confirm.Title.text = "装 备";
                                flag = true;
                            }
                        }
                        else
                        {
                            // Non-equipment items get Confirm labelled "使 用".
                            m_Btn_Confirm.gameObject.SetActive(true);
                            m_Btn_Close.gameObject.SetActive(false);
                            m_Btn_Confirm.Title.text = "使 用";
                            flag = true;
                        }
                    }
                }
                // Applies the same equipment and use rules without consulting the condition
                // callback.
                if (!flag)
                {
                    if (Manager<ItemManager>.Instance.IsEquip(list[index].data))
                    {
                        if (index < 8)
                        {
                            m_Btn_Confirm.gameObject.SetActive(index == 2 || index == 3);
                            m_Btn_Close.gameObject.SetActive(!(index == 2 || index == 3));
                            m_Btn_Confirm.Title.text = index == 2 || index == 3 ? "卸 下" : "关 闭";
                        }
                        else
                        {
                            m_Btn_Confirm.gameObject.SetActive(true);
                            m_Btn_Close.gameObject.SetActive(false);
                            m_Btn_Confirm.Title.text = "装 备";
                        }
                    }
                    else
                    {
                        m_Btn_Confirm.gameObject.SetActive(true);
                        m_Btn_Close.gameObject.SetActive(false);
                        m_Btn_Confirm.Title.text = "使 用";
                    }
                } 
            }
            else
            {
                m_Btn_Confirm.gameObject.SetActive(true);
                m_Btn_Close.gameObject.SetActive(false);
            }
        }
        else
        {
            // A stale index is cleared so that Confirm cannot report an unusable entry.
            m_Index = -1;
            m_Btn_Confirm.gameObject.SetActive(false);
            m_Btn_Close.gameObject.SetActive(true);
        }
    }



    protected override void Update()
    {
        // 只有点击窗体以外才能进行弹框隐藏判断
        if (gameObject.activeSelf && Input.GetMouseButtonDown(0) &&
            !RectTransformUtility.RectangleContainsScreenPoint(m_Main, Input.mousePosition, UIManager.UICamera) && !RectTransformUtility.RectangleContainsScreenPoint(m_Equip, Input.mousePosition, UIManager.UICamera))
        {
            // Each outside click restarts the delay: the pending timer is killed first, so only
            // one timer is live and the delay counts from the last click.
            m_HideCallbackFlag = true;
            IsHideFlag = true;
            if (m_TimeId != 0)
            {
                Timer.KillInvoke(m_TimeId);
            }
            m_TimeId = Timer.AddTimeInvoke(GlobalDefine.HideTime, OnTimeCallback);
        }
    }
}
