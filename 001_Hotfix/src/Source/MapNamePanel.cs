using System;
using TMPro;
using UnityEngine;

/// <summary>
/// 屏幕中间短暂显示的一行名字（进入战斗时的“偷袭”“被偷袭”），几秒后自动关闭
/// </summary>
public class MapNamePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapnamepanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Name;

    #region [Interface] - Auto-generated method. DO NOT EDIT.
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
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
        m_Txt_Name = objs[0] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_Name = null;
    }
    #endregion [Interface] - Auto-generated method. DO NOT EDIT.

    private const float ShowSeconds = 2f;
    private string m_Name;
    private IDisposable m_CloseAction;

    public MapNamePanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None) {}

    public void Open(string name)
    {
        m_Name = name;
        if (eUIState == EUIState.Open)
        {
            OnShow();
        }
        else
        {
            Open();
        }
    }

    protected override void OnShow()
    {
        m_Txt_Name.text = m_Name;
        m_CloseAction?.Dispose();
        m_CloseAction = CommonUtils.DelaySecondDoAction(ShowSeconds, Close);
    }

    protected override void OnDestroy()
    {
        m_CloseAction?.Dispose();
        m_CloseAction = null;
        m_Name = null;
    }
}
