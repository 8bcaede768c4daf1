/*
 * Shows a pet's reset count over one of three colored images chosen by that count, and shows the
 * count in a tip on click. SetData stores the count for the click handler. The click listener is
 * added in OnInit and removed in OnClear, through the Button on the collector root.
 */
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RefinementNumIcon : IUIGeneral
{
    int m_Count;

    public const string RESPATH = "assets/res/prefabs/ui/common/com_refinementnumicon.prefab";

    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_Orange;
    public UnityEngine.UI.Image m_Img_Purple;
    public UnityEngine.UI.Image m_Img_Blue;
    public TMPro.TextMeshProUGUI m_Txt_Value;

    void OnClick()
    {
        // The tip shows the count from the last SetData call, or 0 before any call.
        Manager<NotifyManager>.Instance.Tip($"当前洗档{m_Count}次", false);
    }

    public void SetData(Proto_PetInfo info)
    {
        m_Count = info.PetResetTime;
        var time = info.PetResetTime;
        // The ranges split the count so exactly one image is active: orange for 400 or more,
        // purple for 200 to 399, blue below 200. For example, 250 shows purple.
        m_Img_Orange.gameObject.SetActive(time >= 400);
        m_Img_Purple.gameObject.SetActive(time >= 200 && time < 400);
        m_Img_Blue.gameObject.SetActive(time < 200);
        m_Txt_Value.text = time.ToString();
    }

    #region 模板方法

    private void OnInit()
    {
        // The Button has to be on the collector root; the listener is attached to it here.
        collector.gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
#region 事件绑定



#endregion

#region 其他代码



#endregion
    }

    private void OnClear()
    {
        // This runs before ClearGeneralObjects nulls collector, since it reads the collector. It
        // removes every listener on that Button, not only OnClick.
        collector.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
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
        m_Img_Orange = referenceMap[0] as UnityEngine.UI.Image;
        m_Img_Purple = referenceMap[1] as UnityEngine.UI.Image;
        m_Img_Blue = referenceMap[2] as UnityEngine.UI.Image;
        m_Txt_Value = referenceMap[3] as TMPro.TextMeshProUGUI;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;


        m_Img_Orange = null;
        m_Img_Purple = null;
        m_Img_Blue = null;
        m_Txt_Value = null;
    }


#endregion

}
