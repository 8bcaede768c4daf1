/*
 * Shows one selectable badge icon. SetData loads the icon sprite and stores an index plus an
 * Action<int>. Clicking the badge's own CustomButton invokes that action with the stored index.
 * The owner calls SetSelect to show or hide the highlight image.
 */
using System;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI组件 - Com_FamilyBadgeTemplate
/// </summary>
public class Com_FamilyBadgeTemplate : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familybadgetemplate.prefab";
    /// <summary>
    /// 引用映射表
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 成员 - Img_Icon
    /// </summary>
    public Image m_Img_Icon;
    /// <summary>
    /// 成员 - Img_Select
    /// </summary>
    public Image m_Img_Select;

    private Action<int> m_action;
    public int m_Index;
    public CustomButton m_Button;

    private void OnInit()
    {
        // The button comes from the collector's own GameObject, not from ReferenceMap. This
        // requires collector to be assigned already, which InitGeneralObjects does before calling
        // OnInit.
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        // Once the action is cleared, the null-conditional invoke in OnClickBtnCallback makes
        // further clicks do nothing.
        m_action = null;
    }

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Img_Icon = objs[0] as Image;
        this.m_Img_Select = objs[1] as Image;
        this.OnInit();
    }
    /// <summary>
    /// 清理游戏对象
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.OnClear();
        collector = null;
        this.m_Img_Icon = null;
        this.m_Img_Select = null;
        
    }

    public void SetData(string path, int index, Action<int> action)
    {
        m_Index = index;
        m_action = action;
        m_Img_Icon.LoadSpriteFromProject(path, null, false, true);
    }

    private void OnClickBtnCallback()
    {
        // Reports the index given to SetData; for example, a badge set up with index 3 calls
        // action(3).
        m_action?.Invoke(m_Index);
    }

    public void SetSelect(bool select)
    {
        m_Img_Select.gameObject.SetActive(select);
    }
}
