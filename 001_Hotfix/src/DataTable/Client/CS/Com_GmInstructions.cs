/*
 * Drives one entry of a GM command list: it binds the name and code texts, hooks the CustomButton
 * on the collector's own GameObject, and on click hands the stored config and assembled command
 * string back to the caller. InitGeneralObjects must run before SetData, because SetData writes to
 * the bound texts. SetData must run before a click has any callback to invoke.
 */
using System;
using cfg.Common;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using cfg.Gm;

public class Com_GmInstructions : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/gm/com_gminstructions.prefab";

    // @Component
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_Code;

    private CustomButton m_Button;
    private Action<GmCommandConfig, string> m_Callback;
    private GmCommandConfig m_Config;
    private string m_Code;
    
    
    void OnInit()
    {
        m_Button = collector.gameObject.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtn);
    }

    void OnClear()
    {
        m_Button = null;
        m_Config = null;
        m_Callback = null;
    }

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
        m_Txt_Name = objs[0] as TMPro.TextMeshProUGUI;
        m_Txt_Code = objs[1] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Name = null;
        m_Txt_Code = null;
    }

    private void OnClickBtn()
    {
        // The null-conditional call makes a click before SetData, or after ClearGeneralObjects, do
        // nothing.
        m_Callback?.Invoke(m_Config, m_Code);
    }

    public void SetData(GmCommandConfig config, Action<GmCommandConfig, string> _callback)
    {
        m_Callback = _callback;
        m_Txt_Name.text = config.Name;
        // Appends each non-empty Arg1 to Arg5 after one space and skips empty slots. For example,
        // Command "additem" with Arg1 "1001", an empty Arg2 and Arg3 "5" gives "additem 1001 5".
        string code = config.Command;
        if (!string.IsNullOrEmpty(config.Arg1))
        {
            code += " " + config.Arg1;
        }
        if (!string.IsNullOrEmpty(config.Arg2))
        {
            code += " " + config.Arg2;
        }
        if (!string.IsNullOrEmpty(config.Arg3))
        {
            code += " " + config.Arg3;
        }
        if (!string.IsNullOrEmpty(config.Arg4))
        {
            code += " " + config.Arg4;
        }
        if (!string.IsNullOrEmpty(config.Arg5))
        {
            code += " " + config.Arg5;
        }

        m_Txt_Code.text = code;
        // The same assembled string is kept so the click callback receives exactly what is
        // displayed.
        m_Code = code;
        m_Config = config;
    }
}
