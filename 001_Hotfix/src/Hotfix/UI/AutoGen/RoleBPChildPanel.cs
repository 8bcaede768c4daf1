/*
 * Drives a child panel that shows a role's BP points and lets the player spend them across five
 * attributes and switch between up to five saved schemes. Opening the panel stores the player data
 * and uid, binds buttons and listeners, requests the scheme names, and keeps the panel hidden
 * until the name reply arrives. Slider changes in the adder widgets call back into this panel,
 * which recomputes the attribute rows and the remaining points. The pending per-attribute amounts
 * live in PlayerManager's counters: they are sent on confirm and zeroed whenever fresh player data
 * is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RoleBPChildPanel : UIChild, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/rolebpchildpanel.prefab";

	public ReferenceCollector collector;
	public Com_Scheme m_Com_Scheme1;
	public Com_Scheme m_Com_Scheme2;
	public Com_Scheme m_Com_Scheme3;
	public Com_Scheme m_Com_Scheme4;
	public Com_Scheme m_Com_Scheme5;
	public Com_BpPointInfo m_Com_InfoHp;
	public Com_BpPointInfo m_Com_InfoMp;
	public Com_BpPointInfo m_Com_InfoATK;
	public Com_BpPointInfo m_Com_InfoDEF;
	public Com_BpPointInfo m_Com_InfoDEX;
	public Com_BpPointInfo m_Com_InfoReplay;
	public Com_BpPointInfo m_Com_InfoSpirit;
	public Com_BPPoint m_Com_AddHP;
	public Com_BPPoint m_Com_AddATK;
	public Com_BPPoint m_Com_AddDEF;
	public Com_BPPoint m_Com_AddDEX;
	public Com_BPPoint m_Com_AddMAGIC;
	public TextMeshProUGUI m_Txt_RemainingPoints;
	public CustomButton m_Btn_resetBpButton;
	public CustomButton m_Btn_ConfirmBtn;

    private PlayerData m_playerData;
    private string m_Uid;
    private List<Com_Scheme> m_btnPage;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var baseUIForms = collectorObj.GetComponent<ReferenceCollector>();
        if (baseUIForms != null)
        {
            InitGeneralObjects(baseUIForms);
        }
    }

	/// <summary>
	/// Binds widgets by fixed position in ReferenceMap: entries 0–4 are schemes, 5–11 info rows,
	/// 12–16 adders, 17 the remaining-points text, 18–19 the buttons. The prefab's collector order
	/// must match this exact order, because each `as` cast yields null on a type mismatch.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Com_Scheme1 = new Com_Scheme(); m_Com_Scheme1.InitGeneralObjects(objs[0] as ExportUI);
		m_Com_Scheme2 = new Com_Scheme(); m_Com_Scheme2.InitGeneralObjects(objs[1] as ExportUI);
		m_Com_Scheme3 = new Com_Scheme(); m_Com_Scheme3.InitGeneralObjects(objs[2] as ExportUI);
		m_Com_Scheme4 = new Com_Scheme(); m_Com_Scheme4.InitGeneralObjects(objs[3] as ExportUI);
		m_Com_Scheme5 = new Com_Scheme(); m_Com_Scheme5.InitGeneralObjects(objs[4] as ExportUI);
		m_Com_InfoHp = new Com_BpPointInfo(); m_Com_InfoHp.InitGeneralObjects(objs[5] as ExportUI);
		m_Com_InfoMp = new Com_BpPointInfo(); m_Com_InfoMp.InitGeneralObjects(objs[6] as ExportUI);
		m_Com_InfoATK = new Com_BpPointInfo(); m_Com_InfoATK.InitGeneralObjects(objs[7] as ExportUI);
		m_Com_InfoDEF = new Com_BpPointInfo(); m_Com_InfoDEF.InitGeneralObjects(objs[8] as ExportUI);
		m_Com_InfoDEX = new Com_BpPointInfo(); m_Com_InfoDEX.InitGeneralObjects(objs[9] as ExportUI);
		m_Com_InfoReplay = new Com_BpPointInfo(); m_Com_InfoReplay.InitGeneralObjects(objs[10] as ExportUI);
		m_Com_InfoSpirit = new Com_BpPointInfo(); m_Com_InfoSpirit.InitGeneralObjects(objs[11] as ExportUI);
		m_Com_AddHP = new Com_BPPoint(); m_Com_AddHP.InitGeneralObjects(objs[12] as ExportUI);
		m_Com_AddATK = new Com_BPPoint(); m_Com_AddATK.InitGeneralObjects(objs[13] as ExportUI);
		m_Com_AddDEF = new Com_BPPoint(); m_Com_AddDEF.InitGeneralObjects(objs[14] as ExportUI);
		m_Com_AddDEX = new Com_BPPoint(); m_Com_AddDEX.InitGeneralObjects(objs[15] as ExportUI);
		m_Com_AddMAGIC = new Com_BPPoint(); m_Com_AddMAGIC.InitGeneralObjects(objs[16] as ExportUI);
		m_Txt_RemainingPoints = objs[17] as TextMeshProUGUI;
		m_Btn_resetBpButton = objs[18] as CustomButton;
		m_Btn_ConfirmBtn = objs[19] as CustomButton;
	}

	/// <summary>
	/// Calls each child's ClearGeneralObjects before dropping it, so InitGeneralObjects must have
	/// run first.
	/// </summary>
	public void ClearGeneralObjects()
	{
		collector = null;
		m_Com_Scheme1.ClearGeneralObjects(); m_Com_Scheme1 = null;
		m_Com_Scheme2.ClearGeneralObjects(); m_Com_Scheme2 = null;
		m_Com_Scheme3.ClearGeneralObjects(); m_Com_Scheme3 = null;
		m_Com_Scheme4.ClearGeneralObjects(); m_Com_Scheme4 = null;
		m_Com_Scheme5.ClearGeneralObjects(); m_Com_Scheme5 = null;
		m_Com_InfoHp.ClearGeneralObjects(); m_Com_InfoHp = null;
		m_Com_InfoMp.ClearGeneralObjects(); m_Com_InfoMp = null;
		m_Com_InfoATK.ClearGeneralObjects(); m_Com_InfoATK = null;
		m_Com_InfoDEF.ClearGeneralObjects(); m_Com_InfoDEF = null;
		m_Com_InfoDEX.ClearGeneralObjects(); m_Com_InfoDEX = null;
		m_Com_InfoReplay.ClearGeneralObjects(); m_Com_InfoReplay = null;
		m_Com_InfoSpirit.ClearGeneralObjects(); m_Com_InfoSpirit = null;
		m_Com_AddHP.ClearGeneralObjects(); m_Com_AddHP = null;
		m_Com_AddATK.ClearGeneralObjects(); m_Com_AddATK = null;
		m_Com_AddDEF.ClearGeneralObjects(); m_Com_AddDEF = null;
		m_Com_AddDEX.ClearGeneralObjects(); m_Com_AddDEX = null;
		m_Com_AddMAGIC.ClearGeneralObjects(); m_Com_AddMAGIC = null;
		m_Txt_RemainingPoints = null;
		m_Btn_resetBpButton = null;
		m_Btn_ConfirmBtn = null;
    }

    #region UI加载/初始化回调

    /// <summary>
    /// UI打开前回调,记录玩家数据与uid
    /// </summary>
    public void Open(UIBase ui, Transform trans,PlayerData info,string uid)
    {
        m_playerData = info;
        m_Uid = uid;
        base.Open(ui, trans);
    }

    /// <summary>
    /// UI打开时回调
    /// </summary>
    protected override void OnShow()
    {
        // Listeners and the player-data hookup come first. InitSchemeBtns then builds m_btnPage,
        // which RefreshScheme, OpenBpWin and RefreshBPName index into.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        m_Btn_resetBpButton.onClick.AddListener(OnClickresetBpCallback);
        m_Btn_ConfirmBtn.onClick.AddListener(OnClickConfirmCallback);
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        SetBpPointCallBack();
        InitSchemeBtns();
        // The panel stays hidden until the BP-name reply reaches OnEvent and OpenBpWin calls
        // SetHide(false).
        Manager<RoleManager>.Instance.SendGetBPName(m_Uid);
        SetHide(true);
    }

    /// <summary>
    /// UI关闭时回调
    /// </summary>
    protected override void OnDestroy()
    {
        // Unsubscribing here stops a destroyed panel from refreshing through the static
        // PlayerDataHolder event.
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        m_playerData = null;
        m_btnPage.Clear();
        m_btnPage = null;
    }

    #endregion
    #region 数据接收处理

    private void OnPlayerDataChanged(string uid)
    {
        // The event is shared by all players, so only changes for this panel's uid refresh it.
        if(m_Uid == uid)
        {
            RefreshPlayerPoint();
            RefreshScheme();
        }
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.BP_EVENT)
        {
            // The proto's Type string tells a name-fetch reply apart from a rename reply. Names
            // are copied into a new list, so the in-place default filling below doesn't alter
            // proto.Name.
            Proto_SC_PlayerPoint proto = (_obj as Proto_SC_PlayerPoint);
            if (proto.Type == "获取BP名字")
            {
                var nameList = new List<string>(proto.Name);
                OpenBpWin(nameList);
            }
            else if(proto.Type == "修改BP名字")
            {
                var nameList = new List<string>(proto.Name);
                RefreshBPName(nameList);
            }

        }
    }
    #endregion
    #region 数据刷新显示
    /// <summary>
    /// 打开BP界面
    /// </summary>
    /// <param name="name"></param>
    public void OpenBpWin(List<string> name)
    {
        // The name list must have at least as many entries as m_btnPage (five), or indexing
        // throws. An empty name is replaced with a numbered default: an empty entry at index 2
        // becomes "方案3". SetName gets the 1-based scheme number and the uid.
        for (int i = 0; i < m_btnPage.Count; i++)
        {
            if (name[i]== string.Empty)
            {
                name[i] = string.Format("方案{0}", (i + 1));
            }
            m_btnPage[i].SetName(name[i], (i + 1),m_Uid);
        }
        // Shows current points before unhiding the panel that OnShow hid.
        RefreshPlayerPoint();
        SetHide(false);
    }

    public void RefreshBPName(List<string> name)
    {
        // Uses the same default-name rule as OpenBpWin, but only relabels buttons and leaves the
        // points and visibility alone.
        for (int i = 0; i < m_btnPage.Count; i++)
        {
            if (name[i] == string.Empty)
            {
                name[i] = string.Format("方案{0}",(i+1));
            }
            m_btnPage[i].ReshreshName(name[i]);
        }
    }

    /// <summary>
    /// 刷新方案图标
    /// </summary>
    private void RefreshScheme()
    {
        // bpUse is 1-based, so button i lights up when bpUse equals i+1.
        for (int i = 0; i < m_btnPage.Count; i++)
        {
            if(m_playerData.bpUse == i+1)
            {
                m_btnPage[i].SetHighLight(true);
            }
            else
            {
                m_btnPage[i].SetHighLight(false);
            }
            // With bpNum = 2, the flag pairs for i = 0..4 are (false,false), (false,false),
            // (true,false), (true,true), (true,true). The first flag marks every slot past the
            // owned count. The second flag starts one slot later.
            m_btnPage[i].SetIsAddBtn(((i + 1) > m_playerData.bpNum),i > m_playerData.bpNum);
        }
    }

    /// <summary>
    /// 刷新玩家Bp点
    /// </summary>
    private void RefreshPlayerPoint()
    {
        // Shows the stored values, not the pending ones: the remaining-points text is the raw
        // pointvalue.
        m_Txt_RemainingPoints.text = m_playerData.pointvalue.ToString();
        m_Com_InfoHp.SetValue(m_playerData.maxHp);
        m_Com_InfoMp.SetValue(m_playerData.maxMp);
        m_Com_InfoATK.SetValue(m_playerData.AttackPower);
        m_Com_InfoDEF.SetValue(m_playerData.DefencePower);
        m_Com_InfoDEX.SetValue(m_playerData.Agility);
        m_Com_InfoReplay.SetValue(m_playerData.Recovery);
        m_Com_InfoSpirit.SetValue(m_playerData.MagicPower);
        // Zeroes the pending allocation counters before the adders refresh, so any uncommitted
        // points are dropped whenever fresh data is shown.
        Manager<PlayerManager>.Instance.HPNmu = 0;
        Manager<PlayerManager>.Instance.ATKNum = 0;
        Manager<PlayerManager>.Instance.DEFNum = 0;
        Manager<PlayerManager>.Instance.DEXNum = 0;
        Manager<PlayerManager>.Instance.MAGICNum = 0;
        m_Com_AddHP.RefreshPlayerUI(m_playerData);
        m_Com_AddATK.RefreshPlayerUI(m_playerData);
        m_Com_AddDEF.RefreshPlayerUI(m_playerData);
        m_Com_AddDEX.RefreshPlayerUI(m_playerData);
        m_Com_AddMAGIC.RefreshPlayerUI(m_playerData);
    }


    /// <summary>
    /// 初始化5个方案按钮
    /// </summary>
    private void InitSchemeBtns()
    {
        m_btnPage = new List<Com_Scheme>() {
            m_Com_Scheme1,
            m_Com_Scheme2,
            m_Com_Scheme3,
            m_Com_Scheme4,
            m_Com_Scheme5
        };
        RefreshScheme();
    }

    /// <summary>
    /// 设置各属性加点pbj
    /// </summary>
    private void SetBpPointCallBack()
    {
        // All five adders share the same m_playerData reference and updateBpValue callback. They
        // differ only by attribute type.
        m_Com_AddHP.SetPlayerData(m_playerData,BpAttrType.HP, updateBpValue);
        m_Com_AddATK.SetPlayerData(m_playerData, BpAttrType.ATK, updateBpValue);
        m_Com_AddDEF.SetPlayerData(m_playerData, BpAttrType.DEF, updateBpValue);
        m_Com_AddDEX.SetPlayerData(m_playerData, BpAttrType.DEX, updateBpValue);
        m_Com_AddMAGIC.SetPlayerData(m_playerData, BpAttrType.MAGIC, updateBpValue);
    }

   

    /// <summary>
    /// 点击滑动条回调刷新属性值
    /// </summary>
    private void updateBpValue()
    {
        // Seven info rows are recomputed from five adders, so MP and the recovery and spirit rows
        // come from RefreshRoleValue's own per-type logic.
        m_Com_InfoHp.RefreshRoleValue(m_playerData, BpAttrInfoType.HP);
        m_Com_InfoMp.RefreshRoleValue(m_playerData, BpAttrInfoType.MP);
        m_Com_InfoATK.RefreshRoleValue(m_playerData, BpAttrInfoType.ATK);
        m_Com_InfoDEF.RefreshRoleValue(m_playerData, BpAttrInfoType.DEF);
        m_Com_InfoDEX.RefreshRoleValue(m_playerData, BpAttrInfoType.DEX);
        m_Com_InfoReplay.RefreshRoleValue(m_playerData, BpAttrInfoType.REPLAY);
        m_Com_InfoSpirit.RefreshRoleValue(m_playerData, BpAttrInfoType.SPIRIT);

        // Remaining points are the stored total minus everything pending: with pointvalue 10 and 3
        // points pending, the text shows 7.
        m_Txt_RemainingPoints.text = string.Format("{0}", (m_playerData.pointvalue- Manager<PlayerManager>.Instance.GetAllAddBpPoint()));
        // Each slider's maximum is re-evaluated after the pending total has changed.
        m_Com_AddHP.SetSldMaxValue();
        m_Com_AddATK.SetSldMaxValue();
        m_Com_AddDEF.SetSldMaxValue();
        m_Com_AddDEX.SetSldMaxValue();
        m_Com_AddMAGIC.SetSldMaxValue();
    }
    #endregion
    #region 按钮点击事件
    /// <summary>
    /// 重置Bp点 按钮点击事件
    /// </summary>
    private void OnClickresetBpCallback()
    {
        // Only sends the reset request with the uid. Nothing on screen changes until new data
        // arrives.
        Manager<RoleManager>.Instance.SendChongZhiBP("重置BP",m_Uid);
    }

    /// <summary>
    /// 分配Bp点确认按钮点击回调
    /// </summary>
    private void OnClickConfirmCallback()
    {
        // If all five pending counts are zero there is nothing to allocate, so no request is sent.
        if (Manager<PlayerManager>.Instance.HPNmu == 0
            && Manager<PlayerManager>.Instance.ATKNum == 0
            && Manager<PlayerManager>.Instance.DEFNum == 0
            && Manager<PlayerManager>.Instance.DEXNum == 0
            && Manager<PlayerManager>.Instance.MAGICNum == 0)
        {
            return;
        }
        // Sends the five pending counts in HP, ATK, DEF, DEX, MAGIC order with the uid. The
        // counters are cleared only when RefreshPlayerPoint runs again.
        Manager<RoleManager>.Instance.SendAddOrCutBp("加点", Manager<PlayerManager>.Instance.HPNmu, 
            Manager<PlayerManager>.Instance.ATKNum, Manager<PlayerManager>.Instance.DEFNum,
            Manager<PlayerManager>.Instance.DEXNum, Manager<PlayerManager>.Instance.MAGICNum,m_Uid);
    }

    #endregion
}
