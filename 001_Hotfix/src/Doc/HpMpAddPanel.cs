/*
 * Binds the panel's prefab to typed fields. GetResPath gives the prefab path. InitGeneralObjects
 * fills each view field from the ReferenceCollector's ReferenceMap by fixed position and wraps
 * nested exported widgets in new component objects. ClearGeneralObjects releases all of them,
 * clearing each nested component before dropping it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using cfg;
using Google.Protobuf.Collections;
using Newtonsoft.Json;
using UnityEngine.Rendering;
using UnityEngine.Networking;

public partial class HpMpAddPanel : UIPanel ,IUIGeneral
{
    /// <summary>
    /// hp/mpadd
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/hpmpaddpanel.prefab";

    /// <summary>
    /// Collector the fields were read from; it stays null until InitGeneralObjects runs.
    /// </summary>
    public ReferenceCollector collector = null;

    public UnityEngine.UI.Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public CustomToggle m_Tog_BackPack;
    public CustomToggle m_Tog_ShareStore;
    public LoopGridScroll m_GRoll_ItemList;
    public Com_Item m_Com_Item;
    public CustomButton m_Btn_Notice;
    public GameObject m_Obj_Hp;
    public Com_RoleBar m_Com_RoleHpBar;
    public Com_RoleBar m_Com_RoleMpBar;
    public TMPro.TextMeshProUGUI m_Txt_ItemName;
    public TMPro.TextMeshProUGUI m_Txt_Describe;
    public TMPro.TextMeshProUGUI m_Txt_Effect;
    public Com_RoleBar m_Com_AddHpTotle;
    public Com_RoleBar m_Com_AddMpTotle;
    public CustomButton m_Btn_Cut;
    public CustomButton m_Btn_Add;
    public CustomButton m_Btn_Max;
    public TMPro.TextMeshProUGUI m_Txt_UseNum;
    public UnityEngine.UI.Slider m_USld_Chose;
    public TMPro.TextMeshProUGUI m_Txt_GetNum;
    public CustomButton m_Btn_Use;
    public Com_Currency m_Currency;
    /// <summary>
    /// Gives the prefab path the UI system loads this panel from.
    /// </summary>
    public string GetResPath() 
    {
        return RESPATH;
    }
    
    /// <summary>
    /// A GameObject without a ReferenceCollector leaves every field unset and reports nothing.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects( collector);
        }
    }
    /// <summary>
    /// Positions must match the prefab's reference order exactly; an 'as' cast gives null rather
    /// than throwing when an entry has another type, so a shifted index shows up later as a null
    /// field.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as UnityEngine.UI.Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = objs[3] as GameObject;
        m_Tog_Tab_1 = objs[4] as CustomToggle;
        m_Tog_Tab_2 = objs[5] as CustomToggle;
        m_Tog_Tab_3 = objs[6] as CustomToggle;
        m_Tog_Tab_4 = objs[7] as CustomToggle;
        m_Tog_Tab_5 = objs[8] as CustomToggle;
        // Nested widgets get fresh wrapper objects on every call and bind themselves from their
        // own ExportUI entry.
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_Default = objs[10] as GameObject;
        m_Tog_BackPack = objs[11] as CustomToggle;
        m_Tog_ShareStore = objs[12] as CustomToggle;
        m_GRoll_ItemList = objs[13] as LoopGridScroll;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[14] as ExportUI);
        m_Btn_Notice = objs[15] as CustomButton;
        m_Obj_Hp = objs[16] as GameObject;
        m_Com_RoleHpBar = new Com_RoleBar();
        m_Com_RoleHpBar.InitGeneralObjects(objs[17] as ExportUI);
        m_Com_RoleMpBar = new Com_RoleBar();
        m_Com_RoleMpBar.InitGeneralObjects(objs[18] as ExportUI);
        m_Txt_ItemName = objs[19] as TMPro.TextMeshProUGUI;
        m_Txt_Describe = objs[20] as TMPro.TextMeshProUGUI;
        m_Txt_Effect = objs[21] as TMPro.TextMeshProUGUI;
        m_Com_AddHpTotle = new Com_RoleBar();
        m_Com_AddHpTotle.InitGeneralObjects(objs[22] as ExportUI);
        m_Com_AddMpTotle = new Com_RoleBar();
        m_Com_AddMpTotle.InitGeneralObjects(objs[23] as ExportUI);
        m_Btn_Cut = objs[24] as CustomButton;
        m_Btn_Add = objs[25] as CustomButton;
        m_Btn_Max = objs[26] as CustomButton;
        m_Txt_UseNum = objs[27] as TMPro.TextMeshProUGUI;
        m_USld_Chose = objs[28] as UnityEngine.UI.Slider;
        m_Txt_GetNum = objs[29] as TMPro.TextMeshProUGUI;
        m_Btn_Use = objs[30] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[31] as ExportUI);
    }

    /// <summary>
    /// Must follow InitGeneralObjects, because it calls ClearGeneralObjects on each nested wrapper,
    /// which would fail on a null field.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Tog_BackPack = null;
        m_Tog_ShareStore = null;
        m_GRoll_ItemList = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Btn_Notice = null;
        m_Obj_Hp = null;
        m_Com_RoleHpBar.ClearGeneralObjects();
        m_Com_RoleHpBar = null;
        m_Com_RoleMpBar.ClearGeneralObjects();
        m_Com_RoleMpBar = null;
        m_Txt_ItemName = null;
        m_Txt_Describe = null;
        m_Txt_Effect = null;
        m_Com_AddHpTotle.ClearGeneralObjects();
        m_Com_AddHpTotle = null;
        m_Com_AddMpTotle.ClearGeneralObjects();
        m_Com_AddMpTotle = null;
        m_Btn_Cut = null;
        m_Btn_Add = null;
        m_Btn_Max = null;
        m_Txt_UseNum = null;
        m_USld_Chose = null;
        m_Txt_GetNum = null;
        m_Btn_Use = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
}
