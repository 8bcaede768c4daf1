/*
 * Lets the player share out a fixed budget of points over five attribute rows and four element
 * rows while creating a role. InitGeneralObjects binds the child rows and labels, then calls
 * OnInit, which builds the row arrays, resets the counts and wires each row's add and subtract
 * buttons. Every accepted button press moves one point between a row and the remaining budget,
 * then Refresh writes all counts back to the labels and sliders. The spent points plus the
 * remaining budget always add up to the total for each group.
 */
using TMPro;

public class Com_CreateRoleInfo : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/createrolepanel/com_createroleinfo.prefab";

    /// <summary>可分配的属性点（体力、力量、强度、速度、魔法）</summary>
    public const int TotalPropertyPoint = 20;
    /// <summary>可分配的元素点（地、水、火、风）</summary>
    public const int TotalElementsPoint = 10;

    public ReferenceCollector collector;

    public Com_CreateAttributes m_Com_CreateAttributes1;
    public Com_CreateAttributes m_Com_CreateAttributes2;
    public Com_CreateAttributes m_Com_CreateAttributes3;
    public Com_CreateAttributes m_Com_CreateAttributes4;
    public Com_CreateAttributes m_Com_CreateAttributes5;
    public TextMeshProUGUI m_Txt_PropertyPoint;
    public Com_Element m_Com_Element1;
    public Com_Element m_Com_Element2;
    public Com_Element m_Com_Element3;
    public Com_Element m_Com_Element4;
    public TextMeshProUGUI m_Txt_ElementsPoint;

    /// <summary>
    /// Points per attribute row, indexed like m_Attributes; OnInit replaces the array with a fresh
    /// zeroed one.
    /// </summary>
    public int[] Points = new int[5];
    public int[] Elements = new int[4];
    /// <summary>
    /// Unspent attribute points; the sum of Points plus this value stays TotalPropertyPoint.
    /// </summary>
    public int PropertyPoint { get; private set; }
    public int ElementsPoint { get; private set; }

    private Com_CreateAttributes[] m_Attributes;
    private Com_Element[] m_Elements;

    private void OnInit()
    {
        // Must run after InitGeneralObjects has filled the row fields, which is why OnInit is
        // called at the end of it.
        m_Attributes = new[] { m_Com_CreateAttributes1, m_Com_CreateAttributes2, m_Com_CreateAttributes3, m_Com_CreateAttributes4, m_Com_CreateAttributes5 };
        m_Elements = new[] { m_Com_Element1, m_Com_Element2, m_Com_Element3, m_Com_Element4 };
        Points = new int[5];
        Elements = new int[4];
        PropertyPoint = TotalPropertyPoint;
        ElementsPoint = TotalElementsPoint;
        for (int i = 0; i < m_Attributes.Length; i++)
        {
            // Copies the loop variable so each lambda keeps its own row index; capturing i
            // directly would give every button the final value 5.
            int idx = i;
            m_Attributes[i].m_Btn_Add.onClick.AddListener(() => ChangePoint(idx, 1));
            m_Attributes[i].m_Btn_Subtract.onClick.AddListener(() => ChangePoint(idx, -1));
        }
        for (int i = 0; i < m_Elements.Length; i++)
        {
            int idx = i;
            // Slider range matches the element budget, so a single element can show all 10 points.
            m_Elements[i].m_Sld_Element.maxValue = TotalElementsPoint;
            m_Elements[i].m_Btn_Add.onClick.AddListener(() => ChangeElement(idx, 1));
            m_Elements[i].m_Btn_Subtract.onClick.AddListener(() => ChangeElement(idx, -1));
        }
        Refresh();
    }

    private void OnClear()
    {
        m_Attributes = null;
        m_Elements = null;
    }

    private void ChangePoint(int index, int step)
    {
        // Add is refused when no budget is left, and subtract is refused when the row is already
        // at 0, so neither count can go negative.
        if (step > 0 && PropertyPoint <= 0) return;
        if (step < 0 && Points[index] <= 0) return;
        Points[index] += step;
        // For example, Points[2] = 3 with PropertyPoint = 5 and step +1 gives Points[2] = 4 and
        // PropertyPoint = 4.
        PropertyPoint -= step;
        Refresh();
    }

    private void ChangeElement(int index, int step)
    {
        if (step > 0 && ElementsPoint <= 0) return;
        if (step < 0 && Elements[index] <= 0) return;
        Elements[index] += step;
        // Same bookkeeping as ChangePoint, applied to the element budget of TotalElementsPoint.
        ElementsPoint -= step;
        Refresh();
    }

    private void Refresh()
    {
        // Rewrites every row and both remaining-point labels after each change, rather than only
        // the row that changed.
        for (int i = 0; i < m_Attributes.Length; i++)
            m_Attributes[i].m_Txt_Value.text = Points[i].ToString();
        for (int i = 0; i < m_Elements.Length; i++)
            m_Elements[i].m_Sld_Element.value = Elements[i];
        m_Txt_PropertyPoint.text = PropertyPoint.ToString();
        m_Txt_ElementsPoint.text = ElementsPoint.ToString();
    }

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) { this.InitGeneralObjects(c); }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Expected ReferenceMap order: 0–4 are attribute rows, 5 is the attribute-points label,
        // 6–9 are element rows, and 10 is the element-points label.
        this.m_Com_CreateAttributes1 = new Com_CreateAttributes();
        this.m_Com_CreateAttributes1.InitGeneralObjects(objs[0] as ExportUI);
        this.m_Com_CreateAttributes2 = new Com_CreateAttributes();
        this.m_Com_CreateAttributes2.InitGeneralObjects(objs[1] as ExportUI);
        this.m_Com_CreateAttributes3 = new Com_CreateAttributes();
        this.m_Com_CreateAttributes3.InitGeneralObjects(objs[2] as ExportUI);
        this.m_Com_CreateAttributes4 = new Com_CreateAttributes();
        this.m_Com_CreateAttributes4.InitGeneralObjects(objs[3] as ExportUI);
        this.m_Com_CreateAttributes5 = new Com_CreateAttributes();
        this.m_Com_CreateAttributes5.InitGeneralObjects(objs[4] as ExportUI);
        this.m_Txt_PropertyPoint = objs[5] as TextMeshProUGUI;
        this.m_Com_Element1 = new Com_Element();
        this.m_Com_Element1.InitGeneralObjects(objs[6] as ExportUI);
        this.m_Com_Element2 = new Com_Element();
        this.m_Com_Element2.InitGeneralObjects(objs[7] as ExportUI);
        this.m_Com_Element3 = new Com_Element();
        this.m_Com_Element3.InitGeneralObjects(objs[8] as ExportUI);
        this.m_Com_Element4 = new Com_Element();
        this.m_Com_Element4.InitGeneralObjects(objs[9] as ExportUI);
        this.m_Txt_ElementsPoint = objs[10] as TextMeshProUGUI;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        // Drops the row arrays first, then clears each child row before dropping its reference.
        OnClear();
        this.collector = null;
        this.m_Com_CreateAttributes1.ClearGeneralObjects();
        this.m_Com_CreateAttributes1 = null;
        this.m_Com_CreateAttributes2.ClearGeneralObjects();
        this.m_Com_CreateAttributes2 = null;
        this.m_Com_CreateAttributes3.ClearGeneralObjects();
        this.m_Com_CreateAttributes3 = null;
        this.m_Com_CreateAttributes4.ClearGeneralObjects();
        this.m_Com_CreateAttributes4 = null;
        this.m_Com_CreateAttributes5.ClearGeneralObjects();
        this.m_Com_CreateAttributes5 = null;
        this.m_Txt_PropertyPoint = null;
        this.m_Com_Element1.ClearGeneralObjects();
        this.m_Com_Element1 = null;
        this.m_Com_Element2.ClearGeneralObjects();
        this.m_Com_Element2 = null;
        this.m_Com_Element3.ClearGeneralObjects();
        this.m_Com_Element3 = null;
        this.m_Com_Element4.ClearGeneralObjects();
        this.m_Com_Element4 = null;
        this.m_Txt_ElementsPoint = null;
    }
}
