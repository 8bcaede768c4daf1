/*
 * Displays one row of a family ranking: alternating background, family emblem, family name, leader
 * name, activity and member count. SetData needs InitGeneralObjects to have mapped the six widgets
 * from collector slots 0 to 5.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_FamilyRankListPrefab : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familyranklistprefab.prefab";

	public ReferenceCollector collector;

	public Image m_Img_Bg;

	public Image m_Img_FamilyImage;

	public TextMeshProUGUI m_Txt_OneText;

	public TextMeshProUGUI m_Txt_TwoText;

	public TextMeshProUGUI m_Txt_ThreeText;

	public TextMeshProUGUI m_Txt_FourText;

	private void OnInit()
	{
    }

	private void OnClear()
	{
	}

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/familypanel/com_familyranklistprefab.prefab";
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
		m_Img_Bg = referenceMap[0] as Image;
		m_Img_FamilyImage = referenceMap[1] as Image;
		m_Txt_OneText = referenceMap[2] as TextMeshProUGUI;
		m_Txt_TwoText = referenceMap[3] as TextMeshProUGUI;
		m_Txt_ThreeText = referenceMap[4] as TextMeshProUGUI;
		m_Txt_FourText = referenceMap[5] as TextMeshProUGUI;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Img_Bg = null;
		m_Img_FamilyImage = null;
		m_Txt_OneText = null;
		m_Txt_TwoText = null;
		m_Txt_ThreeText = null;
		m_Txt_FourText = null;
	}

	public void SetData(Proto_FamilyBattleFamily data, int index)
	{
		// Rows alternate by zero-based index: index 0 and 2 show the background, index 1 and 3
		// hide it.
		if ((index + 1) % 2 == 0)
		{
			m_Img_Bg.gameObject.SetActive(false);
		}
		else
		{
			m_Img_Bg.gameObject.SetActive(true);
		}
		// The emblem path is built from FamilyImage, so each value needs a matching img_ asset in
		// the family atlas folder.
		m_Img_FamilyImage.LoadSpriteFromProject($"assets/res/art/ui/atlastex/family/img_{data.FamilyImage}.png", null, false, true);
		m_Txt_OneText.text = data.FamilyName;
		m_Txt_TwoText.text = data.LeaderName;
		m_Txt_ThreeText.text = data.Active.ToString();
		// Shows current over maximum members, e.g. 8 of 20 gives "8/20".
		m_Txt_FourText.text = $"{data.FamilyNum}/{data.FamilyMaxNum}";
	}
}
