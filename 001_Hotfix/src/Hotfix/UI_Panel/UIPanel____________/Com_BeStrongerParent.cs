/*
 * A sub-category header row that switches between expanded and collapsed. A click flips m_Expand
 * and relabels the button. On expand it reports its row index and the config's SubId to the expand
 * callback; on collapse it runs the collapse callback. SetData and SetCallback fill the row's data
 * and its callbacks separately. SetExpand changes only the flag and the label, so the owner can
 * collapse a row without firing any callback.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_BeStrongerParent : IUIGeneral
{
    public ReferenceCollector collector;

    public const string RESPATH = "assets/res/prefabs/ui/panels/strongerpanel/com_bestrongerparent.prefab";

    public Image m_Img_Icon;

    public TextMeshProUGUI m_Txt_Name;

    public TextMeshProUGUI m_Txt_Describe;

    public CustomButton m_Btn_Expand;

    private void OnInit()
    {
        m_Btn_Expand.onClick.AddListener(OnClickExpand);
    }

    private void OnClear()
    {
        m_ExpandCallback = null;
        m_UnExpandCallback = null;
        m_Config = null;
        m_Expand = false;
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

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] referenceMap = collector.ReferenceMap;
        m_Img_Icon = referenceMap[0] as Image;
        m_Txt_Name = referenceMap[1] as TextMeshProUGUI;
        m_Txt_Describe = referenceMap[2] as TextMeshProUGUI;
        m_Btn_Expand = referenceMap[3] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Txt_Describe = null;
        m_Btn_Expand = null;
    }

    private Action<int,int> m_ExpandCallback;

    private Action m_UnExpandCallback;

    private cfg.Other.BeStrongerSubConfig m_Config;

    private bool m_Expand;

    private int m_Index;

    /// <summary>
    /// index is the row's slot in the owner's list, and it comes back as the first argument of the
    /// expand callback.
    /// </summary>
    public void SetData(cfg.Other.BeStrongerSubConfig config,int index)
    {
        m_Config = config;
        m_Index = index;

        m_Txt_Name.text = config.SubName;
        m_Txt_Describe.text = config.SubDescribe;
        m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/CommonIconResource/" + config.SubIcon + ".png", null, false, true).SetNativeSize(true);
    }

    public void SetCallback(Action<int,int> expandaction,Action unexAction)
    {
        m_ExpandCallback = expandaction;
        m_UnExpandCallback = unexAction;
    }

    /// <summary>
    /// The state is flipped first, so the branch below sees the new value. For example, a collapsed
    /// row becomes expanded, and the expand callback receives (m_Index, SubId).
    /// </summary>
    private void OnClickExpand()
    {
        SetExpand(!m_Expand);
        if (m_Expand)
        {
            m_ExpandCallback?.Invoke(m_Index,m_Config.SubId);
        }
        else
        {
            m_UnExpandCallback?.Invoke();
        }
    }

    /// <summary>
    /// Fires no callbacks. StrongerPanel uses it to collapse rows silently. The label shows the
    /// collapse text while expanded and the expand text while collapsed.
    /// </summary>
    public void SetExpand(bool expand)
    {
        m_Expand = expand;
        m_Btn_Expand.Title.text = m_Expand ? "收 起" : "展 开";
    }
}
