/*
 * Fills a star image and writes a now/total label for one attribute bar. References are bound by
 * position from a ReferenceCollector and released in ClearGeneralObjects.
 */
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Events;
using UnityEngine.EventSystems;

using TMPro;


//------------------------------------------------------------------------------
//------------------- ！！工具生成代码！！ ---------------------
//----------------------- ！！不要修改！！ ---------------------
//------------------------------------------------------------------------------

public class Com_AttributeBar : IUIGeneral
{
    public string GetResPath() { return RESPATH; }

    public const string RESPATH = "assets/res/prefabs/ui/common/com_attributebar.prefab";

    // 栏位 > 参考收集器
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Value;
    public Image m_Img_Value;
    public Image m_Img_star;
    #region Local Method
    public void SetData(int now, int total, int nowstat, int maxbase, int initStar, bool isShowStar = false)
    {
        // The fill covers the five steps below the total. For example, now 3 of 5 gives (5-2)/5 =
        // 0.6, and now equal to total gives 1; Unity's Image clamps results outside 0..1.
        m_Img_star.fillAmount = (5 - (total - now)) / 5f;
        m_Txt_Value.text = now + "/" + total;
    }
    #endregion

    #region interface
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector reference = collectorObj.GetComponent<ReferenceCollector>();
        if (reference != null)
        {
            InitGeneralObjects(reference);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Collector entries must be ordered text, bar image, star image, and an entry of another
        // type casts to null.
        m_Txt_Value = objs[0] as TextMeshProUGUI;
        m_Img_Value = objs[1] as Image;
        m_Img_star = objs[2] as Image;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Value = null;
        m_Img_Value = null;
        m_Img_star = null;
    }
    #endregion

    #region 脚本工具生成的代码
    private void OnInit ()
    {
    }

    private void OnClear ()
    {
    }
    #endregion
}
