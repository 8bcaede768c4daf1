/*
 * Drives one attribute row of a bonus-point allocation panel. The row has a slider, add and
 * subtract buttons and two labels, and serves either a player or a pet. A Set call reads the five
 * attributes and the unspent points from the data, sets the slider range, and places the handle at
 * the attribute's current value. Button presses and slider drags both write this attribute's
 * pending addition into shared counters on Manager<PlayerManager>.Instance, and move points out of
 * or back into its pointValue, so every row built on those counters sees the other rows'
 * allocations. InitGeneralObjects must run before any Set call, because it binds the widgets and
 * listeners those calls use.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Com_BPPoint : IUIGeneral
{
    /// <summary>
    /// Chooses whether SetAttrData reads from m_playerData or m_petData.
    /// </summary>
    private enum BpPointType
    {
        Player = 0,
        Pet,
    }

    /// <summary>
    /// Prefab asset path handed out by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/common/com_bppoint.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_TitleText;
    public Slider m_Sld_Value;
    public Image m_Img_AddText;
    public TextMeshProUGUI m_Txt_Text;
    public TextMeshProUGUI m_Txt_AddText;
    public CustomButton m_Btn_add;
    public CustomButton m_Btn_cut;

    /// <summary>
    /// 点击加减点数按钮时调用
    /// </summary>
    public System.Action m_updateBpValue;

    /// <summary>
    /// Slider floor: the attribute's current value, set by SetSldMinValue, so a drag can never
    /// remove points the attribute already has.
    /// </summary>
    private float m_minValue = 0;
    /// <summary>
    /// Slider ceiling from SetSldMaxValue: the current value plus the points not yet claimed by the
    /// other four attributes, never below m_minValue.
    /// </summary>
    private float m_maxValue = 0;
    /// <summary>
    /// Raised by the buttons just before they move the handle, and cleared by the next
    /// SldValueCallback.
    /// </summary>
    private bool isClickBtn = false;    // 是否点了左右加减按钮，true时不会修改add值

    public PointerClickListener addBtn;
    public PointerClickListener cutBtn;

    private PlayerData m_playerData;
    private PetData m_petData;

    private BpAttrType m_attrType;
    private BpPointType m_pointType;
    /// <summary>
    /// Snapshot of the unspent points taken from the data; the live count that the buttons and
    /// slider change is Manager&lt;PlayerManager&gt;.Instance.pointValue.
    /// </summary>
    private int pointValue;//总点数
    /// <summary>
    /// Base attribute values after division by 100; they stay fixed until the next Set or Refresh
    /// call.
    /// </summary>
    private int vital;
    private int atk;
    private int def;
    private int dex;
    private int magic;

    /// <summary>
    /// The steps must run in this order: SetAttrData fills the values the others read, and
    /// SetSldMaxValue clamps against the m_minValue that SetSldMinValue has just set.
    /// </summary>
    public void SetPlayerData(PlayerData data, BpAttrType type, System.Action action)
    {
        m_playerData = data;
        m_attrType = type;
        m_updateBpValue = action;
        m_pointType = BpPointType.Player;
        SetAttrData();
        SetValueText();
        SetSldMinValue();
        SetSldMaxValue();

        m_Sld_Value.minValue = 0;
        // The visible range runs from 0 to half the total, which is wider than [m_minValue,
        // m_maxValue]; SldValueCallback snaps drags back into the narrower range.
        m_Sld_Value.maxValue = GetBpPointAddMaxValue();

        // If this changes the value, onValueChanged runs SldValueCallback with isClickBtn false;
        // it then sets this attribute's pending addition to the handle minus the base, which is 0,
        // and returns any earlier pending points to pointValue.
        m_Sld_Value.value = m_minValue;
    }

    /// <summary>
    /// Rereads the data but keeps the attribute type, callback and m_pointType chosen by
    /// SetPlayerData, so that call is expected to have come first.
    /// </summary>
    public void RefreshPlayerUI(PlayerData data)
    {
        m_playerData = data;
        SetAttrData();
        SetValueText();
        SetSldMinValue();
        SetSldMaxValue();

        m_Sld_Value.minValue = 0;
        m_Sld_Value.maxValue = GetBpPointAddMaxValue();

        m_Sld_Value.value = m_minValue;
    }

    /// <summary>
    /// Same steps as SetPlayerData, reading the pet's data instead.
    /// </summary>
    public void SetPetData(PetData data, BpAttrType type, System.Action action)
    {
        m_petData = data;
        m_attrType = type;
        m_updateBpValue = action;
        m_pointType = BpPointType.Pet;
        SetAttrData();
        SetValueText();
        SetSldMinValue();
        SetSldMaxValue();

        m_Sld_Value.minValue = 0;
        m_Sld_Value.maxValue = GetBpPointAddMaxValue();

        m_Sld_Value.value = m_minValue;
    }

    /// <summary>
    /// Relies on SetPetData having set m_pointType to Pet; with the default Player value,
    /// SetAttrData would read m_playerData instead.
    /// </summary>
    public void RefreshPetUI(PetData data)
    {
        m_petData = data;
        SetAttrData();
        SetValueText();
        SetSldMinValue();
        SetSldMaxValue();

        m_Sld_Value.minValue = 0;
        m_Sld_Value.maxValue = GetBpPointAddMaxValue();

        m_Sld_Value.value = m_minValue;
    }

    /// <summary>
    /// Integer division by 100 drops the remainder, e.g. a vital of 1599 gives 15.
    /// </summary>
    private void SetAttrData()
    {
        if (m_pointType== BpPointType.Player)
        {
            vital = m_playerData.vital / 100;
            atk = m_playerData.str / 100;
            def = m_playerData.tgh / 100;
            dex = m_playerData.dex / 100;
            magic = m_playerData.magic / 100;
            pointValue = m_playerData.pointvalue;
        }
        else if(m_pointType== BpPointType.Pet)
        {
            // Pet fields fill the same five slots as the player's: Quick fills dex and Pointvalue
            // gives the unspent points.
            vital = m_petData.data.Vital / 100;
            atk = m_petData.data.Atk / 100;
            def = m_petData.data.Def / 100;
            dex = m_petData.data.Quick / 100;
            magic = m_petData.data.Magic / 100;
            pointValue = m_petData.data.Pointvalue;
        }
    }

    /// <summary>
    /// Shows the base value of the chosen attribute and resets the pending label to +0; a type
    /// outside the five cases leaves m_Txt_Text unchanged.
    /// </summary>
    private void SetValueText()
    {
        switch (m_attrType)
        {
            case BpAttrType.HP:
                m_Txt_Text.text = string.Format("+{0}",vital);
                break;
            case BpAttrType.ATK:
                m_Txt_Text.text = string.Format("+{0}",atk);
                break;
            case BpAttrType.DEF:
                m_Txt_Text.text = string.Format("+{0}", def);
                break;
            case BpAttrType.DEX:
                m_Txt_Text.text = string.Format("+{0}", dex);
                break;
            case BpAttrType.MAGIC:
                m_Txt_Text.text = string.Format("+{0}", magic);
                break;
        }

        m_Txt_AddText.text = "+0";
    }

    /// <summary>
    /// 设置Slider最小值
    /// </summary>
    private void SetSldMinValue()
    {
        switch (m_attrType)
        {
            case BpAttrType.HP:
                m_minValue = vital;
                break;
            case BpAttrType.ATK:
                m_minValue = atk;
                break;
            case BpAttrType.DEF:
                m_minValue = def;
                break;
            case BpAttrType.DEX:
                m_minValue = dex;
                break;
            case BpAttrType.MAGIC:
                m_minValue = magic;
                break;
        }
    }

    /// <summary>
    /// 设置Slider最大值
    /// </summary>
    public void SetSldMaxValue()
    {
        // Worked case for HP: pointValue 8, vital 10 and pending ATK 2, DEF 1, DEX 0, MAGIC 0 give
        // 8 + 10 - 3 = 15. The handle may therefore reach 15, letting HP take the 5 points the
        // other rows have not claimed. The pending counters are read from PlayerManager in both
        // player and pet mode.
        switch (m_attrType)
        {
            case BpAttrType.HP:
                float num1 = pointValue + vital - (Manager<PlayerManager>.Instance.ATKNum + Manager<PlayerManager>.Instance.DEFNum + Manager<PlayerManager>.Instance.DEXNum + Manager<PlayerManager>.Instance.MAGICNum);
                // If the other rows already claim more than pointValue, num1 falls below the base
                // value and the ceiling is held at m_minValue, which pins the handle.
                m_maxValue = (num1 < m_minValue) ? m_minValue : num1;
                break;
            case BpAttrType.ATK:
                float num2 = pointValue + atk - (Manager<PlayerManager>.Instance.HPNmu + Manager<PlayerManager>.Instance.DEFNum + Manager<PlayerManager>.Instance.DEXNum + Manager<PlayerManager>.Instance.MAGICNum);
                m_maxValue = (num2 < m_minValue) ? m_minValue : num2;
                break;
            case BpAttrType.DEF:
                float num3 = pointValue + def - (Manager<PlayerManager>.Instance.HPNmu + Manager<PlayerManager>.Instance.ATKNum + Manager<PlayerManager>.Instance.DEXNum + Manager<PlayerManager>.Instance.MAGICNum);
                m_maxValue = (num3 < m_minValue) ? m_minValue : num3;
                break;
            case BpAttrType.DEX:
                float num4 = pointValue + dex - (Manager<PlayerManager>.Instance.HPNmu + Manager<PlayerManager>.Instance.ATKNum + Manager<PlayerManager>.Instance.DEFNum + Manager<PlayerManager>.Instance.MAGICNum);
                m_maxValue = (num4 < m_minValue) ? m_minValue : num4;
                break;
            case BpAttrType.MAGIC:
                float num5 = pointValue + magic - (Manager<PlayerManager>.Instance.HPNmu + Manager<PlayerManager>.Instance.ATKNum + Manager<PlayerManager>.Instance.DEFNum + Manager<PlayerManager>.Instance.DEXNum);
                m_maxValue = (num5 < m_minValue) ? m_minValue : num5;
                break;
        }
    }

    /// <summary>
    /// Cap on any one attribute: half of all base values plus the unspent points, rounded down.
    /// Bases 10, 20, 5, 5, 0 with 9 points sum to 49, and 49 / 2f = 24.5 floors to 24.
    /// </summary>
    private int GetBpPointAddMaxValue()
    {
        return (int)System.Math.Floor((vital + atk + def + dex + magic + pointValue) / 2f);
    }

    /// <summary>
    /// 分配属性点加点
    /// </summary>
    /// <param name="go"></param>
    private void BpAddPoint(GameObject go)
    {
        // Adding goes ahead only while this PlayerManager total is below the snapshot pointValue;
        // otherwise the press does nothing.
        int value = Manager<PlayerManager>.Instance.GetAllAddBpPoint();

        int AddMaxValue = GetBpPointAddMaxValue();

        if (value < pointValue)
        {
            switch (m_attrType)
            {
                case BpAttrType.HP:
                    // Stops once base plus pending would reach the cap: with cap 24 and vital 20,
                    // HP can hold at most 4 pending points.
                    if (Manager<PlayerManager>.Instance.HPNmu + vital >= AddMaxValue)
                        return;

                    Manager<PlayerManager>.Instance.HPNmu++;
                    // Each step moves one point from the shared unspent count into this
                    // attribute's pending counter.
                    Manager<PlayerManager>.Instance.pointValue--;
                    m_Txt_AddText.text = string.Format("+{0}",Manager<PlayerManager>.Instance.HPNmu);
                    // Raised before the handle moves so the SldValueCallback it may trigger skips
                    // reallocating; if the value does not change, the flag stays set until a later
                    // callback clears it.
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.HPNmu + vital;
                    m_updateBpValue?.Invoke();
                    break;

                case BpAttrType.ATK:
                    if (Manager<PlayerManager>.Instance.ATKNum + atk >= AddMaxValue)
                        return;

                    Manager<PlayerManager>.Instance.ATKNum++;
                    Manager<PlayerManager>.Instance.pointValue--;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.ATKNum);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.ATKNum + atk;
                    m_updateBpValue?.Invoke();
                    break;

                case BpAttrType.DEF:
                    if (Manager<PlayerManager>.Instance.DEFNum + def >= AddMaxValue)
                        return;

                    Manager<PlayerManager>.Instance.DEFNum++;
                    Manager<PlayerManager>.Instance.pointValue--;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.DEFNum);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.DEFNum + def;
                    m_updateBpValue?.Invoke();
                    break;

                case BpAttrType.DEX:
                    if (Manager<PlayerManager>.Instance.DEXNum + dex >= AddMaxValue)
                        return;

                    Manager<PlayerManager>.Instance.DEXNum++;
                    Manager<PlayerManager>.Instance.pointValue--;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.DEXNum);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.DEXNum + dex;
                    m_updateBpValue?.Invoke();
                    break;

                case BpAttrType.MAGIC:
                    if (Manager<PlayerManager>.Instance.MAGICNum + magic >= AddMaxValue)
                        return;

                    Manager<PlayerManager>.Instance.MAGICNum++;
                    Manager<PlayerManager>.Instance.pointValue--;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.MAGICNum);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.MAGICNum + magic;
                    m_updateBpValue?.Invoke();
                    break;
            }
        }
    }

    /// <summary>
    /// 分配属性点减点
    /// </summary>
    /// <param name="go"></param>
    private void BpCutPoint(GameObject go)
    {
        int AddMaxValue = GetBpPointAddMaxValue();

        // Subtracting only undoes pending points, never the base; each step hands one point back
        // to PlayerManager.pointValue and moves the handle down one.
        switch (m_attrType)
        {
            case BpAttrType.HP:
                if (Manager<PlayerManager>.Instance.HPNmu > 0)
                {
                    Manager<PlayerManager>.Instance.HPNmu--;
                    Manager<PlayerManager>.Instance.pointValue++;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.HPNmu);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.HPNmu + vital;
                    m_updateBpValue?.Invoke();
                }
                break;
            case BpAttrType.ATK:
                if (Manager<PlayerManager>.Instance.ATKNum > 0)
                {
                    Manager<PlayerManager>.Instance.ATKNum--;
                    Manager<PlayerManager>.Instance.pointValue++;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.ATKNum);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.ATKNum + atk;
                    m_updateBpValue?.Invoke();
                }
                break;
            case BpAttrType.DEF:
                if (Manager<PlayerManager>.Instance.DEFNum > 0)
                {
                    Manager<PlayerManager>.Instance.DEFNum--;
                    Manager<PlayerManager>.Instance.pointValue++;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.DEFNum);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.DEFNum + def;
                    m_updateBpValue?.Invoke();
                }
                break;
            case BpAttrType.DEX:
                if (Manager<PlayerManager>.Instance.DEXNum > 0)
                {
                    Manager<PlayerManager>.Instance.DEXNum--;
                    Manager<PlayerManager>.Instance.pointValue++;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.DEXNum);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.DEXNum + dex;
                    m_updateBpValue?.Invoke();
                }
                break;
            case BpAttrType.MAGIC:
                if (Manager<PlayerManager>.Instance.MAGICNum > 0)
                {
                    Manager<PlayerManager>.Instance.MAGICNum--;
                    Manager<PlayerManager>.Instance.pointValue++;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.MAGICNum);
                    isClickBtn = true;
                    m_Sld_Value.value = Manager<PlayerManager>.Instance.MAGICNum + magic;
                    m_updateBpValue?.Invoke();
                }
                break;
        }
    }

    /// <summary>
    /// Runs for drags and for code that sets the handle, turning the handle position into this
    /// attribute's pending addition.
    /// </summary>
    private void SldValueCallback(float value)
    {
        // Skipped for moves made by BpAddPoint or BpCutPoint, which have already adjusted the
        // counters.
        if (!isClickBtn)
        {
            // Snapping the handle back raises this callback again with the clamped value when it
            // differs, and that value is then processed normally, so an out-of-range position is
            // never stored.
            if (value < m_minValue)
            {
                m_Sld_Value.value = m_minValue;
                return;
            }

            if (value > m_maxValue)
            {
                m_Sld_Value.value = m_maxValue;
                return;
            }

            int pointValue = Manager<PlayerManager>.Instance.GetAllAddBpPoint();

            int AddMaxValue = GetBpPointAddMaxValue();

            switch (m_attrType)
            {
                case BpAttrType.HP:
                    // Only the difference passes through pointValue: base 10, pending 2 and handle
                    // at 15 give num1 5, so pointValue drops by 3 and HPNmu becomes 5; dragging
                    // back to 12 returns 3. The (int) cast truncates a fractional position such as
                    // 15.7 to 15.
                    int num1 = (int)value - vital;
                    if (value > AddMaxValue)
                        return;
                    Manager<PlayerManager>.Instance.pointValue -= num1 - Manager<PlayerManager>.Instance.HPNmu;
                    Manager<PlayerManager>.Instance.HPNmu = num1;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.HPNmu);
                    m_updateBpValue?.Invoke();
                    break;

                case BpAttrType.ATK:
                    int num2 = (int)value - atk;
                    if (value > AddMaxValue)
                        return;
                    Manager<PlayerManager>.Instance.pointValue -= num2 - Manager<PlayerManager>.Instance.ATKNum;
                    Manager<PlayerManager>.Instance.ATKNum = num2;
                    m_Txt_AddText.text = string.Format("+{0}",Manager<PlayerManager>.Instance.ATKNum);
                    m_updateBpValue?.Invoke();
                    break;

                case BpAttrType.DEF:
                    int num3 = (int)value - def;
                    if (value > AddMaxValue)
                        return;
                    Manager<PlayerManager>.Instance.pointValue -= num3 - Manager<PlayerManager>.Instance.DEFNum;
                    Manager<PlayerManager>.Instance.DEFNum = num3;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.DEFNum);
                    m_updateBpValue?.Invoke();
                    break;

                case BpAttrType.DEX:
                    int num4 = (int)value - dex;
                    if (value > AddMaxValue)
                        return;
                    Manager<PlayerManager>.Instance.pointValue -= num4 - Manager<PlayerManager>.Instance.DEXNum;
                    Manager<PlayerManager>.Instance.DEXNum = num4;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.DEXNum);
                    m_updateBpValue?.Invoke();
                    break;

                case BpAttrType.MAGIC:
                    int num5 = (int)value - magic;
                    if (value > AddMaxValue)
                        return;
                    Manager<PlayerManager>.Instance.pointValue -= num5 - Manager<PlayerManager>.Instance.MAGICNum;
                    Manager<PlayerManager>.Instance.MAGICNum = num5;
                    m_Txt_AddText.text = string.Format("+{0}", Manager<PlayerManager>.Instance.MAGICNum);
                    m_updateBpValue?.Invoke();
                    break;
            }
        }
        // Reached after both branches, so the first callback after a button move consumes the
        // flag; the snap-back returns above leave it false, as it already was.
        isClickBtn = false;
    }

    private void OnInit()
    {
        isClickBtn = false;
        addBtn = m_Btn_add.GetComponent<PointerClickListener>();
        cutBtn = m_Btn_cut.GetComponent<PointerClickListener>();
        // The same handler serves single clicks and onClickStay, so each call steps the count by
        // one point.
        addBtn.onClick = BpAddPoint;
        addBtn.onClickStay = BpAddPoint;
        cutBtn.onClick = BpCutPoint;
        cutBtn.onClickStay = BpCutPoint;
        // Needs m_Sld_Value, m_Btn_add and m_Btn_cut bound first, which is why InitGeneralObjects
        // calls this last.
        m_Sld_Value.onValueChanged.AddListener(SldValueCallback);
    }

    private void OnClear()
    {
        // Runs while addBtn and cutBtn are still set, which is why ClearGeneralObjects calls
        // OnClear before nulling the other fields.
        addBtn.OnPointerUp(null);
        cutBtn.OnPointerUp(null);
        addBtn = null;
        cutBtn = null;
        m_updateBpValue = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Does nothing if the object carries no ReferenceCollector.
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Slots are read by position, so the collector's entries must follow these indexes; an
        // entry of another type becomes null through as.
        var objects = collector.ReferenceMap;
        m_Txt_TitleText = objects[0] as TextMeshProUGUI;
        m_Sld_Value = objects[1] as Slider;
        m_Img_AddText = objects[2] as Image;
        m_Txt_Text = objects[3] as TextMeshProUGUI;
        m_Txt_AddText = objects[4] as TextMeshProUGUI;
        m_Btn_add = objects[5] as CustomButton;
        m_Btn_cut = objects[6] as CustomButton;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_TitleText = null;
        m_Sld_Value = null;
        m_Img_AddText = null;
        m_Txt_Text = null;
        m_Txt_AddText = null;
        m_Btn_add = null;
        m_Btn_cut = null;
    }
}
