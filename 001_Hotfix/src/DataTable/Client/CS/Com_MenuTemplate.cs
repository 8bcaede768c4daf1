/*
 * Binds a menu entry's selection marker and label from a ReferenceCollector and picks up the
 * CustomToggle on the collector's own GameObject. SetNmae then writes the label text.
 */
using cfg.Common;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class Com_MenuTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/gm/com_menutemplate.prefab";
    
    // @Component
    public ReferenceCollector collector;
    public GameObject m_Obj_Select;
    public TMPro.TextMeshProUGUI m_Txt_Text;
    public CustomToggle m_Toggle;
    
    void OnInit()
    {
        // The toggle comes from a component lookup rather than the reference map, so it is null if
        // the collector's object carries no CustomToggle.
        m_Toggle = collector.GetComponent<CustomToggle>();
    }

    void OnClear()
    { }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Slot 0 must be a GameObject and slot 1 the text, because a type mismatch yields null
        // fields instead of an error.
        m_Obj_Select = objs[0] as GameObject;
        m_Txt_Text = objs[1] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Select = null;
        m_Txt_Text = null;
    }

    public void SetNmae(string name)
    {
        m_Txt_Text.text = name;
    }
}
