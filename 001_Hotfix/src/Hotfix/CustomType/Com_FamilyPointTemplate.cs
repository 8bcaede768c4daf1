/*
 * Shows one trainable attribute row built from a FamilyExperienceConfig: its attribute name, its
 * current value and an add button whose click reports the config Id. SetData must come before
 * SetValue, because SetValue reads the stored config.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Com_FamilyPointTemplate : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familypointtemplate.prefab";

	public ReferenceCollector collector;

	public TextMeshProUGUI m_Txt_Name;

	public TextMeshProUGUI m_Txt_Value;

	public CustomButton m_Btn_Add;

	/// <summary>
	/// Config Id of this row, set by SetData and passed to the callback when add is clicked.
	/// </summary>
	public int m_Id;

	private Action<int> m_Action;

	private cfg.Family.FamilyExperienceConfig m_Config;

	private void OnInit()
	{
		m_Btn_Add.onClick.AddListener(new UnityAction(OnClickAddCallback));
	}

	private void OnClear()
	{
		m_Action = null;
	}

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/familypanel/com_familypointtemplate.prefab";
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
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
		m_Txt_Name = referenceMap[0] as TextMeshProUGUI;
		m_Txt_Value = referenceMap[1] as TextMeshProUGUI;
		m_Btn_Add = referenceMap[2] as CustomButton;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Txt_Name = null;
		m_Txt_Value = null;
		m_Btn_Add = null;
	}

	public void SetData(cfg.Family.FamilyExperienceConfig info, bool isAdd, Action<int> action)
	{
		m_Id = info.Id;
		m_Action = action;
		m_Config = info;
		m_Txt_Name.text = Manager<PlayerManager>.Instance.GetAttrName(info.AttrType);
		// Add button visibility comes straight from the caller's unlock check.
		m_Btn_Add.gameObject.SetActive(isAdd);
	}

	public void SetValue(int value)
	{
		// value is both the shown count and the index into AttrValue, so it must lie within that
		// list; e.g. value 2 shows AttrValue[2] followed by "%(2)".
		m_Txt_Value.text = $"{m_Config.AttrValue[value]}%({value})";
	}

	private void OnClickAddCallback()
	{
        m_Action?.Invoke(m_Id);
    }
}
