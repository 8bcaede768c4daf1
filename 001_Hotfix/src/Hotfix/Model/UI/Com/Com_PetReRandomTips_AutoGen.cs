//------------------------------------------------------------
// Desc: ui代码生成工具自动生成的代码
//------------------------------------------------------------
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class Com_PetReRandomTips : IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petrerandomtips.prefab";
    /// <summary>
    /// Its gameObject is the popup root that the owning panel shows and OnUpdate hides.
    /// </summary>
    public ReferenceCollector collector;
    public Com_SettingPetBar m_Com_SettingPetBar_Vital;
    public Com_SettingPetBar m_Com_SettingPetBar_Atk;
    public Com_SettingPetBar m_Com_SettingPetBar_Tgh;
    public Com_SettingPetBar m_Com_SettingPetBar_Quick;
    public Com_SettingPetBar m_Com_SettingPetBar_Magic;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is initialised and the bar fields
        // remain null.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // ReferenceMap slots 0 to 4 hold the five bars in the order vital, attack, toughness,
        // quick, magic; the prefab's reference order must match.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Com_SettingPetBar_Vital = new Com_SettingPetBar();
        m_Com_SettingPetBar_Vital.InitGeneralObjects(objs[0] as ExportUI);
        m_Com_SettingPetBar_Atk = new Com_SettingPetBar();
        m_Com_SettingPetBar_Atk.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_SettingPetBar_Tgh = new Com_SettingPetBar();
        m_Com_SettingPetBar_Tgh.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_SettingPetBar_Quick = new Com_SettingPetBar();
        m_Com_SettingPetBar_Quick.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_SettingPetBar_Magic = new Com_SettingPetBar();
        m_Com_SettingPetBar_Magic.InitGeneralObjects(objs[4] as ExportUI);
        // Runs last because OnInit puts the bar fields, which must already be created, into m_Bar.
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        // OnClear runs first, then each bar is cleared and released, so InitGeneralObjects must
        // run again before SetData or OnUpdate.
        OnClear();
        collector = null;
        m_Com_SettingPetBar_Vital.ClearGeneralObjects();
        m_Com_SettingPetBar_Vital = null;
        m_Com_SettingPetBar_Atk.ClearGeneralObjects();
        m_Com_SettingPetBar_Atk = null;
        m_Com_SettingPetBar_Tgh.ClearGeneralObjects();
        m_Com_SettingPetBar_Tgh = null;
        m_Com_SettingPetBar_Quick.ClearGeneralObjects();
        m_Com_SettingPetBar_Quick = null;
        m_Com_SettingPetBar_Magic.ClearGeneralObjects();
        m_Com_SettingPetBar_Magic = null;
    }
}
