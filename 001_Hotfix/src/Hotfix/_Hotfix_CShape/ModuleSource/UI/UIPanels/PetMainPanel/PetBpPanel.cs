/*
 * Popup where the player spends a pet's free BP points across five attributes. Open copies the uid
 * and list index from a PetBpData. OnShow subscribes to pet events and data changes, loads the
 * PetData, binds five Com_BPPoint controls to updateBpValue, and runs RefreshUI. Pending amounts
 * are held in PlayerManager's HPNmu, ATKNum, DEFNum, DEXNum and MAGICNum fields: RefreshUI zeroes
 * them, Submit sends them through SendResetPoint, and Reset sends zeros. The remaining count is
 * Pointvalue minus GetAllAddBpPoint. OnPetDataChanged refreshes only when the matching pet's
 * Pointvalue changes, and OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class PetBpPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petbppanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Background;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public Com_BpPointInfo m_Com_Hp;
    public Com_BpPointInfo m_Com_Mp;
    public Com_BpPointInfo m_Com_Attack;
    public Com_BpPointInfo m_Com_Defense;
    public Com_BpPointInfo m_Com_Agile;
    public Com_BpPointInfo m_Com_Restore;
    public Com_BpPointInfo m_Com_Spirit;
    public TextMeshProUGUI m_Txt_Num;
    public Com_BPPoint m_Com_Vital;
    public Com_BPPoint m_Com_Str;
    public Com_BPPoint m_Com_Tgh;
    public Com_BPPoint m_Com_Quick;
    public Com_BPPoint m_Com_Magic;
    public CustomButton m_Btn_Submit;
    public CustomButton m_Btn_Reset;

    #region IUIGeneral Interface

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

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // The indices follow the prefab's ReferenceMap order: slots 3–9 are the seven read-only
        // attribute rows and slots 11–15 the five point allotment controls.
        Object[] objArr = collector.ReferenceMap;

        this.m_Btn_Background = objArr[0] as CustomButton;
        this.m_Btn_Close = objArr[1] as CustomButton;
        this.m_Txt_Title = objArr[2] as TextMeshProUGUI;
        this.m_Com_Hp = new Com_BpPointInfo();
        this.m_Com_Hp.InitGeneralObjects(objArr[3]  as ExportUI);
        this.m_Com_Mp = new Com_BpPointInfo();
        this.m_Com_Mp.InitGeneralObjects(objArr[4]  as ExportUI);
        this.m_Com_Attack = new Com_BpPointInfo();
        this.m_Com_Attack.InitGeneralObjects(objArr[5]  as ExportUI);
        this.m_Com_Defense = new Com_BpPointInfo();
        this.m_Com_Defense.InitGeneralObjects(objArr[6]  as ExportUI);
        this.m_Com_Agile = new Com_BpPointInfo();
        this.m_Com_Agile.InitGeneralObjects(objArr[7]  as ExportUI);
        this.m_Com_Restore = new Com_BpPointInfo();
        this.m_Com_Restore.InitGeneralObjects(objArr[8]  as ExportUI);
        this.m_Com_Spirit = new Com_BpPointInfo();
        this.m_Com_Spirit.InitGeneralObjects(objArr[9]  as ExportUI);
        this.m_Txt_Num = objArr[10] as TextMeshProUGUI;
        this.m_Com_Vital = new Com_BPPoint();
        this.m_Com_Vital.InitGeneralObjects(objArr[11]  as ExportUI);
        this.m_Com_Str = new Com_BPPoint();
        this.m_Com_Str.InitGeneralObjects(objArr[12]  as ExportUI);
        this.m_Com_Tgh = new Com_BPPoint();
        this.m_Com_Tgh.InitGeneralObjects(objArr[13]  as ExportUI);
        this.m_Com_Quick = new Com_BPPoint();
        this.m_Com_Quick.InitGeneralObjects(objArr[14]  as ExportUI);
        this.m_Com_Magic = new Com_BPPoint();
        this.m_Com_Magic.InitGeneralObjects(objArr[15]  as ExportUI);
        this.m_Btn_Submit = objArr[16] as CustomButton;
        this.m_Btn_Reset = objArr[17] as CustomButton;

    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Background = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Com_Hp.ClearGeneralObjects();
        this.m_Com_Hp = null;
        this.m_Com_Mp.ClearGeneralObjects();
        this.m_Com_Mp = null;
        this.m_Com_Attack.ClearGeneralObjects();
        this.m_Com_Attack = null;
        this.m_Com_Defense.ClearGeneralObjects();
        this.m_Com_Defense = null;
        this.m_Com_Agile.ClearGeneralObjects();
        this.m_Com_Agile = null;
        this.m_Com_Restore.ClearGeneralObjects();
        this.m_Com_Restore = null;
        this.m_Com_Spirit.ClearGeneralObjects();
        this.m_Com_Spirit = null;
        this.m_Txt_Num = null;
        this.m_Com_Vital.ClearGeneralObjects();
        this.m_Com_Vital = null;
        this.m_Com_Str.ClearGeneralObjects();
        this.m_Com_Str = null;
        this.m_Com_Tgh.ClearGeneralObjects();
        this.m_Com_Tgh = null;
        this.m_Com_Quick.ClearGeneralObjects();
        this.m_Com_Quick = null;
        this.m_Com_Magic.ClearGeneralObjects();
        this.m_Com_Magic = null;
        this.m_Btn_Submit = null;
        this.m_Btn_Reset = null;

    }

    #endregion


    public PetBpPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
    {
    }

    /// <summary>
    /// The uid and index come from info, and OnShow uses them to find the pet, so they must be set
    /// before Open is called.
    /// </summary>
    public void Open(PetBpData info)
    {
        this.m_Info = info;
        this.m_Uid = info.uid;
        this.m_Index = info.index;
        this.Open();
    }


    #region IPanelBase Interface
	protected override void OnShow()
    {
        this.m_Btn_Close.onClick.AddListener(() => this.Close());
        this.m_Btn_Background.onClick.AddListener(() => this.Close());
        // The subscription handle goes to TrustEventHandle, while the static OnPetDataChanged
        // event is removed by hand in OnDestroy.
        base.TrustEventHandle(Manager<PetManager>.Instance.OnEvent.Add(this.OnEvent));
        PlayerDataHolder.OnPetDataChanged += OnPetDataChanged;
        this.m_Btn_Reset.onClick.AddListener(this.OnClickReset);
        this.m_Btn_Submit.onClick.AddListener(this.OnClickSubmit);
        
        // The uid returns a list of pets and m_Index picks one, so the index must be inside that
        // list.
        this.m_Data = PlayerDataHolder.GetPetDatasFromUid(this.m_Uid)[this.m_Index];
        this.InitPetBp();
        this.RefreshUI();
    }

    protected override void OnDestroy()
    {
        this.m_Uid = "";
        this.m_Info = null;
        this.m_Data = null;
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChanged;
    }
    #endregion

    private void OnEvent(PET_TYPE_EVENT type, object _obj)
    {
    }

    /// <summary>
    /// 点击重置弹窗确认回调
    /// </summary>
    private void OnMessageBoxCallback()
    {
        // A reset request sends the label and the pet's slot with all five amounts set to zero.
        Manager<PetManager>.Instance.SendResetPoint(this.m_Uid, "重置BP", this.m_Index, 0, 0, 0, 0, 0);
    }

    /// <summary>
    /// 点击重置回调
    /// </summary>
    private void OnClickReset()
    {
          OnMessageBoxCallback();
    }
    /// <summary>
    /// 点击确认
    /// </summary>
    private void OnClickSubmit()
    {
        // With nothing allotted, for example all five counters at 0, no request is sent.
        if (Manager<PlayerManager>.Instance.HPNmu == 0
            && Manager<PlayerManager>.Instance.ATKNum == 0
            && Manager<PlayerManager>.Instance.DEFNum == 0
            && Manager<PlayerManager>.Instance.DEXNum == 0
            && Manager<PlayerManager>.Instance.MAGICNum == 0)
        {
            return;
        }

        // Amounts are passed in the order HP, ATK, DEF, DEX, MAGIC, matching the zeros sent by the
        // reset request.
        Manager<PetManager>.Instance.SendResetPoint(this.m_Uid, "加点", this.m_Index, Manager<PlayerManager>.Instance.HPNmu,
                Manager<PlayerManager>.Instance.ATKNum,
                Manager<PlayerManager>.Instance.DEFNum,
                Manager<PlayerManager>.Instance.DEXNum,
                Manager<PlayerManager>.Instance.MAGICNum);
    }
    /// <summary>
    /// 初始化宠物POINT
    /// </summary>
    private void InitPetBp()
    {
        // Each control gets the same callback, so moving any one of them recomputes every
        // attribute row and all five slider limits.
        this.m_Com_Vital.SetPetData(this.m_Data, BpAttrType.HP, ()=>updateBpValue());
        this.m_Com_Str.SetPetData(this.m_Data, BpAttrType.ATK, () => updateBpValue());
        this.m_Com_Tgh.SetPetData(this.m_Data, BpAttrType.DEF, () => updateBpValue());
        this.m_Com_Quick.SetPetData(this.m_Data, BpAttrType.DEX, () => updateBpValue());
        this.m_Com_Magic.SetPetData(this.m_Data, BpAttrType.MAGIC, () => updateBpValue());
    }

    /// <summary>
    /// 更新宠物BP显示
    /// </summary>
    private void RefreshUI()
    {
        this.m_Com_Vital.RefreshPetUI(this.m_Data);
        this.m_Com_Str.RefreshPetUI(this.m_Data);
        this.m_Com_Tgh.RefreshPetUI(this.m_Data);
        this.m_Com_Quick.RefreshPetUI(this.m_Data);
        this.m_Com_Magic.RefreshPetUI(this.m_Data);

        // The pending counters are cleared after the controls are redrawn, so a fresh display
        // begins with no unsent allotment.
        Manager<PlayerManager>.Instance.HPNmu = Manager<PlayerManager>.Instance.ATKNum =
            Manager<PlayerManager>.Instance.DEFNum = Manager<PlayerManager>.Instance.DEXNum =
            Manager<PlayerManager>.Instance.MAGICNum = 0;

        this.m_Com_Hp.RefreshPetValue(this.m_Data, BpAttrInfoType.HP);
        this.m_Com_Mp.RefreshPetValue(this.m_Data, BpAttrInfoType.MP);
        this.m_Com_Attack.RefreshPetValue(this.m_Data, BpAttrInfoType.ATK);
        this.m_Com_Defense.RefreshPetValue(this.m_Data, BpAttrInfoType.DEF);
        this.m_Com_Agile.RefreshPetValue(this.m_Data, BpAttrInfoType.DEX);
        this.m_Com_Restore.RefreshPetValue(this.m_Data, BpAttrInfoType.REPLAY);
        this.m_Com_Spirit.RefreshPetValue(this.m_Data, BpAttrInfoType.SPIRIT);

        this.RefreshBp();
    }
    private void RefreshBp()
    {
        PetData Data = PlayerDataHolder.GetPetDatasFromUid(this.m_Uid)[this.m_Index];

        // This cached total is what OnPetDataChanged compares against to decide whether a full
        // refresh is needed.
        this.m_petPoint = Data.data.Pointvalue;

        // For example, Pointvalue 10 with GetAllAddBpPoint returning 3 shows "7" points left.
        this.m_Txt_Num.text = (Data.data.Pointvalue - Manager<PlayerManager>.Instance.GetAllAddBpPoint()).ToString();
    }
    /// <summary>
    /// The pet is looked up again by uid and index instead of using m_Data. The limits are reset on
    /// all five controls because points spent on one reduce what the others may take.
    /// </summary>
    private void updateBpValue()
    {
        PetData Data = PlayerDataHolder.GetPetDatasFromUid(this.m_Uid)[this.m_Index];

        this.m_Com_Hp.RefreshPetValue(Data, BpAttrInfoType.HP);
        this.m_Com_Mp.RefreshPetValue(Data, BpAttrInfoType.MP);
        this.m_Com_Attack.RefreshPetValue(Data, BpAttrInfoType.ATK);
        this.m_Com_Defense.RefreshPetValue(Data, BpAttrInfoType.DEF);
        this.m_Com_Agile.RefreshPetValue(Data, BpAttrInfoType.DEX);
        this.m_Com_Restore.RefreshPetValue(Data, BpAttrInfoType.REPLAY);
        this.m_Com_Spirit.RefreshPetValue(Data, BpAttrInfoType.SPIRIT);
        this.m_Txt_Num.text = string.Format("{0}", Data.data.Pointvalue - Manager<PlayerManager>.Instance.GetAllAddBpPoint());

        this.m_Com_Vital.SetSldMaxValue();
        this.m_Com_Str.SetSldMaxValue();
        this.m_Com_Tgh.SetSldMaxValue();
        this.m_Com_Quick.SetSldMaxValue();
        this.m_Com_Magic.SetSldMaxValue();
    }

    #region 宠物数据变化通知回调

    /// <summary>
    /// A pet data change for this uid refreshes only when Pointvalue differs from m_petPoint. Other
    /// changes leave the player's unsent allotments in place, because RefreshUI would zero them.
    /// </summary>
    private void OnPetDataChanged(string uid)
    {
        if (uid == this.m_Uid)
        {
            PetData Data = PlayerDataHolder.GetPetDatasFromUid(this.m_Uid)[this.m_Index];
            if (this.m_petPoint != Data.data.Pointvalue)
            {
                this.RefreshUI();
            }
        }
    }

    #endregion

    /// <summary>
    /// The uid and index locate the pet in PlayerDataHolder; m_petPoint holds the Pointvalue from
    /// the last RefreshBp.
    /// </summary>
    string m_Uid;
    int m_Index;
    PetBpData m_Info;
    PetData m_Data = null;
    int m_petPoint;
}
