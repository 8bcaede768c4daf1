/*
 * Lets the player pick one treatment target, the player or a pet, or none, and sends a cure
 * request to the NPC window on submit. The target list comes from the bundle passed to Open and is
 * replaced whenever NpcManager raises REFRESH_CURE. RefreshUI parses the bundle's pipe-separated
 * data into at most six rows and totals their costs. The row toggles set selectindex, which
 * chooses between a single-target and an all-targets request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Elravex;
using TMPro;
using Hotfix.Core;
using UnityEngine.Events;

public class UI_INJURY : UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/ui_injury.prefab";
	public ReferenceCollector collector;
	public Button m_Btn_Bg;
	public TextMeshProUGUI m_Txt_Title;
	public CustomButton m_Btn_Close;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public Com_TreatmentTargets m_Com_TreatmentTargets1;
	public Com_TreatmentTargets m_Com_TreatmentTargets2;
	public Com_TreatmentTargets m_Com_TreatmentTargets3;
	public Com_TreatmentTargets m_Com_TreatmentTargets4;
	public Com_TreatmentTargets m_Com_TreatmentTargets5;
	public Com_TreatmentTargets m_Com_TreatmentTargets6;
	public CustomButton m_Btn_submit;
	public Com_Currency m_Currency;
	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }
	
	/// <summary>
	/// ReferenceMap is read by fixed position (0 to 18), so the prefab's reference order must
	/// match; the composite parts are wrapped in new component objects.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
        var uiRefs = collector.ReferenceMap;
        this.m_Btn_Bg = uiRefs[0] as Button;
		this.m_Txt_Title = uiRefs[1] as TextMeshProUGUI;
		this.m_Btn_Close = uiRefs[2] as CustomButton;
		this.m_Obj_TabList = uiRefs[3] as GameObject;
		this.m_Tog_Tab_1 = uiRefs[4] as CustomToggle;
		this.m_Tog_Tab_2 = uiRefs[5] as CustomToggle;
		this.m_Tog_Tab_3 = uiRefs[6] as CustomToggle;
		this.m_Tog_Tab_4 = uiRefs[7] as CustomToggle;
		this.m_Tog_Tab_5 = uiRefs[8] as CustomToggle;
		this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(uiRefs[9] as ExportUI);
		this.m_Obj_Default = uiRefs[10] as GameObject;
		this.m_Com_TreatmentTargets1 = new Com_TreatmentTargets();
        this.m_Com_TreatmentTargets1.InitGeneralObjects(uiRefs[11] as ExportUI);
		this.m_Com_TreatmentTargets2 = new Com_TreatmentTargets();
        this.m_Com_TreatmentTargets2.InitGeneralObjects(uiRefs[12] as ExportUI);
		this.m_Com_TreatmentTargets3 = new Com_TreatmentTargets();
        this.m_Com_TreatmentTargets3.InitGeneralObjects(uiRefs[13] as ExportUI);
		this.m_Com_TreatmentTargets4 = new Com_TreatmentTargets();
        this.m_Com_TreatmentTargets4.InitGeneralObjects(uiRefs[14] as ExportUI);
		this.m_Com_TreatmentTargets5 = new Com_TreatmentTargets();
        this.m_Com_TreatmentTargets5.InitGeneralObjects(uiRefs[15] as ExportUI);
		this.m_Com_TreatmentTargets6 = new Com_TreatmentTargets();
        this.m_Com_TreatmentTargets6.InitGeneralObjects(uiRefs[16] as ExportUI);
		this.m_Btn_submit = uiRefs[17] as CustomButton;
		this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(uiRefs[18] as ExportUI);
    }

	/// <summary>
	/// Clears each composite child before nulling it, which requires InitGeneralObjects to have
	/// run.
	/// </summary>
	public void ClearGeneralObjects()
	{
	    this.collector = null;
		this.m_Btn_Bg = null;
		this.m_Txt_Title = null;
		this.m_Btn_Close = null;
		this.m_Obj_TabList = null;
		this.m_Tog_Tab_1 = null;
		this.m_Tog_Tab_2 = null;
		this.m_Tog_Tab_3 = null;
		this.m_Tog_Tab_4 = null;
		this.m_Tog_Tab_5 = null;
		this.m_Com_Mulit.ClearGeneralObjects();
		this.m_Com_Mulit = null;
		this.m_Obj_Default = null;
		this.m_Com_TreatmentTargets1.ClearGeneralObjects();
		this.m_Com_TreatmentTargets1 = null;
		this.m_Com_TreatmentTargets2.ClearGeneralObjects();
		this.m_Com_TreatmentTargets2 = null;
		this.m_Com_TreatmentTargets3.ClearGeneralObjects();
		this.m_Com_TreatmentTargets3 = null;
		this.m_Com_TreatmentTargets4.ClearGeneralObjects();
		this.m_Com_TreatmentTargets4 = null;
		this.m_Com_TreatmentTargets5.ClearGeneralObjects();
		this.m_Com_TreatmentTargets5 = null;
		this.m_Com_TreatmentTargets6.ClearGeneralObjects();
		this.m_Com_TreatmentTargets6 = null;
		this.m_Btn_submit = null;
		this.m_Currency.ClearGeneralObjects();
		this.m_Currency = null;
	}
    /// <summary>
    /// Index of the selected row, or -1 when none is selected, which means "cure all".
    /// </summary>
    int selectindex = -1;
    public UI_INJURY() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None) {
        this.customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    UI_WMDataBundle m_Info;
    /// <summary>
    /// The argument must be a UI_WMDataBundle; anything else leaves m_Info null, and RefreshUI then
    /// fails on m_Info.data.
    /// </summary>
    public void Open(object obj) {
        m_Info = obj as UI_WMDataBundle;
        base.Open();
    }

    Com_TreatmentTargets[] objs;
    MEventHandle eventHandle;
    protected override void OnShow()
    {
        m_Btn_submit.Title.text = "全部治疗";
        // Fixed slot order: slot 0 is the player row and slots 1 to 5 are pet rows.
        objs = new Com_TreatmentTargets[] { m_Com_TreatmentTargets1, m_Com_TreatmentTargets2, m_Com_TreatmentTargets3, m_Com_TreatmentTargets4, m_Com_TreatmentTargets5, m_Com_TreatmentTargets6 };
        for (int i = 0; i < objs.Length; i++)
        {
            // The copy is needed because the for-loop variable is shared, so every closure would
            // otherwise see the final value of i.
            var index = i;
            // Turning a row on selects it and relabels the button; turning it off goes back to
            // "cure all" with index -1.
            objs[i].toggle.onValueChanged.AddListener(delegate (bool ison)
            {
                if (ison)
                {
                    selectindex = index;
                    m_Btn_submit.Title.text = "治 疗";
                }
                else
                {
                    selectindex = -1;
                    m_Btn_submit.Title.text = "全部治疗";
                }
            });
        }
        m_Btn_submit.onClick.AddListener(delegate () {
            // The uid sent comes from NpcManager's current bundle, not from m_Info.
            var miscmailobj = Manager<NpcManager>.Instance.wmdb.m_Uid;
            // With no selection, option "7" is sent. The panel closes afterward even when the
            // total cost is 0.
            if (selectindex == -1)
            {
                if (totalPrice>0)
                {
                    Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Info.seqno, m_Info.objindex, 0, "7", (int)m_Info.windowType, miscmailobj, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
                    Close();
                    return;
                }
                else
                {
                    Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Info.seqno, m_Info.objindex, 0, "7", (int)m_Info.windowType, miscmailobj, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
                    //总数为0
                }
            }
            else
            {
                // Option is the one-based row number, e.g. row 0 (player) sends "1" and row 3
                // sends "4".
                Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Info.seqno, m_Info.objindex, 0, (selectindex + 1).ToString(), (int)m_Info.windowType, miscmailobj, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
            }
            Close();
        });
        // The handle is kept so OnDestroy can unsubscribe exactly this listener.
        eventHandle = Manager<NpcManager>.Instance.OnEvent.Add(OnEvent);
        RefreshUI();
        NeedUpdate = true;
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
    }
    protected override void OnDestroy()
    {
        Manager<NpcManager>.Instance.OnEvent.Remove(eventHandle);
        selectindex = -1;
        totalPrice = 0;
        m_Info = null;
    }
    /// <summary>
    /// REFRESH_CURE replaces the bundle and redraws; other event types are ignored.
    /// </summary>
    void OnEvent(NPC_TYPE_EVENT type, object obj)
    {
        if (type == NPC_TYPE_EVENT.REFRESH_CURE)
        {
            m_Info = obj as UI_WMDataBundle;
            RefreshUI();
        }
    }
    /// <summary>
    /// Sum of the cost fields of all shown rows, computed by RefreshUI; only submit reads it.
    /// </summary>
    int totalPrice;
    protected override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Data is a flat '|'-separated list with four fields per target. Field 3 is the cost for every
    /// target, and field 1 is an extra value used only for pets.
    /// </summary>
    void RefreshUI() {
        var slipt = m_Info.data.Split('|');
        // All six rows are hidden and unticked first, so rows from a longer earlier list
        // disappear.
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].collector.gameObject.SetActive(false);
            objs[i].toggle.isOn = false;
        }
        totalPrice = 0;
        // The integer division ignores a trailing incomplete group, e.g. 9 fields give 2 targets
        // and the ninth field is skipped.
        for (int i = 0; i < slipt.Length/4; i++)
        {
            objs[i].collector.gameObject.SetActive(true);
            // With fields "a|b|c|5|d|e|f|12", target 0 costs 5, target 1 costs 12, and totalPrice
            // ends at 17.
            var cur = HexStringExtensions.ToInt(slipt[i * 4 + 3],0);
            // The first group is always treated as the player and the rest as pets.
            if (i==0)
            {
                objs[0].SetPlayer(cur);
            }
            else
            {
                var incre = HexStringExtensions.ToInt(slipt[i * 4 + 1], 0);
                objs[i].SetPet(cur,incre);
            }
            objs[i].collector.gameObject.SetActive(true);
            totalPrice += cur;
        }
    }
}
