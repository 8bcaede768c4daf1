/// <summary>
/// Holds only the ReferenceCollector of the role-heads prefab. Binding and clearing just set and
/// drop that reference, around empty init and clear hooks.
/// </summary>
public class Com_CreateRoleHeads : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/createrolepanel/com_createroleheads.prefab";

    public ReferenceCollector collector;

    private void OnInit() { }
    private void OnClear() { }
    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        // Objects without a ReferenceCollector are ignored and collector stays null.
        if (c != null) { this.InitGeneralObjects(c); }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
    }
}
