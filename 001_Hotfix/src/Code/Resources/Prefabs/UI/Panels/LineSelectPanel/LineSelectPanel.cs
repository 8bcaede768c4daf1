/*
 * Shows a popup of server lines from RoleManager's OnLineInfo in a recycling LoopStaggeredGridView
 * and lets the player switch to one. OnShow wires the buttons, subscribes to RoleManager events
 * and sets up the view. The view then calls OnInitMessageView for each visible row, which wraps
 * each row GameObject in a Com_LineSelect cached by instance id. Toggling a row stores its
 * LineInfo through OnClickLink, and Submit sends the switch request for that stored line. An
 * ONLINEINFO event resizes and redraws the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cfg;
using Hotfix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using SuperScrollView;
using TMPro;

public class LineSelectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/lineselectpanel/lineselectpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Background;
    public CustomButton m_Btn_Close;
    public ScrollRect m_URollv_Line;
    public Com_LineSelect m_Com_LineSelect;
    public CustomButton m_Btn_Submit;
    private LoopStaggeredGridView m_MessageLoopView;
    private Dictionary<int, Com_LineSelect> m_MessagePool;
    private LineInfo m_Info;
    private ToggleGroup m_ToggleGroup;

    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Background = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_URollv_Line = objs[2] as ScrollRect;
        // The wrapper for the template reference is built here; OnInitMessageView creates a
        // separate wrapper for each row object it is given.
        m_Com_LineSelect = new Com_LineSelect();
        m_Com_LineSelect.InitGeneralObjects(objs[3] as ExportUI);
        m_Btn_Submit = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
        m_Btn_Close = null;
        m_URollv_Line = null;
        // The child clears its own references before the field pointing to it is dropped.
        m_Com_LineSelect.ClearGeneralObjects();
        m_Com_LineSelect = null;
        m_Btn_Submit = null;
    }

    public LineSelectPanel() : base(EUILayer.Bottom) { }
    protected override void OnShow()
    {
        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);

        // All rows join the content's ToggleGroup, so at most one line is toggled on at a time.
        m_ToggleGroup = m_URollv_Line.content.GetComponent<ToggleGroup>();

        m_MessagePool = new Dictionary<int, Com_LineSelect>();
        GridViewLayoutParam param = new GridViewLayoutParam();

        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));

        param.mPadding1 = 0;
        param.mPadding2 = 0;
        // A single column with an item size of 300 makes the grid a vertical list.
        param.mColumnOrRowCount = 1;
        param.mItemWidthOrHeight = 300;

        m_MessageLoopView = m_URollv_Line.GetComponent<LoopStaggeredGridView>();
        m_MessageLoopView.InitListView(10, param, OnInitMessageView);
        // The item count is read from the live line list, and OnInitMessageView checks indexes
        // against the same list.
        m_MessageLoopView.SetListItemCount(Manager<RoleManager>.Instance.OnLineInfo.LineInfos.Count, true);
        m_MessageLoopView.RefreshAllShownItem();
    }

    protected override void OnDestroy()
    {
        // OnDestroy uses the pool created in OnShow, clearing every cached row wrapper before
        // dropping the dictionary.
        foreach (var kv in m_MessagePool)
            kv.Value.ClearGeneralObjects();

        m_MessagePool.Clear();
        m_MessagePool = null;
        m_Info = null;
    }

    private LoopStaggeredGridViewItem OnInitMessageView(LoopStaggeredGridView loopView, int index)
    {
        // An index outside the line list yields null, so the view gets no item for it.
        if (index < 0) return null;
        if (index >= Manager<RoleManager>.Instance.OnLineInfo.LineInfos.Count) return null;

        LoopStaggeredGridViewItem item = loopView.NewListViewItem("Com_LineSelect");
        Com_LineSelect t = null;
        // Keying by instance id means a recycled GameObject reuses its wrapper, so binding and
        // listener wiring happen once per object.
        int id = item.gameObject.GetInstanceID();

        if (!m_MessagePool.ContainsKey(id))
        {
            t = new Com_LineSelect();
            t.InitGeneralObjects(item.gameObject);
            m_MessagePool.Add(id, t);
            item.IsInitHandlerCalled = true;
            // New rows are anchored and pivoted at the top centre of the content.
            item.CachedRectTransform.anchorMin = new Vector2(0.5f, 1f);
            item.CachedRectTransform.anchorMax = new Vector2(0.5f, 1f);
            item.CachedRectTransform.pivot = new Vector2(0.5f, 1f);
        }

        t = m_MessagePool[id];
        // SetData runs on every call, because a reused object may now show a different index.
        t.SetData(Manager<RoleManager>.Instance.OnLineInfo.LineInfos[index], m_ToggleGroup, OnClickLink, index);
        return item;
    }

    private void OnClickLink(LineInfo info)
    {
        // The last row toggled on wins; m_Info keeps that choice until the panel is destroyed.
        m_Info = info;
    }

    private void OnClickSubmit()
    {
        if (m_Info != null)
        {
            // Picking the line the player is already on only shows a tip and sends nothing.
            if (m_Info.LineId != Manager<RoleManager>.Instance.OnLineInfo.LineId)
            {
                // A nonzero encounterStatus makes the code send the auto-battle request before the
                // switch request.
                if (PlayerDataHolder.playerData.encounterStatus != 0)
                {
                    Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
                }
                // The panel stays open after the request; nothing here closes it.
                Manager<RoleManager>.Instance.SendSwitchServer(PlayerDataHolder.MainPlayerUid, m_Info.LineId);
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("您已在该线路了哟！", false);
                return;
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("您尚未选择线路！", false);
            return;
        }
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case ROLE_TYPE_EVENT.ONLINEINFO:
                {
                    // The count is read again so the list follows updated server data; the stored
                    // choice in m_Info is kept.
                    m_MessageLoopView.SetListItemCount(Manager<RoleManager>.Instance.OnLineInfo.LineInfos.Count, true);
                    m_MessageLoopView.RefreshAllShownItem();
                }
                break;
        }
    }
}
