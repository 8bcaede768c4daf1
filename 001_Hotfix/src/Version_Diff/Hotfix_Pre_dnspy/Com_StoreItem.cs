/*
 * A store or shop list cell that binds its child widgets from a ReferenceCollector and then fills
 * them from one of many data sources: commodities, shop items, pets, ride cards, exchanges,
 * auctions, awards, chat props and inventory items. InitGeneralObjects must run before any setter,
 * because every setter writes through the widget fields it assigns. Each setter writes the same
 * name into both text fields, and SetNameColor then picks which one is visible. Most setters hide
 * the price widget, update it, and show it again. ClearGeneralObjects releases everything so the
 * cell can be bound again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Newtonsoft.Json;
using Proto;
using UnityEngine.Events;
using cfg.Pet;

public class Com_StoreItem : IUIGeneral
{
	/// <summary>
	/// Runs as the last step of InitGeneralObjects, after collector is assigned, so the toggle is
	/// read from the cell's own GameObject.
	/// </summary>
	private void OnInit()
	{
		this.toggle = this.collector.gameObject.GetComponent<CustomToggle>();
	}

	private void OnClear()
	{
		this.toggle = null;
		// -1 means no inventory slot is bound. Only SetData(int, int, PROTO_CURRENCY) sets a real
		// index.
		this.m_ItemIndex = -1;
	}

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/stallpanel/com_storeitem.prefab";
	}

	public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
	{
		ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
		{
			this.InitGeneralObjects(referenceCollector);
		}
	}

	/// <summary>
	/// The reference map is read by fixed position: 0 is the icon widget, 1 and 2 are the two name
	/// texts, and 3 is the price widget. If the prefab's references are reordered, the `as` casts
	/// yield null.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
		this.m_Com_PetAndItem = new Com_PetAndItem();
		this.m_Com_PetAndItem.InitGeneralObjects(referenceMap[0] as ExportUI);
		this.m_Txt_Name = (referenceMap[1] as TextMeshProUGUI);
		this.m_Txt_UnName = (referenceMap[2] as TextMeshProUGUI);
		this.m_Com_Money = new Com_Money();
		this.m_Com_Money.InitGeneralObjects(referenceMap[3] as ExportUI);
		this.OnInit();
	}

	public void ClearGeneralObjects()
	{
		// OnClear runs first, while the fields still hold their references, and each child widget
		// is cleared before its field is dropped.
		this.OnClear();
		this.collector = null;
		this.m_Com_PetAndItem.ClearGeneralObjects();
		this.m_Com_PetAndItem = null;
		this.m_Txt_Name = null;
		this.m_Txt_UnName = null;
		this.m_Com_Money.ClearGeneralObjects();
		this.m_Com_Money = null;
	}

	public void SetData(Proto_CommodityInfo info, bool isShowQuality = false, bool usUnbind = false)
	{
		if (info == null)
		{
			return;
		}
		// Type 1 is read as an item. Any other value falls through to the pet branch.
		if (info.Type == 1)
		{
			this.m_Com_PetAndItem.SetData(info.Item);
			this.m_Txt_Name.text = info.Item.Name;
			this.m_Txt_UnName.text = info.Item.Name;
		}
		else
		{
			this.m_Com_PetAndItem.SetData(info.Pet);
			this.m_Txt_Name.text = info.Pet.Name;
			this.m_Txt_UnName.text = info.Pet.Name;
		}
		// PricType 0 selects gold, and every other value selects coins.
		PROTO_CURRENCY currency = (info.PricType == 0) ? PROTO_CURRENCY.PROTO_CURRENCY_GOLD : PROTO_CURRENCY.PROTO_CURRENCY_COINS;
		this.m_Com_Money.collector.gameObject.SetActive(false);
		// This overload prices against SelectPlayerUid, while the other setters use MainPlayerUid
		// or a caller-supplied uid.
		this.m_Com_Money.SetStoreItemData(PlayerDataHolder.SelectPlayerUid, currency, info.Pric);
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	public void SetShopItemData(Proto_ShopItemData info, PROTO_CURRENCY moneyType, string uid, int classIndex = 0)
	{
		int price;
		if (info == null)
		{
			return;
		}
		this.m_Com_PetAndItem.SetData(info, classIndex);
		// Only the first entry of info.Item is read, so the list needs at least one element. Tp 1
		// is an item, 2 is a pet and 3 is a currency. Any other Tp leaves the name texts as they
		// were.
		if (info.Item[0].Tp == 1)
		{
			this.m_Txt_Name.text = info.Item[0].Item.Name;
			this.m_Txt_UnName.text = info.Item[0].Item.Name;
		}
		else if (info.Item[0].Tp == 2)
		{
			this.m_Txt_Name.text = info.Item[0].Pet.Name;
			this.m_Txt_UnName.text = info.Item[0].Pet.Name;
		}
		else if (info.Item[0].Tp == 3)
		{
			Dictionary<int, cfg.Currency.CurrencyTypeConfig> dic1 = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap;
			// The currency name is followed directly by the count. For example, name "N" and count
			// 50 give "N50". The dictionary indexer throws if the currency id has no config.
			this.m_Txt_Name.text = string.Format("{0}{1}", dic1[info.Item[0].Id].Name, info.Item[0].Count);
			this.m_Txt_UnName.text = string.Format("{0}{1}", dic1[info.Item[0].Id].Name, info.Item[0].Count);
		}
		// A positive special price overrides the list price. Special 80 with Price 100 shows 80,
		// and Special 0 shows 100.
		price = (info.Special > 0) ? info.Special : info.Price;
		this.m_Com_Money.collector.gameObject.SetActive(false);
		this.m_Com_Money.SetData(uid, moneyType, price, true, "#77C200", "#FF7E56");
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	public void SetShopPetData(Proto_ShopItemData info, int classIndex)
	{
		if (info == null)
		{
			return;
		}
		this.m_Com_PetAndItem.SetData(info, classIndex);
		cfg.Pet.EnemyCommBaseConfig enemyCommBaseConfig = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(info.Item[0].Id);
		this.m_Txt_Name.text = enemyCommBaseConfig.ETNAME;
		this.m_Txt_UnName.text = enemyCommBaseConfig.ETNAME;
		int tarNum = 0;
		int tarID = 0;
		// For each Tp 1 entry in PetPrice, a non-empty PetSpecial supplies the id, and the last Tp
		// 1 special entry wins. Its count falls back to the price entry's count when the special
		// count is 0. For example, price count 10 with special id 5 and count 0 gives tarNum 10
		// and tarID 5. Without specials, the id comes from ele.Item.Id, not ele.Id.
		foreach (Proto_AwardData ele in info.PetPrice)
		{
			if (ele.Tp == 1)
			{
				if (info.PetSpecial != null && info.PetSpecial.Count > 0)
				{
					foreach (Proto_AwardData ele1 in info.PetSpecial)
					{
						if (ele1.Tp == 1)
						{
							tarNum = ((ele1.Count > 0) ? ele1.Count : ele.Count);
							tarID = ele1.Id;
						}
					}
				}
				else
				{
					tarNum = ele.Count;
					tarID = ele.Item.Id;
				}
			}
		}
		this.m_Com_Money.collector.gameObject.SetActive(false);
		// If no Tp 1 entry matched, tarID stays 0. In that case, or for any id missing from
		// ItemDic, the price widget stays hidden.
		if (!Manager<ItemManager>.Instance.ItemDic.ContainsKey(tarID))
		{
			return;
		}
		this.m_Com_Money.SetItem(tarID, tarNum, "#5BA028", "#FF7E56", false, "");
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	/// <summary>
	/// Uses the same price selection as SetShopPetData but has no ItemDic check, so the price
	/// widget is always shown again.
	/// </summary>
	public void SetShoRideCardData(Proto_ShopItemData info, int classIndex)
	{
		if (info == null)
		{
			return;
		}
		this.m_Com_PetAndItem.SetData(info, classIndex);
		this.m_Txt_Name.text = info.Item[0].Item.Name;
		this.m_Txt_UnName.text = info.Item[0].Item.Name;
		int tarNum = 0;
		int tarID = 0;
		foreach (Proto_AwardData ele in info.PetPrice)
		{
			if (ele.Tp == 1)
			{
				if (info.PetSpecial != null && info.PetSpecial.Count > 0)
				{
					foreach (Proto_AwardData ele1 in info.PetSpecial)
					{
						if (ele1.Tp == 1)
						{
							tarNum = ((ele1.Count > 0) ? ele1.Count : ele.Count);
							tarID = ele1.Id;
						}
					}
				}
				else
				{
					tarNum = ele.Count;
					tarID = ele.Item.Id;
				}
			}
		}
		this.m_Com_Money.collector.gameObject.SetActive(false);
		this.m_Com_Money.SetItem(tarID, tarNum, "#5BA028", "#FF7E56", false, "");
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	/// <summary>
	/// Has no null checks. The icon comes straight from the given id.
	/// </summary>
	public void SetSimpleData(int grano, int price, PROTO_CURRENCY moneyType, string name)
	{
		this.m_Txt_Name.text = name;
		this.m_Txt_UnName.text = name;
		this.m_Com_PetAndItem.SetItemIcom(grano);
		this.m_Com_Money.collector.gameObject.SetActive(false);
		this.m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, moneyType, price, true, "#77C200", "#FF7E56");
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	/// <summary>
	/// The price widget is hidden and not shown again. The DataMap indexer throws if info.Id has no
	/// item config.
	/// </summary>
	public void SetStoreExchange(cfg.Award_s info)
	{
		cfg.Item.ItemConfig itemConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().DataMap[info.Id];
		this.m_Txt_Name.text = itemConfig.Secretname;
		this.m_Txt_UnName.text = itemConfig.Secretname;
		this.m_Com_PetAndItem.SetData(info);
		this.m_Com_Money.collector.gameObject.SetActive(false);
	}

	/// <summary>
	/// selfItemIndex indexes the main player's item list directly and is kept in m_ItemIndex for
	/// later use by callers.
	/// </summary>
	public void SetData(int selfItemIndex, int moneyNum, PROTO_CURRENCY moneyType)
	{
		this.m_ItemIndex = selfItemIndex;
		ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid)[selfItemIndex];
		this.m_Txt_Name.text = itemData.data.Name;
		this.m_Txt_UnName.text = itemData.data.Name;
		this.m_Com_PetAndItem.SetData(itemData.data);
		this.m_Com_Money.collector.gameObject.SetActive(false);
		this.m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, moneyType, moneyNum, false, "#77C200", "#FF7E56");
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	public void SetData(Proto_ShopExchangeItemData info)
	{
		if (info == null)
		{
			return;
		}
		this.m_Txt_Name.text = info.Name;
		this.m_Txt_UnName.text = info.Name;
		this.m_Com_PetAndItem.SetItemIcom(info.Grano);
		this.m_Com_Money.collector.gameObject.SetActive(false);
		// Shows the required item together with its needed total and current count instead of a
		// currency price.
		this.m_Com_Money.SetItem(info.NeedGrano, info.NeedTotal, info.NeedNow, "#5BA028");
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	public void SetData(Proto_Auction info)
	{
		if (info == null)
		{
			return;
		}
		if (info.Type == 1)
		{
			this.m_Com_PetAndItem.SetData(info.Item);
			this.m_Txt_Name.text = info.Item.Name;
			this.m_Txt_UnName.text = info.Item.Name;
			// Clearing listeners before adding one keeps a reused cell from firing handlers left
			// by earlier binds. The lambda captures this call's info.
			this.m_Com_PetAndItem.button.onClick.RemoveAllListeners();
			this.m_Com_PetAndItem.button.onClick.AddListener(delegate
			{
				Manager<ItemManager>.Instance.ShowItem(info.Item, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null, null, false);
			});
		}
		else
		{
			this.m_Com_PetAndItem.SetData(info.Pet);
			this.m_Txt_Name.text = info.Pet.Name;
			this.m_Txt_UnName.text = info.Pet.Name;
			this.m_Com_PetAndItem.button.onClick.RemoveAllListeners();
			this.m_Com_PetAndItem.button.onClick.AddListener(delegate
			{
				Manager<PetManager>.Instance.ShowPet(info.Pet, default(Vector2), PET_INFO_CLICK_TYPE.NONE, null, null);
			});
		}
		PROTO_CURRENCY moneyType = (info.PricType == 0) ? PROTO_CURRENCY.PROTO_CURRENCY_GOLD : PROTO_CURRENCY.PROTO_CURRENCY_COINS;
		this.m_Com_Money.collector.gameObject.SetActive(false);
		this.m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, moneyType, info.Pric, true, "#77C200", "#FF7E56");
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	public void SetChatWorldPropData(cfg.Other.AcousticConfig info)
	{
		if (info == null)
		{
			return;
		}
		// The ItemDic indexer throws if ItemId is unknown.
		cfg.Item.ItemConfig conf = Manager<ItemManager>.Instance.ItemDic[info.ItemId];
		this.m_Com_PetAndItem.m_Com_Item.SetDataById(info.ItemId, 1, false, false, true);
		this.m_Txt_Name.text = conf.Secretname;
		this.m_Txt_UnName.text = conf.Secretname;
		this.m_Com_PetAndItem.button.onClick.RemoveAllListeners();
		this.m_Com_PetAndItem.button.onClick.AddListener(delegate
		{
			Manager<ItemManager>.Instance.ShowItemTemplate(info.ItemId, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false);
		});
		this.m_Com_Money.collector.gameObject.SetActive(false);
		// Only the first SendCost entry is used, and its Id is cast directly to the currency enum.
		this.m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, (PROTO_CURRENCY)info.SendCost[0].Id, info.SendCost[0].Count, true, "#77C200", "#FF7E56");
		this.m_Com_Money.collector.gameObject.SetActive(true);
	}

	/// <summary>
	/// true shows m_Txt_Name and hides m_Txt_UnName, and false does the reverse.
	/// </summary>
	public void SetNameColor(bool isclick)
	{
		this.m_Txt_Name.gameObject.SetActive(isclick);
		this.m_Txt_UnName.gameObject.SetActive(!isclick);
	}

	public void SetData(Proto_AwardData data)
	{
		string text = "";
		if (data.Tp == 1)
		{
			Proto_ItemData dataInfo;
			// When Asbyte is set, the payload arrives as serialized bytes in Bitem or Bpet and is
			// parsed with NetManager.ReadMsg. Otherwise the embedded message is used as is.
			if (data.Asbyte)
			{
				byte[] buf = data.Bitem.ToByteArray();
				dataInfo = NetManager.ReadMsg<Proto_ItemData>(buf, null);
			}
			else
			{
				dataInfo = data.Item;
			}
			this.m_Com_PetAndItem.SetData(dataInfo);
			text = dataInfo.Name;
		}
		else if (data.Tp == 2)
		{
			Proto_PetInfo dataInfo2;
			if (data.Asbyte)
			{
				byte[] buf = data.Bpet.ToByteArray();
				dataInfo2 = NetManager.ReadMsg<Proto_PetInfo>(buf, null);
			}
			else
			{
				dataInfo2 = data.Pet;
			}
			this.m_Com_PetAndItem.SetData(dataInfo2);
			text = dataInfo2.Name;
		}
		else if (data.Tp == 3)
		{
			this.m_Com_PetAndItem.SetData((PROTO_CURRENCY)data.Id, data.Count);
			cfg.Currency.CurrencyTypeConfig orDefault = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault(data.Id);
			// A currency id with no config leaves the name empty. Any Tp other than 1 to 3 also
			// clears both names.
			if (orDefault != null)
			{
				text = orDefault.Name;
			}
		}
		this.m_Txt_Name.text = text;
		this.m_Txt_UnName.text = text;
	}

	public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_storeitem.prefab";

	public ReferenceCollector collector;

	public Com_PetAndItem m_Com_PetAndItem;

	public TextMeshProUGUI m_Txt_Name;

	public TextMeshProUGUI m_Txt_UnName;

	public Com_Money m_Com_Money;

	public CustomToggle toggle;

	public int m_ItemIndex;
}
