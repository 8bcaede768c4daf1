/*
 * Binds a pooled notice view of six TextMeshPro labels, read by position from a
 * ReferenceCollector, and leaves their text to callers. ClearGeneralObjects drops the collector
 * and all label references so the view can be released.
 */
using TMPro;
using UnityEngine;

public class Com_HpMpNotice : IUIGeneral
{

    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/com_hpmpnotice.prefab";

    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_Base;
    public TextMeshProUGUI m_Txt_Charge;
    public TextMeshProUGUI m_Txt_FinalCharge;
    public TextMeshProUGUI m_Txt_Max;

    #region IUI

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // When the GameObject has no ReferenceCollector, binding is skipped without error and
        // every field stays null.
        ReferenceCollector com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
            InitGeneralObjects(com);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objs = collector.ReferenceMap;

        // Positions 0 to 5 must match the prefab's ReferenceMap order. The as casts yield null for
        // entries of other types, and a shorter map throws.
        this.m_Txt_Name = objs[0] as TextMeshProUGUI;
        this.m_Txt_Level = objs[1] as TextMeshProUGUI;
        this.m_Txt_Base = objs[2] as TextMeshProUGUI;
        this.m_Txt_Charge = objs[3] as TextMeshProUGUI;
        this.m_Txt_FinalCharge = objs[4] as TextMeshProUGUI;
        this.m_Txt_Max = objs[5] as TextMeshProUGUI;

    }

    public void ClearGeneralObjects()
    {
        collector = null;

        this.m_Txt_Name = null;
        this.m_Txt_Level = null;
        this.m_Txt_Base = null;
        this.m_Txt_Charge = null;
        m_Txt_FinalCharge = null;
        m_Txt_Max = null;
    }
    #endregion
}
