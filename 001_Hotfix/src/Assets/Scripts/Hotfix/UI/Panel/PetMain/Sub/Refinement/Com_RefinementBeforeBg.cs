/*
 * Shows the before-refinement side of the pet refinement panel: the pet's current base attributes,
 * its total tier score against the maximum, and a tier status component. InitGeneralObjects takes
 * the widgets from the prefab's ReferenceCollector, 0 through 10 in order, with no extra setup.
 * SetData then fills every widget from a single Proto_PetInfo. Its totals come from PetManager and
 * its bar values come straight from the info's current bases and star counts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Elravex;

public class Com_RefinementBeforeBg : IUIGeneral
{
    public ReferenceCollector collector = null;
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_refinementbeforebg.prefab";
    #region Define
    // 宠物头像
    public Com_PetHead m_Com_PetHead;
    // 名字
    public TextMeshProUGUI m_Txt_Name;
    // 档位个数
    public Com_RefinementNumIcon m_Com_RefinementNumIcon;
    // 总档位
    public TextMeshProUGUI m_Txt_TotalGears;
    // 当前档位样式  满档 ，X档
    public Com_PetAttrStatus m_Com_PetAttrStatus;
    // 档位消减标识
    public TextMeshProUGUI m_Txt_TotalCut;
    // 体力
    public Com_AttributeBar2 m_Com_AttributeBarPhysical;
    // 力量
    public Com_AttributeBar2 m_Com_AttributeBarStrength;
    // 攻击
    public Com_AttributeBar2 m_Com_AttributeBarAttack;
    // 速度
    public Com_AttributeBar2 m_Com_AttributeBarSpeed;
    // 法术
    public Com_AttributeBar2 m_Com_AttributeBarMagic;

    #endregion

    #region 系统函数

    // 创建后
    private void OnInit() { }

    // 销毁
    private void OnClear() { }

    #endregion

    #region 共用模块
    public string GetResPath()
    {
        return RESPATH;
    }

    // 初始化
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }

    }

    // 初始化
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Positions 0 through 10 must match the prefab's reference order, and an entry of the
        // wrong type turns into null through "as".
        UnityEngine.Object[] objs = collector.ReferenceMap;

        // 宠物头像
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objs[0] as ExportUI);

        // 名字
        m_Txt_Name = objs[1] as TextMeshProUGUI;

        // 档位个数
        m_Com_RefinementNumIcon = new Com_RefinementNumIcon();
        m_Com_RefinementNumIcon.InitGeneralObjects(objs[2] as ExportUI);

        // 总档位
        m_Txt_TotalGears = objs[3] as TextMeshProUGUI;

        // 当前档位样式  满档 ，X档
        m_Com_PetAttrStatus = new Com_PetAttrStatus();
        m_Com_PetAttrStatus.InitGeneralObjects(objs[4] as ExportUI);

        // 档位消减标识
        m_Txt_TotalCut = objs[5] as TextMeshProUGUI;

        // 体力
        m_Com_AttributeBarPhysical = new Com_AttributeBar2();
        m_Com_AttributeBarPhysical.InitGeneralObjects(objs[6] as ExportUI);

        // 力量
        m_Com_AttributeBarStrength = new Com_AttributeBar2();
        m_Com_AttributeBarStrength.InitGeneralObjects(objs[7] as ExportUI);

        // 攻击
        m_Com_AttributeBarAttack = new Com_AttributeBar2();
        m_Com_AttributeBarAttack.InitGeneralObjects(objs[8] as ExportUI);

        // 速度
        m_Com_AttributeBarSpeed = new Com_AttributeBar2();
        m_Com_AttributeBarSpeed.InitGeneralObjects(objs[9] as ExportUI);

        // 法术
        m_Com_AttributeBarMagic = new Com_AttributeBar2();
        m_Com_AttributeBarMagic.InitGeneralObjects(objs[10] as ExportUI);

        #region

        // 创建后
        this.OnInit();

        #endregion
    }

    // 清理
    public void ClearGeneralObjects()
    {
        #region

        // 销毁
        this.OnClear();

        #endregion

        // Each nested component is cleared before its field is nulled, which also releases that
        // component's own widget references.
        this.collector = null;

        // 宠物头像
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;

        // 名字
        m_Txt_Name = null;

        // 档位个数
        m_Com_RefinementNumIcon.ClearGeneralObjects();
        m_Com_RefinementNumIcon = null;

        // 总档位
        m_Txt_TotalGears = null;

        // 当前档位样式  满档 ，X档
        m_Com_PetAttrStatus.ClearGeneralObjects();
        m_Com_PetAttrStatus = null;

        // 档位消减标识
        m_Txt_TotalCut = null;

        // 体力
        m_Com_AttributeBarPhysical.ClearGeneralObjects();
        m_Com_AttributeBarPhysical = null;

        // 力量
        m_Com_AttributeBarStrength.ClearGeneralObjects();
        m_Com_AttributeBarStrength = null;

        // 攻击
        m_Com_AttributeBarAttack.ClearGeneralObjects();
        m_Com_AttributeBarAttack = null;

        // 速度
        m_Com_AttributeBarSpeed.ClearGeneralObjects();
        m_Com_AttributeBarSpeed = null;

        // 法术
        m_Com_AttributeBarMagic.ClearGeneralObjects();
        m_Com_AttributeBarMagic = null;
    }
    #endregion

    #region 刷新数据
    /// <summary>
    /// The local names are swapped: "value" holds the total from GetPetTotalBaseValue and
    /// "maxvalue" holds the current value from GetPetNowBaseValue. So the text reads current/total,
    /// the cut is total minus current, and the status component gets current minus total with the
    /// pet's Rare. Example: current 38 and total 45 show "38/45" and "(减7档)" and pass -7. Each bar
    /// gets eval 0 and the stars gained since the initial stars.
    /// </summary>
    public void SetData(Proto_PetInfo info)
    {
        // 宠物头像
        m_Com_PetHead.SetData(info, false);

        // 名字
        m_Txt_Name.text = info.Name;

        // 档位个数
        m_Com_RefinementNumIcon.SetData(info);

        // 宠物满档
        int value = Manager<PetManager>.Instance.GetPetTotalBaseValue(info);

        // 当前宠物属性值
        var maxvalue = Manager<PetManager>.Instance.GetPetNowBaseValue(info);

        // 总档位
        m_Txt_TotalGears.text = string.Format("{0}/{1}", maxvalue, value);

        // 档位消减标识
        m_Txt_TotalCut.text = value != maxvalue ? string.Format("(减{0}档)", value - maxvalue) : "(满档)";

        // 当前档位样式  满档 ，X档
        m_Com_PetAttrStatus.SetData(maxvalue - value, info.Rare);

        // 体力
        m_Com_AttributeBarPhysical.SetData(info.Nowvitalbase, info.Maxvitalbase, 0, info.NowVitalStar - info.Initvitalstar);

        // 力量
        m_Com_AttributeBarStrength.SetData(info.Nowstrbase, info.Maxstrbase, 0, info.NowStrStar - info.Initstrstar);

        // 攻击
        m_Com_AttributeBarAttack.SetData(info.Nowtghbase, info.Maxtghbase, 0, info.NowTghStar - info.Inittghstar);

        // 速度
        m_Com_AttributeBarSpeed.SetData(info.Nowquickbase, info.Maxquickbase, 0, info.NowQuickStar - info.Initquickstar);

        // 法术
        m_Com_AttributeBarMagic.SetData(info.Nowmagicbase, info.Maxmagicbase, 0, info.NowMagicStar - info.Initmagicstar);
    }

    #endregion
}
