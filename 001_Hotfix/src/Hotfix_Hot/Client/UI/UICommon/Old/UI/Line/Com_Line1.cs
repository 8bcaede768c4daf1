/*
 * Wires up the com_line1 prefab's left and right objects as a common UI piece. InitGeneralObjects
 * fills them from the prefab's ReferenceCollector, and ClearGeneralObjects releases them.
 */
using UnityEngine;

public class Com_Line1 : IUIGeneral
{
    #region 需要UI并组件的代码
    public ReferenceCollector collector;
	public GameObject m_Obj_left;
	public GameObject m_Obj_Right;
    public const string RESPATH = "assets/res/prefabs/ui/common/com_line1.prefab";
    #endregion

    #region 生命周期

    void OnInit()
	{
	}
	void OnClear()
	{
    }

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
			InitGeneralObjects(collector);
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		Object[] objects = collector.ReferenceMap;
		// ReferenceMap must list the left object at index 0 and the right at 1. An entry of
		// another type becomes null.
		m_Obj_left = objects[0] as GameObject;
		m_Obj_Right = objects[1] as GameObject;

		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;

		m_Obj_left =null;
		m_Obj_Right =null;
	}
	#endregion
}
