/*
 * Mana bar view. It binds the fill object and the value text from ReferenceCollector slots 0 and 1
 * and takes the Slider from the collector's own object. SetData sets the slider range from 0 to
 * the maximum, places the value and writes it as "value/max" text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 蓝条（魔法值）：与 Com_RedBat 同样的进度条与“当前/最大”文字
/// </summary>
public class Com_BlueBat : IUIGeneral
{
    UnityEngine.UI.Slider m_Slider;

    public const string RESPATH = "assets/res/prefabs/ui/common/com_bluebat.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_Fill;
    public TMPro.TextMeshProUGUI m_Txt_Value;

    /// <summary>
    /// min is used as the current value. For example, SetData(30, 120) fills a quarter of the bar
    /// and shows 30/120.
    /// </summary>
    public void SetData(int min, int max)
    {
        m_Slider.minValue = 0;
        m_Slider.maxValue = max;
        m_Slider.value = min;
        m_Txt_Value.text = $"{min}/{max}";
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
        var referenceMap = collector.ReferenceMap;
        m_Obj_Fill = referenceMap[0] as GameObject;
        m_Txt_Value = referenceMap[1] as TMPro.TextMeshProUGUI;
        // The slider comes from the collector's own object, not from a slot.
        m_Slider = this.collector.gameObject.GetComponent<Slider>();
    }

    public void ClearGeneralObjects()
    {
        m_Slider = null;
        collector = null;
        m_Obj_Fill = null;
        m_Txt_Value = null;
    }
}
