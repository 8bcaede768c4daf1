/// <summary>
/// Binds one attribute row of the create-role form (a subtract button, a value label and an add
/// button) from a prefab's ReferenceCollector. The parts are taken by position from ReferenceMap,
/// and ClearGeneralObjects drops them again. The row has no logic of its own: Com_CreateRoleInfo
/// attaches the button listeners and writes the label.
/// </summary>
public class Com_CreateAttributes : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/createrolepanel/com_createattributes.prefab";

    public ReferenceCollector collector;

    public CustomButton m_Btn_Subtract;
    public TMPro.TextMeshProUGUI m_Txt_Value;
    public CustomButton m_Btn_Add;
    private void OnInit() { }
    private void OnClear() { }
    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        // Without a ReferenceCollector on the object nothing is bound and every field stays null.
        if (c != null) { this.InitGeneralObjects(c); }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // ReferenceMap entries must be in this order (subtract, value, add); a wrong type at a
        // position gives null through the as cast.
        this.m_Btn_Subtract = objs[0] as CustomButton;
        this.m_Txt_Value = objs[1] as TMPro.TextMeshProUGUI;
        this.m_Btn_Add = objs[2] as CustomButton;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Btn_Subtract = null;
        this.m_Txt_Value = null;
        this.m_Btn_Add = null;
    }
}
