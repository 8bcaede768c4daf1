//------------------------------------------------------------
// Desc: ui代码生成工具自动生成的代码
//------------------------------------------------------------
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public partial class Com_PetSkill : IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petskill.prefab";
    /// <summary>
    /// Root reference collector; its ReferenceMap supplies every field below.
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// The ten item fields are copied into the m_Com_Skills array by OnInit in numeric order, so
    /// item N is shown at skill index N-1.
    /// </summary>
    public Com_PetSkillItem m_Com_PetSkillItem1;
    public Com_PetSkillItem m_Com_PetSkillItem2;
    public Com_PetSkillItem m_Com_PetSkillItem3;
    public Com_PetSkillItem m_Com_PetSkillItem4;
    public Com_PetSkillItem m_Com_PetSkillItem5;
    public Com_PetSkillItem m_Com_PetSkillItem6;
    public Com_PetSkillItem m_Com_PetSkillItem7;
    public Com_PetSkillItem m_Com_PetSkillItem8;
    public Com_PetSkillItem m_Com_PetSkillItem9;
    public Com_PetSkillItem m_Com_PetSkillItem10;
    /// <summary>
    /// Counter line that SetData fills with used skills over slot count.
    /// </summary>
    public TextMeshProUGUI m_Txt_Num;
    /// <summary>
    /// Drag image that SetData passes to every skill item.
    /// </summary>
    public Image m_Img_Drag;

    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// Entry point taking a GameObject; if the object has no ReferenceCollector, nothing is
    /// initialised and every field stays null.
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
        // Slots 0 to 9 must hold the ten item ExportUIs in display order, slot 10 the counter text
        // and slot 11 the drag image; the prefab's reference order has to match.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Com_PetSkillItem1 = new Com_PetSkillItem();
        m_Com_PetSkillItem1.InitGeneralObjects(objs[0] as ExportUI);
        m_Com_PetSkillItem2 = new Com_PetSkillItem();
        m_Com_PetSkillItem2.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_PetSkillItem3 = new Com_PetSkillItem();
        m_Com_PetSkillItem3.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_PetSkillItem4 = new Com_PetSkillItem();
        m_Com_PetSkillItem4.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_PetSkillItem5 = new Com_PetSkillItem();
        m_Com_PetSkillItem5.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_PetSkillItem6 = new Com_PetSkillItem();
        m_Com_PetSkillItem6.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_PetSkillItem7 = new Com_PetSkillItem();
        m_Com_PetSkillItem7.InitGeneralObjects(objs[6] as ExportUI);
        m_Com_PetSkillItem8 = new Com_PetSkillItem();
        m_Com_PetSkillItem8.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_PetSkillItem9 = new Com_PetSkillItem();
        m_Com_PetSkillItem9.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_PetSkillItem10 = new Com_PetSkillItem();
        m_Com_PetSkillItem10.InitGeneralObjects(objs[9] as ExportUI);
        // Plain references are cast with as, so a slot of the wrong type yields null here.
        m_Txt_Num = objs[10] as TextMeshProUGUI;
        m_Img_Drag = objs[11] as Image;
        // Runs only after all ten items exist, because OnInit copies their references into the
        // array.
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        // OnClear drops the array first; each item is then cleared and released, so the instance
        // must be initialised again before the next SetData.
        OnClear();
        collector = null;
        m_Com_PetSkillItem1.ClearGeneralObjects();
        m_Com_PetSkillItem1 = null;
        m_Com_PetSkillItem2.ClearGeneralObjects();
        m_Com_PetSkillItem2 = null;
        m_Com_PetSkillItem3.ClearGeneralObjects();
        m_Com_PetSkillItem3 = null;
        m_Com_PetSkillItem4.ClearGeneralObjects();
        m_Com_PetSkillItem4 = null;
        m_Com_PetSkillItem5.ClearGeneralObjects();
        m_Com_PetSkillItem5 = null;
        m_Com_PetSkillItem6.ClearGeneralObjects();
        m_Com_PetSkillItem6 = null;
        m_Com_PetSkillItem7.ClearGeneralObjects();
        m_Com_PetSkillItem7 = null;
        m_Com_PetSkillItem8.ClearGeneralObjects();
        m_Com_PetSkillItem8 = null;
        m_Com_PetSkillItem9.ClearGeneralObjects();
        m_Com_PetSkillItem9 = null;
        m_Com_PetSkillItem10.ClearGeneralObjects();
        m_Com_PetSkillItem10 = null;
        m_Txt_Num = null;
        m_Img_Drag = null;
    }
}
