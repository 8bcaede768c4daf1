/*
 * Shows a ten-slot grid of techniques and keeps track of one highlighted slot. InitGeneralObjects
 * builds the ten Com_Tech children from reference-map slots 0–9, then OnInit copies them into an
 * array so SetData can index them. SetData binds each slot to the matching entry of magic.techs
 * and highlights a slot whose TechId matches the passed info. Slot clicks go through one shared
 * handler that moves the highlight and forwards the tech to the stored callback.
 */
using DG.Tweening;
using Hotfix;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Com_BattlePlayerTech : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battleplayertech.prefab";

    public ReferenceCollector collector;

    // 0
    public Com_Tech m_Com_Tech1;

    // 1
    public Com_Tech m_Com_Tech2;

    // 2
    public Com_Tech m_Com_Tech3;

    // 3
    public Com_Tech m_Com_Tech4;

    // 4
    public Com_Tech m_Com_Tech5;

    // 5
    public Com_Tech m_Com_Tech6;

    // 6
    public Com_Tech m_Com_Tech7;

    // 7
    public Com_Tech m_Com_Tech8;

    // 8
    public Com_Tech m_Com_Tech9;

    // 9
    public Com_Tech m_Com_Tech10;

    /// <summary>
    /// Replaced on every SetData. It may be null, because the click handler invokes it with ?.
    /// </summary>
    Action<Proto_TechData> m_Callback;
    /// <summary>
    /// Array index i holds m_Com_Tech(i+1), matching reference-map slot i.
    /// </summary>
    Com_Tech[] m_Com_Techs;
    /// <summary>
    /// The slot currently highlighted, or null when none is.
    /// </summary>
    Com_Tech m_Select;

    void OnInit()
    {
        // OnInit is called only after all ten fields are assigned, so the array never captures
        // null placeholders from this class.
        m_Com_Techs = new Com_Tech[10];
        m_Com_Techs[0] = m_Com_Tech1;
        m_Com_Techs[1] = m_Com_Tech2;
        m_Com_Techs[2] = m_Com_Tech3;
        m_Com_Techs[3] = m_Com_Tech4;
        m_Com_Techs[4] = m_Com_Tech5;
        m_Com_Techs[5] = m_Com_Tech6;
        m_Com_Techs[6] = m_Com_Tech7;
        m_Com_Techs[7] = m_Com_Tech8;
        m_Com_Techs[8] = m_Com_Tech9;
        m_Com_Techs[9] = m_Com_Tech10;
    }

    void OnClear()
    {
        m_Callback = null;
        m_Com_Techs = null;
        m_Select = null;
    }
    #region 外部接口
    // 取得窗口资源路径
    public string GetResPath()
    {
        return RESPATH;
    }

    // 初始化组件（由gameobject获取组件）
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    // 初始化组件
    // 由外部通过代码的形式绑定,主要用于复合组件的形式
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var refMap = collector.ReferenceMap;
        this.m_Com_Tech1 = new Com_Tech();
        m_Com_Tech1.InitGeneralObjects(refMap[0] as ExportUI);
        this.m_Com_Tech2 = new Com_Tech();
        m_Com_Tech2.InitGeneralObjects(refMap[1] as ExportUI);
        this.m_Com_Tech3 = new Com_Tech();
        m_Com_Tech3.InitGeneralObjects(refMap[2] as ExportUI);
        this.m_Com_Tech4 = new Com_Tech();
        m_Com_Tech4.InitGeneralObjects(refMap[3] as ExportUI);
        this.m_Com_Tech5 = new Com_Tech();
        m_Com_Tech5.InitGeneralObjects(refMap[4] as ExportUI);
        this.m_Com_Tech6 = new Com_Tech();
        m_Com_Tech6.InitGeneralObjects(refMap[5] as ExportUI);
        this.m_Com_Tech7 = new Com_Tech();
        m_Com_Tech7.InitGeneralObjects(refMap[6] as ExportUI);
        this.m_Com_Tech8 = new Com_Tech();
        m_Com_Tech8.InitGeneralObjects(refMap[7] as ExportUI);
        this.m_Com_Tech9 = new Com_Tech();
        m_Com_Tech9.InitGeneralObjects(refMap[8] as ExportUI);
        this.m_Com_Tech10 = new Com_Tech();
        m_Com_Tech10.InitGeneralObjects(refMap[9] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        this.m_Com_Tech1.ClearGeneralObjects();
        this.m_Com_Tech1 = null;
        this.m_Com_Tech2.ClearGeneralObjects();
        this.m_Com_Tech2 = null;
        this.m_Com_Tech3.ClearGeneralObjects();
        this.m_Com_Tech3 = null;
        this.m_Com_Tech4.ClearGeneralObjects();
        this.m_Com_Tech4 = null;
        this.m_Com_Tech5.ClearGeneralObjects();
        this.m_Com_Tech5 = null;
        this.m_Com_Tech6.ClearGeneralObjects();
        this.m_Com_Tech6 = null;
        this.m_Com_Tech7.ClearGeneralObjects();
        this.m_Com_Tech7 = null;
        this.m_Com_Tech8.ClearGeneralObjects();
        this.m_Com_Tech8 = null;
        this.m_Com_Tech9.ClearGeneralObjects();
        this.m_Com_Tech9 = null;
        this.m_Com_Tech10.ClearGeneralObjects();
        this.m_Com_Tech10 = null;
    }

    #endregion
    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    public void SetData(string uid, MagicData magic, Action<Proto_TechData> _callback, Proto_TechData info)
    {
        // The old highlight is cleared before rebinding, so a slot selected on a previous call
        // does not stay lit.
        if (m_Select != null)
        {
            m_Select.SetSelect(false);
        }
        m_Select = null;
        SetVisible(true);
        m_Callback = _callback;

        // magic.techs must have at least ten entries or the loop throws. Null entries are passed
        // to the slot as they are.
        Proto_TechData[] techs = magic.techs;
        for (int i = 0; i < 10; i++)
        {
            Proto_TechData techData = techs[i];
            // Copies i into a fresh local each iteration. A closure over the for variable itself
            // would see 10 after the loop and index past the array.
            int idx = i;
            m_Com_Techs[i].SetData(uid, magic, techData, (_magic, tech) =>
            {
                if (m_Select != null)
                {
                    m_Select.SetSelect(false);
                }
                m_Select = m_Com_Techs[idx];
                m_Select.SetSelect(true);
                m_Callback?.Invoke(tech);
            });
            // Preselection does not invoke the callback. For example, if info.TechId is 5 and slot
            // 3 holds a tech with TechId 5, slot 3 is lit and stored as m_Select. A null info or a
            // null slot tech skips the check.
            if (info != null)
            {
                if (techData != null)
                {
                    if (info.TechId == techData.TechId)
                    {
                        m_Select = m_Com_Techs[i];
                        m_Select.SetSelect(true);
                    }
                }
            }

        }
    }
}
