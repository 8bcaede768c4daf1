/*
 * Binds one row of a family list prefab to a Proto_FamilyListInfo record and reports clicks on the
 * row by its index. InitGeneralObjects pulls the row's widgets out of the ReferenceCollector by
 * fixed slot, then hooks the row's own CustomButton. SetData must run after that to fill the texts
 * and store the index and callback, and ClearGeneralObjects drops the callback and all widget
 * references.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Com_FamilyListTemplate : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familylisttemplate.prefab";

	public ReferenceCollector collector;

	public TextMeshProUGUI m_Txt_Id;

	public TextMeshProUGUI m_Txt_Name;

	public TextMeshProUGUI m_Txt_Level;

	public TextMeshProUGUI m_Txt_PresonNum;

	public TextMeshProUGUI m_Txt_President;

	public TextMeshProUGUI m_Txt_Liveness;

	public Image m_Img_Line;

	private int m_Index;

	private System.Action<int> m_Action;

	public CustomButton m_Button;

    public Proto_FamilyListInfo m_Info;

    /// <summary>
    /// The button is looked up on the collector's own GameObject, so the row root itself is the
    /// clickable area; collector must already be assigned.
    /// </summary>
    private void OnInit()
	{
		m_Button = collector.GetComponent<CustomButton>();
		m_Button.onClick.AddListener(new UnityAction(OnClickBtnCallback));
	}

	private void OnClear()
	{
		m_Action = null;
	}

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/familypanel/com_familylisttemplate.prefab";
	}

	/// <summary>
	/// Does nothing when the object has no ReferenceCollector, leaving every widget field null.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
		if (component != null)
		{
			InitGeneralObjects(component);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		// Slots 0 to 6 must follow the prefab's reference order; a slot holding the wrong type
		// becomes null through the as cast.
		Object[] referenceMap = collector.ReferenceMap;
		m_Txt_Id = referenceMap[0] as TextMeshProUGUI;
		m_Txt_Name = referenceMap[1] as TextMeshProUGUI;
		m_Txt_Level = referenceMap[2] as TextMeshProUGUI;
		m_Txt_PresonNum = referenceMap[3] as TextMeshProUGUI;
		m_Txt_President = referenceMap[4] as TextMeshProUGUI;
		m_Txt_Liveness = referenceMap[5] as TextMeshProUGUI;
		m_Img_Line = referenceMap[6] as Image;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Txt_Id = null;
		m_Txt_Name = null;
		m_Txt_Level = null;
		m_Txt_PresonNum = null;
		m_Txt_President = null;
		m_Txt_Liveness = null;
		m_Img_Line = null;
	}

	public void SetData(Proto_FamilyListInfo info, int index, System.Action<int> action)
	{
        m_Index = index;
		m_Action = action;
        m_Info = info;
		m_Txt_Id.text = info.Id.ToString();
		m_Txt_Name.text = info.Name;
		m_Txt_Level.text = info.Level.ToString();
		// Shows current over maximum members, e.g. Num 12 and Maxnum 30 give "12/30".
		m_Txt_PresonNum.text = string.Format("{0}/{1}", info.Num, info.Maxnum);
		m_Txt_President.text = info.PresidentName;
		m_Txt_Liveness.text = info.Active.ToString();
	}

	private void OnClickBtnCallback()
	{
        m_Action?.Invoke(m_Index);
    }
}
