/*
 * Popup that asks the player to confirm a purchase or exchange. Open(object) stores a BuyItemData,
 * and OnShow wires the buttons, copies the callback and labels, then fills one of two layouts.
 * With isPet set, two slots show the currency being paid and the item needed. Otherwise a single
 * slot shows the award, item or pet, and Com_Money shows the cost against what the selected player
 * holds. Confirm runs the callback and then closes; the close, cancel and background buttons only
 * close.
 */
using cfg;
using cfg.Battle;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuyItemPanel : UIPanel , IUIGeneral
{
	#region 组件
	public ReferenceCollector collector;
	public Button m_Btn_Bg;
	public TextMeshProUGUI m_Txt_Title;
	public CustomButton m_Btn_Close;
	public GameObject m_Obj_Normal;
	public Com_Money m_Com_Money;
	public Com_PetAndItem m_Com_PetAndItem;
	public TextMeshProUGUI m_Txt_itemName;
	public GameObject m_Obj_Pet;
	public Com_PetAndItem m_Com_PetAndItem1;
	public Com_PetAndItem m_Com_PetAndItem2;
	public CustomButton m_Btn_confirm;
	public CustomButton m_Btn_cancle;

	private Action doOnConfirm;
	private BuyItemData m_itemData;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
		{
			InitGeneralObjects(referenceCollector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] references = collector.ReferenceMap;
		m_Btn_Bg = references[0] as Button;
		m_Txt_Title = references[1] as TextMeshProUGUI;
		m_Btn_Close = references[2] as CustomButton;
		m_Obj_Normal = references[3] as GameObject;
		m_Com_Money = new Com_Money();
		m_Com_Money.InitGeneralObjects(references[4] as ExportUI);
		m_Com_PetAndItem = new Com_PetAndItem();
		m_Com_PetAndItem.InitGeneralObjects(references[5] as ExportUI);
		m_Txt_itemName = references[6] as TextMeshProUGUI;
		m_Obj_Pet = references[7] as GameObject;
		m_Com_PetAndItem1 = new Com_PetAndItem();
		m_Com_PetAndItem1.InitGeneralObjects(references[8] as ExportUI);
		m_Com_PetAndItem2 = new Com_PetAndItem();
		m_Com_PetAndItem2.InitGeneralObjects(references[9] as ExportUI);
		m_Btn_confirm = references[10] as CustomButton;
		m_Btn_cancle = references[11] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Bg = null;
		m_Txt_Title = null;
		m_Btn_Close = null;
		m_Obj_Normal = null;
		m_Com_Money.ClearGeneralObjects();
		m_Com_Money = null;
		m_Com_PetAndItem.ClearGeneralObjects();
		m_Com_PetAndItem = null;
		m_Txt_itemName = null;
		m_Obj_Pet = null;
		m_Com_PetAndItem1.ClearGeneralObjects();
		m_Com_PetAndItem1 = null;
		m_Com_PetAndItem2.ClearGeneralObjects();
		m_Com_PetAndItem2 = null;
		m_Btn_confirm = null;
		m_Btn_cancle = null;
	}
	#endregion

	#region 构造
	public const string RESPATH = "assets/res/prefabs/ui/panels/buyitempanel.prefab";
	public BuyItemPanel() : base(EUILayer.PopUp)
	{

    }
    #endregion
    #region 界面打开与初始化

	public void Open(object obj)
    {
		// A direct cast, so an argument of another type throws InvalidCastException here; a null
		// argument passes the cast but fails later in OnShow, which reads m_itemData's fields.
		m_itemData = (BuyItemData)obj;
		Open();
    }

    protected override void OnShow()
    {
		m_Btn_cancle.onClick.AddListener(Close);
		m_Btn_confirm.onClick.AddListener(OnClickConfirm);
		m_Btn_Close.onClick.AddListener(Close);
		m_Btn_Bg.onClick.AddListener(Close);
		// The callback is copied into doOnConfirm so that OnDestroy can drop it along with the
		// data.
		doOnConfirm = m_itemData._callback;
		m_Txt_Title.text = m_itemData.title;
		// Button captions come from the first TextMeshProUGUI found under each button.
		m_Btn_confirm.GetComponentInChildren<TextMeshProUGUI>().text = m_itemData.submitname;
		m_Btn_cancle.GetComponentInChildren<TextMeshProUGUI>().text = m_itemData.cancelname;
		if(m_itemData.isPet)
        {
			RefreshPet();
        }
        else
        {
			RefreshNormal();
        }
	}

    /// <summary>
    /// 刷新宠物相关
    /// </summary>
    private void RefreshPet()
    {
		m_Obj_Normal.SetActive(false);
		m_Obj_Pet.SetActive(true);
		// Slot 1 gets the currency type and amount; slot 2 gets the required item and its count.
		m_Com_PetAndItem1.SetData(m_itemData.currType, m_itemData.currNum);
		m_Com_PetAndItem2.SetData(m_itemData.needItemData, m_itemData.needItemNum);
	}

	/// <summary>
	/// 刷新普通消耗
	/// </summary>
	private void RefreshNormal()
    {
		m_Obj_Normal.SetActive(true);
		m_Obj_Pet.SetActive(false);
		// Only Tp 1 (item) and Tp 3 (currency) are handled; any other Tp leaves the slot as it was
		// before this call.
		if (m_itemData.awardItem != null)
		{
				var item = m_itemData.awardItem;
				//如果是物品
				if (item.Tp == 1)
				{
						m_Com_PetAndItem.SetData(item.Item, m_itemData.itemNum, m_itemData.showAppaisal);
						m_Txt_itemName.text = item.Item.Name;
					}
				else if (item.Tp == 3)
				{
						// For currency, the pet head object is hidden and the item object is
						// shown. The label joins the config name and the count with no separator:
						// a currency named "Gold" with Count 50 reads "Gold50".
						m_Com_PetAndItem.m_Com_Item.SetCurrencyData((PROTO_CURRENCY)item.Id);
						m_Com_PetAndItem.m_Com_PetHead.collector.gameObject.SetActive(false);
						m_Com_PetAndItem.m_Com_Item.collector.gameObject.SetActive(true);
						cfg.Currency.CurrencyTypeConfig config = Manager<ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap[item.Id];
						m_Txt_itemName.text = string.Format("{0}{1}", config.Name, item.Count);
					}
			}

		// Checked after awardItem, so a set item overwrites the slot and name written above. Item
		// also takes precedence over petInfo, which is used only when item is null.
		if (m_itemData.item != null)
		{
				m_Com_PetAndItem.SetData(m_itemData.item, m_itemData.itemNum, m_itemData.showAppaisal);
				m_Txt_itemName.text = m_itemData.item.Name;
			}
		else if (m_itemData.petInfo != null)
		{
				m_Com_PetAndItem.SetData(m_itemData.petInfo);
				m_Txt_itemName.text = m_itemData.petInfo.Name;
			}

		//刷新自身持有量
		m_Com_Money.SetData(PlayerDataHolder.SelectPlayerUid, m_itemData.currType, m_itemData.currNum, true, "#D1EA29", "#FF7E56");
	}
    #endregion
    #region 关闭销毁

    protected override void OnDestroy()
    {
		doOnConfirm = null;
		m_itemData = null;
	}
	#endregion

	#region 事件管理

	private void OnClickConfirm()
	{
			// The null-conditional call means a BuyItemData without a callback still closes the
			// panel on confirm.
			doOnConfirm?.Invoke();
			Close();
	}
	#endregion
}
