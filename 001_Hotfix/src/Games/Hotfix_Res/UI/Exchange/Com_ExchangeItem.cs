/*
 * Drives one slot in an exchange list, which can show a category tile with a count, a pet category
 * tile, a listed commodity with its price and an expiry countdown, an empty slot or a locked slot.
 * InitGeneralObjects must run first: it wires the fields from a ReferenceCollector and hooks the
 * button. The Show methods then switch child objects on or off and fill in data. OnClear drops the
 * state of the current display (callback, timer, decoded data) so the slot can be reused. A click
 * passes the slot index and any item or pet data decoded by ShowCommodity to the callback set
 * through SetCallBack.
 */
using Proto;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_ExchangeItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/com_exchangeitem.prefab";
    public ReferenceCollector collector = null;
    public GameObject m_Obj_NotEmpty = null;
    public GameObject m_Obj_Selected = null;
    public Com_PetAndItem m_Com_PetAndItem = null;
    public TextMeshProUGUI m_Txt_Name = null;
    public TextMeshProUGUI m_Txt_UnName = null;
    public GameObject m_Obj_Selling = null;
    public TextMeshProUGUI m_Txt_Selling = null;
    public GameObject m_Obj_OutTime = null;
    public TextMeshProUGUI m_Txt_OutTime = null;
    public Com_Money m_Com_Money = null;
    public GameObject m_Obj_TimeEnd = null;
    public GameObject m_Obj_Empty = null;
    public GameObject m_Obj_Lock = null;
    public Button m_Btn_Control = null;

    private int m_Index;
    /// <summary>
    /// Gets the slot index plus the decoded item or pet, and either of those may be null.
    /// </summary>
    private Action<int, Proto_ItemData, Proto_PetInfo> m_Callback = null;
    /// <summary>
    /// Exists only while a listed commodity has less than m_ShowOutTime seconds left; otherwise it
    /// is stopped and set to null.
    /// </summary>
    private Timer m_Timer = null;
    private Proto_ShopInfo m_CommodityData = null;
    private Proto_ItemData m_ItemData = null;
    private Proto_PetInfo m_PetInfo = null;
    /// <summary>
    /// Count shown in the selling label by ShowType and ShowPetType; OnClear resets it to 0.
    /// </summary>
    public int m_TotleNum = 0;

    protected void OnInit()
    {
        m_Btn_Control.onClick.AddListener(OnClickBtn);
    }

    /// <summary>
    /// Stops the timer before dropping it, so no later OnTimeCountDown tick writes into a slot that
    /// has been reused for another display.
    /// </summary>
    protected void OnClear()
    {
        m_Callback = null;
        m_Timer?.Stop();
        m_Timer = null;
        m_CommodityData = null;
        m_ItemData = null;
        m_PetInfo = null;
        m_TotleNum = 0;
    }

    public string GetResPath()
    {
        return RESPATH;
    }


    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Reads ReferenceMap by position, so indexes 0 to 13 must match the order in the prefab's
    /// collector. An as-cast gives null on a wrong type instead of throwing, so a mismatch only
    /// shows up later as a null reference. OnInit runs last because it needs m_Btn_Control to be
    /// assigned.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objs = collector.ReferenceMap;

        m_Obj_NotEmpty = objs[0] as GameObject;
        m_Obj_Selected = objs[1] as GameObject;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[2] as ExportUI);
        m_Txt_Name = objs[3] as TextMeshProUGUI;
        m_Txt_UnName = objs[4] as TextMeshProUGUI;
        m_Obj_Selling = objs[5] as GameObject;
        m_Txt_Selling = objs[6] as TextMeshProUGUI;
        m_Obj_OutTime = objs[7] as GameObject;
        m_Txt_OutTime = objs[8] as TextMeshProUGUI;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_TimeEnd = objs[10] as GameObject;
        m_Obj_Empty = objs[11] as GameObject;
        m_Obj_Lock = objs[12] as GameObject;
        m_Btn_Control = objs[13] as Button;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // Runs while the references are still set, so the timer is stopped before the fields it
        // writes to are cleared.
        OnClear();

        collector = null;
        m_Obj_NotEmpty = null;
        m_Obj_Selected = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Txt_Name = null;
        m_Txt_UnName = null;
        m_Obj_Selling = null;
        m_Txt_Selling = null;
        m_Obj_OutTime = null;
        m_Txt_OutTime = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Obj_TimeEnd = null;
        m_Obj_Empty = null;
        m_Obj_Lock = null;
        m_Btn_Control = null;
    }

    /// <summary>
    /// The selection state is stored only as the active flag of the highlight object; there is no
    /// separate bool.
    /// </summary>
    public bool IsClick
    {
        get { return m_Obj_Selected.activeSelf; }
        set { m_Obj_Selected.SetActive(value); }
    }

    /// <summary>
    /// Category tile: hides the expiry and price widgets and shows totleNum in the selling label.
    /// The icon has three cases: no config gives a fixed sprite from the stall atlas; MainType 1 or
    /// 5 loads a sprite named by config.Icon from the same folder; any other MainType parses
    /// config.Icon as an integer for SetItemIcom.
    /// </summary>
    public void ShowType(string name, int totleNum, cfg.Trade.TradeSubTypeConfig config = null)
    {
        this.m_TotleNum = totleNum;
        m_Obj_Empty.SetActive(false);
        m_Obj_Lock.SetActive(false);
        m_Obj_OutTime.SetActive(false);
        m_Obj_TimeEnd.SetActive(false);
        m_Com_Money.collector.gameObject.SetActive(false);
        m_Obj_NotEmpty.SetActive(true);
        m_Obj_Selling.SetActive(true);
        m_Txt_Selling.text = string.Format("{0}", totleNum);

        SetName(name);

        if (config == null)
        {
            m_Com_PetAndItem.SetEmpty();
            string spritePath = "assets/res/art/ui/atlastex/StallResource/img_quanbu.png";
            m_Com_PetAndItem.m_Com_Item.m_Img_Icon.enabled = true;
            m_Com_PetAndItem.m_Com_Item.SetQualityBg(0);
            m_Com_PetAndItem.m_Com_Item.m_Img_Icon.LoadSpriteFromProject(spritePath).SetNativeSize(true);
            // Returns early because the config branches below would dereference a null config.
            return;
        }

        if (config.MainType == 1 || config.MainType == 5)
        {
            m_Com_PetAndItem.SetEmpty();
            m_Com_PetAndItem.m_Com_Item.SetQualityBg(0);
            string spritePath = "assets/res/art/ui/atlastex/StallResource/" + config.Icon + ".png";
            m_Com_PetAndItem.m_Com_Item.m_Img_Icon.enabled = true;
            m_Com_PetAndItem.m_Com_Item.m_Img_Icon.LoadSpriteFromProject(spritePath).SetNativeSize(true);
        }
        else
        {
            m_Com_PetAndItem.SetItemIcom(config.Icon.ToInt());
        }
    }

    /// <summary>
    /// Same layout as ShowType, but the icon comes from the given pet info.
    /// </summary>
    public void ShowPetType(string name, int totleNum, Proto_PetInfo petInfo)
    {
        this.m_TotleNum = totleNum;
        m_Obj_Empty.SetActive(false);
        m_Obj_Lock.SetActive(false);
        m_Obj_OutTime.SetActive(false);
        m_Obj_TimeEnd.SetActive(false);
        m_Com_Money.collector.gameObject.SetActive(false);
        m_Obj_NotEmpty.SetActive(true);
        m_Obj_Selling.SetActive(true);
        m_Txt_Selling.text = string.Format("{0}", totleNum);

        SetName(name);
        m_Com_PetAndItem.SetData(petInfo);
    }

    private void SetName(string name)
    {
        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;
    }


    /// <summary>
    /// Stores the index next to the action, so one shared handler can tell which slot was clicked.
    /// </summary>
    public void SetCallBack(int index, Action<int, Proto_ItemData, Proto_PetInfo> action)
    {
        m_Callback = action;
        this.m_Index = index;
    }

    void OnClickBtn()
    {
        m_Callback?.Invoke(m_Index, m_ItemData, m_PetInfo);
    }

    /// <summary>
    /// Threshold in seconds, so 10800 s is 3 hours; the countdown is shown only when less than this
    /// remains.
    /// </summary>
    readonly int m_ShowOutTime = 10800;

    public void ShowCommodity(Proto_ShopInfo data, string uid)
    {
        m_Obj_Empty.SetActive(false);
        m_Obj_Lock.SetActive(false);
        m_Obj_NotEmpty.SetActive(true);
        m_Obj_Selling.SetActive(false);
        m_Com_Money.collector.gameObject.SetActive(true);

        m_CommodityData = data;

        // Both are reset before the type check, so a Type that is neither item nor pet leaves both
        // null for the click callback.
        m_ItemData = null;
        m_PetInfo = null;
        if (data.Type == (int)E_ShcType.Item)
        {
            // Pb holds a serialized message whose kind depends on Type.
            byte[] b = data.Pb.ToByteArray();
            this.m_ItemData = NetManager.ReadMsg<Proto_ItemData>(b);
            // Pile is overwritten with the listing's Count, so the icon shows the quantity listed.
            this.m_ItemData.Pile = data.Count;
            m_Com_PetAndItem.SetData(m_ItemData);
            m_Txt_Name.text = m_Txt_UnName.text = m_ItemData.Name;
        }
        else if (data.Type == (int)E_ShcType.Pet)
        {
            byte[] b = data.Pb.ToByteArray();
            this.m_PetInfo = NetManager.ReadMsg<Proto_PetInfo>(b);
            m_Com_PetAndItem.SetData(m_PetInfo);
            m_Txt_Name.text = m_Txt_UnName.text = m_PetInfo.Name;

        }

        // Tcost is cast to the currency enum.
        m_Com_Money.SetData(uid, (PROTO_CURRENCY)data.Tcost, data.Price, true, "#77c200", "#ff7e56");

        int time = TimeManager.GetServerTime();
        // Remaining seconds come from server time. For example, 1000 gives a countdown, 0 or less
        // shows the ended marker, and 10800 or more shows neither.
        int outTime = data.Dtime - time;


        if (outTime > 0 && outTime < m_ShowOutTime)
        {
            // Stops any previous countdown so a reused slot never runs two timers.
            m_Timer?.Stop();
            m_Timer = Timer.Create(OnTimeCountDown, 1, outTime);
            m_Obj_TimeEnd.SetActive(false);
            m_Obj_OutTime.SetActive(true);
            m_Timer.ReStart();
            // Called once right away so the text is filled at once instead of after the first
            // tick.
            OnTimeCountDown();
        }
        else if (outTime <= 0)
        {
            m_Obj_OutTime.SetActive(false);
            m_Obj_TimeEnd.SetActive(true);

            m_Timer?.Stop();
            m_Timer = null;
        }
        else
        {
            m_Obj_OutTime.SetActive(false);
            m_Obj_TimeEnd.SetActive(false);
            m_Timer?.Stop();
            m_Timer = null;
        }

        collector.gameObject.SetActive(true);
    }

    /// <summary>
    /// Recomputes the remaining time from server time on every tick instead of counting down a
    /// stored value. When it reaches zero it swaps to the ended marker and drops the timer.
    /// </summary>
    private void OnTimeCountDown()
    {
        int time = TimeManager.GetServerTime();
        int outTime = m_CommodityData.Dtime - time;

        if (outTime <= 0)
        {
            m_Timer?.Stop();
            m_Timer = null;
            m_Obj_OutTime.SetActive(false);
            m_Obj_TimeEnd.SetActive(true);
            return;
        }

        TimeSpan timeSpan = TimeSpan.FromSeconds(outTime);

        // For example, 3725 s gives 01:02:05. Only the Hours part is used, which is enough because
        // a countdown starts only below 10800 s.
        m_Txt_OutTime.text = timeSpan.Hours.ToString("D2") + ":" + timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2");
    }

    public void Hide()
    {
        OnClear();
        // Clears the selection so a reused slot does not start out highlighted.
        IsClick = false;
        collector.gameObject.SetActive(false);
    }

    public void ShowEmpty()
    {
        // Clears the callback and data, so a click on an empty slot calls nothing.
        OnClear();
        m_Obj_NotEmpty.SetActive(false);
        m_Obj_Empty.SetActive(true);
        m_Obj_Lock.SetActive(false);
        collector.gameObject.SetActive(true);
    }

    public void ShowLock()
    {
        // The lock view hides both the content and the empty marker.
        OnClear();
        m_Obj_NotEmpty.SetActive(false);
        m_Obj_Empty.SetActive(false);
        m_Obj_Lock.SetActive(true);
        collector.gameObject.SetActive(true);
    }
}
