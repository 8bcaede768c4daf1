//------------------------------------------------------------
// Desc: ui代码生成工具自动生成的代码
//------------------------------------------------------------
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public partial class Com_PetSkillItem : IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petskillitem.prefab";
    public ReferenceCollector collector;
    public Com_Skill m_Com_Skill;
    public TextMeshProUGUI m_Txt_Describe;

    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// If the object has no ReferenceCollector, nothing is initialised and the fields stay null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Slot 0 must be the skill widget's ExportUI and slot 1 the description text, in the
        // prefab's reference order.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Com_Skill = new Com_Skill();
        m_Com_Skill.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_Describe = objs[1] as TextMeshProUGUI;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        // OnClear runs first, then the nested skill widget is cleared before its reference is
        // dropped.
        OnClear();
        collector = null;
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
        m_Txt_Describe = null;
    }
}
