/// <summary>
/// Binds the five references of a blind box prefab by their position in the collector's
/// ReferenceMap: a click object, an open image, a nested Com_Item, a tips object and a name text.
/// GetResPath returns the prefab path, and ClearGeneralObjects clears the nested item before
/// dropping every reference.
/// </summary>
public class Com_BlindBox : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/com_blindbox.prefab";
	public ReferenceCollector collector;
	public UnityEngine.GameObject m_Obj_Click;
	public UnityEngine.UI.Image m_Img_Open;
	public Com_Item m_Com_Item;
	public UnityEngine.GameObject m_Obj_Tips;
	public TMPro.TextMeshProUGUI m_Txt_ItemName;

    public string GetResPath() {
        return RESPATH;
    }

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
	    	m_Obj_Click = objs[0] as UnityEngine.GameObject;
	m_Img_Open = objs[1] as UnityEngine.UI.Image;
	// The nested item gets its own wrapper bound from its ExportUI entry, so it is cleared through
	// that wrapper.
	m_Com_Item = new Com_Item();
	m_Com_Item.InitGeneralObjects(objs[2] as ExportUI);
	m_Obj_Tips = objs[3] as UnityEngine.GameObject;
	m_Txt_ItemName = objs[4] as TMPro.TextMeshProUGUI;
	    }

    public void ClearGeneralObjects()
    {
        collector = null;
		m_Obj_Click = null;
		m_Img_Open = null;
		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		m_Obj_Tips = null;
		m_Txt_ItemName = null;
	}
}
