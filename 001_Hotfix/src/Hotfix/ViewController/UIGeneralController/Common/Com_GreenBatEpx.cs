/*
 * Drives a progress bar built on the Slider of the collector's object. m_Txt_Value shows either a
 * count over a maximum or a percentage.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class Com_GreenBatEpx : IUIGeneral
{
    private UnityEngine.UI.Slider m_Slider;
    public ReferenceCollector collector = null; public const string RESPATH = "assets/res/prefabs/ui/common/com_greenbatepx.prefab";
    
    public UnityEngine.GameObject m_Obj_Fill; public TMPro.TextMeshProUGUI m_Txt_Value; 
    /// <summary>
    /// min is the current value, so SetData(30, 100) fills 30 of 100 and shows 30/100. A max of -1
    /// means maxed out, which gives a full bar and the text MAX.
    /// </summary>
    public void SetData(long min, long max)
    {
        m_Slider.minValue = 0;
        if (max!=-1)
        {
            m_Slider.maxValue = max;
            m_Slider.value = min;
            m_Txt_Value.text = string.Format("{0}/{1}",min,max);
        }
        else
        {
            m_Slider.maxValue =1;
            m_Slider.value = 1;
            m_Txt_Value.text = "MAX";
        }
    }

    public void SetPersentsData(float min,float max)
    {
        m_Slider.minValue = 0;
        m_Slider.maxValue = max;
        m_Slider.value = min;
        // Shows the ratio with two decimals, so 1 and 3 give 33.33%. Float division by zero does
        // not throw.
        m_Txt_Value.text = (min / max * 100f).ToString("F2") + "%";
    }

    void OnInit()
    {
        m_Slider = collector.gameObject.GetComponent<Slider>();
        // Passes (0, 0.5) for both anchor arguments of the fill rect, once at init.
        m_Obj_Fill.GetComponent<RectTransform>().SetAnchorAndPreservePosition(new UnityEngine.Vector2(0, 0.5f),new UnityEngine.Vector2(0f,0.5f));
    }

    void OnClear()
    {
        m_Slider = null;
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
        var col_objs = collector.ReferenceMap;
        m_Obj_Fill = col_objs[0] as UnityEngine.GameObject;
        m_Txt_Value = col_objs[1] as TMPro.TextMeshProUGUI;
        
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        
        m_Obj_Fill = null;m_Txt_Value = null;
    }
}
