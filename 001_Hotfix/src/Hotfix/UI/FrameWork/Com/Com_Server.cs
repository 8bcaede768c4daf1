/*
 * Drives one server entry in the route-selection list. InitGeneralObjects binds the prefab's
 * references by position and sets up the toggle and status markers. SetData then fills the entry
 * with a server's name, its status marker and its list index. When the toggle turns on, the stored
 * callback receives that index. ClearGeneralObjects drops these references again, so SetData only
 * works between an init and a clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class Com_Server : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/routeselectpanel/com_server.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Select;
    public GameObject m_Obj_StatusGreen;
    public GameObject m_Obj_StatusOrange;
    public GameObject m_Obj_StatusRed;
    public GameObject m_Obj_StatusGrey;
    public CustomToggle Button;
    System.Action<int> m_Callback;
    GameObject[] m_Hots;
    GameObject m_SelectHot;
    public int m_Index;
    /// <summary>
    /// Status markers are ordered so that GameServerInfo.hot indexes them directly: 0 is grey, 1
    /// green, 2 orange and 3 red.
    /// </summary>
    void OnInit()
    {
        Button = collector.GetComponent<CustomToggle>();
        Button.onValueChanged.AddListener(OnClickBtn);
        m_Hots = new GameObject[4];
        m_Hots[0] = m_Obj_StatusGrey;
        m_Hots[1] = m_Obj_StatusGreen;
        m_Hots[2] = m_Obj_StatusOrange;
        m_Hots[3] = m_Obj_StatusRed;
        m_SelectHot = null;
    }
    void OnClear()
    {
        m_Callback = null;
        Button = null;
        m_SelectHot = null;
        m_Hots = null;
    }
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Map slots are positional: 0 is the selection image and 1 to 4 are the green, orange, red
        // and grey markers, so the prefab's collector must keep this order.
        m_Img_Select = objs[0] as Image;
        m_Obj_StatusGreen = objs[1] as GameObject;
        m_Obj_StatusOrange = objs[2] as GameObject;
        m_Obj_StatusRed = objs[3] as GameObject;
        m_Obj_StatusGrey = objs[4] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Select = null;
        m_Obj_StatusGreen = null;
        m_Obj_StatusOrange = null;
        m_Obj_StatusRed = null;
        m_Obj_StatusGrey = null;
    }

    void OnClickBtn(bool ison)
    {
        // Only the switch to on reports the index; turning the toggle off calls nothing.
        if (ison)
        {
            m_Callback?.Invoke(m_Index);
        }
    }
    public void SetData(GameServerInfo info, int index, System.Action<int> _callback)
    {
        m_Index = index;
        m_Callback = _callback;
        // Hides the marker left by the previous SetData so that only one status shows when the
        // entry is reused. hot must be 0 to 3, or indexing m_Hots throws.
        if (m_SelectHot != null)
        {
            m_SelectHot.SetActive(false);
        }

        m_SelectHot = m_Hots[info.hot];
        m_SelectHot.SetActive(true);
        Button.SetTitle(info.name);
    }
}
