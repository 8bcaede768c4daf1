/*
 * Shows one pending family application and lets the viewer accept or refuse it. SetData stores the
 * Proto_FamilyMemberInfo and fills the name, level and job text. The pass and refuse buttons are
 * wired once in OnInit. Each sends the stored member Id to FamilyManager.SendFamily, each with its
 * own action string. ClearGeneralObjects runs OnClear first, dropping m_Info, and then releases
 * the UI references.
 */
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// UI组件 - Com_FamilyApplyTemplate
/// </summary>
public class Com_FamilyApplyTemplate : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familyapplytemplate.prefab";
    /// <summary>
    /// 引用映射表
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 成员 - Txt_Name
    /// </summary>
    public TextMeshProUGUI m_Txt_Name;
    /// <summary>
    /// 成员 - Txt_Level
    /// </summary>
    public TextMeshProUGUI m_Txt_Level;
    /// <summary>
    /// 成员 - Txt_Job
    /// </summary>
    public TextMeshProUGUI m_Txt_Job;
    /// <summary>
    /// 成员 - Btn_Pass
    /// </summary>
    public CustomButton m_Btn_Pass;
    /// <summary>
    /// 成员 - Btn_Refuse
    /// </summary>
    public CustomButton m_Btn_Refuse;

    private Proto_FamilyMemberInfo m_Info;

    private void OnInit()
    {
        m_Btn_Pass.onClick.AddListener(OnClickPassCallback);
        m_Btn_Refuse.onClick.AddListener(OnClickRefuseCallback);
    }

    private void OnClear()
    {
        m_Info = null;
    }

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Indices 0 to 4 must follow the prefab's export order. A mismatched component type yields
        // null through the as cast.
        var objs = collector.ReferenceMap;
        this.m_Txt_Name = objs[0] as TextMeshProUGUI;
        this.m_Txt_Level = objs[1] as TextMeshProUGUI;
        this.m_Txt_Job = objs[2] as TextMeshProUGUI;
        this.m_Btn_Pass = objs[3] as CustomButton;
        this.m_Btn_Refuse = objs[4] as CustomButton;
        // OnInit runs last because it attaches listeners to the buttons assigned just above.
        this.OnInit();
    }
    /// <summary>
    /// 清理游戏对象
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.OnClear();
        collector = null;
        this.m_Txt_Name = null;
        this.m_Txt_Level = null;
        this.m_Txt_Job = null;
        this.m_Btn_Pass = null;
        this.m_Btn_Refuse = null;
        
    }

    public void SetData(Proto_FamilyMemberInfo info)
    {
        m_Info = info;
        m_Txt_Name.text = m_Info.Name;
        // Level is numeric, so it is converted to text; Name and Job are assigned directly.
        m_Txt_Level.text = m_Info.Level.ToString();
        m_Txt_Job.text = m_Info.Job;
    }

    private void OnClickPassCallback()
    {
        // Acceptance sends the action "审核成员" with the applicant's Id. The refuse handler below
        // uses the same call shape with "踢出工会". Both read m_Info, which SetData sets and OnClear
        // clears.
        Manager<FamilyManager>.Instance.SendFamily("审核成员", 0, m_Info.Id, "", "", 0);
    }

    private void OnClickRefuseCallback()
    {
        Manager<FamilyManager>.Instance.SendFamily("踢出工会", 0, m_Info.Id, "", "", 0);
    }
}
