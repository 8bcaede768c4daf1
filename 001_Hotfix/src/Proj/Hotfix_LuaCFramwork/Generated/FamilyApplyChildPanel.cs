/*
 * Lists pending join applications for a family and lets the player set the level at which
 * applicants are admitted without review. Open stores the member data and identifier, and then
 * OnShow wires the buttons, the scroll list and the FamilyManager event. After that, SetInfo and
 * RefreshUI rebuild the list and the level display, both on show and whenever a matching Normal
 * event arrives. The add and subtract buttons change a local level that is sent to the server only
 * on pointer release. A shared m_isCanClick flag limits each press to one single step and blocks
 * further input until the next refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravex;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Proto;

public class FamilyApplyChildPanel : UIChild, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familyapplychildpanel.prefab";
	public ReferenceCollector collector;
	public CustomButton m_Btn_Bg;
	public CustomButton m_Btn_Close;
	public LoopGridScroll m_GRoll_ScrollView;
	public Com_FamilyApplyTemplate m_Com_FamilyApplyTemplate;
	public Com_Empty m_Com_Empty;
	public TextMeshProUGUI m_Txt_FamilyNum;
	public CustomButton m_Btn_AutoAudit;
	public Image m_Img_AutoAudit;
	public TextMeshProUGUI m_Txt_LimitLevel;
	public GameObject m_Obj_LimitLevelSub;
	public GameObject m_Obj_LimitLevelAdd;
	public TextMeshProUGUI m_Txt_Title;
    private Proto_FamilyMember m_Info;
    private string m_Uid;
    private Dictionary<int,Com_FamilyApplyTemplate> m_ItemDic;
    private List<Proto_FamilyMemberInfo> m_ListInfo;
    private int m_LimitLevel;
    private bool m_isAutoAudit;
    private PointerClickListener m_addBtn;
    private PointerClickListener m_subBtn;
    private bool m_isCanClick;

	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Does nothing when the object has no ReferenceCollector, leaving every field unset.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	/// <summary>
	/// Slots are read by position in ReferenceMap, so this order must match the order of references
	/// in the prefab's collector. Slots 3 and 4 are wrapped in their own component objects rather
	/// than cast.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Btn_Bg = objs[0] as CustomButton;
		m_Btn_Close = objs[1] as CustomButton;
		m_GRoll_ScrollView = objs[2] as LoopGridScroll;
		m_Com_FamilyApplyTemplate = new Com_FamilyApplyTemplate();
		m_Com_FamilyApplyTemplate.InitGeneralObjects(objs[3] as ExportUI);
		m_Com_Empty = new Com_Empty();
		m_Com_Empty.InitGeneralObjects(objs[4] as ExportUI);
		m_Txt_FamilyNum = objs[5] as TextMeshProUGUI;
		m_Btn_AutoAudit = objs[6] as CustomButton;
		m_Img_AutoAudit = objs[7] as Image;
		m_Txt_LimitLevel = objs[8] as TextMeshProUGUI;
		m_Obj_LimitLevelSub = objs[9] as GameObject;
		m_Obj_LimitLevelAdd = objs[10] as GameObject;
		m_Txt_Title = objs[11] as TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Bg = null;
		m_Btn_Close = null;
		m_GRoll_ScrollView = null;
		m_Com_FamilyApplyTemplate.ClearGeneralObjects();
		m_Com_FamilyApplyTemplate = null;
		m_Com_Empty.ClearGeneralObjects();
		m_Com_Empty = null;
		m_Txt_FamilyNum = null;
		m_Btn_AutoAudit = null;
		m_Img_AutoAudit = null;
		m_Txt_LimitLevel = null;
		m_Obj_LimitLevelSub = null;
		m_Obj_LimitLevelAdd = null;
		m_Txt_Title = null;
	}

    /// <summary>
    /// SetInfo and RefreshUI in OnShow read m_Info, so it is assigned before base.Open.
    /// </summary>
    public void Open(UIBase ui,Transform trans,string uid,Proto_SC_Family info)
    {
        m_Info = info.MemberInfo;
        m_Uid = uid;
        base.Open(ui,trans);
    }

    /// <summary>
    /// The item cache and list are created here, before SetInfo and RefreshUI, which fill and read
    /// them.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "申请列表";
        m_Btn_Close.onClick.AddListener(Close);
        this.TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent));
        m_ItemDic = new Dictionary<int, Com_FamilyApplyTemplate>();
        m_ListInfo = new List<Proto_FamilyMemberInfo>();
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;
        m_addBtn = m_Obj_LimitLevelAdd.GetComponent<PointerClickListener>();
        m_subBtn = m_Obj_LimitLevelSub.GetComponent<PointerClickListener>();
        m_addBtn.onClickDown = OnClickLimitLevelAddCallback;
        m_addBtn.onClickStay = OnLongPressAddCallback;
        m_addBtn.onClickUp = OnUpLimitLevelCallback;
        m_subBtn.onClickDown = OnClickLimitLevelSubCallback;
        m_subBtn.onClickStay = OnLongPressSubCallback;
        m_subBtn.onClickUp = OnUpLimitLevelCallback;
        m_Btn_AutoAudit.onClick.AddListener(OnClickAutoAuditCallback);
        SetInfo();
        RefreshUI();
    }

    /// <summary>
    /// Each cached cell wrapper is cleared before the dictionary is dropped, so no wrapper keeps
    /// references to pooled scroll cells.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;
        foreach (var obj in m_ItemDic)
            obj.Value.ClearGeneralObjects();
        m_ItemDic.Clear();
        m_ItemDic = null;
        m_ListInfo.Clear();
        m_ListInfo = null;
    }

    /// <summary>
    /// Rebuilds the list from scratch, so repeated events never duplicate entries. Only members
    /// whose Identity is 0 are shown.
    /// </summary>
    private void SetInfo()
    {
        m_ListInfo.Clear();
        foreach (var member in m_Info.Info)
        {
            if (member.Identity == 0)
                m_ListInfo.Add(member);
        }
    }

    private void OnEvent(FamilyEventType type,object _obj)
    {
        switch (type)
        {
            case FamilyEventType.Normal:
                var info = (Proto_SC_Family)_obj;
                // Events of other types, and Normal events with any other Type string, are
                // ignored.
                if (info.Type == "成员信息")
                {
                    m_Info = info.MemberInfo;
                    m_Uid = info.KUid;
                    SetInfo();
                    RefreshUI();
                }
                break;
        }
    }

    /// <summary>
    /// The scroll view loads from index 0 with one cell per listed member. The empty placeholder
    /// shows instead when no entries match.
    /// </summary>
    private void RefreshUI()
    {
        if (m_ListInfo.Count > 0)
        {
            m_GRoll_ScrollView.Load(m_ListInfo.Count, 0);
            m_GRoll_ScrollView.gameObject.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);
        }
        else
        {
            m_GRoll_ScrollView.gameObject.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
        }
        m_Txt_FamilyNum.text = string.Format("公会人数:<color=#35A3A4>{0}</color>/{1}", m_Info.NowNum, m_Info.TotalNum);
        // Auto-review counts as on when AutoJoinLevel is at least MinJoinLevel. For example, with
        // MinJoinLevel 10 and AutoJoinLevel 0 it is off, and the selector starts at 10.
        if (m_Info.AutoJoinLevel>=Manager<FamilyManager>.Instance.BaseConfig.MinJoinLevel)
        {
            m_isAutoAudit = true;
            m_Img_AutoAudit.gameObject.SetActive(true);
            m_Txt_LimitLevel.text = m_Info.AutoJoinLevel.ToString();
            m_LimitLevel = m_Info.AutoJoinLevel;
        }
        else
        {
            m_isAutoAudit = false;
            m_Img_AutoAudit.gameObject.SetActive(false);
            m_Txt_LimitLevel.text = Manager<FamilyManager>.Instance.BaseConfig.MinJoinLevel.ToString();
            m_LimitLevel = Manager<FamilyManager>.Instance.BaseConfig.MinJoinLevel;
        }
        // Re-enables single-step input after each refresh, including the refresh that follows a
        // level change sent from OnUpLimitLevelCallback.
        m_isCanClick = true;
    }

    /// <summary>
    /// The scroll view reuses cell objects, so one wrapper is cached per GameObject instance ID and
    /// only its data is replaced. rIndex indexes m_ListInfo.
    /// </summary>
    private void OnCellValidCallback(int rIndex,GameObject rObj)
    {
        var instanceID = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(instanceID))
        {
            var component = new Com_FamilyApplyTemplate();
            component.InitGeneralObjects(rObj);
            m_ItemDic.Add(instanceID,component);
        }
        var info = m_ListInfo[rIndex];
        m_ItemDic[instanceID].SetData(info);
    }

    /// <summary>
    /// Steps once per press and then closes the m_isCanClick gate. The value stops at MaxJoinLevel.
    /// </summary>
    private void OnClickLimitLevelAddCallback(GameObject go)
    {
        if(m_isCanClick)
        {
            if (m_LimitLevel < Manager<FamilyManager>.Instance.BaseConfig.MaxJoinLevel)
            {
                m_LimitLevel++;
                m_Txt_LimitLevel.text = m_LimitLevel.ToString();
            }
            m_isCanClick = false;
        }
    }

    /// <summary>
    /// Steps on every call with no gate check, so holding the button keeps moving the level until
    /// MaxJoinLevel.
    /// </summary>
    private void OnLongPressAddCallback(GameObject go)
    {
        if (m_LimitLevel < Manager<FamilyManager>.Instance.BaseConfig.MaxJoinLevel)
        {
            m_LimitLevel++;
            m_Txt_LimitLevel.text = m_LimitLevel.ToString();
        }
        m_isCanClick = false;
    }

    /// <summary>
    /// Sends the new level only if auto-review is on, the level differs from the server value, and
    /// a step was taken. The gate then stays closed until the next RefreshUI. For example,
    /// AutoJoinLevel 20, press add to 21, then release sends 21. If any condition fails, the gate
    /// simply reopens and the change stays local.
    /// </summary>
    private void OnUpLimitLevelCallback(GameObject go)
    {
        if(m_isAutoAudit && m_Info.AutoJoinLevel != m_LimitLevel)
        {
            if(!m_isCanClick)
                Manager<FamilyManager>.Instance.SendFamily("免审等级", 0, "", "", "", m_LimitLevel);
        }
        else
            m_isCanClick = true;
    }

    private void OnClickLimitLevelSubCallback(GameObject go)
    {
        if (m_isCanClick)
        {
            if (m_LimitLevel > Manager<FamilyManager>.Instance.BaseConfig.MinJoinLevel)
            {
                m_LimitLevel--;
                m_Txt_LimitLevel.text = m_LimitLevel.ToString();
            }
            m_isCanClick = false;
        }
    }

    private void OnLongPressSubCallback(GameObject go)
    {
        if (m_LimitLevel > Manager<FamilyManager>.Instance.BaseConfig.MinJoinLevel)
        {
            m_LimitLevel--;
            m_Txt_LimitLevel.text = m_LimitLevel.ToString();
        }
        m_isCanClick = false;
    }

    /// <summary>
    /// When auto-review is on, this sends level 0, which RefreshUI reads as off whenever
    /// MinJoinLevel is above 0. When it is off, this sends the level currently chosen with the add
    /// and subtract buttons.
    /// </summary>
    private void OnClickAutoAuditCallback()
    {
        if (m_isAutoAudit)
        {
            m_LimitLevel = 0;
            m_Txt_LimitLevel.text = m_LimitLevel.ToString();
        }
        Manager<FamilyManager>.Instance.SendFamily("免审等级", 0, "", "", "", m_LimitLevel);
    }
}
