/*
 * Wraps the pet animation prefab, which holds a halo image and a nested character-display widget
 * taken from ReferenceMap slots 0 and 1. ToCharacterDisplayer hands the nested display to the
 * character-rendering code in a UICharacterUINodes. Clearing also clears the nested widget.
 */
using UnityEngine;
using UnityEngine.UI;

public class Com_PetAnimator : IUIGeneral
{
    //GeneratedCodeBegin
    //GeneratedCodeEnd

    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_petanimator.prefab";

    public ReferenceCollector collector;

    public Image m_Img_Halo;
    public Com_UICharacterDisplay m_Com_UICharacterDisplay;

    /// <summary>
    /// Each call returns a new node object with only uiCharacterDisplay set, pointing at this
    /// wrapper's display. Called before InitGeneralObjects, it carries null.
    /// </summary>
    public UICharacterUINodes ToCharacterDisplayer()
    {
        UICharacterUINodes uNodes = new UICharacterUINodes();
        uNodes.uiCharacterDisplay = m_Com_UICharacterDisplay;
        return uNodes;
    }

    #region 模板方法

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Unlike the other widgets there is no OnInit step. Binding only reads the two slots, and the
    /// nested display binds its own references.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        {
            var objs = collector.ReferenceMap;
            m_Img_Halo = objs[0] as Image;
            m_Com_UICharacterDisplay = new Com_UICharacterDisplay();
            m_Com_UICharacterDisplay.InitGeneralObjects(objs[1] as ExportUI);
        }
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Img_Halo = null;
        m_Com_UICharacterDisplay.ClearGeneralObjects();
        m_Com_UICharacterDisplay = null;
    }

    #endregion
}
