/*
 * Represents one training page tab: a named, selectable entry, or an empty slot that offers a
 * purchase button when no page info is given. InitGeneralObjects maps four widgets and hooks both
 * the add button and the tab root's own CustomButton. SetData stores the page info, index and
 * callback; SetSelect swaps between the selected and unselected name texts.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Com_FamilyPointPageTemplate : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familypointpagetemplate.prefab";

	public ReferenceCollector collector;

	public Image m_Img_Select;

	public TextMeshProUGUI m_Txt_Name;

	public TextMeshProUGUI m_Txt_UnName;

	public CustomButton m_Btn_Add;

	private Proto_ExperiencePageInfo m_Info;

	private System.Action<int> m_Action;

	public int m_Index;

	public CustomButton m_Button;

	private void OnInit()
	{
		m_Btn_Add.onClick.AddListener(new UnityAction(OnClickAddCallback));
		m_Button = collector.GetComponent<CustomButton>();
		m_Button.onClick.AddListener(new UnityAction(OnClickBtnCallback));
	}

	private void OnClear()
	{
		m_Info = null;
		m_Action = null;
		m_Button = null;
	}

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/familypanel/com_familypointpagetemplate.prefab";
	}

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
		Object[] referenceMap = collector.ReferenceMap;
		m_Img_Select = referenceMap[0] as Image;
		m_Txt_Name = referenceMap[1] as TextMeshProUGUI;
		m_Txt_UnName = referenceMap[2] as TextMeshProUGUI;
		m_Btn_Add = referenceMap[3] as CustomButton;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Img_Select = null;
		m_Txt_Name = null;
		m_Txt_UnName = null;
		m_Btn_Add = null;
	}

	public void SetData(Proto_ExperiencePageInfo info, int rIndex, System.Action<int> action)
	{
		m_Info = info;
		m_Index = rIndex;
		m_Action = action;
		// A null info marks an unbought slot: only the add button is shown, and the name texts
		// keep whatever they held before.
		if (m_Info != null)
		{
			m_Txt_Name.text = info.Name;
			m_Txt_UnName.text = info.Name;
			m_Btn_Add.gameObject.SetActive(value: false);
		}
		else
		{
			m_Btn_Add.gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Both name texts hold the same string, so selection only swaps which styled copy is visible,
	/// along with the highlight image.
	/// </summary>
	public void SetSelect(bool select)
	{
		m_Img_Select.gameObject.SetActive(select);
		m_Txt_Name.gameObject.SetActive(select);
		m_Txt_UnName.gameObject.SetActive(!select);
	}

	private void OnClickAddCallback()
	{
		// Sends a fixed family request through FamilyManager; it does not use m_Action or the
		// index.
		Manager<FamilyManager>.Instance.SendFamily("购买历练分页", 0, "", "", "", 0);
	}

	private void OnClickBtnCallback()
	{
        m_Action?.Invoke(m_Index);
    }
}
