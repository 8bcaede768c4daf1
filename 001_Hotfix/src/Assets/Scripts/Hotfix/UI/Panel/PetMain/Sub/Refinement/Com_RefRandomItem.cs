/*
 * Fills one pet row of the refinement result list: a head icon, a name, and five stat rows, each
 * with a text value, a fill bar and a "full" marker. InitGeneralObjects takes the widgets by
 * position from the prefab's ReferenceCollector, then OnInit groups the per-stat widgets into
 * three parallel arrays. SetData picks which set of numbers to show, either the pet's current base
 * values or its pending temp values. It then sends each number through SetValue, which drives the
 * bar, the marker and the text for one stat index. When no temp value is positive, the empty
 * sub-component is shown in place of the stat block.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Elravex;

public class Com_RefRandomItem : IUIGeneral
{
    /// <summary>
    /// Kept so that ClearGeneralObjects can drop it; it is set only by the ReferenceCollector
    /// overload of InitGeneralObjects.
    /// </summary>
    public ReferenceCollector collector = null;
    /// <summary>
    /// GetResPath returns this path, so it has to name the prefab whose ReferenceMap order matches
    /// the indices used in InitGeneralObjects.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_refrandomitem.prefab";

    #region Define

    // 核心
    public GameObject m_Obj_Show;
    // 宠物头像
    public Com_PetHead m_Com_PetHead;
    // 宠物名字
    public TextMeshProUGUI m_Txt_Name;
    // 体力当前值
    public TextMeshProUGUI m_Txt_PhysicalValue;
    // 满体力
    public GameObject m_Obj_PhysicalFull;
    // 体力进度条
    public Image m_Img_PhysicalValue;
    // 力量当前值=
    public TextMeshProUGUI m_Txt_StrengthValue;
    // 满力量
    public GameObject m_Obj_StrengthFull;
    // 力量进度条
    public Image m_Img_StrengthValue;
    // 攻击当前值
    public TextMeshProUGUI m_Txt_AttackValue;
    // 满法攻
    public GameObject m_Obj_AttackFull;
    // 攻击进度条
    public Image m_Img_AttackValue;
    // 速度当前值
    public TextMeshProUGUI m_Txt_SpeedValue;
    // 满速度
    public GameObject m_Obj_SpeedFull;
    // 速度进度条
    public Image m_Img_SpeedValue;
    // 法术当前值
    public TextMeshProUGUI m_Txt_MagicValue;
    // 法术满术
    public GameObject m_Obj_MagicFull;
    // 法术进度条
    public Image m_Img_MagicValue;
    // 空信息
    public Com_Empty m_Com_Empty;

    #endregion 

    #region Data
    // 组件 文字
    private TextMeshProUGUI[] m_Values;
    /// <summary>
    /// m_Values, m_FullFlg and m_ImgValue share one index order: 0 physical, 1 strength, 2 attack,
    /// 3 speed, 4 magic. SetValue relies on that order.
    /// </summary>
    private GameObject[] m_FullFlg;
    // 组件- 图片
    private Image[] m_ImgValue;

    /// <summary>
    /// Upper end of every stat on this row. It is the divisor for the bar fill and the value that
    /// counts as full.
    /// </summary>
    private readonly float m_MaxValue = 10f;
   

    #endregion

    #region 系统函数

    // 创建后
    private void OnInit()
    {
        // Built from the fields that InitGeneralObjects has just assigned, so this only works
        // after those assignments. Built any earlier, the arrays would hold nulls.
        m_Values = new TextMeshProUGUI[5] { m_Txt_PhysicalValue,
            m_Txt_StrengthValue,
            m_Txt_AttackValue,
            m_Txt_SpeedValue,
            m_Txt_MagicValue };

        m_FullFlg = new GameObject[5] { m_Obj_PhysicalFull,
            m_Obj_StrengthFull,
            m_Obj_AttackFull,
            m_Obj_SpeedFull,
            m_Obj_MagicFull };

        m_ImgValue = new Image[5] { m_Img_PhysicalValue,
             m_Img_StrengthValue,
             m_Img_AttackValue,
             m_Img_SpeedValue,
             m_Img_MagicValue };
    }

    #endregion

    #region 共用模块
    public string GetResPath()
    {
        return RESPATH;
    }

    // 初始化
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // When the object has no ReferenceCollector, nothing is initialized and every widget field
        // stays null.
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
        // Entries are read by position, 0 through 18, so adding or reordering prefab references
        // shifts every index below. An entry of the wrong type becomes null through the "as" cast.
        UnityEngine.Object[] objs = collector.ReferenceMap;

        // 根
        m_Obj_Show = objs[0] as GameObject;

        // 宠物头像
        m_Com_PetHead = new Com_PetHead();
        // The head is a nested general component, so it gets its own collector-driven init and
        // must be cleared along with this one.
        m_Com_PetHead.InitGeneralObjects(objs[1] as ExportUI);

        // 宠物名字
        m_Txt_Name = objs[2] as TextMeshProUGUI;

        // 体力当前值
        m_Txt_PhysicalValue = objs[3] as TextMeshProUGUI;

        // 满体力
        m_Obj_PhysicalFull = objs[4] as GameObject;

        // 体力进度条
        m_Img_PhysicalValue = objs[5] as Image;

        // 力量当前值=
        m_Txt_StrengthValue = objs[6] as TextMeshProUGUI;

        // 满力量
        m_Obj_StrengthFull = objs[7] as GameObject;

        // 力量进度条
        m_Img_StrengthValue = objs[8] as Image;

        // 攻击当前值
        m_Txt_AttackValue = objs[9] as TextMeshProUGUI;

        // 满法攻
        m_Obj_AttackFull = objs[10] as GameObject;

        // 攻击进度条
        m_Img_AttackValue = objs[11] as Image;

        // 速度当前值
        m_Txt_SpeedValue = objs[12] as TextMeshProUGUI;

        // 满速度
        m_Obj_SpeedFull = objs[13] as GameObject;

        // 速度进度条
        m_Img_SpeedValue = objs[14] as Image;

        // 法术当前值
        m_Txt_MagicValue = objs[15] as TextMeshProUGUI;

        // 法术满术
        m_Obj_MagicFull = objs[16] as GameObject;

        // 法术进度条
        m_Img_MagicValue = objs[17] as Image;

        // 空信息
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[18] as ExportUI);

        #region

        // 创建后
        this.OnInit();

        #endregion
    }

    // 清理
    public void ClearGeneralObjects()
    {
        // Sub-components are cleared before their fields are nulled, which releases their own
        // widget references as well.
        this.collector = null;

        // 根
        m_Obj_Show = null;

        // 宠物头像
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;

        // 宠物名字
        m_Txt_Name = null;

        // 体力当前值
        m_Txt_PhysicalValue = null;

        // 满体力
        m_Obj_PhysicalFull = null;

        // 体力进度条
        m_Img_PhysicalValue = null;

        // 力量当前值=
        m_Txt_StrengthValue = null;

        // 满力量
        m_Obj_StrengthFull = null;

        // 力量进度条
        m_Img_StrengthValue = null;

        // 攻击当前值
        m_Txt_AttackValue = null;

        // 满法攻
        m_Obj_AttackFull = null;

        // 攻击进度条
        m_Img_AttackValue = null;

        // 速度当前值
        m_Txt_SpeedValue = null;

        // 满速度
        m_Obj_SpeedFull = null;

        // 速度进度条
        m_Img_SpeedValue = null;

        // 法术当前值
        m_Txt_MagicValue = null;

        // 法术满术
        m_Obj_MagicFull = null;

        // 法术进度条
        m_Img_MagicValue = null;

        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
    }
    #endregion 

    #region 刷新数据

    // 设置
    public void SetData(Proto_PetInfo petinfo, bool selfData)
    {
        // ResetBaseInfo holds both sets of numbers: the *base values shown for the pet's own data
        // and the *temp values shown otherwise.
        var proto_PetResetBaseInfo = petinfo.ResetBaseInfo;

        // 宠物头像
        m_Com_PetHead.SetData(petinfo, false);

        // 宠物名字
        m_Txt_Name.text = petinfo.Name;

        // On this path the visibility of m_Obj_Show and the empty view is left as the earlier
        // calls set it.
        if (selfData)
        {
            // 体力
            this.SetValue(0, proto_PetResetBaseInfo.Vitalbase);

            // 力量
            this.SetValue(1, proto_PetResetBaseInfo.Strbase);

            // 攻击
            this.SetValue(2, proto_PetResetBaseInfo.Tghbase);

            // 速度
            this.SetValue(3, proto_PetResetBaseInfo.Quickbase);

            // 法术
            this.SetValue(4, proto_PetResetBaseInfo.Magicbase);

        }
        else
        {
            // True when at least one of the five temp values is above zero; when all are zero or
            // below, the row counts as having nothing to show.
            bool is_None_Roll = (((((proto_PetResetBaseInfo.Vitaltemp > 0) || (proto_PetResetBaseInfo.Strtemp > 0)) || (proto_PetResetBaseInfo.Tghtemp > 0)) || (proto_PetResetBaseInfo.Quicktemp > 0)) || (proto_PetResetBaseInfo.Magictemp > 0));
            // The empty view and the stat block are toggled as opposites, so exactly one of them
            // is visible.
            m_Com_Empty.collector.gameObject.SetActive(!is_None_Roll);
            m_Obj_Show.SetActive(is_None_Roll);

            if (is_None_Roll)
            {
                // 体力
                this.SetValue(0, proto_PetResetBaseInfo.Vitaltemp);

                // 力量
                this.SetValue(1, proto_PetResetBaseInfo.Strtemp);

                // 攻击
                this.SetValue(2, proto_PetResetBaseInfo.Tghtemp);

                // 速度
                this.SetValue(3, proto_PetResetBaseInfo.Quicktemp);

                // 法术
                this.SetValue(4, proto_PetResetBaseInfo.Magictemp);
            }
        }
    }

    /// <summary>
    /// Example: value 7 sets fillAmount to 7 / 10 = 0.7, hides the full marker and shows "7". Value
    /// 10 fills the bar to 1.0, shows the marker and clears the text. Values above 10 fill past 1.0
    /// and still show their number.
    /// </summary>
    private void SetValue(int index, int value)
    {
        // The division is done in float because m_MaxValue is a float, so 3 gives 0.3 and not 0.
        m_ImgValue[index].fillAmount = value / this.m_MaxValue;

        // 满
        m_FullFlg[index].SetActive(value == m_MaxValue);

        // 文字
        m_Values[index].text = value == m_MaxValue ? "" : value.ToString();
    }


    #endregion
}
