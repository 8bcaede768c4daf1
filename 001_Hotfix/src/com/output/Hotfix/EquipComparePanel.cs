/*
 * Shows two item info views for comparison, one for a base item and one for the item it is
 * compared with. Open stores both items, the origin type and an optional callback, then opens the
 * panel hidden. OnShow subscribes to ItemManager events, makes the mask button close the panel and
 * fills both views. One frame later, SetPosition offsets the shorter view vertically by half the
 * height difference and unhides the panel. An EXIT_ITEMINFO event closes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Elravex;
using UnityEngine.Events;
using cfg;

public class EquipComparePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/equipcomparepanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_MaskBg;
    public Com_ItemInfo m_Com_CompareEquip;
    public Com_ItemInfo m_Com_BaseEquip;

    private Proto_ItemData m_BaseEquip;
    private Proto_ItemData m_CompareEquip;
    private ITEM_INFO_PANEL_TYPE m_OpenFrom;
    private Action<ITEM_INFO_CLICK_TYPE, int> m_Action;

    private RectTransform m_BaseRect;
    private RectTransform m_CompareRect;
    
    public string GetResPath() { return RESPATH; }

    public void InitGeneralObjects(GameObject collectorObj) 
    {
        ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        { 
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objects = collector.ReferenceMap;
        m_Btn_MaskBg = objects[0] as UnityEngine.UI.Button;
        // ReferenceMap slot 1 holds the compared item's view and slot 2 the base item's view; each
        // is wrapped in a new Com_ItemInfo.
        m_Com_CompareEquip = new Com_ItemInfo();
        m_Com_CompareEquip.InitGeneralObjects((objects[1] as ExportUI));
        m_Com_BaseEquip = new Com_ItemInfo();
        m_Com_BaseEquip.InitGeneralObjects((objects[2] as ExportUI));
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_MaskBg = null;
        m_Com_CompareEquip.ClearGeneralObjects();
        m_Com_CompareEquip = null;
        m_Com_BaseEquip.ClearGeneralObjects();
        m_Com_BaseEquip = null;
    }
    public EquipComparePanel() : base(EUILayer.Normal) { }

    public void Open(Proto_ItemData baseEquip,Proto_ItemData compareEquip,ITEM_INFO_PANEL_TYPE OpenFrom, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null) 
    {
        m_BaseEquip = baseEquip;
        m_CompareEquip = compareEquip;
        m_OpenFrom = OpenFrom;
        m_Action = _callback;
        base.Open();
        // The panel stays hidden until SetPosition calls SetHide(false) after adjusting the
        // layout.
        SetHide(true);
    }

    protected override void OnShow() 
    {
        base.TrustEventHandle(Manager<ItemManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_MaskBg.onClick.AddListener(Close);

        m_BaseRect = m_Com_BaseEquip.collector.rectTransform();
        m_CompareRect = m_Com_CompareEquip.collector.rectTransform();

        ShowEuqipInfo();
    }

    protected override void OnDestroy() 
    {
        m_BaseEquip = null;
        m_CompareEquip = null;
    }

    private void OnEvent(ITEM_TYPE_EVENT type,object _obj)
    {
        if(type == ITEM_TYPE_EVENT.EXIT_ITEMINFO)
        {
          Close();   
        }
    }

    private void ShowEuqipInfo()
    {
        // Each view receives the other item to compare against, but only the base view gets the
        // real origin type and the callback. The compared view gets NONE and no callback.
        m_Com_BaseEquip.SetData(m_BaseEquip, m_OpenFrom, m_CompareEquip, m_Action);
        m_Com_CompareEquip.SetData(m_CompareEquip, ITEM_INFO_PANEL_TYPE.NONE, m_BaseEquip);
        // Heights are read a frame later in SetPosition, giving the newly set content a frame to
        // lay out.
        CommonUtils.DelayFrameDoAction(1, SetPosition); 
    }

    private void SetPosition()
    {
        // The panel may have closed during the one-frame delay; in that case the layout and
        // visibility are left alone.
        if(eUIState != EUIState.Open)
        {
            return; 
        }

        float baseHeght = m_BaseRect.rect.height;
        float compareHeight = m_CompareRect.rect.height;
        // Example: a base height of 400 and a compare height of 300 raise the compare view's
        // anchored y by 50. Equal heights cause no shift.
        if (baseHeght > compareHeight)
        {
            m_CompareRect.anchoredPosition += new Vector2(0f, (baseHeght - compareHeight) / 2);
        }
        else if(baseHeght < compareHeight)
        {
            m_BaseRect.anchoredPosition += new Vector2(0f, (compareHeight - baseHeght) / 2);
        }

        SetHide(false);
    }
    
    
}
