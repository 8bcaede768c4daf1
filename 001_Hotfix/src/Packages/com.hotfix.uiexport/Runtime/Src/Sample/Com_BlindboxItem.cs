/// <summary>
/// Binds a blind box item prefab by position in ReferenceMap: entry 0 is a nested Com_Item wrapped
/// and bound from its ExportUI, then a name text and a mask image. Clearing releases the nested
/// item's bindings before dropping the references.
/// </summary>
public class Com_BlindboxItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/com_blindboxitem.prefab";
	public ReferenceCollector collector;
	public Com_Item m_Com_Item;
	public TMPro.TextMeshProUGUI m_Txt_Name;
	public UnityEngine.UI.Image m_Img_Mask;

    public string GetResPath() {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
		var objs = collector.ReferenceMap;
	    	m_Com_Item = new Com_Item();
	m_Com_Item.InitGeneralObjects(objs[0] as ExportUI);
	m_Txt_Name = objs[1] as TMPro.TextMeshProUGUI;
	m_Img_Mask = objs[2] as UnityEngine.UI.Image;
	    }

    public void ClearGeneralObjects()
    {
        collector = null;
		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		m_Txt_Name = null;
		m_Img_Mask = null;
	}
}
