/// <summary>
/// Binds a prefab's reference collector to a subtract button, a slider and an add button, taken
/// from ReferenceMap at positions 0, 1 and 2, so the prefab's reference order must match these
/// fields. OnInit runs after binding and OnClear before the references are dropped; both are empty
/// here. GetResPath returns the prefab path.
/// </summary>
public class Com_Element : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/createrolepanel/com_element.prefab";

    public ReferenceCollector collector;

    public CustomButton m_Btn_Subtract;
    public UnityEngine.UI.Slider m_Sld_Element;
    public CustomButton m_Btn_Add;
    private void OnInit() { }
    private void OnClear() { }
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
        this.m_Btn_Subtract = objs[0] as CustomButton;
        this.m_Sld_Element = objs[1] as UnityEngine.UI.Slider;
        this.m_Btn_Add = objs[2] as CustomButton;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Btn_Subtract = null;
        this.m_Sld_Element = null;
        this.m_Btn_Add = null;
    }
}
