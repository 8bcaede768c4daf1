/*
 * Binds one entry row from a prefab's ReferenceCollector, fills its name, description and icon
 * from a BeStrongerConfig, and on a click of its GoTo button sends the player to the config's
 * Gototarget through ItemManager before running a caller-supplied callback. InitGeneralObjects has
 * to run before SetData, because SetData writes to the fields it binds. ClearGeneralObjects drops
 * the callback, the config and every bound reference.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_BeStrongerChild : IUIGeneral
{
    public ReferenceCollector collector;

    public const string RESPATH = "assets/res/prefabs/ui/panels/strongerpanel/com_bestrongerchild.prefab";

    public Image m_Img_Icon;

    public TextMeshProUGUI m_Txt_Name;

    public TextMeshProUGUI m_Txt_Describe;

    public CustomButton m_Btn_GoTo;

    private void OnInit()
    {
        m_Btn_GoTo.onClick.AddListener(OnClickGoto);
    }

    private void OnClear()
    {
        m_BtnCallback = null;
        m_Config = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Reads slots 0 to 3 of the reference map in a fixed order that has to match the prefab; a
    /// slot of the wrong type becomes null through the as cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] referenceMap = collector.ReferenceMap;
        m_Img_Icon = referenceMap[0] as Image;
        m_Txt_Name = referenceMap[1] as TextMeshProUGUI;
        m_Txt_Describe = referenceMap[2] as TextMeshProUGUI;
        m_Btn_GoTo = referenceMap[3] as CustomButton;
        // Adds the click listener, so each instance should be bound once; binding it again would
        // attach OnClickGoto to the same button a second time.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Txt_Describe = null;
        m_Btn_GoTo = null;
    }

    private Action m_BtnCallback;

    private cfg.Other.BeStrongerConfig m_Config;


    public void SetData(cfg.Other.BeStrongerConfig config, Action action)
    {
        m_BtnCallback = action;
        m_Config = config;
        m_Txt_Name.text = config.Name;
        m_Txt_Describe.text = config.Describe;
        m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/CommonIconResource/" + config.Icon + ".png", null, false, true).SetNativeSize(true);
    }

    private void OnClickGoto()
    {
        // Navigation runs before the callback. StrongerPanel passes its Close method here, so the
        // panel closes only after the jump has been requested.
        Manager<ItemManager>.Instance.GoToSource(m_Config.Gototarget, -1);
        m_BtnCallback?.Invoke();
    }
}
