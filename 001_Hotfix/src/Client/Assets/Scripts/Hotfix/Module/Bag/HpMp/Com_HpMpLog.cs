/*
 * Binds a pooled log row of four TextMeshPro labels, taken by position from a ReferenceCollector
 * and left for callers to fill. ClearGeneralObjects drops the collector and every label reference.
 */
using TMPro;
using UnityEngine;

public class Com_HpMpLog : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/com_hpmplog.prefab";

    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Time;
    public TextMeshProUGUI m_Txt_HP;
    public TextMeshProUGUI m_Txt_MP;
    public TextMeshProUGUI m_Txt_Detail;

    #region IUI

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // A GameObject without a ReferenceCollector is skipped silently, which leaves every field
        // null.
        ReferenceCollector com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
            InitGeneralObjects(com);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objs = collector.ReferenceMap;

        // Indices 0 to 3 must follow the prefab's ReferenceMap order. A mismatched entry becomes
        // null via the as cast, and a map with fewer than four entries throws.
        this.m_Txt_Time = objs[0] as TextMeshProUGUI;
        this.m_Txt_HP = objs[1] as TextMeshProUGUI;
        this.m_Txt_MP = objs[2] as TextMeshProUGUI;
        this.m_Txt_Detail = objs[3] as TextMeshProUGUI;

    }

    public void ClearGeneralObjects()
    {
        collector = null;

        this.m_Txt_Time = null;
        this.m_Txt_HP = null;
        this.m_Txt_MP = null;
        m_Txt_Detail = null;
    }
    #endregion
}
