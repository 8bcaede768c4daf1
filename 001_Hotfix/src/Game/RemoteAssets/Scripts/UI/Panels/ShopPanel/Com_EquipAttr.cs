using TMPro;

public class Com_EquipAttr : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_equipattr.prefab";
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_Up;
    public UnityEngine.GameObject m_Obj_Down;
    public TextMeshProUGUI m_Txt_Attr;
    private int m_AttrValue;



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
        m_Obj_Up = objs[0] as UnityEngine.GameObject;
        m_Obj_Down = objs[1] as UnityEngine.GameObject;
        m_Txt_Attr = objs[2] as TextMeshProUGUI;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Obj_Up = null;
        this.m_Obj_Down = null;
        this.m_Txt_Attr = null;
    }

    private void OnInit()
    {

    }

    private void OnClear()
    {
        m_AttrValue = 0;
    }
    #endregion [Interface] - Auto-generated method. DO NOT EDIT.

    public bool SetData(int min, int max)
    {
        bool hasAttr = min != 0 || max != 0;
        collector.gameObject.SetActive(hasAttr);
        string minAttr;
        if (min > 0)
        {
            minAttr = string.Format("+{0}", min);
        }
        else
        {
            minAttr = string.Format("{0}", min);
        }

        string maxAttr;
        if (max > 0)
        {
            maxAttr = string.Format("+{0}", max);
        }
        else
        {
            maxAttr = string.Format("{0}", max);
        }

        if (min == max)
        {
            m_Txt_Attr.text = minAttr;
        }
        else
        {
            m_Txt_Attr.text = minAttr + "~" + maxAttr;
        }
        return hasAttr;
    }

    public bool SetRealEquip(int value, int modify = 0, int compareValue = 0)
    {
        m_AttrValue = value;
        if (value != 0)
        {
            if (modify == 0)
            {
                m_Txt_Attr.text = value.ToString();
            }
            else
            {
                var num = value - 100;
                m_Txt_Attr.text = num > 0 ? string.Format("+{0}%", num) : string.Format("{0}%", num);
            }

            if (compareValue != 0)
            {
                m_Obj_Up.SetActive(value > compareValue);
                m_Obj_Down.SetActive(value < compareValue);
            }
            else
            {
                m_Obj_Up.SetActive(false);
                m_Obj_Down.SetActive(false);
            }
            collector.gameObject.SetActive(true);
            return true;
        }
        else
        {
            collector.gameObject.SetActive(false);
            return false;
        }
    }
}
