using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Com_RoleSkill
/// </summary>
public class Com_RoleSkill : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_roleskill.prefab";
    public ReferenceCollector collector;
    
    public Com_Skill m_Com_Skill;
    public TextMeshProUGUI m_Txt_SkillName;
    public GameObject m_Obj_Select;

    #region 内部方法
    private void OnInit()
    {

    }
    private void OnClear()
    {

    }
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// 用于通用控件显示脚本
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

	public void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;

        UnityEngine.Object[] objs = collector.ReferenceMap;

        // 默认顺序拖拽
        this.m_Com_Skill = new Com_Skill();
	    this.m_Com_Skill.InitGeneralObjects(objs[0] as ExportUI);
	    m_Txt_SkillName = objs[1] as TextMeshProUGUI;
	    m_Obj_Select = objs[2] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
        m_Txt_SkillName = null;
        m_Obj_Select = null;
    }

    #endregion
}
