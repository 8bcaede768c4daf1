/// <summary>
/// Shows a PetData as a button: the name, a tier label and icon taken from the gap between two base
/// values from PetManager, a health icon, a nested Com_PetHead and, if asked, a status badge.
/// InitGeneralObjects must run first. It takes the widgets from the ReferenceCollector's
/// ReferenceMap by fixed index, builds the nested head, and calls OnInit. OnInit caches the root's
/// CustomToggle and hooks the head's button to open the pet panel for whatever m_Info holds.
/// SetData can be called again and again. ClearGeneralObjects resets the first-run flag and clears
/// the nested head, so a later InitGeneralObjects repeats the setup.
/// </summary>
public class Com_PetHeadBtn : IUIGeneral
{
    /// <summary>
    /// Keeps OnInit's toggle lookup and listener setup to once per init cycle; OnClear sets it back
    /// to false.
    /// </summary>
    private bool m_FirstFlag;

    #region address:已经是引用了，不能再增加引用,defaultValue:
    public CustomToggle Toggle;
    
    private PetData m_Info;
    /// <summary>
    /// Read-only view of the last value passed to SetData, including null or unused entries that
    /// caused the button to be hidden.
    /// </summary>
    public PetData Info => m_Info;

    public const string RESPATH = @"assets/res/prefabs/ui/common/com_petheadbtn.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public Com_PetHead m_Com_PetHead;
    public UnityEngine.UI.Image m_Img_Status;
    public UnityEngine.UI.Image m_Img_Dang;
    public TMPro.TextMeshProUGUI m_Txt_PetAttrStatus;
    public UnityEngine.UI.Image m_Img_Healthy;
    #endregion

    /// <summary>
    /// Reads m_Info when the click happens, so it always opens the pet from the latest SetData
    /// without re-registering the listener.
    /// </summary>
    private void OnClickPet()
    {
        Manager<PetManager>.Instance.ShowPet(m_Info, new UnityEngine.Vector2(-67.54f, 0f), PET_INFO_CLICK_TYPE.NONE, null, null);
    }

    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// m_Info is stored before the check, so a null or useFlag 0 entry is still remembered while
    /// the root object is hidden and no widget is touched.
    /// </summary>
    public void SetData(PetData info, bool isstatus = false, UnityEngine.UI.Image dragImage = null)
    {
        m_Info = info;
        if (info == null || info.useFlag == 0)
        {
            this.collector.gameObject.SetActive(false);
            return;
        }

        this.collector.gameObject.SetActive(true);
        // A non-empty FreeName takes priority over Name.
        if (string.IsNullOrEmpty(info.data.FreeName))
        {
            m_Txt_Name.text = info.data.Name;
        }
        else
        {
            m_Txt_Name.text = info.data.FreeName;
        }

        int rare = Manager<PetManager>.Instance.GetPetNowBaseValue(info.data);
        int rare2 = Manager<PetManager>.Instance.GetPetTotalBaseValue(info.data);
        // value is now minus total. Each int lands in exactly one branch: >= 0, -1..-5, -6..-10,
        // or below -10. Example: now 40, total 47 gives -7, so the third branch writes "-7" with
        // its colour and loads dw_lan.
        int value = rare - rare2;
        if (value >= 0)
        {
            // Only the value >= 0 branch uses fixed text; the other branches print the negative
            // difference itself.
            m_Txt_PetAttrStatus.text = "<color=#eba600>满档</color>";
            m_Img_Dang.LoadSpriteFromProject(@"Assets/Res/Art/UI/AtlasTex/PetResource/dw_jin.png").SetNativeSize();
        }
        else if (value >= -5 && value < 0)
        {
            m_Txt_PetAttrStatus.text = string.Format("<color=#ff59ee>{0}档</color>", rare - rare2);
            m_Img_Dang.LoadSpriteFromProject(@"Assets/Res/Art/UI/AtlasTex/PetResource/dw_zi.png").SetNativeSize();
        }
        else if (value >= -10 && value < -5)
        {
            m_Txt_PetAttrStatus.text = string.Format("<color=#27b0ff>{0}档</color>", rare - rare2);
            m_Img_Dang.LoadSpriteFromProject(@"Assets/Res/Art/UI/AtlasTex/PetResource/dw_lan.png").SetNativeSize();
        }
        else if (value < -10)
        {
            m_Txt_PetAttrStatus.text = string.Format("<color=#939393>{0}档</color>", rare - rare2);
            m_Img_Dang.LoadSpriteFromProject(@"Assets/Res/Art/UI/AtlasTex/PetResource/dw_hui.png").SetNativeSize();
        }

        // PetManager turns the Injury value into the sprite path for the health icon.
        m_Img_Healthy.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.data.Injury));

        // dragImage is passed straight through to the nested head, with false as its second
        // argument.
        m_Com_PetHead.SetData(info.data, false, dragImage);

        if (isstatus)
        {
            // Only the low four bits pick the badge, e.g. 0x12 & 0xF = 2 loads lb_zhan. Values 4
            // to 15 match no case, so the badge keeps its visibility and sprite from the previous
            // call.
            switch (info.data.DepartureBattleStatus & 0xF)
            {
                case 0:
                    m_Img_Status.gameObject.SetActive(false);
                    break;
                case 1:
                    m_Img_Status.gameObject.SetActive(true);
                    m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_dai.png");
                    break;
                case 2:
                    m_Img_Status.gameObject.SetActive(true);
                    m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_zhan.png");
                    break;
                case 3:
                    m_Img_Status.gameObject.SetActive(true);
                    m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_gen.png");
                    break;
            }
        }
        else
        {
            m_Img_Status.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Any positive count shows the nested head's red dot; zero or a negative count hides it.
    /// </summary>
    public void ShowRedPoint(int pointValue)
    {
        m_Com_PetHead.m_Img_RedDot.gameObject.SetActive(pointValue > 0);
    }

    #region 框架自动生成

    #region ExportFields
    #endregion ExportFields

    #region ExportMethod

    #endregion ExportMethod

    #region 常规代码

    private void OnInit()
    {
        if (!m_FirstFlag)
        {
            m_FirstFlag = true;
            // The toggle is read from the collector's own GameObject and is null if that object
            // has none.
            Toggle = collector.gameObject.GetComponent<CustomToggle>();
            // The null-conditional means no click listener is added when the nested head has no
            // Button.
            m_Com_PetHead.Button?.onClick.AddListener(OnClickPet);
        }
    }

    private void OnClear()
    {
        m_FirstFlag = false;
        Toggle = null;
        m_Info = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objArray = collector.ReferenceMap;
        // ReferenceMap order must match the prefab: 0 name text, 1 head ExportUI, 2 status, 3 tier
        // image, 4 tier text, 5 health. An "as" cast yields null on a type mismatch.
        this.m_Txt_Name = objArray[0] as TMPro.TextMeshProUGUI;
        this.m_Com_PetHead = new Com_PetHead();
        this.m_Com_PetHead.InitGeneralObjects(objArray[1] as ExportUI);
        this.m_Img_Status = objArray[2] as UnityEngine.UI.Image;
        this.m_Img_Dang = objArray[3] as UnityEngine.UI.Image;
        this.m_Txt_PetAttrStatus = objArray[4] as TMPro.TextMeshProUGUI;
        this.m_Img_Healthy = objArray[5] as UnityEngine.UI.Image;
        // OnInit runs last because it needs collector and m_Com_PetHead already assigned.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs first; the nested head is then cleared before its reference is dropped.
        OnClear();
        this.collector = null;
        this.m_Txt_Name = null;
        this.m_Com_PetHead.ClearGeneralObjects();
        this.m_Com_PetHead = null;
        this.m_Img_Status = null;
        this.m_Img_Dang = null;
        this.m_Txt_PetAttrStatus = null;
        this.m_Img_Healthy = null;
    }

    #endregion 常规代码

    #endregion
}
