/*
 * Shows a pet's five base-attribute grades as bars, a current/maximum grade summary and, when
 * present, the five reset base values. InitGeneralObjects binds the five bars, five value rows and
 * two texts by index. SetData(PetData) forwards to the Proto_PetInfo overload. That overload asks
 * PetManager for the current and total grade and finds the largest per-attribute maximum. It
 * passes this maximum to every bar as a shared upper bound, so the bars are drawn on one scale.
 * The reset rows are written only when the message carries reset info.
 */
using TMPro;
using UnityEngine;

public class Com_PetAttributeBar : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petattributebar.prefab";
    public ReferenceCollector collector;
    public Com_AttributeBar m_Com_AttributePhysical;
    public Com_AttributeBar m_Com_AttributeStrength;
    public Com_AttributeBar m_Com_AttributeAttack;
    public Com_AttributeBar m_Com_AttributeSpeed;
    public Com_AttributeBar m_Com_AttributeMagic;
    public Com_attrs m_Com_Physical;
    public Com_attrs m_Com_Strength;
    public Com_attrs m_Com_Attack;
    public Com_attrs m_Com_attrsSpeed;
    public Com_attrs m_Com_Magic;
    public TextMeshProUGUI m_Txt_TotalGears;
    public TextMeshProUGUI m_Txt_CutNum;

    /// <summary>
    /// No extra setup is needed; the bound references are enough for SetData.
    /// </summary>
    private void OnInit()
    {

    }
    private void OnClear()
    {

    }
    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
        {
            InitGeneralObjects(com);
        }
    }
    /// <summary>
    /// Indices 0–4 are the bars, 5–9 the value rows and 10–11 the two texts. This order must match
    /// the prefab's ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        object[] objs = collector.ReferenceMap;
        m_Com_AttributePhysical = new Com_AttributeBar();
        m_Com_AttributePhysical.InitGeneralObjects(objs[(0)] as ExportUI);
        m_Com_AttributeStrength = new Com_AttributeBar();
        m_Com_AttributeStrength.InitGeneralObjects(objs[(1)] as ExportUI);
        m_Com_AttributeAttack = new Com_AttributeBar();
        m_Com_AttributeAttack.InitGeneralObjects(objs[(2)] as ExportUI);
        m_Com_AttributeSpeed = new Com_AttributeBar();
        m_Com_AttributeSpeed.InitGeneralObjects(objs[(3)] as ExportUI);
        m_Com_AttributeMagic = new Com_AttributeBar();
        m_Com_AttributeMagic.InitGeneralObjects(objs[(4)] as ExportUI);
        m_Com_Physical = new Com_attrs();
        m_Com_Physical.InitGeneralObjects(objs[(5)] as ExportUI);
        m_Com_Strength = new Com_attrs();
        m_Com_Strength.InitGeneralObjects(objs[(6)] as ExportUI);
        m_Com_Attack = new Com_attrs();
        m_Com_Attack.InitGeneralObjects(objs[(7)] as ExportUI);
        m_Com_attrsSpeed = new Com_attrs();
        m_Com_attrsSpeed.InitGeneralObjects(objs[(8)] as ExportUI);
        m_Com_Magic = new Com_attrs();
        m_Com_Magic.InitGeneralObjects(objs[(9)] as ExportUI);
        m_Txt_TotalGears = objs[(10)] as TextMeshProUGUI;
        m_Txt_CutNum = objs[(11)] as TextMeshProUGUI;
        OnInit();
    }
    /// <summary>
    /// Each nested component is cleared before its reference is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_AttributePhysical.ClearGeneralObjects();
        m_Com_AttributePhysical = null;
        m_Com_AttributeStrength.ClearGeneralObjects();
        m_Com_AttributeStrength = null;
        m_Com_AttributeAttack.ClearGeneralObjects();
        m_Com_AttributeAttack = null;
        m_Com_AttributeSpeed.ClearGeneralObjects();
        m_Com_AttributeSpeed = null;
        m_Com_AttributeMagic.ClearGeneralObjects();
        m_Com_AttributeMagic = null;
        m_Com_Physical.ClearGeneralObjects();
        m_Com_Physical = null;
        m_Com_Strength.ClearGeneralObjects();
        m_Com_Strength = null;
        m_Com_Attack.ClearGeneralObjects();
        m_Com_Attack = null;
        m_Com_attrsSpeed.ClearGeneralObjects();
        m_Com_attrsSpeed = null;
        m_Com_Magic.ClearGeneralObjects();
        m_Com_Magic = null;
        m_Txt_TotalGears = null;
        m_Txt_CutNum = null;
    }
    /// <summary>
    /// Only the inner pet data is used; isShowStar is passed through unchanged.
    /// </summary>
    public void SetData(PetData pet, bool isShowStar=false)
    {
        SetData(pet.data, isShowStar);
    }
    /// <summary>
    /// The total text reads "now/max". The cut text shows the gap: 180 of 200 gives "(减20档)", and
    /// equal values give "(满档)".
    /// </summary>
    public void SetData(Proto_PetInfo info, bool isShowStar = false)
    {
        int total = Manager<PetManager>.Instance.GetPetNowBaseValue(info);
        int totalMax = Manager<PetManager>.Instance.GetPetTotalBaseValue(info);

        m_Txt_TotalGears.text = string.Format("{0}/{1}", total, totalMax);
        m_Txt_CutNum.text = (total != totalMax) ? string.Format("(减{0}档)", totalMax - total) : "(满档)";

        // Keeps the largest of the five per-attribute maximums. For maxes 50, 60, 45, 55 and 40
        // the result is 60, and all five bars then scale against 60.
        var maxLimit = info.Maxvitalbase;
        if (info.Maxstrbase > maxLimit)
        {
            maxLimit = info.Maxstrbase;
        }
        if (info.Maxtghbase > maxLimit)
        {
            maxLimit = info.Maxtghbase;
        }
        if (info.Maxquickbase > maxLimit)
        {
            maxLimit = info.Maxquickbase;
        }
        if (info.Maxmagicbase > maxLimit)
        {
            maxLimit = info.Maxmagicbase;
        }

        // Argument order for each bar: current value, that attribute's own maximum, current star,
        // shared limit, initial star, then the star flag.
        m_Com_AttributePhysical.SetData(info.Nowvitalbase, info.Maxvitalbase, info.NowVitalStar, maxLimit, info.Initvitalstar, isShowStar);
        m_Com_AttributeStrength.SetData(info.Nowstrbase, info.Maxstrbase, info.NowStrStar, maxLimit, info.Initstrstar, isShowStar);
        m_Com_AttributeAttack.SetData(info.Nowtghbase, info.Maxtghbase, info.NowTghStar, maxLimit, info.Inittghstar, isShowStar);
        m_Com_AttributeSpeed.SetData(info.Nowquickbase, info.Maxquickbase, info.NowQuickStar, maxLimit, info.Initquickstar, isShowStar);
        m_Com_AttributeMagic.SetData(info.Nowmagicbase, info.Maxmagicbase, info.NowMagicStar, maxLimit, info.Initmagicstar, isShowStar);

        // When ResetBaseInfo is null, the five reset rows keep whatever an earlier call wrote.
        var baseInfo = info.ResetBaseInfo;
        if (baseInfo != null)
        {
            m_Com_Physical.SetData("体力档", baseInfo.Vitalbase);
            m_Com_Strength.SetData("力量档", baseInfo.Strbase);
            m_Com_Attack.SetData("强度档", baseInfo.Tghbase);
            m_Com_attrsSpeed.SetData("速度档", baseInfo.Quickbase);
            m_Com_Magic.SetData("魔力档", baseInfo.Magicbase);
        }
    }
}
