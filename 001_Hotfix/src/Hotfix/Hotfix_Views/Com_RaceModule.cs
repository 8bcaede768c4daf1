/*
 * Binds one race entry's button, race image and selection frame from slots 0, 1 and 2 of its
 * prefab's ReferenceCollector. It shows the entry bright or dimmed by tinting the image. Clearing
 * drops the references. A wrong type in a slot leaves that field null.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 种族克制界面的一个种族：按钮、选中框，亮/暗显示
/// </summary>
public class Com_RaceModule : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/racepanel/com_racemodule.prefab";

    public ReferenceCollector collector;
    public Button button;
    public Image m_Img_Race;
    public GameObject m_Obj_Select;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var col = collectorObj.GetComponent<ReferenceCollector>();
        // If the object has no collector, no field is bound.
        if (col != null)
        {
            InitGeneralObjects(col);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        button = objs[0] as Button;
        m_Img_Race = objs[1] as Image;
        m_Obj_Select = objs[2] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        button = null;
        m_Img_Race = null;
        m_Obj_Select = null;
    }

    public void ShowBright()
    {
        // White leaves the sprite's colours unchanged, because an Image tint multiplies them.
        m_Img_Race.color = Color.white;
    }

    public void ShowDark()
    {
        // Gray multiplies each colour channel by 0.5, dimming the race image.
        m_Img_Race.color = Color.gray;
    }
}
