/*
 * Binds a collection-status view to slots 0, 1 and 2 of its prefab's ReferenceCollector: the
 * status text, the working object and the idle object. OnInit runs after binding. Clearing calls
 * OnClear and then drops every reference. The slot order must match the order of the prefab's
 * collector list, because a wrong type in a slot leaves its field null.
 */
using UnityEngine;

public partial class Com_CollectionStatus: IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/collectionpanel/com_collectionstatus.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Status;
    public GameObject m_Obj_Working;
    public GameObject m_Obj_Idle;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        // If the object has no collector, nothing is bound and OnInit is skipped.
        if(collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Status = (objs[0] as TMPro.TextMeshProUGUI) ;
        m_Obj_Working = (objs[1] as GameObject) ;
        m_Obj_Idle = (objs[2] as GameObject) ;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Status = null;
        m_Obj_Working = null;
        m_Obj_Idle = null;
    }
}
