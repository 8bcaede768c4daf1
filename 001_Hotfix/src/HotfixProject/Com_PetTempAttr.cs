/*
 * One name/value row of a pet's tier caps. InitGeneralObjects binds two text fields by their
 * position in the prefab's ReferenceCollector, with the name at 0 and the value at 1. SetData
 * writes to these fields, so it must follow InitGeneralObjects. ClearGeneralObjects drops the
 * references.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// 宠物档位上限条目：名称与数值
/// </summary>
public class Com_PetTempAttr : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petinfopanel/com_pettempattr.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Num;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var col = collectorObj.GetComponent<ReferenceCollector>();
        if (col != null)
        {
            InitGeneralObjects(col);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Name = objs[0] as TextMeshProUGUI;
        m_Txt_Num = objs[1] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
        m_Txt_Num = null;
    }

    public void SetData(string name, int num)
    {
        m_Txt_Name.text = name;
        // The value is shown as a plain decimal, for example 120 as 120.
        m_Txt_Num.text = num.ToString();
    }
}
