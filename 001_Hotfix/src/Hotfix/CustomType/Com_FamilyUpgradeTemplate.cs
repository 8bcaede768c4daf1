/*
 * Shows one family building or skill entry with an icon, a name and a level out of its maximum,
 * and reports clicks with that name and the entry's index. InitGeneralObjects maps four widgets
 * and hooks the root CustomButton. SetData stores name, index and callback before loading the
 * icon, because GetImgPath reads m_Name. SetSelect toggles the highlight image.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Com_FamilyUpgradeTemplate : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familyupgradetemplate.prefab";

	public ReferenceCollector collector;

	public Image m_Img_Select;

	public Image m_Img_Icon;

	public TextMeshProUGUI m_Txt_Name;

	public TextMeshProUGUI m_Txt_Level;

	private System.Action<string, int> m_Action;

	public string m_Name;

	private CustomButton m_Button;

	private int m_Index;

	private void OnInit()
	{
		m_Button = collector.GetComponent<CustomButton>();
		m_Button.onClick.AddListener(new UnityAction(OnClickButtonCallback));
	}

	private void OnClear()
	{
	}

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/familypanel/com_familyupgradetemplate.prefab";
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
		m_Img_Select = referenceMap[0] as Image;
		m_Img_Icon = referenceMap[1] as Image;
		m_Txt_Name = referenceMap[2] as TextMeshProUGUI;
		m_Txt_Level = referenceMap[3] as TextMeshProUGUI;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Img_Select = null;
		m_Img_Icon = null;
		m_Txt_Name = null;
		m_Txt_Level = null;
	}

	public void SetData(string name, int level, int maxLevel, int index, System.Action<string, int> action)
	{
		m_Name = name;
		m_Action = action;
		m_Index = index;
		// The icon is loaded from the path chosen by name and then resized to the sprite's native
		// size.
		m_Img_Icon.LoadSpriteFromProject(GetImgPath(), null, false, true).SetNativeSize(true);
		m_Txt_Name.text = name;
		// For the "大厅" entry the maximum shown is the last key of FamilyManager's UplevelConfig,
		// and the maxLevel argument is not used. Every other name uses maxLevel, e.g. level 3 and
		// maxLevel 10 give 3/10 inside the colour tag.
		if (name == "大厅")
		{
            m_Txt_Level.text = string.Format("等级 <color=#447A83>{0}/{1}</color>", level, Manager<FamilyManager>.Instance.UplevelConfig.Keys.Last());
        }
		else
		{
			m_Txt_Level.text = string.Format("等级 <color=#447A83>{0}/{1}</color>", level, maxLevel);
		}
	}

	private string GetImgPath()
	{
		// Any name not matched below keeps this default, which is the same path as the "社区" case.
		string result = "assets/res/art/ui/atlastex/FamilyResource/SQ.png";
		switch (m_Name)
		{
		case "大厅":
			result = "assets/res/art/ui/atlastex/FamilyResource/DT.png";
			break;
		case "社区":
			result = "assets/res/art/ui/atlastex/FamilyResource/SQ.png";
			break;
		case "银行":
			result = "assets/res/art/ui/atlastex/FamilyResource/YH.png";
			break;
		case "训练场":
			result = "assets/res/art/ui/atlastex/FamilyResource/XLC.png";
			break;
		case "研究所":
			result = "assets/res/art/ui/atlastex/FamilyResource/YJS.png";
			break;
		case "财源广进":
			result = "assets/res/art/ui/atlastex/FamilyResource/CYGJ.png";
			break;
		case "精打细算":
			result = "assets/res/art/ui/atlastex/FamilyResource/JDXS.png";
			break;
		case "巧夺天工":
			result = "assets/res/art/ui/atlastex/FamilyResource/QDTG.png";
			break;
		}
		return result;
	}

	public void SetSelect(bool select)
	{
		m_Img_Select.gameObject.SetActive(select);
	}

	/// <summary>
	/// Passes the stored name and index, so the receiver can identify the entry by name as well as
	/// by position.
	/// </summary>
	private void OnClickButtonCallback()
	{
        m_Action?.Invoke(m_Name, m_Index);
    }
}
