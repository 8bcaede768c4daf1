/*
 * Binds the prefab's two buttons from its ReferenceCollector, then on each show wires both to
 * Close. The constructor places the panel on the top layer with Closable for both repel settings.
 */
using UnityEngine;

/// <summary>
/// 属性克制说明(地水火风相克图)：角色信息和战斗界面的属性按钮打开，点背景或关闭按钮关掉
/// </summary>
public class ElementRestrainTipPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/racepanel/elementrestraintippanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // An object without a ReferenceCollector leaves the buttons unset.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Map order is the contract: entry 0 is the background button and entry 1 the close
        // button; an entry that is not a CustomButton becomes null.
        m_Btn_Bg = objs[0] as CustomButton;
        m_Btn_Close = objs[1] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
    }

    public ElementRestrainTipPanel() : base(EUILayer.Top, EUIRepelType.Closable, EUIRepelType.Closable)
    {
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
    }
}
