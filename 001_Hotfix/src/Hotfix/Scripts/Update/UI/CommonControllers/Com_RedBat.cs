/*
 * Shows a value against a maximum as a slider with matching text. The slider is taken from the
 * collector's root object during initialization, and the fill rect is re-anchored at that point.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RedBat : IUIGeneral
{
    UnityEngine.UI.Slider m_Slider;

    public const string RESPATH = "assets/res/prefabs/ui/common/com_redbat.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_Fill;
    public TMPro.TextMeshProUGUI m_Txt_Value;

    public void SetData(int min, int max)
    {
        // The minimum is fixed at 0 and the first argument becomes the value. SetData(30, 100)
        // fills 30 of 100 and shows "30/100".
        m_Slider.minValue = 0;
        m_Slider.maxValue = max;
        m_Slider.value = min;
        m_Txt_Value.text = $"{min}/{max}";
    }

    #region 模板方法

    private void OnInit()
    {
        // The slider must sit on the collector root; SetData uses it without a check.
        m_Slider = collector.gameObject.GetComponent<UnityEngine.UI.Slider>();
#region 事件绑定


#endregion

#region 其他代码



#endregion

        // Both anchors of the fill rect are given (0, 0.5) through SetAnchorAndPreservePosition,
        // once per initialization.
        EnumerationExtensions.SetAnchorAndPreservePosition(m_Obj_Fill.GetComponent<RectTransform>(), new Vector2(0.0f, 0.5f), new Vector2(0.0f, 0.5f));
    }

    private void OnClear()
    {
        m_Slider = null;
#region 事件清理


#endregion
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

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;


        m_Obj_Fill = null;
        m_Txt_Value = null;
    }


#endregion

}
