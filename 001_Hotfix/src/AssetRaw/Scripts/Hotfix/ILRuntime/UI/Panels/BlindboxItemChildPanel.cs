/*
 * Drives a pop-up of up to twenty blind-box prize slots with start, reset, warehouse and close
 * buttons. Widgets are bound by position from a ReferenceCollector, and Open stores the pool
 * entries, drawn entries, uid and opener flag before the base Open shows the panel. OnShow wires
 * the buttons and draws the slots from config. Button callbacks send draw or reset requests
 * through ActivityManager, and OnEvent takes the reply, either closing the panel or replacing the
 * stored lists and redrawing. m_isCanClick blocks repeat requests until a reply arrives.
 */
using cfg;
using cfg.Active;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BlindboxItemChildPanel : UIChild,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/blindboxitemchildpanel.prefab";

    #region 自动生成UI相关

    public ReferenceCollector collector;

    public Button m_Btn_Background;
    public GameObject m_Obj_Main;
    public Com_BlindboxItem m_Com_BlindboxItem1;
    public Com_BlindboxItem m_Com_BlindboxItem2;
    public Com_BlindboxItem m_Com_BlindboxItem3;
    public Com_BlindboxItem m_Com_BlindboxItem4;
    public Com_BlindboxItem m_Com_BlindboxItem5;
    public Com_BlindboxItem m_Com_BlindboxItem6;
    public Com_BlindboxItem m_Com_BlindboxItem7;
    public Com_BlindboxItem m_Com_BlindboxItem8;
    public Com_BlindboxItem m_Com_BlindboxItem9;
    public Com_BlindboxItem m_Com_BlindboxItem10;
    public Com_BlindboxItem m_Com_BlindboxItem11;
    public Com_BlindboxItem m_Com_BlindboxItem12;
    public Com_BlindboxItem m_Com_BlindboxItem13;
    public Com_BlindboxItem m_Com_BlindboxItem14;
    public Com_BlindboxItem m_Com_BlindboxItem15;
    public Com_BlindboxItem m_Com_BlindboxItem16;
    public Com_BlindboxItem m_Com_BlindboxItem17;
    public Com_BlindboxItem m_Com_BlindboxItem18;
    public Com_BlindboxItem m_Com_BlindboxItem19;
    public Com_BlindboxItem m_Com_BlindboxItem20;
    public CustomButton m_Btn_Refresh;
    public CustomButton m_Btn_Start;
    public CustomButton m_Btn_Close;
    public Com_TipBtn m_Com_TipBtn;
    public CustomButton m_Btn_Warehouse;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Without a ReferenceCollector on the object nothing is bound, so every widget field stays
        // null and OnShow would fail on the first button.
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Bindings depend on the prefab's reference order: index 0 is the background, 1 the main
        // object, 2 to 21 the twenty slots, 22 to 24 refresh, start and close, 25 the tip button
        // and 26 the warehouse button. Inserting a reference shifts every later index.
        var objs = collector.ReferenceMap;

        this.m_Btn_Background = objs[0] as Button;
        this.m_Obj_Main = objs[1] as GameObject;
        this.m_Com_BlindboxItem1 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem1.InitGeneralObjects(objs[2] as ExportUI);
        this.m_Com_BlindboxItem2 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem2.InitGeneralObjects(objs[3] as ExportUI);
        this.m_Com_BlindboxItem3 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem3.InitGeneralObjects(objs[4] as ExportUI);
        this.m_Com_BlindboxItem4 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem4.InitGeneralObjects(objs[5] as ExportUI);
        this.m_Com_BlindboxItem5 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem5.InitGeneralObjects(objs[6] as ExportUI);
        this.m_Com_BlindboxItem6 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem6.InitGeneralObjects(objs[7] as ExportUI);
        this.m_Com_BlindboxItem7 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem7.InitGeneralObjects(objs[8] as ExportUI);
        this.m_Com_BlindboxItem8 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem8.InitGeneralObjects(objs[9] as ExportUI);
        this.m_Com_BlindboxItem9 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem9.InitGeneralObjects(objs[10] as ExportUI);
        this.m_Com_BlindboxItem10 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem10.InitGeneralObjects(objs[11] as ExportUI);
        this.m_Com_BlindboxItem11 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem11.InitGeneralObjects(objs[12] as ExportUI);
        this.m_Com_BlindboxItem12 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem12.InitGeneralObjects(objs[13] as ExportUI);
        this.m_Com_BlindboxItem13 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem13.InitGeneralObjects(objs[14] as ExportUI);
        this.m_Com_BlindboxItem14 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem14.InitGeneralObjects(objs[15] as ExportUI);
        this.m_Com_BlindboxItem15 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem15.InitGeneralObjects(objs[16] as ExportUI);
        this.m_Com_BlindboxItem16 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem16.InitGeneralObjects(objs[17] as ExportUI);
        this.m_Com_BlindboxItem17 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem17.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Com_BlindboxItem18 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem18.InitGeneralObjects(objs[19] as ExportUI);
        this.m_Com_BlindboxItem19 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem19.InitGeneralObjects(objs[20] as ExportUI);
        this.m_Com_BlindboxItem20 = new Com_BlindboxItem();
        this.m_Com_BlindboxItem20.InitGeneralObjects(objs[21] as ExportUI);
        this.m_Btn_Refresh = objs[22] as CustomButton;
        this.m_Btn_Start = objs[23] as CustomButton;
        this.m_Btn_Close = objs[24] as CustomButton;
        this.m_Com_TipBtn = new Com_TipBtn();
        this.m_Com_TipBtn.InitGeneralObjects(objs[25] as ExportUI);
        this.m_Btn_Warehouse = objs[26] as CustomButton;
    }

    /// <summary>
    /// Must only run after InitGeneralObjects, because it calls ClearGeneralObjects on each child
    /// component and would throw on a null child.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;

        this.m_Btn_Background = null;
        this.m_Obj_Main = null;
        this.m_Com_BlindboxItem1.ClearGeneralObjects();
        this.m_Com_BlindboxItem1 = null;
        this.m_Com_BlindboxItem2.ClearGeneralObjects();
        this.m_Com_BlindboxItem2 = null;
        this.m_Com_BlindboxItem3.ClearGeneralObjects();
        this.m_Com_BlindboxItem3 = null;
        this.m_Com_BlindboxItem4.ClearGeneralObjects();
        this.m_Com_BlindboxItem4 = null;
        this.m_Com_BlindboxItem5.ClearGeneralObjects();
        this.m_Com_BlindboxItem5 = null;
        this.m_Com_BlindboxItem6.ClearGeneralObjects();
        this.m_Com_BlindboxItem6 = null;
        this.m_Com_BlindboxItem7.ClearGeneralObjects();
        this.m_Com_BlindboxItem7 = null;
        this.m_Com_BlindboxItem8.ClearGeneralObjects();
        this.m_Com_BlindboxItem8 = null;
        this.m_Com_BlindboxItem9.ClearGeneralObjects();
        this.m_Com_BlindboxItem9 = null;
        this.m_Com_BlindboxItem10.ClearGeneralObjects();
        this.m_Com_BlindboxItem10 = null;
        this.m_Com_BlindboxItem11.ClearGeneralObjects();
        this.m_Com_BlindboxItem11 = null;
        this.m_Com_BlindboxItem12.ClearGeneralObjects();
        this.m_Com_BlindboxItem12 = null;
        this.m_Com_BlindboxItem13.ClearGeneralObjects();
        this.m_Com_BlindboxItem13 = null;
        this.m_Com_BlindboxItem14.ClearGeneralObjects();
        this.m_Com_BlindboxItem14 = null;
        this.m_Com_BlindboxItem15.ClearGeneralObjects();
        this.m_Com_BlindboxItem15 = null;
        this.m_Com_BlindboxItem16.ClearGeneralObjects();
        this.m_Com_BlindboxItem16 = null;
        this.m_Com_BlindboxItem17.ClearGeneralObjects();
        this.m_Com_BlindboxItem17 = null;
        this.m_Com_BlindboxItem18.ClearGeneralObjects();
        this.m_Com_BlindboxItem18 = null;
        this.m_Com_BlindboxItem19.ClearGeneralObjects();
        this.m_Com_BlindboxItem19 = null;
        this.m_Com_BlindboxItem20.ClearGeneralObjects();
        this.m_Com_BlindboxItem20 = null;
        this.m_Btn_Refresh = null;
        this.m_Btn_Start = null;
        this.m_Btn_Close = null;
        this.m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        this.m_Btn_Warehouse = null;
    }

    #endregion

    /// <summary>
    /// Pool entry ids shown in the slots, in slot order; each is a key into the blind-box pool
    /// config.
    /// </summary>
    private List<int> m_ItemIds;
    /// <summary>
    /// Pool entry ids already drawn; a slot whose id appears here gets its mask shown.
    /// </summary>
    private List<int> m_Draws;
    private string m_Uid;
    /// <summary>
    /// True when the draw panel opened this panel; it decides button greying and whether closing
    /// also closes BlindboxDrawPanel.
    /// </summary>
    private bool m_isOpenByMain;
    List<Com_BlindboxItem> m_blindboxItems;
    /// <summary>
    /// Cleared after a start request and set again by OnEvent, so a second start click before the
    /// reply does nothing.
    /// </summary>
    private bool m_isCanClick;

    /// <summary>
    /// The lists are stored by reference, not copied, so the caller's lists are what RefreshUI
    /// reads until the first event replaces them.
    /// </summary>
    public void Open(UIBase ui,Transform trans, List<int> info,List<int> draw, string uid, bool isOpenByMain)
    {
        m_ItemIds = info;
        m_Uid = uid;
        m_Draws = draw;
        m_isOpenByMain = isOpenByMain;
        Open(ui,trans);
    }
    protected override void OnShow()
    {
        // The handler is passed to TrustEventHandle after being added, so event replies reach
        // OnEvent only while the panel is shown.
        TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_Close.onClick.AddListener(OnClickCloseCallback);
        m_Btn_Start.onClick.AddListener(OnClickStartCallback);
        m_Btn_Refresh.onClick.AddListener(OnClickRefreshCallback);
        m_Btn_Warehouse.onClick.AddListener(OnClickWarehouseCallback);
        // InitItems must run before RefreshUI, which indexes m_blindboxItems.
        InitItems();
        RefreshUI();
        m_isCanClick = true;
    }

    protected override void OnDestroy()
    {
        // Because Open keeps the caller's lists, these Clear calls empty them too unless OnEvent
        // has already replaced them with copies.
        m_ItemIds.Clear();
        m_ItemIds = null;
        m_Draws.Clear();
        m_Draws = null;
    }

    /// <summary>
    /// Only BlindboxDraw events are handled, and the payload is cast directly to Proto_SC_BlindBox,
    /// so any other object under that type would throw.
    /// </summary>
    void OnEvent(ACTIVITY_TYPE_EVENT type, object _obj)
    {
        if(type == ACTIVITY_TYPE_EVENT.BlindboxDraw)
        {
            var info = (Proto_SC_BlindBox)_obj;
            // A reply carrying the same type string that OnClickStartCallback sends closes this
            // panel. Any other reply, such as a reset, carries the new pool and drawn lists, which
            // are copied and redrawn.
            if (info.Type == "开始抽奖")
            {
                Close();
            }
            else
            {
                m_ItemIds = new List<int>(info.List);
                m_Uid = info.KUid;
                m_Draws = new List<int>(info.DrawRet);
                RefreshUI();
            }
            // Runs for both branches, so clicks re-enable after any BlindboxDraw reply.
            m_isCanClick = true;
        }
    }

    private void InitItems()
    {
        // List order maps slot index to m_ItemIds index: slot 1 shows m_ItemIds[0].
        m_blindboxItems = new List<Com_BlindboxItem>()
        {
            m_Com_BlindboxItem1,
            m_Com_BlindboxItem2,
            m_Com_BlindboxItem3,
            m_Com_BlindboxItem4,
            m_Com_BlindboxItem5,
            m_Com_BlindboxItem6,
            m_Com_BlindboxItem7,
            m_Com_BlindboxItem8,
            m_Com_BlindboxItem9,
            m_Com_BlindboxItem10,
            m_Com_BlindboxItem11,
            m_Com_BlindboxItem12,
            m_Com_BlindboxItem13,
            m_Com_BlindboxItem14,
            m_Com_BlindboxItem15,
            m_Com_BlindboxItem16,
            m_Com_BlindboxItem17,
            m_Com_BlindboxItem18,
            m_Com_BlindboxItem19,
            m_Com_BlindboxItem20,
        };
    }

    void RefreshUI()
    {
        var dic = Manager<ConfigManager>.Instance.GetTbBlindBoxPoolConfig().DataMap;
        // Slots run in step with m_ItemIds. Ids beyond the twentieth are skipped by the count
        // check, and slots past the last id keep whatever they showed before.
        for(int i = 0; i < m_ItemIds.Count; i++)
        {
            // A copy of the loop counter for the click closure. Capturing i directly would make
            // every slot read the final value of i when clicked.
            int index = i;
            if (m_blindboxItems.Count > i)
            {
                // Each pool entry shows only its first reward, Reward[0]. A missing pool id or
                // item id throws a key lookup error here.
                var info = Manager<ItemManager>.Instance.ItemDic[dic[m_ItemIds[i]].Reward[0].Id];
                m_blindboxItems[i].m_Com_Item.SetDataById(dic[m_ItemIds[i]].Reward[0].Id, dic[m_ItemIds[i]].Reward[0].Count, false);
                // The handler is assigned, not added, so each refresh replaces the previous one.
                // It reads m_ItemIds when clicked, not when assigned.
                m_blindboxItems[i].m_Com_Item.Button.onClick = (GameObject go) => 
                {
                    Manager<ItemManager>.Instance.ShowItemTemplate(dic[m_ItemIds[index]].Reward[0].Id, Vector2.zero, new Vector2(0.5f,0.5f),new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
                };
                m_blindboxItems[i].m_Txt_Name.text = info.Secretname;

                // The mask is reset first so a slot reused after a reset does not keep an old
                // mask. Example: with m_ItemIds [5, 9] and m_Draws [9], slot 1 ends unmasked and
                // slot 2 masked. The loop stops at the first match.
                m_blindboxItems[i].m_Img_Mask.gameObject.SetActive(false);
                foreach (var draw in m_Draws)
                {
                    if (draw == m_ItemIds[i])
                    {
                        m_blindboxItems[i].m_Img_Mask.gameObject.SetActive(true);
                        break;
                    }
                    m_blindboxItems[i].m_Img_Mask.gameObject.SetActive(false);
                }
            }
        }
        // Greying only changes how the start and reset buttons look. Their callbacks check
        // m_isCanClick, not m_isOpenByMain.
        if (m_isOpenByMain)
        {
            m_Btn_Start.SetNormal();
            m_Btn_Refresh.SetNormal();
        }
        else
        {
            m_Btn_Start.SetGray();
            m_Btn_Refresh.SetGray();
        }
    }

    private void OnClickCloseCallback()
    {
        // When opened from the draw panel, closing also closes that BlindboxDrawPanel, so the
        // player returns past both panels.
        if (m_isOpenByMain)
        {
            Close();
            UIManager.GetUIPanel<BlindboxDrawPanel>().Close();
        }
        else
        {
            Close();
        }
    }

    private void OnClickStartCallback()
    {
        if(m_isCanClick)
        {
            // m_Uid identifies the blind box the request is for. The reply arrives later in
            // OnEvent, which then closes this panel.
            Manager<ActivityManager>.Instance.SendBlindboxDraw("开始抽奖", m_Uid);
            var bb = UIManager.GetUIPanel<BlindboxDrawPanel>();
            // If the draw panel has already been destroyed, its blind-box index is reset after the
            // request is sent.
            if(bb.eUIState == EUIState.Destroy)
            {
                bb.ResetBlindBoxIndex();
            }
            // Set after sending so that only one start request is outstanding. A reset request
            // does not clear this flag.
            m_isCanClick = false;
        }
        
    }
    private void OnClickRefreshCallback()
    {
        if(m_isCanClick)
        {
            // When BlindboxTipFlag is set, the reset request is sent without confirmation.
            // Otherwise the confirm panel shows the configured ResetCost and sends the request
            // only through OnClickTipCallback.
            if (PlayerDataHolder.BlindboxTipFlag)
            {
                Manager<ActivityManager>.Instance.SendBlindboxDraw("重置抽奖", m_Uid);
            }
            else
            {
                UIManager.GetUIPanel<BlindboxConfirmPanel>().Open(Manager<ConfigManager>.Instance.GetTbBlindBoxBaseConfig().ResetCost, OnClickTipCallback);
            }
        }

    }

    /// <summary>
    /// Called by BlindboxConfirmPanel on confirmation. It sends the same reset request as the
    /// unconfirmed path, using m_Uid as it is when confirmed.
    /// </summary>
    private void OnClickTipCallback()
    {
        Manager<ActivityManager>.Instance.SendBlindboxDraw("重置抽奖", m_Uid);
    }

    private void OnClickWarehouseCallback()
    {
        // The warehouse panel opens on top without closing this one, and receives the current uid.
        UIManager.GetUIPanel<BlindboxWarehousePanel>().Open(m_Uid);
    }
}
