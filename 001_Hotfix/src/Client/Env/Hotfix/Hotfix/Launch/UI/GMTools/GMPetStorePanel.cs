/*
 * Middle-layer GM panel with no repel rules. It exposes its prefab path and stores or clears the
 * ReferenceCollector given through IUIGeneral.
 */
using UnityEngine;

/// <summary>
/// GM 宠物商店（GM 工具面板的宠物商店按钮打开）
/// </summary>
public class GMPetStorePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/gm/gmpetstorepanel.prefab";

    public ReferenceCollector collector;

    public GMPetStorePanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None) { }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, the call is a no-op and any earlier collector
        // stays.
        ReferenceCollector com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
            InitGeneralObjects(com);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
    }
}
