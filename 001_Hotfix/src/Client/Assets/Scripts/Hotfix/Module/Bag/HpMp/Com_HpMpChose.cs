/*
 * Binds a pooled row view that shows a Proto_HpFpInfo's Name, Level, Pile, Num and Max as text and
 * picks one of two background images by a type code. InitGeneralObjects must run before SetData,
 * because it fills every field by position from the collector's ReferenceMap and then takes the
 * Toggle from the collector's own object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_HpMpChose : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/com_hpmpchose.prefab";
    public ReferenceCollector collector;

    public Image m_Img_bgSingle;
    public Image m_Img_bgDouble;
    public TextMeshProUGUI m_Txt_name;
    public TextMeshProUGUI m_Txt_level;
    public TextMeshProUGUI m_Txt_num;
    public TextMeshProUGUI m_Txt_oneAdd;
    public TextMeshProUGUI m_Txt_limit;

    public Toggle toggle;

    private void OnInit()
    {
        // The Toggle sits on the same object as the ReferenceCollector rather than in its map, and
        // GetComponent returns null if that object has none.
        toggle = collector.gameObject.GetComponent<Toggle>();
    }

    private void OnClear()
    {
        toggle = null;
    }

    #region IUI

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
            InitGeneralObjects(com);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objs = collector.ReferenceMap;

        // Each index must match the entry order in the prefab's ReferenceMap. An entry of another
        // type becomes null through the as cast, and a map with fewer than seven entries throws.
        m_Img_bgSingle = objs[0] as Image;
        m_Img_bgDouble = objs[1] as Image;
        m_Txt_name = objs[2] as TextMeshProUGUI;
        m_Txt_level = objs[3] as TextMeshProUGUI;
        m_Txt_num = objs[4] as TextMeshProUGUI;
        m_Txt_oneAdd = objs[5] as TextMeshProUGUI;
        m_Txt_limit = objs[6] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;

        m_Img_bgSingle = null;
        m_Img_bgDouble = null;
        m_Txt_name = null;
        m_Txt_level = null;
        m_Txt_num = null;
        m_Txt_oneAdd = null;
        m_Txt_limit = null;
    }
    #endregion

    public void SetData(int bgType, Proto_HpFpInfo info)
    {
        m_Txt_name.text = info.Name;
        m_Txt_level.text = info.Level.ToString();
        m_Txt_num.text = info.Pile.ToString();
        m_Txt_oneAdd.text = info.Num.ToString();
        m_Txt_limit.text = info.Max.ToString();
        // Type 0 shows only the double background and 1 only the single one; any other value hides
        // both.
        m_Img_bgDouble.gameObject.SetActive(bgType == 0);
        m_Img_bgSingle.gameObject.SetActive(bgType == 1);
    }
}
