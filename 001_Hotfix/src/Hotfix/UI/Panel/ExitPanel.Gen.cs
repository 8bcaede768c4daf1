/*
 * Generated binding for the exit panel. The back button comes from slot 0 and the exit button from
 * slot 1 of the prefab's ReferenceCollector. Clearing drops both buttons and the collector. If the
 * object has no collector, nothing is bound, and a slot holding another type leaves its button
 * null.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class ExitPanel : UIPanel, IUIGeneral
{
	public const string RESPATH = @"assets/res/prefabs/ui/panels/exitpanel.prefab";

	public ReferenceCollector collector;
	public CustomButton m_Btn_Back;
	public CustomButton m_Btn_Exit;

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
		m_Btn_Back = Objects[0] as CustomButton;
		m_Btn_Exit = Objects[1] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Back = null;
		m_Btn_Exit = null;
	}
}
