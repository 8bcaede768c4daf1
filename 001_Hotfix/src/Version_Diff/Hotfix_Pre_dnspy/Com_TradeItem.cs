/*
 * A trade list cell that only binds and releases its widgets, with no data setters of its own.
 * InitGeneralObjects reads the reference map by fixed position: 0 is the icon widget, 1 the name,
 * 2 the time text, 3 the price widget, 4 the completed image and 5 the reward button. Unlike
 * Com_StoreItem it has no OnInit or OnClear hooks. ClearGeneralObjects clears the two child
 * widgets before dropping their fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Proto;

public class Com_TradeItem : IUIGeneral
{
	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/stallpanel/com_tradeitem.prefab";
	}

	public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
	{
		ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
		{
			this.InitGeneralObjects(referenceCollector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
		this.m_Com_PetAndItem = new Com_PetAndItem();
		this.m_Com_PetAndItem.InitGeneralObjects(referenceMap[0] as ExportUI);
		this.m_Txt_Name = (referenceMap[1] as TextMeshProUGUI);
		this.m_Txt_Time = (referenceMap[2] as TextMeshProUGUI);
		this.m_Com_Money = new Com_Money();
		this.m_Com_Money.InitGeneralObjects(referenceMap[3] as ExportUI);
		this.m_Img_Completed = (referenceMap[4] as Image);
		this.m_Btn_GetReward = (referenceMap[5] as CustomButton);
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		// The child is cleared while the field still holds it. Nulling the field first would make
		// this call throw.
		this.m_Com_PetAndItem.ClearGeneralObjects();
		this.m_Com_PetAndItem = null;
		this.m_Txt_Name = null;
		this.m_Txt_Time = null;
		this.m_Com_Money.ClearGeneralObjects();
		this.m_Com_Money = null;
		this.m_Img_Completed = null;
		this.m_Btn_GetReward = null;
	}

	public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_tradeitem.prefab";

	public ReferenceCollector collector;

	public Com_PetAndItem m_Com_PetAndItem;

	public TextMeshProUGUI m_Txt_Name;

	public TextMeshProUGUI m_Txt_Time;

	public Com_Money m_Com_Money;

	public Image m_Img_Completed;

	public CustomButton m_Btn_GetReward;
}
