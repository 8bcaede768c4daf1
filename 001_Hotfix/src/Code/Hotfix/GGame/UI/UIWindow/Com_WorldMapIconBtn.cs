/*
 * Drives one world-map marker made from a prefab. InitGeneralObjects binds its parts by position
 * from the collector's reference list. SetWorldMapInfo then fills the name, colour and icon from a
 * map config entry and keeps its coordinates and type. CheckIconActive shows or hides the marker
 * for the current zoom. Binding must happen first, because the other two methods use the bound
 * fields and the collector.
 */
using Elravex;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using cfg.Map;
using TMPro;

public class Com_WorldMapIconBtn :IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/worldmappanel/com_worldmapiconbtn.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Main;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    public RectTransform m_selfRect;
    public CustomButton m_button;
    public bool isShow;
    private int m_x;
    private int m_y;
    
    private int m_type;
    /// <summary>
    /// Takes the rect and the button from the collector's own object, and runs at the end of
    /// binding so both are set together with the references.
    /// </summary>
    private void OnInit()
    {
        m_selfRect = ((Component)collector).GetComponent<RectTransform>();
        m_button = ((Component)collector).GetComponent<CustomButton>();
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
        UnityEngine.Object[] objs = collector.ReferenceMap;
        // Slots are read by position, so the prefab's reference list must keep this order: main
        // object, icon image, name text.
        m_Obj_Main = objs[0] as GameObject;
        m_Img_Icon = objs[1] as Image;
        m_Txt_Name = objs[2] as TextMeshProUGUI;
        OnInit();
    }
    
    public  void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
    }
    
    public int X { get { return m_x; } } 
    public int Y { get { return m_y; } } 
    public void SetWorldMapInfo(WorldMapInfoConfig rInfo)
    {
        m_x = rInfo.X;
        m_y = rInfo.Y;
        m_type = rInfo.Type;
        // Types 0 and 1 get one name colour and every other type gets the other; these two types
        // also stay visible longer in CheckIconActive.
        if (m_type == 0 || m_type == 1)
        {
            m_Txt_Name.text = string.Format("<color=#FF6362>{0}</color>",rInfo.Name);
        }
        else
        {
            m_Txt_Name.text = string.Format("<color=#FFF500>{0}</color>",rInfo.Name);
        }
        
        // The sprite path is built from the type number, so type 3 loads m3.png from the world-map
        // atlas folder.
        m_Img_Icon.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/worldmap/m{0}.png",rInfo.Type), null, false, true);
        m_Txt_Name.gameObject.SetActive(true);
    }

    /// <summary>
    /// There are three zoom bands. At 85 or more every marker shows; from normalZoom up to that,
    /// only types 0 and 1 show; below normalZoom only type 0 shows. For example, with normalZoom 50
    /// and zoom 60, type 1 shows and type 2 hides.
    /// </summary>
    public void CheckIconActive(float rZoom,int normalZoom,bool flg = true)
    {
        if (rZoom >= 85)
        {
            collector.gameObject.SetActive(true);
            return;
        }
        
        if (rZoom >= normalZoom)
        {
            if (m_type == 0 || m_type == 1)
            {
                collector.gameObject.SetActive(true);
            }
            else
            {
                collector.gameObject.SetActive(false);
            }

            return;
        }

        if (m_type == 0)
        {
            collector.gameObject.SetActive(true);
        }
        else
        {
            collector.gameObject.SetActive(false);
        }
    }
}
