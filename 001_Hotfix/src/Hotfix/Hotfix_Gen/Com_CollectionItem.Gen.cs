/*
 * Binds a collection-item view by position to the references in its prefab's ReferenceCollector.
 * Slot 0 builds a nested item component from an ExportUI, and slot 1 is the name text. Binding
 * ends with OnInit. Clearing runs OnClear first, then clears the nested component and drops all
 * references.
 */
using UnityEngine;

public partial class Com_CollectionItem: IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/collectionpanel/com_collectionitem.prefab";
    public ReferenceCollector collector;
    public Com_Item m_Com_Item;
    public TMPro.TextMeshProUGUI m_Txt_Name;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        // Without a collector, nothing is bound and OnInit is not run.
        if(collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects((objs[0] as ExportUI));
        m_Txt_Name = (objs[1] as TMPro.TextMeshProUGUI) ;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Name = null;
    }
}
