//------------------------------------------------------------
// Desc: ui代码生成工具自动生成的代码
//------------------------------------------------------------
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public partial class Com_PetRefRandom : IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petrefrandom.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Show;
    public Com_RefRandomItem m_Com_RefRandomSelf;
    public Com_RefRandomItem m_Com_RefRandomNew;
    public Toggle m_Tog_Continuous;
    public CustomButton m_Btn_Setting;
    public Com_TipBtn m_Com_TipBtn;
    public CustomButton m_Btn_Replace;
    public GameObject m_Obj_Refinement;
    public CustomButton m_Btn_Refinement;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_Cancel;
    /// <summary>
    /// Target popup; OnInit opens it from the setting button, and SetData and OnUpdate pass data
    /// and frame updates on to it.
    /// </summary>
    public Com_PetReRandomTips m_Com_PetReRandomTips;

    public string GetResPath()
    {
        return RESPATH;
    }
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
        // Slots 0 to 11 are read by fixed position: nested widgets are built from ExportUI entries
        // and plain references are cast with as, so a mismatched slot type yields null.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Obj_Show = objs[0] as GameObject;
        m_Com_RefRandomSelf = new Com_RefRandomItem();
        m_Com_RefRandomSelf.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_RefRandomNew = new Com_RefRandomItem();
        m_Com_RefRandomNew.InitGeneralObjects(objs[2] as ExportUI);
        m_Tog_Continuous = objs[3] as Toggle;
        m_Btn_Setting = objs[4] as CustomButton;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[5] as ExportUI);
        m_Btn_Replace = objs[6] as CustomButton;
        m_Obj_Refinement = objs[7] as GameObject;
        m_Btn_Refinement = objs[8] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[9] as ExportUI);
        m_Btn_Cancel = objs[10] as CustomButton;
        // The nested popup is created and initialised before OnInit runs, because OnInit's
        // setting-button listener refers to its collector.
        m_Com_PetReRandomTips = new Com_PetReRandomTips();
        m_Com_PetReRandomTips.InitGeneralObjects(objs[11] as ExportUI);
        // Runs last: OnInit reads the cost from config and attaches listeners to the buttons
        // assigned above.
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        // OnClear runs while the fields are still set, which lets it kill any pending reroll timer
        // before the references are released.
        OnClear();
        collector = null;
        m_Obj_Show = null;
        m_Com_RefRandomSelf.ClearGeneralObjects();
        m_Com_RefRandomSelf = null;
        m_Com_RefRandomNew.ClearGeneralObjects();
        m_Com_RefRandomNew = null;
        m_Tog_Continuous = null;
        m_Btn_Setting = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_Replace = null;
        m_Obj_Refinement = null;
        m_Btn_Refinement = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Cancel = null;
        // Clearing the popup also clears and releases its five bars.
        m_Com_PetReRandomTips.ClearGeneralObjects();
        m_Com_PetReRandomTips = null;
    }
}
