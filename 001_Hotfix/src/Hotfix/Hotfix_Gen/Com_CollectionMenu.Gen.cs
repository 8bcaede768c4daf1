/*
 * Binds a collection-menu entry's name text, level text and working marker to slots 0, 1 and 2 of
 * its prefab's ReferenceCollector, then runs OnInit. Clearing calls OnClear before dropping every
 * reference. The slot order must match the order of the prefab's collector list, because a
 * mismatched slot makes its field null.
 */
using UnityEngine;

public partial class Com_CollectionMenu: IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/collectionpanel/com_collectionmenu.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_Level;
    public GameObject m_Obj_Working;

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
        m_Txt_Name = (objs[0] as TMPro.TextMeshProUGUI) ;
        m_Txt_Level = (objs[1] as TMPro.TextMeshProUGUI) ;
        m_Obj_Working = (objs[2] as GameObject) ;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        m_Obj_Working = null;
    }
}
