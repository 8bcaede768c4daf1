/*
 * A reward cell for the task panel that pairs a nested Com_PetAndItem, which shows the reward,
 * with an image that marks a first-time award. The owning panel sets both public fields directly.
 */
using TMPro;
using UnityEngine;
using UnityEngine.TextCore;
using UnityEngine.UI;

public class Com_TaskAwardItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/com_taskawarditem.prefab";
    public ReferenceCollector collector;
    //Com_PetAndItem
    public Com_PetAndItem m_Com_PetAndItem;
    public Image m_Img_First;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        // Slot 0 is a nested ExportUI that gets its own component instance, so ClearGeneralObjects
        // has to clear that nested component before dropping the reference.
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[0] as ExportUI);
        m_Img_First = objs[1] as Image;
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Img_First = null;
    }
}
