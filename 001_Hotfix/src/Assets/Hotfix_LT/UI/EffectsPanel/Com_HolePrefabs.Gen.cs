/*
 * Binds the halo list item's UI references from its ReferenceCollector by fixed position: the
 * select marker, name text, lock marker and in-use marker at indexes 0 to 3. After binding, it
 * calls OnInit. ClearGeneralObjects calls OnClear before nulling the references, so the other half
 * of the class can still reach them while clearing.
 */
using UnityEngine;

public partial class Com_HolePrefabs: IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/com_holeprefabs.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Select;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Lock;
    public GameObject m_Obj_Use;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        // Without a ReferenceCollector on the object, nothing is bound and OnInit is not called.
        if(collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Obj_Select = (objs[0] as GameObject) ;
        m_Txt_Name = (objs[1] as TMPro.TextMeshProUGUI) ;
        m_Obj_Lock = (objs[2] as GameObject) ;
        m_Obj_Use = (objs[3] as GameObject) ;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Select = null;
        m_Txt_Name = null;
        m_Obj_Lock = null;
        m_Obj_Use = null;
    }
}
