/*
 * Middle-layer UI panel with no repel rules. It only supplies its prefab path and keeps or drops
 * the ReferenceCollector handed to it through IUIGeneral.
 */
using UnityEngine;

/// <summary>
/// GM 宠物特效（GM 工具面板的宠物特效按钮打开）
/// </summary>
public class GMPetEffectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/gm/gmpeteffectpanel.prefab";

    public ReferenceCollector collector;

    public GMPetEffectPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None) { }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // A GameObject without a ReferenceCollector leaves the stored collector unchanged instead
        // of clearing it.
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
