using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Image = UnityEngine.UI.Image;

/// <summary>
/// Com_RoleBar
/// </summary>
public class Com_RoleBar : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_rolebar.prefab";
    public ReferenceCollector collector;
    
    public TextMeshProUGUI m_Txt_Title;
    public Slider m_USld_Slider;
    public GameObject m_Obj_Fill;
    public TextMeshProUGUI m_Txt_Value;

    #region 内部方法
    private void OnInit()
    {
        m_Obj_Fill.GetComponent<RectTransform>()
            .SetAnchorAndPreservePosition(new Vector2(0f, 0.5f),new Vector2(0, 0.5f));
    }
    private void OnClear()
    {
        
    }
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// 用于通用控件显示脚本
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

	public void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;

        UnityEngine.Object[] objs = collector.ReferenceMap;

        // 默认顺序拖拽
	    m_Txt_Title = objs[0] as TextMeshProUGUI;
	    m_USld_Slider = objs[1] as Slider;
	    m_Obj_Fill = objs[2] as GameObject;
	    m_Txt_Value = objs[3] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        
        m_Txt_Title = null;
        m_USld_Slider = null;
        m_Obj_Fill = null;
        m_Txt_Value = null;
    }

    #endregion

    //此文件的特殊代码需要另起类文件编写，如需给此文件增加值、方法时，请先行修改模板文件！
    #region 附加方法
    public void SetData(int min, int max)
    {
        m_USld_Slider.minValue = 0;
        m_USld_Slider.maxValue = max;
        m_USld_Slider.value = min;
        m_Txt_Value.text = $"{min}/{max}";
    }
    #endregion
}
