/*
 * A three-level "become stronger" panel. The left column holds one toggle per main category. The
 * right column holds sub-category header rows, and each header can expand into entry rows placed
 * directly beneath it. Rows are cloned from the template widgets bound in InitGeneralObjects,
 * cached in dictionaries and reused on later refreshes; they are hidden, not destroyed. OnShow
 * builds the main toggles and turns the first one on, which fills the right column through
 * RefreshParent. Expanding a header goes through ExpandCallback, and clicking an entry navigates
 * to its target and closes the panel.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Other;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StrongerPanel : UIPanel ,IUIGeneral
{
    public ReferenceCollector collector;

    public const string RESPATH = "assets/res/prefabs/ui/panels/strongerpanel/strongerpanel.prefab";

    public CustomButton m_Btn_Close;

    public TextMeshProUGUI m_Txt_Title;

    public GameObject m_Obj_TabList;

    public CustomToggle m_Tog_Tab_1;

    public CustomToggle m_Tog_Tab_2;

    public CustomToggle m_Tog_Tab_3;

    public CustomToggle m_Tog_Tab_4;

    public CustomToggle m_Tog_Tab_5;

    public Com_Mulit m_Com_Mulit;

    public GameObject m_Obj_Default;

    public Com_PageToggle m_Com_PageToggle;

    public ScrollRect m_URollv_Left;

    public ScrollRect m_URollv_Right;

    public Com_BeStrongerParent m_Com_BeStrongerParent;

    public Com_BeStrongerChild m_Com_BeStrongerChild;

    public Com_Currency m_Currency;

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
        UnityEngine.Object[] referenceMap = collector.ReferenceMap;
        m_Btn_Close = referenceMap[0] as CustomButton;
        m_Txt_Title = referenceMap[1] as TextMeshProUGUI;
        m_Obj_TabList = referenceMap[2] as GameObject;
        m_Tog_Tab_1 = referenceMap[3] as CustomToggle;
        m_Tog_Tab_2 = referenceMap[4] as CustomToggle;
        m_Tog_Tab_3 = referenceMap[5] as CustomToggle;
        m_Tog_Tab_4 = referenceMap[6] as CustomToggle;
        m_Tog_Tab_5 = referenceMap[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(referenceMap[8] as ExportUI);
        m_Obj_Default = referenceMap[9] as GameObject;
        m_Com_PageToggle = new Com_PageToggle();
        m_Com_PageToggle.InitGeneralObjects(referenceMap[10] as ExportUI);
        m_URollv_Left = referenceMap[11] as ScrollRect;
        m_URollv_Right = referenceMap[12] as ScrollRect;
        m_Com_BeStrongerParent = new Com_BeStrongerParent();
        m_Com_BeStrongerParent.InitGeneralObjects(referenceMap[13] as ExportUI);
        m_Com_BeStrongerChild = new Com_BeStrongerChild();
        m_Com_BeStrongerChild.InitGeneralObjects(referenceMap[14] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(referenceMap[15] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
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
        m_Com_PageToggle.ClearGeneralObjects();
        m_Com_PageToggle = null;
        m_URollv_Left = null;
        m_URollv_Right = null;
        m_Com_BeStrongerParent.ClearGeneralObjects();
        m_Com_BeStrongerParent = null;
        m_Com_BeStrongerChild.ClearGeneralObjects();
        m_Com_BeStrongerChild = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    /// <summary>
    /// Keyed by MainId.
    /// </summary>
    private Dictionary<int, Com_PageToggle> m_MainBtn;

    /// <summary>
    /// The parent and child caches below are keyed by position in the filtered config list, so the
    /// widget in slot i is rebound to whichever config is at i.
    /// </summary>
    private Dictionary<int, Com_BeStrongerParent> m_ParentBtn;

    private Dictionary<int, Com_BeStrongerChild> m_ChildBtn;

    /// <summary>
    /// Slot of the currently expanded header row, or -1 when no row is expanded.
    /// </summary>
    private int m_ExpandIndex = -1;

    public StrongerPanel():base(EUILayer.Normal)
    {

    }

    protected override void OnShow()
    {
        m_MainBtn = new Dictionary<int, Com_PageToggle>();
        m_ParentBtn = new Dictionary<int, Com_BeStrongerParent>();
        m_ChildBtn = new Dictionary<int, Com_BeStrongerChild>();
        // The close listener is attached on each show.
        m_Btn_Close.onClick.AddListener(Close);
        InitMainBtn();
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_MainBtn.Values)
        {
            item.ClearGeneralObjects();
        }
        m_MainBtn.Clear();
        m_MainBtn = null;
        foreach (var item in m_ParentBtn.Values)
        {
            item.ClearGeneralObjects();
        }
        m_ParentBtn.Clear();
        m_ParentBtn = null;
        foreach (var item in m_ChildBtn.Values)
        {
            item.ClearGeneralObjects();
        }
        m_ChildBtn.Clear();
        m_ChildBtn = null;
        m_ExpandIndex = -1;
    }

    /// <summary>
    /// Clones the template toggle into the left scroll content once for each MainId and reuses the
    /// clone if a MainId repeats. It needs at least one main config, because with none firstIndex
    /// stays -1 and the lookup at the end throws.
    /// </summary>
    private void InitMainBtn()
    {
        List<BeStrongerMainConfig> list = Manager<ConfigManager>.Instance.GetTbBeStrongerMainConfig().DataList;
        int firstIndex = -1;
        for (int i = 0; i < list.Count; i++)
        {
            int index = list[i].MainId;
            Com_PageToggle btn;
            if (m_MainBtn.ContainsKey(index))
            {
                btn = m_MainBtn[index];
            }
            else
            {
                btn = new Com_PageToggle();
                GameObject obj = UnityEngine.Object.Instantiate(m_Com_PageToggle.collector.gameObject, m_URollv_Left.content);
                btn.InitGeneralObjects(obj);

                m_MainBtn[index] = btn;
            }
            btn.SetName(list[i].MainName);
            btn.collector.gameObject.SetActive(true);
            // Runs on every value change, on or off, and each run rebuilds the right column for
            // this MainId.
            btn.Toggle.onValueChanged.AddListener(ison => {
                RefreshParent(index);
            });

            if (firstIndex==-1)
            {
                firstIndex = index;
            }
        }
        // Turning the first toggle on fires its listener, which fills the right column for the
        // first MainId.
        m_MainBtn[firstIndex].Toggle.IsOn = true;
    }

    /// <summary>
    /// Hides all entries, collapses and hides every header, then shows one header for each sub
    /// config with BelongTo equal to mainTypeId. For example, after a main with 5 subs, a main with
    /// 3 rebinds slots 0 to 2 and leaves slots 3 and 4 hidden.
    /// </summary>
    private void RefreshParent(int mainTypeId)
    {
        HideAllChild();
        foreach (var item in m_ParentBtn.Values)
        {
            item.SetExpand(false);
            item.collector.gameObject.SetActive(false);
        }
        List<BeStrongerSubConfig> list = Manager<ConfigManager>.Instance.GetTbBeStrongerSubConfig().DataList.FindAll(p => p.BelongTo == mainTypeId);
        for (int i = 0; i < list.Count; i++)
        {
            int Btnindex = i;
            Com_BeStrongerParent btn;
            BeStrongerSubConfig config = list[i];
            if (m_ParentBtn.ContainsKey(Btnindex))
            {
                btn = m_ParentBtn[Btnindex];
            }
            else
            {
                btn = new Com_BeStrongerParent();
                GameObject obj = UnityEngine.Object.Instantiate(m_Com_BeStrongerParent.collector.gameObject, m_URollv_Right.content);
                btn.InitGeneralObjects(obj);
                // The callbacks do not depend on the row's data, so they are set once when the row
                // is created.
                btn.SetCallback(ExpandCallback,HideAllChild);
                m_ParentBtn.Add(Btnindex, btn);
            }
            btn.SetData(config, Btnindex);
            btn.collector.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Collapses any other expanded header without firing callbacks. It then places the entries of
    /// subTypeId directly after the expanded header's sibling position. For example, a header at
    /// sibling index 2 with 3 entries puts them at indices 3, 4 and 5.
    /// </summary>
    private void ExpandCallback(int subBtnIndex,int subTypeId)
    {
        HideAllChild();
        if (m_ExpandIndex != -1 && m_ExpandIndex != subBtnIndex && m_ParentBtn.ContainsKey(m_ExpandIndex))
        {
            m_ParentBtn[m_ExpandIndex].SetExpand(false);
        }
        m_ExpandIndex = subBtnIndex;
        int position = m_ParentBtn[m_ExpandIndex].collector.transform.GetSiblingIndex();
        List<BeStrongerConfig> list = Manager<ConfigManager>.Instance.GetTbBeStrongerConfig().DataList.FindAll(p => p.BelongTo == subTypeId);
        for (int i = 0; i < list.Count; i++)
        {
            int Btnindex = i;
            Com_BeStrongerChild btn;
            BeStrongerConfig config = list[i];
            if (m_ChildBtn.ContainsKey(Btnindex))
            {
                btn = m_ChildBtn[Btnindex];
            }
            else
            {
                btn = new Com_BeStrongerChild();
                GameObject obj = UnityEngine.Object.Instantiate(m_Com_BeStrongerChild.collector.gameObject, m_URollv_Right.content);
                btn.InitGeneralObjects(obj);
                m_ChildBtn.Add(Btnindex, btn);
            }
            // The entry is moved before it is shown, so it appears under its header rather than at
            // the end of the list, where HideAllChild left it.
            btn.collector.transform.SetSiblingIndex(position + 1 + Btnindex);
            btn.SetData(config,Close);
            btn.collector.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Each hidden entry is also moved to the end of the content, so hidden rows never sit between
    /// headers and the sibling positions used in ExpandCallback stay valid.
    /// </summary>
    private void HideAllChild()
    {
        foreach (var item in m_ChildBtn.Values)
        {
            item.collector.gameObject.SetActive(false); 
            item.collector.transform.SetAsLastSibling();
        }
    }
}
