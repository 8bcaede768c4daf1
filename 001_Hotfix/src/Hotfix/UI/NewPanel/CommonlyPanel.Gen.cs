/*
 * Generated binding for the commonly-used panel. The close button comes from slot 0 of the
 * prefab's ReferenceCollector, and clearing drops both the button and the collector. A missing
 * collector, or a slot that is not a CustomButton, leaves the button null.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class CommonlyPanel : UIPanel, IUIGeneral
{
	public const string RESPATH = @"assets/res/prefabs/ui/panels/commonlypanel.prefab";

	public ReferenceCollector collector;
	public CustomButton m_Btn_Close;

	public string GetResPath()
	{
		return RESPATH;
	}

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if(referenceCollector != null)
            InitGeneralObjects(referenceCollector);
    }

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var Objects = collector.ReferenceMap;
		m_Btn_Close = Objects[0] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Close = null;
	}
}
